// A plain stand-in for Unity's UnityEngine.Rendering namespace (not Unity's code): src/ only imports it.
namespace UnityEngine.Rendering
{
    internal static class RenderingPlaceholder
    {
    }
}

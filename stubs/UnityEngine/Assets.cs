// Plain stand-in for the Unity engine's asset and media types (no art, no sound, no rendering):
// only what the game's scripts call. Not Unity's code.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class MeshFilter : Component
    {
        // One mesh: in this stand-in the shared mesh and the instance mesh are the same field.
        public Mesh mesh;

        public Mesh sharedMesh
        {
            get { return mesh; }
            set { mesh = value; }
        }
    }

    public class Animator : Behaviour
    {
        public void SetInteger(string name, int value)
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public void Release()
        {
        }
    }
}

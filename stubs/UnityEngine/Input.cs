// A plain stand-in for Unity's Input (not Unity's code): the host sets the mouse each frame.
namespace UnityEngine
{
    public static class Input
    {
        // Set by the host: the pointer in screen pixels and whether button 0 is held.
        public static Vector3 mousePosition { get; set; }
        public static bool mouseHeld;

        private static bool s_WasHeld;

        public static bool GetMouseButtonDown(int button)
        {
            return mouseHeld && !s_WasHeld;
        }

        public static bool GetMouseButton(int button)
        {
            return mouseHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !mouseHeld && s_WasHeld;
        }

        // Called by the player loop at the end of each frame.
        internal static void NewFrame()
        {
            s_WasHeld = mouseHeld;
        }
    }
}

// Stand-in for UnityEngine.Input: keys by name and mouse buttons that the host holds and releases; Down/Up are
// true for the one frame after a change, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> heldLastFrame = new HashSet<string>();
        static readonly HashSet<string> heldThisFrame = new HashSet<string>();

        public static Vector3 mousePosition { get; private set; }

        public static void SetKey(string name, bool down)
        {
            if (down) held.Add(name.ToLowerInvariant());
            else held.Remove(name.ToLowerInvariant());
        }

        public static void SetMouseButton(int button, bool down) { SetKey("mouse " + button, down); }

        public static void SetMousePosition(Vector3 screenPixels) { mousePosition = screenPixels; }

        public static bool GetKey(string name) { return heldThisFrame.Contains(name.ToLowerInvariant()); }

        public static bool GetKeyDown(string name)
        {
            string key = name.ToLowerInvariant();
            return heldThisFrame.Contains(key) && !heldLastFrame.Contains(key);
        }

        public static bool GetKeyUp(string name)
        {
            string key = name.ToLowerInvariant();
            return !heldThisFrame.Contains(key) && heldLastFrame.Contains(key);
        }

        public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }

        public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }

        public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }

        internal static void NewFrame()
        {
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(heldThisFrame);
            heldThisFrame.Clear();
            heldThisFrame.UnionWith(held);
        }

        internal static void Reset()
        {
            held.Clear();
            heldLastFrame.Clear();
            heldThisFrame.Clear();
            mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }
    }
}

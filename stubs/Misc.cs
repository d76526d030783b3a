// Stand-in for the small Unity statics the scripts call: Debug, Application, Screen, Cursor, the Camera
// (orthographic screen/world mapping) and SceneManager, whose LoadScene goes through the host's scene builders.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        // The game runs here as a player, not in the editor.
        public static bool isEditor { get { return false; } }

        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, unlike Unity, where Screen.width and Screen.height
        /// give the size of the current window.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Live<Camera>())
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Always maps orthographically, even with orthographic false, unlike Unity's
            // perspective cameras.
            float unit = orthographicSize / (Screen.height / 2f);
            var local = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

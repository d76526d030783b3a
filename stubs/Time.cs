// Stand-in for UnityEngine.Time: one fixed frame step of 0.02 s, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public const float frameStep = 0.02f;

        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void NewFrame()
        {
            deltaTime = frameStep * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = 0f;
            time = 0f;
        }
    }
}

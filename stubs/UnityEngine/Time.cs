// Stand-in for the Unity engine: Time, the frame clock (scaled and unscaled).
namespace UnityEngine
{
    public static class Time
    {
        // Tolerance for "is this time due", so that 50 steps of 0.02f reach 1 second.
        internal const double Epsilon = 1e-4;

        internal static double s_time;
        internal static float s_deltaTime, s_unscaledDeltaTime;
        internal static float s_timeScale = 1f, s_fixedDeltaTime = 0.02f;
        internal static int s_frameCount;
        internal static bool s_inFixedStep;

        public static float deltaTime { get { return s_inFixedStep ? s_fixedDeltaTime : s_deltaTime; } }

        public static float timeScale { get { return s_timeScale; } set { s_timeScale = value < 0f ? 0f : value; } }

        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }

        internal static void BeginFrame(float dt)
        {
            s_frameCount++;
            s_unscaledDeltaTime = dt;
            s_deltaTime = dt * s_timeScale;
            s_time += s_deltaTime;
        }

        internal static void Reset()
        {
            s_time = 0;
            s_deltaTime = s_unscaledDeltaTime = 0f;
            s_timeScale = 1f;
            s_fixedDeltaTime = 0.02f;
            s_frameCount = 0;
            s_inFixedStep = false;
        }
    }
}

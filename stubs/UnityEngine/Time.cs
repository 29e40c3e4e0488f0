// Stand-in for the Unity engine: Time. Simulated time goes on by a fixed step each frame.
namespace UnityEngine
{
    public static class Time
    {
        const float Step = 0.05f;
        static int frames;
        static double levelLoadTime;

        internal static double now { get { return frames * (double)Step; } }

        public static float deltaTime { get { return Step; } }
        // No time scale is kept, so unscaled time is the same.
        public static float unscaledDeltaTime { get { return Step; } }
        public static float time { get { return (float)now; } }
        public static float timeSinceLevelLoad { get { return (float)(now - levelLoadTime); } }
        public static int frameCount { get { return frames; } }

        internal static void Advance()
        {
            frames++;
        }

        internal static void LevelLoaded()
        {
            levelLoadTime = now;
        }

        internal static void Reset()
        {
            frames = 0;
            levelLoadTime = 0;
        }
    }
}

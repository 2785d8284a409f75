// Stand-in for the Unity engine's Time: every frame is one fixed step of 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.02f; }
        }

        /// <summary>
        /// Game time at the start of this frame.
        /// </summary>
        public static float time { get; internal set; }

        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>
        /// Wall-clock seconds since the engine's time was first read; it runs on while a script
        /// blocks a frame.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }
}

// Stand-in for the Unity engine's player loop, which the host (example/) drives with Run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds the scene and plays it frame by frame: Start where due, FixedUpdate, the physics step,
    /// Update, coroutines, destroys that fall due, then the keys pressed this frame are released.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
        private static int frame;

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        private static void Frame()
        {
            List<MonoBehaviour> behaviours = Live<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.running && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // FixedUpdate runs exactly once per frame here, followed by one physics step. Unity
            // instead runs FixedUpdate as many times as whole fixed time steps have passed since
            // the last one, which can be none or several in a frame.
            Send(behaviours, "FixedUpdate");
            Physics.Step();
            ResumeWhere(c => c.wait is WaitForFixedUpdate && c.frame < frame);
            Send(behaviours, "Update");
            ResumeWhere(c => c.wait is WaitForSeconds ? c.due <= Time.time : !(c.wait is WaitForFixedUpdate) && c.frame < frame);
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                if (objects.Contains(destroy.target))
                {
                    destroy.target.Kill();
                }
            }
            Input.Release();
            frame++;
            Time.time = frame * Time.deltaTime;
        }

        /// <summary>
        /// The enabled components of type T on active objects.
        /// </summary>
        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return Object.FindObjectsOfType<T>().Where(c => !(c is Behaviour b) || b.enabled);
        }

        private static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.running && b.started))
            {
                behaviour.Send(message);
            }
        }

        private static void ResumeWhere(System.Func<Coroutine, bool> due)
        {
            foreach (Coroutine coroutine in coroutines.ToList().Where(c => coroutines.Contains(c) && due(c)))
            {
                Resume(coroutine);
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current;
            coroutine.frame = frame;
            coroutine.due = Time.time + (coroutine.wait is WaitForSeconds w ? w.seconds : 0f);
        }
    }
}

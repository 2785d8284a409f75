// Stand-in for the Unity engine's Physics, on axis-aligned bounds: rays, triggers and the agents' walk.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Physics
    {
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // This overload tests every layer, unlike Unity, whose default mask leaves out the
            // Ignore Raycast layer.
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, ~0);
        }

        /// <summary>
        /// Finds the nearest collider on an active object of the mask's layers within maxDistance.
        /// A ray that starts inside a collider doesn't hit it.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                (Vector3 min, Vector3 max) = collider.Bounds();
                float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
                float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] low = { min.x, min.y, min.z };
                float[] high = { max.x, max.y, max.z };
                float enter = 0f;
                float exit = maxDistance;
                bool inside = true;
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    inside &= origin[axis] > low[axis] && origin[axis] < high[axis];
                    if (Math.Abs(direction[axis]) < 1e-9f)
                    {
                        exit = origin[axis] < low[axis] || origin[axis] > high[axis] ? -1f : exit;
                        continue;
                    }
                    float a = (low[axis] - origin[axis]) / direction[axis];
                    float b = (high[axis] - origin[axis]) / direction[axis];
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (!inside && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.point = ray.origin + ray.direction * enter;
                }
            }
            return nearest < float.MaxValue;
        }

        /// <summary>
        /// Walks the agents, then sends OnTriggerEnter to both objects of each pair of colliders,
        /// one a trigger, whose bounds have started to overlap.
        /// </summary>
        internal static void Step()
        {
            foreach (NavMeshAgent agent in Engine.Live<NavMeshAgent>().ToList())
            {
                agent.Walk();
            }
            List<Collider> colliders = Object.FindObjectsOfType<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    // No Rigidbody is needed here, unlike Unity, which sends trigger messages only
                    // when one of the two objects has a Rigidbody; OnTriggerStay and OnTriggerExit
                    // are never sent here.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Tell(a, b);
                            Tell(b, a);
                        }
                    }
                }
            }
            touching = now;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            (Vector3 minA, Vector3 maxA) = a.Bounds();
            (Vector3 minB, Vector3 maxB) = b.Bounds();
            return minA.x <= maxB.x && minB.x <= maxA.x && minA.y <= maxB.y && minB.y <= maxA.y
                && minA.z <= maxB.z && minB.z <= maxA.z;
        }

        private static void Tell(Collider self, Collider other)
        {
            // Disabled behaviours are skipped here, unlike Unity, which sends trigger messages to
            // disabled MonoBehaviours too.
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList().Where(b => b.running))
            {
                behaviour.Send("OnTriggerEnter", other);
            }
        }
    }
}

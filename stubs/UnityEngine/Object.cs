// Stand-in for the Unity engine's Object: the base of everything in a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object that holds original, with its children, at position and rotation. Each
        /// component is a copy of its fields, pointed at the copy. An active copy wakes at once.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in copies.Values.OfType<Component>())
            {
                component.PointAt(copies);
            }
            if (copy.activeInHierarchy)
            {
                copy.Live(true);
            }
            return (T)copies[original];
        }

        /// <summary>
        /// Destroys a GameObject at the end of the frame that is delay seconds away.
        /// </summary>
        public static void Destroy(Object obj, float delay = 0f)
        {
            Engine.destroys.Add(((GameObject)obj, Time.time + delay));
        }

        /// <summary>
        /// There is one scene and it is never unloaded, so nothing is to be done.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// The components of type T on active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }
}

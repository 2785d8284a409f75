// Stand-in for the Unity engine's Component.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object's components of type T, then its children's, depth first, inactive ones too.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.components.OfType<T>()
                .Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>
        /// Called when the component's object becomes active in the scene (on true) or stops being so.
        /// </summary>
        internal virtual void Live(bool on)
        {
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }

        /// <summary>
        /// Points the fields of a copied component that hold originals at their copies.
        /// </summary>
        internal void PointAt(Dictionary<Object, Object> copies)
        {
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object original && copies.TryGetValue(original, out Object copy))
                    {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }
}

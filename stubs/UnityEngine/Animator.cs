// Stand-in for the Unity engine's Animator: keeps the parameters it is given, animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<int, bool> parameters = new Dictionary<int, bool>();

        public static int StringToHash(string name)
        {
            // string.GetHashCode can differ from one run to the next, unlike Unity's ids, which
            // stay fixed.
            return name.GetHashCode();
        }

        public void SetBool(string name, bool value)
        {
            SetBool(StringToHash(name), value);
        }

        public void SetBool(int id, bool value)
        {
            parameters[id] = value;
        }

        public void SetTrigger(int id)
        {
            parameters[id] = true;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(StringToHash(name), out bool value) && value;
        }

        internal override Component Clone()
        {
            var clone = (Animator)base.Clone();
            clone.parameters = new Dictionary<int, bool>(parameters);
            return clone;
        }
    }
}

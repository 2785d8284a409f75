// Stand-in for the Unity engine's MonoBehaviour: scripts get their messages by name, public or not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken;
        internal bool started;

        internal bool running
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }

        /// <summary>
        /// Runs the routine to its first yield at once; the engine resumes it from then on.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
            return coroutine;
        }

        internal override void Live(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (!on)
            {
                Engine.coroutines.RemoveAll(c => c.owner == this);
            }
            base.Live(on);
        }

        internal override void Switch(bool on)
        {
            Send(on ? "OnEnable" : "OnDisable");
        }

        internal override Component Clone()
        {
            var clone = (MonoBehaviour)base.Clone();
            clone.awoken = false;
            clone.started = false;
            return clone;
        }

        /// <summary>
        /// Calls the script's method of that name, if it has one.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            method?.Invoke(this, args);
        }
    }
}

using System;
using System.Collections.Generic;

namespace Lanrorel.EventSystem
{
    /// <summary>
    /// Game-wide event bus. Listeners register for one event type; Invoke calls each listener of
    /// that type at once, in the order they were added.
    /// </summary>
    public class LanrorelEventSystem
    {
        public static LanrorelEventSystem Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanrorelEventSystem();
                }
                return instance;
            }
        }
        private static LanrorelEventSystem instance = null;

        private readonly Dictionary<Type, List<Delegate>> listeners = new Dictionary<Type, List<Delegate>>();

        public void AddEventListener<T>(Action<T> handler)
        {
            List<Delegate> list;
            if (!listeners.TryGetValue(typeof(T), out list))
            {
                list = new List<Delegate>();
                listeners[typeof(T)] = list;
            }
            list.Add(handler);
        }

        public void RemoveEventListener<T>(Action<T> handler)
        {
            List<Delegate> list;
            if (listeners.TryGetValue(typeof(T), out list))
            {
                list.Remove(handler);
            }
        }

        /// <summary>
        /// Calls the listeners registered when the call began, so a listener may add or remove
        /// listeners while it runs.
        /// </summary>
        public void Invoke<T>(T evt)
        {
            List<Delegate> list;
            if (listeners.TryGetValue(typeof(T), out list))
            {
                foreach (Action<T> handler in list.ToArray())
                {
                    handler(evt);
                }
            }
        }
    }
}

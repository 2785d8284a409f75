// Stand-in for the Unity engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (gameObject.activeInHierarchy)
                    {
                        Switch(value);
                    }
                }
            }
        }

        internal override void Live(bool on)
        {
            if (isEnabled)
            {
                Switch(on);
            }
        }

        /// <summary>
        /// Called when the behaviour starts (on true) or stops running.
        /// </summary>
        internal virtual void Switch(bool on)
        {
        }
    }
}

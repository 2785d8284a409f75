// Stand-in for the Unity engine's UI EventSystem: keeps the selected object.
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        private GameObject selected;

        /// <summary>
        /// The enabled event system.
        /// </summary>
        public static EventSystem current
        {
            get { return Engine.Live<EventSystem>().FirstOrDefault(); }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            this.selected = selected;
        }
    }
}

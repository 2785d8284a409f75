/*
 * Singleton that registers for LeaveGameStateEvent and EnterGameStateEvent on Awake and removes
 * both listeners in OnDestroy. Both handlers have empty bodies, so the events change nothing here.
 * A second instance destroys its own GameObject. Unlike GameMaster, it is not kept across scene
 * loads.
 */
using Lanrorel.EventSystem;
using UnityEngine;

namespace Lanrorel.Core
{
    public class SpriteLoader : MonoBehaviour
    {
        public static SpriteLoader Instance { get { return instance; } private set { instance = value; } }
        private static SpriteLoader instance = null;


        void Awake()
        {
            if (instance == null)
            {
                instance = this;
                LanrorelEventSystem.Instance.AddEventListener<LeaveGameStateEvent>(OnLeaveGameStateEvent);
                LanrorelEventSystem.Instance.AddEventListener<EnterGameStateEvent>(OnEnterGameStateEvent);
            }
            else if (instance != this)
            {
                Destroy(this.gameObject);
            }
        }

        public void OnLeaveGameStateEvent(LeaveGameStateEvent evt)
        {

        }

        public void OnEnterGameStateEvent(EnterGameStateEvent evt)
        {
        }

        void OnDestroy()
        {
            LanrorelEventSystem.Instance.RemoveEventListener<LeaveGameStateEvent>(OnLeaveGameStateEvent);
            LanrorelEventSystem.Instance.RemoveEventListener<EnterGameStateEvent>(OnEnterGameStateEvent);
        }

    }
}

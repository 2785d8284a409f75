/*
 * Shows or hides its own GameObject depending on whether the game's current state appears in
 * ActiveGameStates. Start subscribes to state-entry events and checks the current state once, each
 * later event re-runs the same check, and OnDestroy unsubscribes. Because the listener is only
 * removed on destroy, a deactivated object still receives events and can switch itself back on.
 */
using Lanrorel.Core;
using Lanrorel.EventSystem;
using UnityEngine;

namespace Lanrorel.Utility
{
    public class OnStateActivation : MonoBehaviour
    {
        [SerializeField]
        GameStateTypeEnum[] ActiveGameStates;

        void Start()
        {
            LanrorelEventSystem.Instance.AddEventListener<EnterGameStateEvent>(OnEnterGameState);
            EvaluateActivationBasedOnGameState(GameMaster.Instance.CurrentGameState);
        }

        public void OnEnterGameState(EnterGameStateEvent evt)
        {
            EvaluateActivationBasedOnGameState(evt.gameState);
        }

        private void EvaluateActivationBasedOnGameState(GameStateTypeEnum state)
        {
            bool activate = false;
            // An empty or unmatched list leaves activate false, so the object is hidden in every
            // state.
            if(ActiveGameStates.Length > 0)
            {
                for (int i = 0; i < ActiveGameStates.Length; i++)
                {
                    if(ActiveGameStates[i] == state)
                    {
                        activate = true;
                        break;
                    }
                }
            }
            gameObject.SetActive(activate);
        }

        private void OnDestroy()
        {
            LanrorelEventSystem.Instance.RemoveEventListener<EnterGameStateEvent>(OnEnterGameState);
        }
    }
}

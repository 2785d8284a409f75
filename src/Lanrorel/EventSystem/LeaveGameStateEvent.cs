/*
 * Holds both ends of a game state change in two public fields, which the constructor fills in the
 * order previous state, then next state.
 */
using Lanrorel.Core;

namespace Lanrorel.EventSystem
{
    /// <summary>
    /// The game is leaving prevGameState for nextGameState.
    /// </summary>
    public class LeaveGameStateEvent
    {
        public GameStateTypeEnum prevGameState;
        public GameStateTypeEnum nextGameState;

        public LeaveGameStateEvent(GameStateTypeEnum prevGameState, GameStateTypeEnum nextGameState)
        {
            this.prevGameState = prevGameState;
            this.nextGameState = nextGameState;
        }
    }
}

using Lanrorel.Core;

namespace Lanrorel.EventSystem
{
    /// <summary>
    /// Asks GameMaster to leave the current state for nextGameState.
    /// </summary>
    public class ChangeGameStateEvent
    {
        public GameStateTypeEnum nextGameState;

        public ChangeGameStateEvent(GameStateTypeEnum nextGameState)
        {
            this.nextGameState = nextGameState;
        }
    }
}

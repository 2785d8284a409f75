using Lanrorel.Core;

namespace Lanrorel.EventSystem
{
    /// <summary>
    /// The game has entered gameState.
    /// </summary>
    public class EnterGameStateEvent
    {
        public GameStateTypeEnum gameState;

        public EnterGameStateEvent(GameStateTypeEnum gameState)
        {
            this.gameState = gameState;
        }
    }
}

namespace Lanrorel.Core
{
    /// <summary>
    /// The states GameMaster moves between. InTransition lasts while a change is under way.
    /// </summary>
    public enum GameStateTypeEnum
    {
        MainMenu,
        Running,
        Paused,
        InGameMenu,
        CraftingMenu,
        GameOver,
        InTransition
    }
}

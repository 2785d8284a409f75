namespace Lanrorel.Core
{
    /// <summary>
    /// The input a game state allows.
    /// </summary>
    public enum PossibleInputEnum
    {
        None,
        Movement,
        Menu
    }
}

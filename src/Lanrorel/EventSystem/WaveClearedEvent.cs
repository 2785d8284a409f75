namespace Lanrorel.EventSystem
{
    /// <summary>
    /// Every creep of the wave is dead; GameMaster starts the next wave or wins.
    /// </summary>
    public class WaveClearedEvent
    {
    }
}

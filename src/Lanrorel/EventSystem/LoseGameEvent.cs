namespace Lanrorel.EventSystem
{
    /// <summary>
    /// A creep hit the microphone after its health was gone.
    /// </summary>
    public class LoseGameEvent
    {
    }
}

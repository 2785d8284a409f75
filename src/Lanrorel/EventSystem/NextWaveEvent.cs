namespace Lanrorel.EventSystem
{
    /// <summary>
    /// A wave begins: each spawner brings out mobsPerSpawner creeps.
    /// </summary>
    public class NextWaveEvent
    {
        public int mobsPerSpawner;

        public NextWaveEvent(int mobsPerSpawner)
        {
            this.mobsPerSpawner = mobsPerSpawner;
        }
    }
}

// Stand-in for the Unity engine's ParticleSystem: keeps its start colour, draws no particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private Color startColor = Color.white;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        /// <summary>
        /// A view of the system's settings: what is set on it writes through to the system.
        /// </summary>
        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxGradient startColor
            {
                get { return system.startColor; }
                set { system.startColor = value.color; }
            }
        }

        public struct MinMaxGradient
        {
            public Color color;

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient { color = color };
            }
        }
    }
}

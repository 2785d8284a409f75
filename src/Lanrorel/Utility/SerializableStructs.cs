using System;
using UnityEngine;

namespace Lanrorel.Utility
{
    /// <summary>
    /// A class that house multiple serializable structs
    /// </summary>
    public class SerializableStructs
    {
        /// <summary>
        /// Wave amounts pair, used to describe how many enemies should be spawned for a specific wave.
        /// </summary>
        [Serializable]
        public struct WaveMobAmountsPair
        {
            public int wave;
            public int mobAmount;
        }

        /// <summary>
        /// musicparty looks up a pitch's projectile colour and integer here.
        /// </summary>
        [Serializable]
        public struct PitchColorIntTriple
        {
            public PitchEnum Pitch;
            public Color Color;
            /// <summary>
            /// Read by musicparty as the attack power for this pitch.
            /// </summary>
            public int integer;
        }
        [Serializable]
        public struct PitchColorPair
        {
            public PitchEnum Pitch;
            public Color Color;
        }
    }
}

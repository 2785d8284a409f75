/*
 * Reads the spectrum of audioG each frame, folds chosen spectrum bins into twelve pitch levels,
 * and fires a projectile from the player when any level passes volumeThreshold. The projectile's
 * colour and damage come from the pitchAttackValues entry whose Pitch matches the detected note. A
 * quiet flag and a timer limit how often shots fire. Start must run before Update, since it
 * allocates pitches and caches the player's Animator.
 */
using UnityEngine;
using Lanrorel.Combat;
using Lanrorel.Utility;
using Lanrorel.PlayerCharacter;

namespace Lanrorel.Utiliy
{
    
    public class musicparty : MonoBehaviour
    {
        public GameObject player;
        private Animator anim;
        /// <summary>
        /// Hashed once so each shot's SetTrigger skips the string lookup.
        /// </summary>
        private int attackTriggerID = Animator.StringToHash("Attack");

        public GameObject prefab;
        public Projectile particleprefab;

        /// <summary>
        /// Read at indices 0 to 11 whenever a pitch is detected, so it needs at least twelve
        /// entries.
        /// </summary>
        public SerializableStructs.PitchColorIntTriple[] pitchAttackValues;

        public float volumeThreshold = 1f;
        public float[] pitches;
        /// <summary>
        /// Cleared when a shot's level passes the threshold, and set again by CheckVolumeStatus
        /// once all twelve levels fall to or below it.
        /// </summary>
        public bool wasQuiet = true;
        public float maxWasQuietTime = 1f;
        public bool testtoggle = false;
        public float currentWasQuietTime = 0f;
        public float volumeScaling = 250f;
        public AudioSource audioG;

        void Start()
        {
            anim = player.GetComponent<Animator>();
            pitches = new float[12];
        }

        // Update is called once per frame
        void Update()
        {
            // GetSpectrumData needs a power-of-two length between 64 and 8192. A new array is
            // allocated every frame.
            float[] data = new float[2048];
            audioG.GetSpectrumData(data, 0, FFTWindow.Rectangular);
            int x = 0;
            // The test path uses one bin scaled by a fixed 50. The normal path adds two bins and
            // scales by volumeScaling: with 250, bins of 0.002 and 0.003 give 1.25, which passes
            // the default threshold of 1.
            if (testtoggle)
            {
                pitches[x] = data[22] * 50;
                x += 1;
                pitches[x] = data[24] * 50;
                x += 1;
                pitches[x] = data[25] * 50;
                x += 1;
                pitches[x] = data[13] * 50;
                x += 1;
                pitches[x] = data[14] * 50;
                x += 1;
                pitches[x] = data[15] * 50;
                x += 1;
                pitches[x] = data[16] * 50;
                x += 1;
                pitches[x] = data[17] * 50;
                x += 1;
                pitches[x] = data[18] * 50;
                x += 1;
                pitches[x] = data[19] * 50;
                x += 1;
                pitches[x] = data[20] * 50;
                x += 1;
                pitches[x] = data[21] * 50;
                x += 1;
            }
            else
            {
                pitches[x] = (data[22] + data[45])*volumeScaling;
                x += 1;
                pitches[x] = (data[24] + data[47])* volumeScaling;
                x += 1;
                pitches[x] = (data[25] + data[50])* volumeScaling;
                x += 1;
                pitches[x] = (data[13] + data[53])* volumeScaling;
                x += 1;
                pitches[x] = (data[14] + data[56])* volumeScaling;
                x += 1;
                pitches[x] = (data[15] + data[60])* volumeScaling;
                x += 1;
                pitches[x] = (data[16] + data[63])* volumeScaling;
                x += 1;
                pitches[x] = (data[17] + data[67])* volumeScaling;
                x += 1;
                pitches[x] = (data[18] + data[72])* volumeScaling;
                x += 1;
                pitches[x] = (data[19] + data[75])* volumeScaling;
                x += 1;
                pitches[x] = (data[20] + data[80])* volumeScaling;
                x += 1;
                pitches[x] = (data[21] + data[84])* volumeScaling;
                x += 1;
            }
            
            // The timer grows every frame and is reset only when it has reached maxWasQuietTime.
            // Firing through wasQuiet does not reset it.
            currentWasQuietTime += Time.deltaTime;
            // Runs before the gate, so a frame where every level has dropped can fire again that
            // same frame.
            CheckVolumeStatus();
            // While a note is held, the first frame fires and clears wasQuiet. Later frames then
            // wait until the timer reaches maxWasQuietTime from its last reset, which may be less
            // than a full interval after that shot.
            if (wasQuiet || currentWasQuietTime >= maxWasQuietTime)
            {
                if (currentWasQuietTime >= maxWasQuietTime)
                {
                    currentWasQuietTime = 0;
                }
                bool strong = false;
                int indexOfHighPitch = -1;
                // There is no break, so the highest index above the threshold wins. If levels 0
                // and 7 both pass, index 7 (g) is chosen.
                for (int i = 0;i < 12; i++)
                {
                    if (pitches[i] > volumeThreshold)
                    {
                        indexOfHighPitch = i;
                        wasQuiet = false;
                        strong = true;
                    }
                }
                PitchEnum pitch = PitchEnum.empty;
                switch (indexOfHighPitch)
                {
                    case -1: 
                        pitch = PitchEnum.empty;
                        break;
                    case 0:
                        pitch = PitchEnum.c;
                        break;
                    case 1:
                        pitch = PitchEnum.cis;
                        break;
                    case 2:
                        pitch = PitchEnum.d;
                        break;
                    case 3:
                        pitch = PitchEnum.dis;
                        break;
                    case 4:
                        pitch = PitchEnum.e;
                        break;
                    case 5:
                        pitch = PitchEnum.f;
                        break;
                    case 6:
                        pitch = PitchEnum.fis;
                        break;
                    case 7:
                        pitch = PitchEnum.g;
                        break;
                    case 8:
                        pitch = PitchEnum.gis;
                        break;
                    case 9:
                        pitch = PitchEnum.a;
                        break;
                    case 10:
                        pitch = PitchEnum.ais;
                        break;
                    case 11:
                        pitch = PitchEnum.h;
                        break;
                }
                // A dead player fires nothing, but wasQuiet has already been cleared above.
                if(strong && !player.GetComponent<CharacterStats>().IsDead)
                {
                    Quaternion rotation = Quaternion.LookRotation(player.transform.forward, Vector3.up);
                    Vector3 spawnPosition = player.transform.position + player.transform.forward;
                    // Spawns one unit ahead of the player at a fixed height of 1.5.
                    spawnPosition.y = 1.5f;
                    Projectile projectile = Instantiate(particleprefab, spawnPosition, rotation);
                    projectile.direction = projectile.transform.forward;
                    Color color = Color.black;
                    // These defaults apply when no pitch was found or no entry matches.
                    int power = 5;
                    if (pitch != PitchEnum.empty)
                    {
                        // There is no break, so the last matching entry sets the colour and power.
                        for(int i = 0; i < 12; i++)
                        {
                            if(pitchAttackValues[i].Pitch == pitch)
                            {
                                color = pitchAttackValues[i].Color;
                                power = pitchAttackValues[i].integer;
                            }
                        }
                    }
                    projectile.damage = power;
                    anim.SetTrigger(attackTriggerID);
                    // Uses the second ParticleSystem among the children, so the prefab needs at
                    // least two.
                    var main = projectile.GetComponentsInChildren<ParticleSystem>()[1].main;
                    main.startColor = color;
                    projectile.gameObject.SetActive(true);
                }

            }
        }

        /// <summary>
        /// Only ever sets wasQuiet to true; it returns early if any level is still above the
        /// threshold.
        /// </summary>
        void CheckVolumeStatus()
        {
            for(int i = 0; i < 12; i++)
            {
                if(pitches[i] > volumeThreshold)
                {
                    return;
                }
            }
            wasQuiet = true;
        }
    }
}

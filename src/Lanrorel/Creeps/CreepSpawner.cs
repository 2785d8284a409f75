/*
 * Spawns creeps at this transform while the game is Running, one every SpawnInterval seconds,
 * until ShallSpawnAmount reaches zero. Each NextWaveEvent sets a new count and reactivates the
 * spawner. Dead creeps go onto a stack after a death delay and are reused before new ones are
 * instantiated. A static living-creep count, shared by all spawners, rises on each spawn and falls
 * in KillCreep; when it reaches zero, a WaveClearedEvent tells GameMaster to start the next wave.
 * Each creep attacks the objects tagged "Player" and "Finish".
 */
using System.Collections;
using System.Collections.Generic;
using Lanrorel.Core;
using Lanrorel.EventSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Lanrorel.Creeps
{
    public class CreepSpawner : MonoBehaviour
    {
        public GameObject CreepPrefab;
        public GameObject CreepTargetObject;
        public float SpawnInterval = 2f;
        /// <summary>
        /// -1 means no limit and 0 stops spawning; a positive value drops by one per spawn.
        /// </summary>
        public int ShallSpawnAmount = -1;
        public bool IsActive;
        public Text EnemiesLeftText;

        float CurrentIntervalTime;

        /// <summary>
        /// Shared by every CreepSpawner, so the wave is cleared only when creeps from all of them
        /// are dead.
        /// </summary>
        static int livingCreepAmount = 0;
        Stack<Creep> deadCreeps; // for recycling creeps

        GameObject player;
        GameObject mic;// hardcoded for equipment for now

        void Awake()
        {
            deadCreeps = new Stack<Creep>();
            player = GameObject.FindGameObjectWithTag("Player");
            mic = GameObject.FindGameObjectWithTag("Finish");
        }
        void OnEnable()
        {
            LanrorelEventSystem.Instance.AddEventListener<NextWaveEvent>(OnNextWaveEvent);
        }

        // Update is called once per frame
        void Update()
        {
            if (GameMaster.Instance.CurrentGameState == GameStateTypeEnum.Running)
            {
                if (EnemiesLeftText != null)
                {
                    EnemiesLeftText.text = livingCreepAmount.ToString();
                }
                if (IsActive && CreepPrefab != null)
                {
                    // Example with SpawnInterval 2 and ShallSpawnAmount 3: the timer starts at 0,
                    // so creeps spawn at about 2, 4 and 6 seconds. Subtracting the interval
                    // instead of zeroing keeps any overshoot. After the third spawn the count is
                    // 0, and the next frame deactivates the spawner.
                    if (CurrentIntervalTime >= SpawnInterval && ShallSpawnAmount != 0)
                    {
                        SpawnCreep();
                        livingCreepAmount++;
                        ShallSpawnAmount -= (ShallSpawnAmount != -1) ? 1 : 0;
                        CurrentIntervalTime -= SpawnInterval;
                    }
                    else if (ShallSpawnAmount == 0)
                    {
                        IsActive = false;
                    }
                    CurrentIntervalTime += Time.deltaTime;
                }
            }
        }

        /// <summary>
        /// Both branches set up the creep the same way. The reuse branch also resets position and
        /// rotation, because a pooled creep is still where it died.
        /// </summary>
        void SpawnCreep()
        {
            if (deadCreeps.Count == 0)
            {
                Creep creep = Instantiate(CreepPrefab, transform.position, Quaternion.identity).GetComponent<Creep>();
                creep.gameObject.SetActive(true);
                creep.MakeAlive(this);
                creep.SetTarget(CreepTargetObject);
                AttackBehaviour attack = creep.GetComponent<AttackBehaviour>();
                attack.PlayerObject = this.player;
                attack.CreepTarget = this.mic;
                attack.enabled = true;
            }
            else
            {
                Creep creep = deadCreeps.Pop();
                creep.gameObject.SetActive(true);
                creep.transform.position = transform.position;
                creep.transform.rotation = Quaternion.identity;
                creep.MakeAlive(this);
                creep.SetTarget(CreepTargetObject);
                AttackBehaviour attack = creep.GetComponent<AttackBehaviour>();
                attack.PlayerObject = this.player;
                attack.CreepTarget = this.mic;
                attack.enabled = true;
            }
        }

        /// <summary>
        /// The count drops at once, but the creep returns to the pool only 1.5 seconds later in
        /// DieAnimationRoutine.
        /// </summary>
        public void KillCreep(Creep creep)
        {
            creep.navMeshAgent.Stop();
            creep.anim.SetTrigger(creep.dieAnimationTriggerID);
            StartCoroutine(DieAnimationRoutine(creep));
            livingCreepAmount--;
            if (livingCreepAmount == 0)
            {
                LanrorelEventSystem.Instance.Invoke(new WaveClearedEvent());
            }

        }

        IEnumerator DieAnimationRoutine(Creep creep)
        {
            yield return new WaitForSeconds(1.5f);
            deadCreeps.Push(creep);
            creep.gameObject.SetActive(false);
            yield return null;
        }

        // Debugging it's position for now
        void OnDrawGizmos()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(transform.position, 0.25f);
        }

        public void OnNextWaveEvent(NextWaveEvent evt)
        {
            // The new amount replaces any count left unspawned from the previous wave.
            IsActive = false;
            ShallSpawnAmount = evt.mobsPerSpawner;
            IsActive = true;
        }
        void OnDisable()
        {
            LanrorelEventSystem.Instance.RemoveEventListener<NextWaveEvent>(OnNextWaveEvent);
        }
    }
}

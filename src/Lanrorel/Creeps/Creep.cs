/*
 * Controls one creep by tying together its Health, Healthbar, NavMeshAgent and AttackBehaviour.
 * While the creep is alive, it shows the health bar and steers toward its target, unless
 * AttackBehaviour is chasing a living player. TakeDamage updates the bar and calls Die once health
 * is gone. Die returns the creep to its CreepSpawner through KillCreep. MakeAlive must receive the
 * spawner before any damage, because Die and the knockback both use it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace Lanrorel.Creeps
{
    [RequireComponent(typeof(CapsuleCollider))]
    [RequireComponent(typeof(NavMeshAgent))]
    [RequireComponent(typeof(Health))]
    [RequireComponent(typeof(Healthbar))]
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(AttackBehaviour))]

    public class Creep : MonoBehaviour
    {

        CreepSpawner spawner;
        public NavMeshAgent navMeshAgent;
        AttackBehaviour attackBehaviour;
        GameObject navTarget;
        Health health;
        Healthbar healthbar;
        /// <summary>
        /// new hides the inherited Component.rigidbody member of the same name.
        /// </summary>
        new Rigidbody rigidbody;
        public Animator anim;
        [SerializeField]
        float GroundCheckDistance = 0.1f;

        public bool IsGrounded;
        public int dieAnimationTriggerID = Animator.StringToHash("Die");
        public AudioSource audioSource;
        public AudioClip dieClip;

        void Awake()
        {
            navMeshAgent = GetComponent<NavMeshAgent>();
            health = GetComponent<Health>();
            healthbar = GetComponent<Healthbar>();
            rigidbody = GetComponent<Rigidbody>();
            attackBehaviour = GetComponent<AttackBehaviour>();
            anim = GetComponent<Animator>();
            audioSource = GetComponent<AudioSource>();
        }

        void Start()
        {
            CheckGroundStatus();
        }

        // Update is called once per frame
        void Update()
        {
            if (health.IsAlive)
            {
                healthbar.enabled = true;
                healthbar.healthInstance.SetActive(true);
                // Navigation goes back to navTarget once the player is out of aggro range or dead.
                if (!attackBehaviour.CheckIfIsPursuingPlayer() || attackBehaviour.PlayerObject.GetComponent<PlayerCharacter.CharacterStats>().IsDead)
                {
                    UpdateNavDestination();
                }

            }
            else
            {
                healthbar.enabled = false;
                healthbar.healthInstance.SetActive(false);
            }
        }

        public void MakeAlive(CreepSpawner spawner)
        {
            health.MakeAlive();
            healthbar.SetHealthbarActive(true);
            healthbar.UpdateHealthbarStatus();
            this.spawner = spawner;
        }

        /// <summary>
        /// A null target is ignored, so a reused creep keeps the navTarget from its previous life.
        /// </summary>
        public void SetTarget(GameObject target)
        {
            if (target != null)
            {
                navTarget = target;
            }

        }

        void UpdateNavDestination()
        {
            if (health.IsAlive && navTarget != null)
                navMeshAgent.SetDestination(navTarget.transform.position);
        }

        // can take damage used by projectile to affect
        public void TakeDamage(int damage)
        {
            health.TakeDamage(damage);
            healthbar.UpdateHealthbarStatus();
            if (!health.IsAlive)
            {
                Die();
            }
        }

        /// <summary>
        /// The push coroutine runs on the spawner, so deactivating this creep's GameObject after
        /// death does not stop it.
        /// </summary>
        public void TakeDamage(int damage, Vector3 direction, float force, float up)
        {
            health.TakeDamage(damage);
            healthbar.UpdateHealthbarStatus();
            if (!health.IsAlive)
            {
                Die();
            }
            spawner.StartCoroutine(Push(force, direction, up));
        }

        /// <summary>
        /// Turns off the agent's position and rotation sync so Rigidbody forces move the creep.
        /// Each physics step applies the force again and re-checks the ground. Sync resumes once
        /// the raycast finds ground.
        /// </summary>
        IEnumerator Push(float force, Vector3 direction, float up)
        {
            navMeshAgent.updatePosition = false;
            navMeshAgent.updateRotation = false;
            IsGrounded = false;

            while (!IsGrounded)
            {
                rigidbody.AddForce(direction * force + Vector3.up * up);
                CheckGroundStatus();
                yield return new WaitForFixedUpdate();
            }
            navMeshAgent.updatePosition = true;
            navMeshAgent.updateRotation = true;
            yield return null;
        }

        /// <summary>
        /// AttackBehaviour stays disabled until CreepSpawner re-enables it when the creep is
        /// reused.
        /// </summary>
        void Die()
        {
            audioSource.clip = dieClip;
            audioSource.Play();
            attackBehaviour.enabled = false;
            healthbar.SetHealthbarActive(false);
            spawner.KillCreep(this);
        }

        private void CheckGroundStatus()
        {
            RaycastHit hitInfo;

            // The ray starts 0.1 units above the pivot. With GroundCheckDistance 0.1 it ends at
            // the pivot's height, so ground counts only if it lies within that span.
            if (Physics.Raycast(transform.position + (Vector3.up * 0.1f), Vector3.down, out hitInfo, GroundCheckDistance))
            {
                IsGrounded = true;
            }
            else
            {
                IsGrounded = false;
            }
        }
    }
}

/*
 * Drives a creep's melee behaviour each frame. While the player is alive and within aggroRadius,
 * it sends the NavMeshAgent toward the player and flags itself as pursuing. When the player or
 * CreepTarget is within attackRange, it calls Attack. Attack damages the target according to its
 * tag, sets the attack animation flag and starts Cooldown, which blocks further attacks through
 * attackPossible. Creep reads CheckIfIsPursuingPlayer to decide whether it should set its own
 * destination.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Lanrorel.EventSystem;
using Lanrorel.Core;

[RequireComponent(typeof(NavMeshAgent))]
public class AttackBehaviour : MonoBehaviour
{

    public GameObject PlayerObject;
    public GameObject CreepTarget;
    [SerializeField]
    private int damage = 25;
    [SerializeField]
    private float aggroRadius = 10f;
    [SerializeField]
    private float attackRange = 2f;
    [SerializeField]
    private float attackCooldown = 1f;

    NavMeshAgent nav;
    Animator anim;
    public AudioSource audioSource;
    /// <summary>
    /// One gate covers both targets. StartCoroutine runs Cooldown up to its first yield at once, so
    /// attackPossible is already false when the CreepTarget check runs later in the same frame. At
    /// most one attack starts per cooldown.
    /// </summary>
    private bool attackPossible = true;
    private int attackAnimationID = Animator.StringToHash("IsAttacking");

    public AudioClip attackClip;

    /// <summary>
    /// Set only while the player is alive; when the player is dead this block is skipped and the
    /// value stays as it was.
    /// </summary>
    bool IsPursuingPlayer;

    void Awake()
    {
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 playerPos = PlayerObject.transform.position;
        Vector3 selfPos = transform.position;
        Vector3 micPos = CreepTarget.transform.position;
        if (PlayerObject != null && !PlayerObject.GetComponent<Lanrorel.PlayerCharacter.CharacterStats>().IsDead)
        {
            float dist = Vector3.Distance(playerPos, selfPos);

            if (dist <= aggroRadius)
            {
                IsPursuingPlayer = true;
                nav.SetDestination(playerPos);

                // Only attacks on the player play attackClip; the CreepTarget attack below is
                // silent.
                if (dist <= attackRange && attackPossible)
                {
                    audioSource.clip = attackClip;
                    audioSource.Play();
                    Attack(PlayerObject);
                }
            }
            else
            {
                IsPursuingPlayer = false;
            }
        }
        if (CreepTarget != null)
        {

            float targetDistance = Vector3.Distance(micPos, selfPos);
            // CreepTarget has no aggro step, only the range check; Creep's own navigation walks
            // the creep there.
            if (targetDistance <= attackRange && attackPossible)
            {
                Attack(CreepTarget);
            }
        }
    }

    private void Attack(GameObject target)
    {
        if (target != null)
        {
            anim.SetBool(attackAnimationID, true);
            // A "Player" target loses damage through CharacterStats. A "Finish" target takes it
            // through Health, and LoseGameEvent is raised first if that Health is already not
            // alive while the game is Running. Any other tag only logs, but the cooldown still
            // starts.
            switch (target.tag)
            {
                case "Player":
                    var stats = target.GetComponent<Lanrorel.PlayerCharacter.CharacterStats>();
                    stats.ChangeHealthBy(-damage);
                    break;
                case "Finish":
                    Health health = target.GetComponent<Health>();
                    if (!health.IsAlive && GameMaster.Instance.CurrentGameState == GameStateTypeEnum.Running)
                    {
                        LanrorelEventSystem.Instance.Invoke(new LoseGameEvent());
                    }
                    health.TakeDamage(damage);
                    break;
                default:
                    Debug.Log("default switch case, doing nothing because of target not player or finish");
                    break;
            }

            StartCoroutine(Cooldown());
        }
    }

    /// <summary>
    /// attackPossible turns false as soon as this starts. With attackCooldown 1, the attack
    /// animation ends and the next attack can come one second later.
    /// </summary>
    IEnumerator Cooldown()
    {
        attackPossible = false;
        yield return new WaitForSeconds(attackCooldown);
        anim.SetBool(attackAnimationID, false);
        attackPossible = true;
        yield return null;
    }

    /// <summary>
    /// True means AttackBehaviour currently owns the NavMeshAgent destination, so Creep skips its
    /// own update.
    /// </summary>
    public bool CheckIfIsPursuingPlayer()
    {
        return IsPursuingPlayer;
    }
}

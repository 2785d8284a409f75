using UnityEngine;

/// <summary>
/// Hit points of a creep or of the microphone: full on Awake and never below 0.
/// </summary>
public class Health : MonoBehaviour
{
    public int maxHealth = 100;
    public int currentHealth;

    public bool IsAlive { get { return currentHealth > 0; } }

    void Awake()
    {
        currentHealth = maxHealth;
    }

    public void TakeDamage(int damage)
    {
        currentHealth = System.Math.Max(0, currentHealth - damage);
    }

    /// <summary>
    /// Back to full health, as when a pooled creep is spawned again.
    /// </summary>
    public void MakeAlive()
    {
        currentHealth = maxHealth;
    }
}

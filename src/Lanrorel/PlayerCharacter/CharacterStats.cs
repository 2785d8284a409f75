using UnityEngine;

namespace Lanrorel.PlayerCharacter
{
    /// <summary>
    /// The player's health: full on Awake, kept between 0 and maxHealth. At 0 the player is dead.
    /// </summary>
    public class CharacterStats : MonoBehaviour
    {
        public int maxHealth = 100;
        public int currentHealth;

        public bool IsDead { get { return currentHealth == 0; } }

        void Awake()
        {
            currentHealth = maxHealth;
        }

        public void ChangeHealthBy(int amount)
        {
            currentHealth = System.Math.Min(maxHealth, System.Math.Max(0, currentHealth + amount));
        }
    }
}

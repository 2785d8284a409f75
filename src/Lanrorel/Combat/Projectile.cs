/*
 * Moves the object along direction at speed while lifetime counts down. When lifetime runs out, it
 * plays its sound once, hides its children and destroys itself two seconds later. Touching a
 * living creep damages it through Creep.TakeDamage and destroys the projectile at once.
 */
using UnityEngine;

namespace Lanrorel.Combat
{
    public class Projectile : MonoBehaviour
    {
        /// <summary>
        /// Not normalized here, so its length scales the travel distance per second.
        /// </summary>
        public Vector3 direction;
        public float lifetime = 10f;
        public int damage = 50;
        public float speed = 1f;
        private bool expired;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (lifetime >= 0)
            {
                transform.position += direction * speed * Time.deltaTime;
                lifetime -= Time.deltaTime;
            }
            else if (!expired)
            {
                expired = true;
                GetComponent<AudioSource>().Play();
                for (int i = 0; i < transform.GetChildCount(); i++)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
                Destroy(this.gameObject, 2);
            }
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Creep") && other.GetComponent<Health>().IsAlive)
            {
                other.GetComponent<Creeps.Creep>().TakeDamage(damage);
                Destroy(this.gameObject);
            }
        }
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its object's Health on a bar of its own, healthInstance, made on Awake: the bar's Image
/// fills by the share of health left.
/// </summary>
public class Healthbar : MonoBehaviour
{
    public GameObject healthInstance;
    private Health health;
    private Image bar;

    void Awake()
    {
        health = GetComponent<Health>();
        healthInstance = new GameObject("Healthbar");
        healthInstance.transform.parent = transform;
        bar = healthInstance.AddComponent<Image>();
    }

    public void UpdateHealthbarStatus()
    {
        bar.fillAmount = (float)health.currentHealth / health.maxHealth;
    }

    public void SetHealthbarActive(bool active)
    {
        healthInstance.SetActive(active);
    }
}

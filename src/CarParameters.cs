using UnityEngine;

/// <summary>
/// A racer's health. Every change shows on the racer's bar; low health starts smoke, then fire,
/// and at 0 the car dies once.
/// </summary>
public class CarParameters : MonoBehaviour
{
    public ParticleSystem damageSmokeParticle;
    public ParticleSystem damageFireParticle;
    // Shares of full health below which smoke and fire start.
    public float smokeHealthShare = 0.5f;
    public float fireHealthShare = 0.25f;

    private int fullHealth;
    private int health;
    private bool isDead;

    public void SetHealth(int value)
    {
        fullHealth = value;
        health = value;
        ShowHealth();
    }

    /// <summary>
    /// Negative values are damage; health stays between 0 and full.
    /// </summary>
    public void AddHealth(int value)
    {
        if (isDead)
        {
            return;
        }
        health = Mathf.Clamp(health + value, 0, fullHealth);
        ShowHealth();
        if (health == 0)
        {
            isDead = true;
            CarControl carControl = GetComponent<CarControl>();
            GameController.instance.gameMenu.RemoveRacerHealthSlider(carControl.racerId);
            carControl.Death();
        }
    }

    private void ShowHealth()
    {
        float share = (float)health / fullHealth;
        GameController.instance.gameMenu.SetRacerHealthSlider(GetComponent<CarControl>().racerId, share);
        Enemy enemy = GetComponent<Enemy>();
        if (enemy)
        {
            enemy.healthSlider.value = share;
        }
        SetParticle(damageSmokeParticle, share <= smokeHealthShare);
        SetParticle(damageFireParticle, share <= fireHealthShare);
    }

    private void SetParticle(ParticleSystem particle, bool isOn)
    {
        if (isOn && !particle.isPlaying)
        {
            particle.Play();
        }
        else if (!isOn && particle.isPlaying)
        {
            particle.Stop();
        }
    }
}

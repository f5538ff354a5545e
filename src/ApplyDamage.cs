using UnityEngine;

/// <summary>
/// Crash damage for its car: other cars and obstacles cost health by the impact's relative speed,
/// and a Zilla or Kong costs its damage. Zombies hurt by their own attack.
/// </summary>
public class ApplyDamage : MonoBehaviour
{
    public float damagePerSpeed = 1f;

    private CarParameters carParameters;

    void Awake()
    {
        carParameters = GetComponent<CarParameters>();
    }

    // Collision messages also reach a disabled script, so a wreck checks enabled itself.
    void OnCollisionEnter(Collision info)
    {
        if (!enabled)
        {
            return;
        }
        GameObject other = info.collider.gameObject;
        if (other.CompareTag("Monster"))
        {
            Monster monster = other.GetComponentInParent<Monster>();
            if (monster.monsterType != MonsterType.Zombie)
            {
                carParameters.AddHealth(-monster.damage);
            }
        }
        else if (other.CompareTag("Car") || other.CompareTag("Player") || other.layer == LayerMask.NameToLayer("Obstacle"))
        {
            carParameters.AddHealth(-(int)(info.relativeVelocity.magnitude * damagePerSpeed));
        }
    }
}

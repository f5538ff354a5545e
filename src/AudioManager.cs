using UnityEngine;

/// <summary>
/// Looks up clips by a substring of their name and plays the first match.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource backgroundAudioSource;
    public AudioSource otherAudioSource;
    public AudioSource monsterAudioSource;
    public AudioClip[] backgroundClips;
    public AudioClip[] clips;

    public float monsterAudioMaxDistance = 40;
    private float monsterDistance;

    /// <summary>
    /// Clip order matters: the first name containing soundName wins.
    /// </summary>
    public void PlayBackgroundSound(string soundName)
    {
        for (int i = 0; i < backgroundClips.Length; i++)
        {
            if (backgroundClips[i].name.Contains(soundName))
            {
                backgroundAudioSource.clip = backgroundClips[i];
                backgroundAudioSource.Play();
                break;
            }
        }
    }

    public void PlayMenuBackgroundSound()
    {
        PlayBackgroundSound("menu");
    }
    public void PlayIngameBackgroundSound()
    {
        PlayBackgroundSound("ingame music");
    }
    public void StopBackgroundSound()
    {
        backgroundAudioSource.Stop();
    }

    public void PlaySound(string soundName)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name.Contains(soundName))
            {
                otherAudioSource.PlayOneShot(clips[i]);
                break;
            }
        }
    }

    public void PlayMonsterSound(string soundName)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name.Contains(soundName))
            {
                monsterAudioSource.PlayOneShot(clips[i]);
                // Volume falls off linearly with distance, for example 10 of 40 gives 0.75. Beyond
                // the max distance the value goes negative, which Unity clamps to zero.
                monsterAudioSource.volume = (monsterAudioMaxDistance - monsterDistance) / monsterAudioMaxDistance;
                break;
            }
        }
    }

    public void PlayHumanDeathSound()
    {
        PlaySound("human_death");
    }
    public void PlayGetCoinSound()
    {
        PlaySound("get_coins");
    }
    public void PlayExplosionSound()
    {
        PlaySound("explosion");
    }
    public void PlayObjectBreakSound()
    {
        PlaySound("object_break");
    }
    public void PlayAnimalDeathSound()
    {
        PlaySound("bear_death");
    }
    /// <summary>
    /// Stops every source, this one included, before the final clip is played.
    /// </summary>
    public void PlayFinalSound()
    {
        StopAllAudioSource();
        PlaySound("final");
    }

    /// <summary>
    /// FindObjectsOfType searches the whole scene on each call.
    /// </summary>
    public void StopAllAudioSource()
    {
        AudioSource[] aSources = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < aSources.Length; i++)
        {
            aSources[i].Stop();
        }
    }

    public void PlayKongStartSound()
    {
        PlaySound("kong_start");
    }
    public void PlayZillaStartSound()
    {
        PlaySound("zilla_start");
    }
    public void PlayZillaAttackSound(float distance)
    {
        monsterDistance = distance;
        PlayMonsterSound("zilla_attack");
    }
    /// <summary>
    /// The distance is stored now but read after the half second delay, so a later attack call
    /// overwrites it.
    /// </summary>
    public void PlayKongAttackSound(float distance)
    {
        monsterDistance = distance;
        Invoke("InvokedPlayKongAttackSound", 0.5f);
    }
    void InvokedPlayKongAttackSound()
    {
        PlayMonsterSound("kong_attack");
    }
    public void PlayZombieAttackSound(float distance)
    {
        monsterDistance = distance;

        // "zombie_attack" also matches "zombie_attack_1", so the first of the two in clip order is
        // used for both branches.
        if (Random.Range(0, 2) == 0)
        {
            PlayMonsterSound("zombie_attack");
        }
        else
        {
            PlayMonsterSound("zombie_attack_1");
        }
    }
}

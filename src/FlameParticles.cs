using UnityEngine;

/// <summary>
/// Forwards each call to every particle system in the list.
/// </summary>
public class FlameParticles : MonoBehaviour
{
    public ParticleSystem[] particles;

    public void Emit(int count){
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Emit(count);
        }
    }

    public void Play(){
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }
    }
}

/*
 * Restarts the object's particle system on each play request by first stopping any running
 * emission, and stops it on request.
 */
using UnityEngine;

public class DroppingWater : MonoBehaviour
{
    ParticleSystem particleSystem;
    void Awake()
    {
        particleSystem = GetComponent<ParticleSystem>();
    }
    public void PlayDroppingWater()
    {
        this.StopDroppingWater();
        particleSystem.Play();
    }

    public void StopDroppingWater()
    {
        if (particleSystem.isPlaying)
        {
            particleSystem.Stop();
        }
    }
}

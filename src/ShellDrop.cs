/*
 * On each collision, plays a random impact sound and spawns a particle effect that is destroyed
 * after 3 seconds. The sound's pitch follows the game's time scale.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
    AudioSource audiosource;
    public GameObject ParticleHit;
    public AudioClip[] Sounds;
    void Start()
    {
        // The source is cached only when sounds exist, so a null audiosource turns off both pitch
        // updates and playback.
        if (audio != null && Sounds != null && Sounds.Length > 0)
            audiosource = audio;
    }
    void Update()
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource.pitch = Time.timeScale;
            // For example, a timeScale of 0.2 still plays at a pitch of 0.5.
            if (audiosource.pitch < 0.5f)
                audiosource.pitch = 0.5f;
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
            audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        if (ParticleHit)
        {
            GameObject particles = (GameObject) Instantiate(ParticleHit, transform.position, transform.rotation);
            Destroy(particles, 3);
        }
    }
}

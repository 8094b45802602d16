/*
 * Turns a rocket's collision into an explosion. Hitting the player, terrain or an untagged object
 * hides the bullet transform and spawns the explosion prefab at this object's position and
 * rotation, which removes itself after three seconds. Only player hits also play the fire sound,
 * and only when sound is switched on.
 */
using UnityEngine;

public class EnemyRocketBullet : MonoBehaviour
{
    public Transform bullet;
    public GameObject prefebExplosion;
    public AudioClip HeliRocketFireSound;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            bullet.gameObject.SetActive(false);
            GameObject Explosion = Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
            Destroy(Explosion, 3f);
            // The sound plays only when SoundOn is stored as exactly "True".
            if (PlayerPrefs.GetString("SoundOn") == ("True"))
            {
                AudioSource.PlayClipAtPoint(HeliRocketFireSound, transform.position);
            }            
        }

        else if (collision.gameObject.tag == "Terrain" || collision.gameObject.tag == "Untagged")
        {
            bullet.gameObject.SetActive(false);
            GameObject Explosion = Instantiate(prefebExplosion, transform.position, transform.rotation) as GameObject;
            Destroy(Explosion, 3f);
        }
    }
}

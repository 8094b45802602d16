/*
 * Tracks the last trigger the player entered. When that trigger is tagged Escape, it sets the
 * static Escape_Bool flag for other code to read and destroys the trigger. The trigger callbacks
 * only record state, and Update acts on it each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Escape : MonoBehaviour
{
    public static bool Escape_Bool;
    bool inTrigger;
    Transform lastTrigger;
    public AudioClip Pickup_sound;
    static Dictionary<string, int> ac;

    // Use this for initialization
    void Start()
    {
        // Static fields outlive scene loads, so the flag is reset here rather than carried over
        // from an earlier scene.
        Escape_Bool = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (inTrigger)
        {
            switch (lastTrigger.tag)
            {
                case "Helathbox":
                    {

                        break;
                    }
                case "Escape":
                    {
                        {
                            Escape_Bool = true;
                            Destroy(lastTrigger.gameObject);
                            inTrigger = false;
                        }

                        break;
                    }

            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        inTrigger = true;
        lastTrigger = other.transform;
    }

    void OnTriggerExit(Collider other)
    {
        inTrigger = false;
    }

}

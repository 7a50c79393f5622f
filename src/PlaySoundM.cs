/*
 * Plays the attached AudioSource when this object hits one tagged Person2, at most once per
 * soundRate seconds.
 */
using UnityEngine;

public class PlaySoundM : MonoBehaviour
{

    AudioSource aud;
    float nextSound;
    float soundRate = GameController.soundRate; // Higher value = more time between sounds

    void Start()
    {
        aud = GetComponent<AudioSource>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Person2" && Time.time > nextSound)
        {
            // With soundRate 0.5, a hit at 2.0s silences later hits until after 2.5s.
            nextSound = Time.time + soundRate;
            aud.Play();
        }
    }
}

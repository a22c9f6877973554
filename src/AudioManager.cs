/*
 * Plays sound effects as one-shots and pauses or resumes the background music. Every effect clip,
 * including jump, bounce and pickup, plays through the hit source, so all effects share that
 * source's settings.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource bgm, hit, jump, bounce, pickup;

    public void playHit() {
        hit.PlayOneShot(hit.clip);
    }

    public void playJump() {
        hit.PlayOneShot(jump.clip);
    }

    public void playBounce() {
        hit.PlayOneShot(bounce.clip);
    }

    public void playPickup() {
        hit.PlayOneShot(pickup.clip);
    }

    public void pauseBGM() {
        bgm.Pause();
    }

    public void playBGM() {
        bgm.Play();
    }
}

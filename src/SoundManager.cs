/*
 * Keeps the scene's audio clips and particle systems in inspector fields and reaches them through
 * a static instance that Awake sets, so the last copy to wake wins.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static SoundManager instance;

    public AudioSource effectSource, loopSource;

    [Header("Sound Clips")]
    public AudioClip cabinetDoor;
    public AudioClip blenderSound, beaterSound, ovenSound;
    public AudioClip LetsPlay, LetsGetCreative;

    [Header("Chear Ups")]
    public AudioClip[] arrayOfCheerUps = new AudioClip[0];

    [Header("Random Sounds")]
    public AudioClip[] arrayRandomSounds = new AudioClip[0];

    [Header("Partical Systems")]
    public ParticleSystem[] arrayPS = new ParticleSystem[0];
    void Awake()
    {
        instance = this;
    }

    public void PlayEffect(AudioClip x)
    {
        effectSource.PlayOneShot(x);
    }
    public void PlayLoop(AudioClip x)
    {
        // Replacing the clip restarts loopSource, so only one loop plays at a time, while
        // PlayEffect's one-shots can overlap.
        loopSource.clip = x;
        loopSource.Play();
    }
    public void StopLoop()
    {
        loopSource.Stop();
        loopSource.clip = null;
    }
}

using UnityEngine;

namespace AnimalsHelperLibrary;

/// <summary>
/// Plays the animal's sounds through the AudioSource on its object. Each call raises its event first, so that
/// NetworkAudioble can forward it to clients.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Audioble : MonoBehaviour
{
    public delegate void SoundEventHandler(AnimalSoundType type);

    public delegate void EventHandler();

    /// <summary>
    /// One clip for each AnimalSoundType, in its order.
    /// </summary>
    public AudioClip[] clips;

    private AudioSource _audioSource;

    public event SoundEventHandler PlayOneShootCalled;

    public event SoundEventHandler PlayLoopedCalled;

    public event EventHandler StopCalled;

    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlayOneShoot(AnimalSoundType type)
    {
        PlayOneShootCalled?.Invoke(type);
        _audioSource.PlayOneShot(clips[(int)type]);
    }

    public void PlayLooped(AnimalSoundType type)
    {
        PlayLoopedCalled?.Invoke(type);
        _audioSource.clip = clips[(int)type];
        _audioSource.loop = true;
        _audioSource.Play();
    }

    public void StopAudio()
    {
        StopCalled?.Invoke();
        _audioSource.Stop();
    }
}

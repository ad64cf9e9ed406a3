/*
 * Audio player reached through GetInstance. PlaySound swaps the clip on SoundAudio, so a new sound
 * cuts off the one playing, and music can only be stopped here.
 */
using UnityEngine;

public class AudioManager : MonoInstanceBase<AudioManager>
{
    public AudioSource MusicAudio;
    public AudioSource SoundAudio;

    public void PlaySound(string path)
    {
        SoundAudio.clip = ResourcesFactory.GetInstance().GetAudioClip(path);
        SoundAudio.Play();
    }

    public void StopSound()
    {
        SoundAudio.Stop();
    }

    public void StopMusic()
    {
        MusicAudio.Stop();
    }
}

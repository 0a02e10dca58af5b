using System;
using UnityEngine;

public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
    public AudioSource source;
    public AudioClip[] clips;

    /// <summary>
    /// Plays the clip with this name once; an unknown name plays nothing.
    /// </summary>
    public void Shot(string clip)
    {
        var sound = Array.Find(clips, c => c.name == clip);
        if (sound != null)
            source.PlayOneShot(sound);
    }
}

/*
 * Plays the audio source at a given index, ignoring indexes past the array.
 */
using UnityEngine;

public class AnimationTriggerAudioClip : MonoBehaviour {

    public AudioSource[] audioSources;

    public void playAudioClip(int idx)
    {
        if (idx >= audioSources.Length)
            return;

        audioSources[idx].Play();
    }
}

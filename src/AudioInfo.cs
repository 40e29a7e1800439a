/*
 * Inspector record for one keyed sound: its clip or random clip pool, the sole and loop flags, a
 * start delay and a skip chance.
 */
using UnityEngine;

[System.Serializable]
public class AudioInfo
{
    public string key;
    public bool sole;
    public bool loop;
    public AudioClip audio;
    
    public float delayTime = 0.0f;
    public float triggerPercent = 0.0f;		///出现的可能性，1 为 1%
    
    public bool isRandomPlay = false;
    public AudioClip[] randomAudios;
}

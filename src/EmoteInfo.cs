/*
 * Immutable record of an emote key, an integer weight, a sound key and a loop flag, all set once
 * in the constructor.
 */
using UnityEngine;
using SimpleJson;

public class EmoteInfo
{
    public readonly string emoteKey;
    public readonly int weight;
    public readonly string soundKey;
	public readonly bool loop;

    public EmoteInfo(string emoteKey, int weight, string soundKey, bool loop)
    {
        this.emoteKey = emoteKey;
        this.weight = weight;
        this.soundKey = soundKey;
		this.loop = loop;
    }
}

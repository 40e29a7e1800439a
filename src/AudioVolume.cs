/*
 * Keeps an AudioSource's volume equal to its base volume times the user's background or effect
 * volume setting. Start takes the source's current volume as the base and applies the stored
 * setting through reset, then msgSettingChanged reapplies it whenever the audio-setting event
 * fires, until OnDestroy removes the listener.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioVolume : MonoBehaviour
{
    public bool isBgAudio = false;
    public bool isAutoImp = true;  // 是否自己实现
    private float initVolume_;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        reset(GetComponent<AudioSource>().volume, isBgAudio);

        Messenger.AddListener<string, float>(GameEvents.EVT_AUDIO_SETTING_CHANGED.ToString(), msgSettingChanged);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<string, float>(GameEvents.EVT_AUDIO_SETTING_CHANGED.ToString(), msgSettingChanged);
    }

    public void reset(float initVolume, bool isBg = false)
    {
        initVolume_ = initVolume;
        isBgAudio = isBg;
        string audioVolumeKey = isBg ? "Audio_BG_Volume" : "Audio_Effect_Volume";
        float volume = AudioManager.instance.admGetVolumeSetting(audioVolumeKey);
        msgSettingChanged(audioVolumeKey, volume);
    }

    void msgSettingChanged(string audioVolumeKey, float volume)
    {
        if (isBgAudio)
        {
            if (audioVolumeKey == "Audio_BG_Volume")
            {
                // Events for the other category are ignored; e.g. a base of 0.8 and a setting of
                // 0.5 give 0.4.
                GetComponent<AudioSource>().volume = initVolume_ * volume;
            }
        }
        else
        {
            if ("Audio_Effect_Volume" == audioVolumeKey)
            {
                GetComponent<AudioSource>().volume = initVolume_ * volume;
            }
        }
    }
}

/*
 * Plays UI, background and effect sounds through AudioSource components kept on one child object,
 * driven mostly by Messenger events registered in Awake. Each sound key maps to a numeric id in
 * audioSources_, and each id maps to an AudioSource in sourcesList_; clips kept for reuse live in
 * audioMaps_. Keyed playback goes admPlayAudio, then admTryGetSource (loading the clip when it is
 * not held), then AudioOperate, which decides whether to reuse, retarget or replace the key's
 * source. A timer destroys idle sources every ten seconds, sparing the UI source and anything
 * recorded by admStopPlaying. Volumes are read from PlayerPrefs under three setting keys.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaFramework;

/// <summary>
/// Serializable so a clip and its volume and minimum-distance values can be edited in the inspector
/// as one entry.
/// </summary>
[Serializable]
public class RunTimeAudioData
{
    public AudioClip audio;
    public float volumeValue = 1;
    public float volumeMinDistance = 6;
}

public class AudioManager:MonoBehaviour {
    public static string AUDIO_KEY_UI = "AudioKeyUI";
    public static string AUDIO_KEY_BG = "AudioKeyBG";
    public static string AUDIO_NULL = string.Empty;
    public static string AUDIO_BACKGROUND = "Background";

    /// <summary>
    /// Maps asset load names to the audio keys their clips are stored under; GetNeedLoadAudios
    /// hands out its keys and AddAudioClips translates loaded results back through it.
    /// </summary>
    public static Dictionary<string, string> map = new Dictionary<string, string>();

    public const string AUDIO_VOLUME_UI_KEY = "Audio_UI_Volume";
    public const string AUDIO_VOLUME_BG_KEY = "Audio_BG_Volume";
    public const string AUDIO_VOLUME_EFFECT_KEY = "Audio_Effect_Volume";

    private Dictionary<string, AudioClip> audioMaps_ = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Two-step lookup: key to id here, then id to source in sourcesList_, so a key can be pointed
    /// at a new source by storing a new id.
    /// </summary>
    private Dictionary<string, uint> audioSources_ = new Dictionary<string, uint>();
    private Dictionary<uint, AudioSource> sourcesList_ = new Dictionary<uint, AudioSource>();
    /// <summary>
    /// Sources paused by admStopPlaying, by key; the auto-release timer skips these keys so a
    /// paused source is not destroyed as idle.
    /// </summary>
    private Dictionary<string, AudioSource> pauseAudios = new Dictionary<string, AudioSource>();

    private static Dictionary<string, int> zw;
    private AudioSource audioSrc;
    /// <summary>
    /// Last id handed out by admCreateSource; it is pre-incremented, so the first source gets 1.
    /// </summary>
    private uint sourceIdentify;
    private GameObject audioHolder;
    public static AudioManager instance;
    public GameObject ScenePlayPrefab;


    /// <summary>
    /// Each of these five listeners is removed in OnDestroy with the same type arguments; every
    /// AudioSource this manager creates is added to the holder object, which is parented under this
    /// one.
    /// </summary>
    void Awake()
    {
        Messenger.AddListener<string>(GameEvents.EVT_GLOBAL_SCENE_LOADED.ToString(), admSceneLoaded);
        Messenger.AddListener<string>(GameEvents.EVT_PLAY_UI_AUDIO.ToString(), playUISoundByBundle);
        Messenger.AddListener<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), msgAudioPlay);
        Messenger.AddListener<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(), msgScenePlay);
        Messenger.AddListener<string>(GameEvents.EVT_AUDIO_STOP.ToString(), admStop);
        
        instance = this;
        audioHolder = new GameObject("Audios");
        audioHolder.transform.parent = transform;
    }

    void Start()
    {
        // Idle-source cleanup first runs 10 seconds after Start and then every 10 seconds; the UI
        // source is created up front.
        InvokeRepeating("admAutoReleaseSource", 10, 10);
        admInit();

    }

    public void playUISoundByBundle(string key)
    {
        // The clip is loaded asynchronously from the sound_ui holder and played as a one-shot on
        // the shared UI source (not sole, not looping, not held).
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_ui", key, delegate(UnityEngine.Object arg1)
        {
            msgAudioPlay("UI", arg1 as AudioClip, false, false, false);
        });
    }

    public void PlayAudioScene(
        string audioBundle, string audioSrcKey, string name,
        Vector3 position, Transform parent, float delayDestroy)
    {
        // msgScenePlay sets position, effect volume and clip before running the callback, so the
        // callback only sets distance, lifetime and volume reset and then starts playback.
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>(
            audioBundle, audioSrcKey, delegate(UnityEngine.Object arg1)
            {
                // 可能在加载的过程中被销毁了
                if ((UnityEngine.Object) this == null)
                {
                    return;
                }

                msgScenePlay(name, position, arg1 as AudioClip, parent, delegate(SceneAudioCache audioCache)
                {
                    audioCache.audioSrc.minDistance = 3;
                    audioCache.delayDestroyManual.ddmStart(delayDestroy);
                    audioCache.audioVol.reset(1.0f);
                    audioCache.audioSrc.Play();
                });
            }
        );
    }

    void OnDestroy()
    {
        CancelInvoke();

        Messenger.RemoveListener<string>(GameEvents.EVT_GLOBAL_SCENE_LOADED.ToString(), admSceneLoaded);
        Messenger.RemoveListener<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), msgAudioPlay);
        Messenger.RemoveListener<string>(GameEvents.EVT_PLAY_UI_AUDIO.ToString(), playUISoundByBundle);
        Messenger.RemoveListener<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(), msgScenePlay);
        Messenger.RemoveListener<string>(GameEvents.EVT_AUDIO_STOP.ToString(), admStop);
    }

    public void admInit()
    {
        // Creates the UI source once, with the saved UI volume or 1 when none was saved.
        if (!audioSources_.ContainsKey(AUDIO_KEY_UI))
        {
            AudioSource src = admCreateSource(AUDIO_KEY_UI);
            src.volume = PlayerPrefs.GetFloat(AUDIO_VOLUME_UI_KEY, 1.0f);
        }
    }

    private void msgScenePlay(string key, Vector3 position, AudioClip audio, Transform parent, Callback<SceneAudioCache> callback)
    {
        // Scene sounds come from the object pool under the given key rather than from the keyed
        // source maps, so the auto-release timer and the volume setters do not reach them.
        SceneAudioCache audioCache = ObjectCachePool.instance.ocpNew<SceneAudioCache>(key, ScenePlayPrefab);
        audioCache.mTrans.position = position;                // 全局坐标

        audioCache.audioSrc.volume = PlayerPrefs.GetFloat(AUDIO_VOLUME_EFFECT_KEY, 1.0f);
        audioCache.audioSrc.clip = audio;
        if (callback != null)
        {
            callback(audioCache);
        }
    }

    private void msgAudioPlay(string key, AudioClip audio, bool sole, bool loop, bool isHold)
    {
        // A clip is held only the first time a key is seen; with sole set the key is both source
        // key and asset id, so the passed clip plays only if it was stored as that key's held
        // clip.
        if (isHold && !audioMaps_.ContainsKey(key))
        {
            audioMaps_[key] = audio;
        }
        if (sole)
        {
            admPlayAudio(key, key, loop);
        }
        else
        {
            admPlayGUISound(key, audio);
        }
    }
    public string[] GetNeedLoadAudios()
    {
        // Returns a copy of the load names; AddAudioClips expects loaded objects keyed by these
        // same names.
        string[] names = new string[AudioManager.map.Count];
        AudioManager.map.Keys.CopyTo(names , 0);
        return names;
    }

    public void AddAudioClips(Dictionary<string , UnityEngine.Object> objs)
    {
        foreach (var item in objs)
        {
            // Non-clip objects are skipped; each clip's name must exist in map or the indexer
            // throws KeyNotFoundException.
            if (item.Value is AudioClip)
            {
                audioMaps_[AudioManager.map[item.Key]] = item.Value as AudioClip;
            }
        }
    }

    private AudioSource admGetSource(string audioKey)
    {
        // Yields null when the key is unknown or its id has no source entry.
        AudioSource src = null;
        uint sourceId = 0;
        if (audioSources_.TryGetValue(audioKey, out sourceId))
        {
            sourcesList_.TryGetValue(sourceId, out src);
        }

        return src;
    }

    private void admTryGetSource(string audioKey, string audioId, Callback<bool, AudioSource> cb)
    {
        bool result = false;
        AudioSource source = null;
        uint sourceId = 0;
        AudioClip targetClip = null;

        // A clip counts as held only if present and not destroyed; otherwise it is loaded by
        // audioId and cb runs later from the load callback, else cb runs before this method
        // returns.
        if (!audioMaps_.TryGetValue(audioKey, out targetClip) || targetClip == null)
        {
            ResourceManager.Instance().GetSignleAsset(audioId, delegate(string bundleName, UnityEngine.Object arg1)
            {
                targetClip = arg1 as AudioClip;
                this.AudioOperate(audioKey, targetClip, out sourceId, out source, out result);
                if (cb != null)
                {
                    cb(result, source);
                }
            });

            return;
        }

        AudioOperate( audioKey, targetClip, out sourceId, out source, out result);
        if (cb != null)
        {
            cb(result, source);
        }
    }

    void AudioOperate( string audioKey, AudioClip targetClip, out uint sourceId, out AudioSource source, out bool result)
    {
        // itemStatus: 0 same clip idle, 1 same clip playing, 2 different clip idle, 3 different
        // clip playing or no usable source; e.g. a key playing clip A that is asked for clip B
        // ends in 3.
        int itemStatus = 0;

        result = false;
        source = null;
       

        if (audioSources_.TryGetValue(audioKey, out sourceId))
        {
            if (sourcesList_.TryGetValue(sourceId, out source) && source != null)
            {
                // Clips are compared by name, so two distinct clips with the same name count as
                // the same clip.
                if (source.clip.name != targetClip.name)
                {
                    itemStatus = source.isPlaying ? 3 : 2;
                }
                else
                {
                    itemStatus = source.isPlaying ? 1 : 0;
                }
            }
            else
            {
                itemStatus = 3;
            }
        }
        else
        {
            itemStatus = 3;
        }
        switch (itemStatus)
        {
            case 0:
                result = true;
                break;
            case 1:
                // A source already playing the requested clip is not restarted; the callback gets
                // false and null, and admPlayAudio then does nothing.
                source = null;
                result = false;
                break;
            case 2:
                source.clip = targetClip;
                result = true;
                break;
            // A playing different clip is stopped and its old source destroyed; the key is
            // repointed to a new source.
            case 3:
                if (source != null)
                {
                    source.Stop();
                    GameObject.Destroy(source);
                    sourcesList_.Remove(sourceId);
                }
                source = admCreateSource(audioKey);
                source.clip = targetClip;
                result = true;
                break;
        }
    }
    private AudioSource admCreateSource( string audioKey)
    {
        AudioSource newSrc = audioHolder.AddComponent<AudioSource>();
        // Registering a key again replaces its id here with the newly created one.
        sourcesList_[++sourceIdentify] = newSrc;
        audioSources_[audioKey] = sourceIdentify;
        return newSrc;
    }

    void admAutoReleaseSource()
    {
        // Keys are gathered and removed after the loop, because removing from audioSources_ while
        // enumerating it would throw.
        List<string> removeKeyCache = new List<string>();
        foreach (KeyValuePair<string, uint> item in audioSources_)
        {
            if (item.Key.Equals(AudioManager.AUDIO_KEY_UI))
            {
                continue;
            }
            // Only sources that are neither playing nor recorded as paused are destroyed; the UI
            // source is kept even when silent.
            if (!pauseAudios.ContainsKey(item.Key) && !sourcesList_[item.Value].isPlaying)
            {
                GameObject.Destroy(sourcesList_[item.Value]);
                sourcesList_.Remove(item.Value);
                removeKeyCache.Add(item.Key);
            }
        }
        foreach (string i in removeKeyCache)
        {
            audioSources_.Remove(i);
        }
    }

    public AudioClip plyGetAudioClip(string audioname)
    {
        if (audioMaps_.ContainsKey(audioname))
        {
            return audioMaps_[audioname];
        }

        return null;
    }

    public void admSceneLoaded(string sceneKey)
    {
        StartCoroutine(_admSceneLoad());
    }

    IEnumerator _admSceneLoad()
    {
        yield return new WaitForEndOfFrame();
    }

    public void admPlayGUISound(string audioId, AudioClip clip)
    {
        uint sourceId;
        AudioSource audioUISource = null;
        // If no UI key is registered a new UI source is created with the saved UI volume.
        if(audioSources_.TryGetValue(AUDIO_KEY_UI, out sourceId))
        {
            if (!sourcesList_.TryGetValue(sourceId, out audioUISource) || audioUISource == null)
            {
                audioUISource = admCreateSource(AUDIO_KEY_UI);
            }
        }
        if (audioUISource == null)
        {
            audioUISource = admCreateSource(AUDIO_KEY_UI);
            audioUISource.volume = PlayerPrefs.GetFloat(AUDIO_VOLUME_UI_KEY, 1.0f);
        }

        // PlayOneShot lets several UI clips overlap on the single UI source without changing its
        // assigned clip.
        audioUISource.PlayOneShot(clip);
    }

    public void admPlayAudio(string sourceKey, string audioId, bool loop = true)
    {
        // Volume is reapplied from PlayerPrefs on each play: the background setting for the
        // background key, the effect setting for any other key.
        admTryGetSource(sourceKey, audioId, delegate(bool result, AudioSource audSource)
        {
            if (result && audSource != null)
            {
                if (sourceKey == AudioManager.AUDIO_KEY_BG)
                {
                    audSource.volume = PlayerPrefs.GetFloat(AUDIO_VOLUME_BG_KEY, 1.0f);
                }
                else
                {
                    audSource.volume = PlayerPrefs.GetFloat(AUDIO_VOLUME_EFFECT_KEY, 1.0f);
                }
                audSource.loop = loop;
                audSource.Play();
            }
        });
    }

    public bool admIsPlaying()
    {
        if (audioSrc != null && audioSrc.isPlaying)
        {
            return true;
        }
        // True if any keyed source is playing; pooled scene sounds are not checked.
        foreach (AudioSource src in sourcesList_.Values)
        {
            if (src != null && src.isPlaying)
            {
                return true;
            }
        }
        return false;
    }

    public void admStop(string sourceKey)
    {
        AudioSource targetAudioSource = admGetSource(sourceKey);
        if (targetAudioSource != null && targetAudioSource.isPlaying)
        {
            targetAudioSource.Stop();
        }
    }

    public void release()
    {
        // Destroys every keyed source and every held clip, and clears the key, id and pause maps.
        foreach (KeyValuePair<uint, AudioSource> item in sourcesList_)
        {
            GameObject.Destroy(item.Value);
        }
        sourcesList_.Clear();
        audioSources_.Clear();
        foreach (KeyValuePair<string, AudioClip> item in audioMaps_)
        {
            GameObject.Destroy(item.Value);
        }
        pauseAudios.Clear();
    }

    public void admReleaseSource(string sourceKey)
    {
        AudioSource targetAudioSource = admGetSource(sourceKey);
        if (targetAudioSource != null)
        {
            GameObject.Destroy(targetAudioSource);
            targetAudioSource = null;
            audioSources_.Remove(sourceKey);
        }
    }

    /// <summary>
    ///  设置暂停 单个
    /// </summary>
    /// <param name="sourceKey"></param>
    public void admSetPause(string sourceKey)
    {
        AudioSource targetAudioSource = admGetSource(sourceKey);

        // This pause is not recorded in pauseAudios, so once paused the source counts as idle for
        // the auto-release timer.
        if (targetAudioSource != null && targetAudioSource.isPlaying)
        {
            targetAudioSource.Pause();
        }
    }

    /// <summary>
    /// 设置暂停 多个
    /// </summary>
    public void admStopPlaying()
    {
        // Every source is recorded by key so admPlayAllPause resumes exactly these and the timer
        // leaves them alone meanwhile.
        foreach (var item in audioSources_)
        {
            uint tempId = item.Value;
            if (sourcesList_.ContainsKey(tempId))
            {
                AudioSource audsource = sourcesList_[tempId];
                if (audsource != null)
                {
                    pauseAudios[item.Key] = audsource;
                    audsource.Pause();
                }
            }
        }
    }

    public void admPlayAllPause()
    {
        foreach (var item in pauseAudios)
        {
            // After playing each recorded source the record is cleared, so the timer may release
            // them again once they stop.
            item.Value.Play();
        }
        pauseAudios.Clear();
    }

    public void admSetVolume(string sourceKey, float volume)
    {
        AudioSource targetAudioSource = admGetSource(sourceKey);
        if (targetAudioSource != null)
        {
            targetAudioSource.volume = volume;
        }
    }

    public void admSetEffectVolume(float volume)
    {
        foreach (var item in audioSources_)
        {
            // Only currently playing sources other than background, the UI source included, get
            // the new value; idle ones take the saved effect volume when admPlayAudio next plays
            // them.
            if (item.Key != AUDIO_KEY_BG && sourcesList_[item.Value].isPlaying)
            {
                sourcesList_[item.Value].volume = volume;
            }
        }
    }

    public float admGetVolume(string sourceKey)
    {
        AudioSource targetAudioSource = admGetSource(sourceKey);

        float vol = 0;
        if (targetAudioSource != null)
        {
            vol = targetAudioSource.volume;
        }

        return vol;
    }

    public void admSetVolumeSetting(string volumeKey, float volume)
    {
        // The value is saved before it is applied; only background and effect changes are
        // broadcast, and any other key is only saved.
        PlayerPrefs.SetFloat(volumeKey, volume);
        switch (volumeKey)
        {
            case AUDIO_VOLUME_BG_KEY:
                admSetVolume(AUDIO_KEY_BG, volume);
                Messenger.Broadcast<string, float>(GameEvents.EVT_AUDIO_SETTING_CHANGED.ToString(), volumeKey, volume);
                break;
            case AUDIO_VOLUME_UI_KEY:
                admSetVolume(AUDIO_KEY_UI, volume);
                break;
            case AUDIO_VOLUME_EFFECT_KEY:
                admSetEffectVolume(volume);
                Messenger.Broadcast<string, float>(GameEvents.EVT_AUDIO_SETTING_CHANGED.ToString(), volumeKey, volume);
                break;
            default:
                break;
        }
    }

    public float admGetVolumeSetting(string volumeKey)
    {
        // Returns the saved value, or 1 when none was saved.
        return PlayerPrefs.GetFloat(volumeKey, 1.0f);
    }

}

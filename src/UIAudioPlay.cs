/*
 * Plays a UI sound when this element is clicked: the object under uiAudioKey is fetched from the
 * sound_ui holder and broadcast with EVT_AUDIO_PLAY, with "UI" as the first argument.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIAudioPlay : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// 播放的音效key
    /// </summary>
    public string uiAudioKey;
    /// <summary>
    /// Start
    /// <summary>
    void Start()
    {

    }

    /// <summary>
    /// Update
    /// <summary>
    void Update()
    {

    }
    /// <summary>
	/// 点击播放音效事件
	/// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_ui", uiAudioKey, (arg1) =>
            {
                // A loaded object that is not an AudioClip is sent as null, because as yields
                // null.
                Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false);
            });
    }
}

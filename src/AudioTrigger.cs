/*
 * Plays keyed sounds from audioInfos by broadcasting an audio play event, at once or after a
 * delay. At most one delayed play is pending at a time, held in nextPlayInfo. If autoTriggerKey is
 * set, it plays once at Start.
 */
using UnityEngine;

public class AudioTrigger : MonoBehaviour {

    public AudioInfo[] audioInfos;
    public string autoTriggerKey;

    AudioInfo nextPlayInfo;

	// Use this for initialization
	void Start () 
    {
        if ( !string.IsNullOrEmpty( autoTriggerKey ) )
        {
            atrPlay( autoTriggerKey );
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
    
    public void atrPlay(string triggerKey)
    {
        AudioInfo actInfo = null;
        for ( int i=0; i<audioInfos.Length; ++i )
        {
            actInfo = audioInfos[i];
            if ( actInfo.key == triggerKey )
            {            
                // The int form of Random.Range excludes 101, so the roll runs from 0 to 100. With
                // triggerPercent 30, rolls 0 to 29 skip the play, about 30 calls in 101.
                if ( actInfo.triggerPercent > 0.0f && Random.Range(0, 101) < actInfo.triggerPercent )
                {
                    return;
                }
                
                // A newer request cancels any delayed play still waiting.
                if ( nextPlayInfo != null )
                {
                    CancelInvoke("_atrPlay");
                    nextPlayInfo = null;
                }
                
                if ( actInfo.isRandomPlay )
                {
                    int randPlayIdx = Random.Range( 0, actInfo.randomAudios.Length );
                    // The chosen clip is written back into the shared AudioInfo and stays in its
                    // audio field until the next random pick.
                    actInfo.audio = actInfo.randomAudios[ randPlayIdx ];
                }

                nextPlayInfo = actInfo;
                if ( actInfo.delayTime > 0.0f )
                {
                    Invoke("_atrPlay", actInfo.delayTime);
                }
                else
                {
                    _atrPlay();
                }
                break;
            }
        }
    }
    
    void _atrPlay()
    {
		Messenger.Broadcast< string, AudioClip, bool, bool, bool >( GameEvents.EVT_AUDIO_PLAY.ToString(), nextPlayInfo.key, nextPlayInfo.audio, nextPlayInfo.sole, nextPlayInfo.loop, false, false );
		nextPlayInfo = null;
    }
}

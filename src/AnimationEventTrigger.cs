/*
 * Registers inspector-set animation events on the attached legacy Animation's default clip at
 * Start. It then handles the callbacks those events send back, which arrive as strings of the form
 * TYPE|argument.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class AnimationEventTrigger : MonoBehaviour{

	public AnimationEventGem[] animationEvents;
	
    private Animation curAnimation_;

    void Awake()
    {
        curAnimation_ = this.GetComponent<Animation>();
    }

    // Use this for initialization
	void Start () {
        foreach (AnimationEventGem eg in animationEvents)
        {
            AnimationEventManager.aemAddClipEvent(curAnimation_.clip, eg);
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}

	public void cbAnimationEventTrigger(string paramStr)
	{
        Logger.Log(string.Format("cbAnimationEventTrigger = {0}",paramStr), "white");
		// At least two parts are needed. The first must exactly match an ANIMATION_EVENT name or
		// Enum.Parse throws, e.g. "SOUND_PLAY|click" plays the GUI sound click. Other event types
		// are ignored.
		string[] splitStr = paramStr.Split( new char[] { '|' } );
		if ( splitStr.Length < 2 )
		{
			return;
		}
		
		AnimationEventGem.ANIMATION_EVENT aeType = ( AnimationEventGem.ANIMATION_EVENT )System.Enum.Parse( 
            typeof( AnimationEventGem.ANIMATION_EVENT ), splitStr[ 0 ]);
		switch( aeType )
		{
			case AnimationEventGem.ANIMATION_EVENT.SOUND_PLAY:
				// For SOUND_PLAY, the argument is the GUI sound name.
				AudioManager.instance.admPlayGUISound( splitStr[ 1 ], AudioManager.instance.plyGetAudioClip( splitStr[ 1 ] ) );
				break;
		}
	}
}

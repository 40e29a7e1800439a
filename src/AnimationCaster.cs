/*
 * Drives a character's action Animator, and optionally an expression Animator, through string
 * state names and a few animator parameters. The Animators come in through amcActionHandleSet and
 * amcMorphHandleSet, and every action call uses hAction_ without a null check, so that setter must
 * run first. amcSetAction(string) checks the name against curAnimationGem, resets the random and
 * repeat parameters, then picks by play type whether to start the state, set the repeat flag or do
 * nothing. lastRequestState remembers the last state started, so requests that arrive before the
 * clip becomes current are not replayed.
 */
using UnityEngine;
using System;

public class AnimationCaster {
    private const string morphStateKey = "brow";
    private const string actionStateKey = "action";
    private const string randomActionStateKey = "random";
	private const string triggerSecondStateKey = "repeat";
    private const string speedStateKey = "speed";

    private Animator hAction_ = null;
    private Animator hMorph_ = null;    //表情

	public bool bSecondPlay_ = false;

    public enum PLAY_ACTION_TYPE
    {
        PAT_NEW,
        PAT_LOOP,
        PAT_LOOP_TRIGGER,
        PAT_LOOP_TRANSITION_TRIGGER,
        PAT_LOOP_WAIT,
    }

    public BaseAnimationGem curAnimationGem;
    /// <summary>
    /// Name of the last state this class started. New requests are compared with it because a
    /// started state may not yet be the current clip.
    /// </summary>
    public string lastRequestState = string.Empty;
    /// <summary>
    /// Used when amcSetAction gets durationTime -1, and by the expression crossfade.
    /// Animator.CrossFade reads it as a fraction of the state's length, so 0.1 is a tenth of it,
    /// not seconds.
    /// </summary>
    public float transitionDurationTime = 0.1f;
    public AnimationCaster()
    {
    }

    public void OnEnterWorld()
    {
    }

    public void OnLeaveWorld()
    {
    }

    void Update()
    {
	}

    public void amcActionHandleSet(Animator actionHandle)
    {
        hAction_ = actionHandle;
    }

    public void amcMorphHandleSet(Animator morphHandle)
    {
        hMorph_ = morphHandle;
    }

    public void amcSetAction(int value)
    {
        hAction_.SetInteger(actionStateKey, value);
    }

    public void amcSetRandomAction(float value)
    {
        hAction_.SetFloat(randomActionStateKey, value);
    }

    public void amcSetSpeed(float value)
    {
        hAction_.SetFloat(speedStateKey, value);
    }

	public bool isSecondPlay
	{
		get{

			// Reading this property also forgets the last request, so a following PAT_NEW or
			// PAT_LOOP_WAIT call with the same name is judged only by the current clip.
			lastRequestState = string.Empty;
			return hAction_.GetBool( triggerSecondStateKey );
		}
	}

    public bool amcIsCurrentStateName( string stateName )
    {
        bool res = false;
        if ( hAction_ != null )
        {
			// Only layer 0 is checked, and it compares the first playing clip's name, so a state
			// matches only when its clip has the same name. With no clips the result stays false.
			AnimatorClipInfo[] cInfos = hAction_.GetCurrentAnimatorClipInfo( 0 );
			if ( cInfos.Length > 0 )
				res = hAction_.GetCurrentAnimatorClipInfo( 0 )[ 0 ].clip.name.Equals( stateName );
        }

        return res;
    }

    public bool amcIsSameLastState( string stateName )
    {
        return amcIsCurrentStateName( stateName ) || lastRequestState == stateName;
    }

    public bool amcSetAction(string stateName, PLAY_ACTION_TYPE playType = PLAY_ACTION_TYPE.PAT_NEW, float durationTime = -1)
    {
        Logger.Log( "set state name " + stateName, "white" );
        if ( string.IsNullOrEmpty( stateName ) )
        {
            return false;
        }

        // With a gem assigned, names outside its getAll list are refused before any parameter
        // changes. With no gem, every non-empty name passes.
        if ( curAnimationGem != null && !curAnimationGem.hasState( stateName ) )
        {
            return false;
        }

        // Each accepted call resets the random parameter and clears the repeat flag, so the repeat
        // flag is set only by the request that sets it below.
        amcSetRandomAction( 0.0f );

		hAction_.SetBool( triggerSecondStateKey, false );
        bool isCallPlay = false;
        switch ( playType )
        {
            // PAT_NEW starts the state only when it is neither playing nor the last request.
            case PLAY_ACTION_TYPE.PAT_NEW:
                if ( !amcIsSameLastState( stateName ) )
                {
                    lastRequestState = stateName;
                    isCallPlay = true;
                }
                break;
            case PLAY_ACTION_TYPE.PAT_LOOP_TRIGGER:
                ///播放过就会进入循环, 否则等待动画播完
                {
                    Logger.Log(string.Format("last state name = {0}, new state name = {1}",lastRequestState,stateName),"white");
                    if ( amcIsCurrentStateName( stateName ) )
                    {///已经播放的直接循环播放
						hAction_.SetBool( triggerSecondStateKey, true );
                        isCallPlay = false;
                    }
                    else
                    {
                        lastRequestState = stateName;
                        isCallPlay = true;
                    }
                }
                break;
            case PLAY_ACTION_TYPE.PAT_LOOP_TRANSITION_TRIGGER:
			    ///播放过就会进入循环, 否则等待动画播完
			    {
				    Logger.Log(string.Format("last state name = {0}, new state name = {1}",lastRequestState,stateName),"white");
				    // There are three cases. If the state is not playing, it starts. If it is
				    // playing and is also the last request, the repeat flag is set. If it is
				    // playing but the request was cleared or changed since, for example by
				    // isSecondPlay, it starts again.
				    if ( !amcIsCurrentStateName( stateName ) )
				    {///只为不是说或说话状态
					    lastRequestState = stateName;
					    isCallPlay = true;
				    }
				    else if ( lastRequestState.Equals( stateName ) )
				    {
					    hAction_.SetBool( triggerSecondStateKey, true );
					    isCallPlay = false;
				    }
				    else
				    {
					    lastRequestState = stateName;
					    isCallPlay = true;
				    }
			    }
                break;
            case PLAY_ACTION_TYPE.PAT_LOOP_WAIT:
                //播放另一个动画需要取消当前动画的硬值，比如：等待变成发言
                if ( amcIsCurrentStateName( stateName ) )
                {///已经播放的直接循环播放
                    isCallPlay = false;
                }
                else if ( !lastRequestState.Equals( stateName ) )
                {
                    lastRequestState = stateName;
                    isCallPlay = true;
                }
                else
                {
                    // The state was already requested but is not yet the current clip, so the
                    // pending transition is left to finish and not restarted.
                    isCallPlay = false;
                }
                break;
        }

        if (isCallPlay)
        {
            // A durationTime of 0 plays at once, and the default -1 uses transitionDurationTime.
            // Any other value passes through as given, e.g. 0.25 crossfades over a quarter of the
            // state's length.
            if ( durationTime != 0.0f )
            {
                hAction_.CrossFade( stateName, durationTime == -1.0f?transitionDurationTime:durationTime );
            }
            else
            {
                hAction_.Play( stateName );
            }
            // Returns true only when Play or CrossFade was issued. Refusals and repeat-flag
            // outcomes return false.
            return true;
        }

		return false;
    }

    public void amcSetMorphByAnimationState(string stateName)
    {
        if ( hMorph_ == null )
        {
            return; 
        }
        
		string act = string.Empty, motion = string.Empty;
		bool imote = false;
        // The state name gets the prefix and is looked up in the animation data for its
        // expression. The result gets the prefix only if it lacks it. For example, idle is looked
        // up as baby@idle.
        string curKey = string.Format( "baby@{0}", stateName);
        DataAccessor.instance.aniGetData().anmGetEmoteIdByAnimationKey( curKey, out act, out motion, out imote );
		if ( !act.Contains( "baby@" ) )
			act = string.Format( "baby@{0}", act);
        hMorph_.CrossFade( act, transitionDurationTime );
    }
}

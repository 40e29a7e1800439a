/*
 * Wraps a character's Unity Animator and a separate facial morph Animator, driving integer
 * parameters such as "touchId", "brow" and caller-named keys. Setting a touch state writes
 * "touchId", may swap in a touch emote, and starts a timer whose callback polls layer 0 each tick.
 * When the animator transitions to a next clip and that clip becomes current, the touch is marked
 * finished. Timer ids are zero when no timer is held.
 */
using UnityEngine;

public class MecAnimManager
{
	// Attributes
	//
	protected Animator animator_;
	protected Animator animatorMorph_;

	protected AnimState curAnimState_;
	protected MorphState curMorphState_;
	protected TouchState curTouchState;

    /// <summary>
    /// Morph in effect before a touch emote replaced it; restored when a later touch has no emote.
    /// </summary>
    private MorphState cacheMorphState_;
	/// <summary>
	/// Seconds accumulated from Time.deltaTime since the current touch timer started.
	/// </summary>
	private float touchClipDelayTime_;
	private uint randomMorphTimerId_;
	private uint touchStateId_;
	/// <summary>
	/// Touch being played; the setter ignores a repeat of this value until
	/// mamTouchStateFiniCallback clears it.
	/// </summary>
	private TouchState lastTouchName_;
	/// <summary>
	/// Clip the animator was seen transitioning to; once it becomes the current clip the touch
	/// counts as done.
	/// </summary>
	private string nextTouchClipName_ = string.Empty;

	// Methods
	//
	public MecAnimManager(Entity charMaster)
	{
		// get animator
		animator_ = charMaster.GetComponent<Animator>();
        
		// 刚进游戏默认状态；待机
		curAnimState_ = AnimState.SLEEP;
		curMorphState_ = MorphState.NONE;

		curTouchState = TouchState.TOUCH_NONE;
		lastTouchName_ = TouchState.TOUCH_NONE;
		nextTouchClipName_ = string.Empty;
	}

	public void OnEnterWorld()
	{
	}

	public void OnLeaveWorld()
	{
		if (randomMorphTimerId_ != 0)
		{
			TimerManager.tmmPopTimer(randomMorphTimerId_);
			randomMorphTimerId_ = 0;
		}
	}

	public Vector3 mamGetPosition()
	{
		if (null != animator_)
			return animator_.transform.position;

		return Vector3.zero;
	}

	public Vector3 mamGetDirection()
	{
		if (null != animator_)
			return animator_.transform.forward;

		return Vector3.zero;
	}

	public void mamSetMorphAnimator(Animator morph)
	{
		animatorMorph_ = morph;
		// Applies a morph that was set before any morph animator was attached.
		if (curMorphState_ != MorphState.NONE)
			animatorMorph_.SetInteger("brow", (int)curMorphState_);
	}

	public MorphState mamMorphState
	{
		get { return curMorphState_; }
		set
		{
			// Without a morph animator the value is still stored, so mamSetMorphAnimator can apply
			// it later.
			if (null != animatorMorph_)
			{
				animatorMorph_.SetInteger("brow", (int)value);
				curMorphState_ = value;
				Logger.Log(string.Format("morph brow id = {0}", curMorphState_), "white");
			}
			else
				curMorphState_ = value;
		}
	}

    private bool _mamSetMorphByAnimation()
    {
        string mrothKey;
        // If the state has no key, TryGetValue leaves mrothKey null.
        DataAnimation.ANIMATION_ID_TO_KEY.TryGetValue(curAnimState_, out mrothKey);
        _mamSetMorph(mrothKey);
        return false;
    }

    private void _mamSetMorph(string animationKey)
    {
    }

	public TouchState mamTouchState
	{
		get { return curTouchState; }
		set
		{
            if (lastTouchName_ == value)
            {
                return;                
            }

			// While sleeping, any new touch is replaced by WAKE.
			if(curAnimState_ == AnimState.SLEEP)
			{
				curTouchState = TouchState.WAKE;
				animator_.SetInteger("touchId", (int)curTouchState);
				AminiationState = AnimState.IDLE;
			}
			else
			{
				animator_.SetInteger("touchId", (int)value);
				curTouchState = value;
			}

            MorphState gaoXiao = DataAccessor.instance.aniGetData().anmGetEmoteIdByTouchId(curTouchState);
			if (gaoXiao != MorphState.NONE)
			{
				//更新对应多点触控表情
				cacheMorphState_ = curMorphState_;
				mamMorphState = gaoXiao;
			}
			else //触摸内容不在表情表里，使用上一个动作的表情
			{
                // Assigns the field only; the "brow" parameter is not written here.
                curMorphState_ = cacheMorphState_;
			}

			if (curTouchState != TouchState.TOUCH_NONE)
			{
				// Drops a running touch timer before a new touch starts one.
				if (touchStateId_ != 0)
				{
					TimerManager.tmmPopTimer(touchStateId_);
					touchStateId_ = 0;
				}

				// TOUCH_END finishes at once and starts no timer.
				if (curTouchState == TouchState.TOUCH_END)
				{
					mamTouchStateFiniCallback();
				}
				else
				{
					lastTouchName_ = curTouchState;
					touchClipDelayTime_ = 0.0f;
					// The callback returns true when it wants the timer to stop.
					touchStateId_ = new Timer(0, new CallbackRetBool(mamTouchStateCallback), 1, false).timerId;
				}
			}
		}
	}

	public string mamGetCurClipState()
	{
		AnimatorClipInfo[] _clip = animator_.GetCurrentAnimatorClipInfo(0);
		// Throws if layer 0 reports no current clip.
		AnimationClip _clipInfo = _clip[0].clip;
		return _clipInfo.name;
	}

	private bool mamTouchStateCallback()
	{
		bool _isCancelUpdate = false;

		AnimatorClipInfo[] _nextClip = animator_.GetNextAnimatorClipInfo(0);
		AnimatorClipInfo[] _curClip = animator_.GetCurrentAnimatorClipInfo(0);

		string _nextClipName = string.Empty;
		AnimationClip _curClipInfo = _curClip[0].clip;

		touchClipDelayTime_ += Time.deltaTime;

		if (_nextClip.Length > 0)
		{
			_nextClipName = _nextClip[0].clip.name;

			if (!string.IsNullOrEmpty(_nextClipName))
				nextTouchClipName_ = _nextClipName;

			// Setting TOUCH_NONE clears "touchId" once a transition begins, so the touch does not
			// fire again.
			if (!string.IsNullOrEmpty(_nextClipName) && mamTouchState != TouchState.TOUCH_NONE)
			{                
				mamTouchState = TouchState.TOUCH_NONE;
			}
		}
		// next clip is cur clip play complete
		if (!string.IsNullOrEmpty(nextTouchClipName_) && nextTouchClipName_.Equals(_curClipInfo.name))
		{
			float _fTimeOut = Mathf.Max(0.0f, _curClipInfo.length - touchClipDelayTime_);

			mamTouchStateFiniCallback();
			nextTouchClipName_ = string.Empty;
			touchClipDelayTime_ = 0.0f;

			_isCancelUpdate = true;
		}

		return _isCancelUpdate;
	}

	/// <summary>
	/// Zeroes the id without popping the timer; a polled timer ends when its callback returns true.
	/// </summary>
	private bool mamTouchStateFiniCallback()
	{
		lastTouchName_ = TouchState.TOUCH_NONE;
		touchStateId_ = 0;
		return true;
	}

	public void mamSetAnimation(string key, int value, string animationKey)
	{
		if (!string.IsNullOrEmpty(key))
		{
			// pause random timer
			if (value != 0)
			{
				// cancel random morph timer
				if (randomMorphTimerId_ != 0u)
					TimerManager.tmmTimerActiveState(randomMorphTimerId_, false);

				_mamSetMorph(animationKey);
			}
			else
			{
				// active random morph timer
				if (randomMorphTimerId_ != 0u)
					TimerManager.tmmTimerActiveState(randomMorphTimerId_, true);
			}

			animator_.SetInteger(key, value);
		}
	}

	public AnimState AminiationState
	{
		get { return curAnimState_; }
		set
		{
		}
	}

	public void animationReset()
	{
		// 表情返回为安静表情
		if (randomMorphTimerId_ != 0u)
		{
			// Only runs when a random morph timer is held.
			_mamSetMorphByAnimation();
			TimerManager.tmmTimerReset(randomMorphTimerId_, true);
		}
	}
}

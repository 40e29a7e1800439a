// The game's Window class, written from UIManager, LuaFramework/LuaWindow and the windows that derive from it.
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LuaInterface;

/// <summary>
/// Base of every window and panel that UIManager shows. UIManager sets CloseAll, ShowMask, pointwhere,
/// isTur and WindowTween, then calls open (or openLua); when windows cover or uncover one another it calls
/// the Change/Nochange hooks by WindowLevel; close ends the window: its state turns CLOSE, the out tween
/// plays when asked, CloseAnimationFinished runs and the GameObject is destroyed.
/// Nothing is animated here, so an open or close tween is only a wait of TWEEN_TIME seconds after which
/// the animation counts as finished.
/// </summary>
public class Window : MonoBehaviour
{
    /// <summary>
    /// Seconds a ZOOM or DROP_DOWN tween takes before OpenAnimationFinished (or the end of a close).
    /// </summary>
    public const float TWEEN_TIME = 0.2f;

    /// <summary>
    /// Larger levels cover smaller ones (ClientConfig: tip 5, window 15, max window 25, panel 35).
    /// Windows set their own level in Awake; a window that does not is an ordinary window.
    /// </summary>
    public int WindowLevel = ClientConfig.WINDOW_LEVEL_WINDOW;

    /// <summary>
    /// The dimmed background behind the window. UIManager adds PointAnywhere to it when the window may be
    /// closed by a tap outside.
    /// </summary>
    public Image WindowMask;

    /// <summary>
    /// Animator states of the window: shown, closing, hidden behind another window. An empty name plays
    /// nothing.
    /// </summary>
    public string AnimatNameIn = string.Empty;
    public string AnimatNameOut = string.Empty;
    public string AnimatNameHid = string.Empty;

    /// <summary>
    /// What the event system selects when the window shows (for pad and key navigation).
    /// </summary>
    public GameObject defaultSelectableObj;

    [HideInInspector]
    public TweenType WindowTween = TweenType.ZOOM;
    [HideInInspector]
    public bool CloseAll = false;
    [HideInInspector]
    public bool ShowMask = true;
    [HideInInspector]
    public bool pointwhere = false;
    [HideInInspector]
    public bool isTur = false;

    private WindowState state_ = WindowState.OPEN;
    private Animator winAnimator_;
    private Coroutine opening_;
    private Coroutine closing_;

    /// <summary>
    /// The name UIManager knows the window by: it names each instance after the window it loaded.
    /// </summary>
    public string windowName
    {
        get
        {
            return gameObject.name;
        }
    }

    public WindowState state
    {
        get
        {
            return state_;
        }
    }

    public Animator winAnimator
    {
        get
        {
            if (winAnimator_ == null)
            {
                winAnimator_ = GetComponent<Animator>();
            }
            return winAnimator_;
        }
    }

    #region lifecycle driven by UIManager

    /// <summary>
    /// windowParams may be null (the Lua path opens the base with null), so the base reads none of it.
    /// Subclasses call this first and set themselves up after it, so OpenAnimationFinished comes one frame
    /// later at the earliest.
    /// </summary>
    public virtual void open(IDictionary windowParams = null)
    {
        beginOpen();
    }

    public virtual void openLua(LuaTable luaWindowParams = null)
    {
        beginOpen();
    }

    public virtual void update(IDictionary windowParams = null)
    {
    }

    public virtual void updateLua(LuaTable luaWindowParams = null)
    {
    }

    /// <summary>
    /// A second close while the first is under way does nothing. A window opened again before its close
    /// finished (UIManager reuses a cached instance) stays alive.
    /// </summary>
    public virtual void close(bool playTween = true)
    {
        if (state_ == WindowState.CLOSE)
        {
            return;
        }
        state_ = WindowState.CLOSE;
        if (opening_ != null)
        {
            StopCoroutine(opening_);
            opening_ = null;
        }

        float wait = 0f;
        if (playTween && WindowTween != TweenType.NONE)
        {
            playAnimation(AnimatNameOut);
            wait = TWEEN_TIME;
        }
        if (gameObject.activeInHierarchy)
        {
            closing_ = StartCoroutine(waitCloseAnimation(wait));
        }
        else
        {
            finishClose();
        }
    }

    /// <summary>
    /// The panel below the first window opened over it.
    /// </summary>
    public virtual void justHidden(GameObject WillOpenObj = null)
    {
    }

    /// <summary>
    /// Shown again after being hidden (or brought to the top again by UIManager).
    /// </summary>
    public virtual void justShow()
    {
    }

    /// <summary>
    /// The window above, of a higher level, closed.
    /// </summary>
    public virtual void ChangeShowHigh()
    {
        playAnimation(AnimatNameIn);
    }

    /// <summary>
    /// The window above, of the same level, closed.
    /// </summary>
    public virtual void ChangeShowEqual()
    {
        playAnimation(AnimatNameIn);
    }

    /// <summary>
    /// The window that closed was of a lower level, so this one was never covered; but the panel, hidden (justHidden)
    /// when the first window opened over it, shows again (justShow) when the last one closes.
    /// </summary>
    public virtual void noChangeShow()
    {
        if (windowName == UIManager.currentPanel && UIManager.getCurWindowCount() == 0)
        {
            justShow();
        }
    }

    /// <summary>
    /// A window of a higher level opened over this one.
    /// </summary>
    public virtual void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        playAnimation(AnimatNameHid);
    }

    /// <summary>
    /// A window of the same level opened over this one.
    /// </summary>
    public virtual void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        playAnimation(AnimatNameHid);
    }

    /// <summary>
    /// A window of a lower level opened over this one; it stays as it is.
    /// </summary>
    public virtual void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public virtual void OpenAnimationFinished()
    {
    }

    public virtual void CloseAnimationFinished()
    {
    }

    /// <summary>
    /// The back key: by default the window closes itself and takes the key (true). A window that answers
    /// false lets the key go to the window below.
    /// </summary>
    public virtual bool onCancelTriggerFunc()
    {
        UIManager.UIMCloseWindow(windowName);
        return true;
    }

    #endregion

    public void playAnimation(string animName)
    {
        if (!string.IsNullOrEmpty(animName) && winAnimator != null)
        {
            winAnimator.Play(animName);
        }
    }

    /// <summary>
    /// Hands the event system's selection to defaultSelectableObj; null clears the selection.
    /// </summary>
    public void resetDefaultSelected()
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(defaultSelectableObj);
        }
    }

    private void beginOpen()
    {
        if (closing_ != null)
        {
            StopCoroutine(closing_);
            closing_ = null;
        }
        state_ = WindowState.OPEN;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        if (WindowMask != null)
        {
            WindowMask.enabled = ShowMask;
        }
        resetDefaultSelected();

        float wait = 0f;
        if (WindowTween != TweenType.NONE)
        {
            playAnimation(AnimatNameIn);
            wait = TWEEN_TIME;
        }
        if (opening_ != null)
        {
            StopCoroutine(opening_);
            opening_ = null;
        }
        if (gameObject.activeInHierarchy)
        {
            opening_ = StartCoroutine(waitOpenAnimation(wait));
        }
    }

    private IEnumerator waitOpenAnimation(float seconds)
    {
        if (seconds > 0f)
        {
            yield return new WaitForSeconds(seconds);
        }
        else
        {
            yield return null;
        }
        opening_ = null;
        if (state_ == WindowState.OPEN)
        {
            OpenAnimationFinished();
        }
    }

    private IEnumerator waitCloseAnimation(float seconds)
    {
        if (seconds > 0f)
        {
            yield return new WaitForSeconds(seconds);
        }
        else
        {
            yield return null;
        }
        closing_ = null;
        finishClose();
    }

    private void finishClose()
    {
        CloseAnimationFinished();
        // A part a tab took from the pool goes back to it, switched off as storing does, before the window goes.
        foreach (WindowCache part in GetComponentsInChildren<WindowCache>())
        {
            ObjectCachePool.instance.Store(part);
        }
        Destroy(gameObject);
    }
}

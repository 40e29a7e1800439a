/*
 * Shows the ad content for one activity and reacts to activity updates for that activity.
 * TapRefresh stores the activity id only when the activity data has an entry for it, and then has
 * iconcontent redraw for that id. While showmethod's listener is registered, each activity update
 * checks the stored id, and asks UIManager to close "SignInBigWindow" when the id is "newbag" and
 * the Lua wrapper reports the new bag as held. The stacking callbacks play the hide animation when
 * another window covers this one, and the in animation when it is shown again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SignAdWindow : Window
{
    public AdIconContent iconcontent;
    public Image MaskIcon;
    /// <summary>
    /// Activity id from the last TapRefresh whose lookup succeeded. It stays empty until then, so
    /// activeupdate does nothing before the first successful refresh.
    /// </summary>
    string curacitveno;
    /// <summary>
    /// Set to false when another window covers this one and back to true when it is shown again.
    /// </summary>
    bool canDestroy = true;
    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
    }
    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
    }
    
    /// <summary>
    /// Adds the activity-update handler; call hidmethod to remove it, or activeupdate keeps running
    /// after the window is hidden.
    /// </summary>
    public void showmethod()
    {
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), activeupdate);
    }

    public void hidmethod()
    {
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), activeupdate);
    }
    
    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    
    /// <summary>
    /// Another window opens over this one, so this one plays its hide animation instead of closing.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;  
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
        
    }   

    /// <summary>
    /// This window is back on top, so it replays the in animation and allows destruction again.
    /// </summary>
    public override void ChangeShowEqual()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {               
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    
    public override void noChangeShow()
    {
        
    }
    
    public override void justHidden(GameObject WillOpenObj = null)
    {
       
    }
    
    public override void justShow()
    {
       
    }
    
    public void CloseWindow()
    {
        HelperUtils.playUISound("ui_close_window");
        UIManager.UIMCloseWindow(windowName);
    }
    
    public void pointerAnyWhere()
    {
        UIManager.UIMCloseWindow(windowName);
    }


    void activeupdate()
    {
        // The id must be set and still present in the activity data; an activity that has been
        // removed stops triggering the close.
        if (!string.IsNullOrEmpty(curacitveno) && DataAccessor.instance.activeGetData().actGetActiveInfo(curacitveno) != null)
        {
            if (curacitveno == "newbag" && ActiveCaster.ActiveLuaWrapper.actIsHoldNewBag())
            {
                UIManager.UIMCloseWindow("SignInBigWindow");
            }
        }
    }

    

    /// <summary>
    /// The callback always receives false, before and regardless of the lookup. When the id has no
    /// activity info, the previous id and icon are kept.
    /// </summary>
    public void TapRefresh(string parameter, Callback<bool> notice)
    {
        notice(false);
        if (DataAccessor.instance.activeGetData().actGetActiveInfo(parameter) != null)
        {
            curacitveno = parameter;
            // Its picture shows the ad of the event's id: its texts and buttons, whose click buys or opens.
            iconcontent.uiRefresh(parameter);
        }        
    }
}

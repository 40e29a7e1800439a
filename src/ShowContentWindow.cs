/*
 * Shows a titled dialog with a list of rewards, one main button and an optional cancel button.
 * open passes the caller's parameters to UIRefresh. UIRefresh fills the texts, shows either the
 * plain button or the one with a count and image, and stores the callback and keep-state flag.
 * With keep-state on, the main button runs the callback at once and the window stays open.
 * Otherwise it closes the window, and CloseAnimationFinished runs the callback only if the main
 * button started that close.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowContentWindow:Window 
{
    public Text titleTxt;
    public ItemPanel getThingItemPanel;
    public GameObject CanelButton;

    public GameObject NoExtraButton;
    public GameObject HasExtraButton;
    public Text NoExtraBtnTxt;
    public Text HasExtraBtnTxt;
    public Text ButtonExtraTxt;
    public GameObject ButtonExtraImageObj;
    public Image ButtonExtraImage;

    /// <summary>
    /// Callback for the main button; may be null, in which case pressing it only closes or does
    /// nothing.
    /// </summary>
    Callback curMethod;
    bool IsKeepStateWhenButtonDown;
    /// <summary>
    /// Records which button started the close: MainBtn or CloseBtn.
    /// </summary>
    string DoCloseBtn;
    bool canDestroy = true;
    void Awake()
    {
        WindowLevel = 15;
    }
	//called when windowsystem is to open this window
	public override void open(System.Collections.IDictionary windowParams)
	{			
		base.open(windowParams);

        // Needs all eight keys, in the same order as UIRefresh's parameters.
        UIRefresh((string)windowParams["Title"], (List<RewardBaseData>)windowParams["Rewards"], (string)windowParams["ButtonName"], (string)windowParams["ButtonCountStr"],
            (Sprite)windowParams["ImageSprite"], (Callback)windowParams["Method"],(bool)windowParams["IsUseCanel"], (bool)windowParams["IsKeepState"]);
	}
	//called when windowsystem is to close this window
    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // While another window covers this one, canDestroy is false and the hide animation plays;
        // the ChangeShow overrides set it back and play the in animation.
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

    public override void ChangeShowEqual()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void justShow()
    {
    }
    public override void ChangeShowHigh()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void noChangeShow()
    {
    }

    //=========================
    //  MyAction
    //=========================
    public void UIRefresh(string title, List<RewardBaseData> GetThings, string ButtonText,string ButtonCountStr, Sprite ButtonSprite, Callback method, bool IsUseCanel, bool IsKeepState)
    {
        titleTxt.text = title;
        // An empty reward list leaves the item panel as it was.
        if (GetThings.Count > 0)
        {
            getThingItemPanel.itpRefreshItem(GetThings, "Prefab/UI/Panel/ShowContentItem");
        }
        // Both button variants are hidden first so exactly one ends up shown: the count variant
        // when ButtonCountStr is non-empty, otherwise the plain one.
        HasExtraButton.SetActive(false);
        NoExtraButton.SetActive(false);
        if (!string.IsNullOrEmpty(ButtonCountStr))
        {
            HasExtraButton.SetActive(true);
            HasExtraBtnTxt.text = ButtonText;
            ButtonExtraTxt.text = ButtonCountStr;

            // The extra image is shown only when a sprite is given.
            if (ButtonSprite != null)
            {
                ButtonExtraImageObj.SetActive(true);
                ButtonExtraImage.sprite = ButtonSprite;
            }
            else
            {
                ButtonExtraImageObj.SetActive(false);
            }
        }
        else
        {
            NoExtraButton.SetActive(true);
            NoExtraBtnTxt.text = ButtonText;
        }

        if (IsUseCanel)
        {
            CanelButton.SetActive(true);
        }
        else
        {
            CanelButton.SetActive(false);
        }
        IsKeepStateWhenButtonDown = IsKeepState;
        curMethod = method;
    }
    public void MainBtnDown()
    {
        HelperUtils.hlpPlyButtonSound();
        // In keep-state mode the callback runs immediately and the window stays open; otherwise it
        // is deferred until the close animation finishes.
        if (IsKeepStateWhenButtonDown)
        {
            if (curMethod != null)
            {
                curMethod();
            }
        }
        else
        {
            DoCloseBtn = "MainBtn";
            GameObject go = UIManager.UIMGetCurrentTopUI();
            if (go != null && go.name == gameObject.name)
            {
                UIManager.UIMCloseWindow(windowName);
            }
        }
    }
    public override void CloseAnimationFinished()
    {
        // Runs curMethod only after a close that MainBtnDown started in non-keep mode; CloseWindow
        // sets CloseBtn, so closing that way skips the callback.
        if (!IsKeepStateWhenButtonDown&& DoCloseBtn== "MainBtn"&& curMethod != null)
        {
            curMethod();
        }
    }
    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        // Set before closing so CloseAnimationFinished does not run the main callback.
        DoCloseBtn = "CloseBtn";
        GameObject go = UIManager.UIMGetCurrentTopUI();
        if (go != null && go.name == gameObject.name)
        {
            UIManager.UIMCloseWindow(windowName);
        }
    }
}

/*
 * A window whose open and TapRefresh both run uiRefresh, which has an empty body, so the view
 * stays as laid out. TapRefresh always reports false to its callback. When another window covers
 * it, the window turns off WindowMask and plays its hide animation; when it is shown again, it
 * turns the mask back on and plays the in animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SignBagWindow : Window
{
    /// <summary>
    /// Cleared while another window covers this one and set again when it returns to the top.
    /// </summary>
    bool canDestroy = true;
    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
        uiRefresh();
    }
    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
    }
    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    /// <summary>
    /// The mask is turned off together with the hide animation, and ChangeShowEqual/High turn both
    /// back on.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        WindowMask.enabled = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        WindowMask.enabled = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {

    }

    public override void ChangeShowEqual()
    {
        canDestroy = true;
        WindowMask.enabled = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        WindowMask.enabled = true;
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


    /// <summary>
    /// Redraws first and then reports false, on every call.
    /// </summary>
    public void TapRefresh(string parameter, Callback<bool> notice)
    {
        uiRefresh();
        notice(false);
    }

    public void uiRefresh()
    {

    }

}

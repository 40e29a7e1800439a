/*
 * Window for entering a gift code. textChange keeps the latest input, and SendCode sends a reward
 * request to activeHandle. The window hides with its hide animation and drops its mask while
 * another window opens over it, and restores both when it is shown again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GiftExchangeWindow : Window
{
    public InputField ipf;
    public Button sendBtn;
    private string codeString;
    private bool canDestroy=true;
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
    }
    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
    }
    public override void close(bool playTween)
    {
        base.close(playTween);
    }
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
   public void textChange(string msg)
    {
        // This is the value the SendCode check tests.
        codeString = msg;
    }
    public void SendCode()
    {
        // The emptiness check uses codeString from textChange, but the request sends the input
        // field's current text.
        if (!string.IsNullOrEmpty(codeString))
        {
            Player.instance.activeHandle.actGetPlatformCodeRewardRequest(ipf.text);
        }
       
    }
    public void CloseWindow()
    {
        HelperUtils.playUISound("ui_close_window");
       // CloseWindow plays the close sound; pointerAnyWhere closes the same way without a sound.
       UIManager.UIMCloseWindow(windowName);
    }    
    public void pointerAnyWhere()
    {

        UIManager.UIMCloseWindow(windowName);
    }
}

/*
 * Shows the chat rules. open stores the "type" parameter, and AgreeBtn closes this window, opens
 * ChatWindow with that type and records the user's acceptance. When another window covers it or it
 * reappears, it plays its out or in animation and clears or sets canDestroy. The other show and
 * hide transitions do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class ChatRuleWindow : Window {

    public Text contentTx;
    public string type;
    private bool canDestroy = true;
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // The caller must pass "type"; if the key is missing, the lookup yields null and ToString
        // throws.
        type = windowParams["type"].ToString();
    }
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public override void close(bool playTween = true) {
        base.close(playTween);
    }

    /// <summary>
    /// 显示窗口,此窗口和WillOpenObj是同级别窗口，刷新布局
    /// </summary>
    /// <param name="">WillOpenObj 即将关闭的窗口.</param>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // canDestroy is cleared while covered and set again when shown, but this class does not
        // read it.
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameOut);
    }

    /// <summary>
    /// 显示窗口,此窗口和WillOpenObj是同级别窗口，不刷新布局
    /// </summary>
    /// <param name="">WillOpenObj 即将关闭的窗口.</param>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameOut);
    }

    /// <summary>
    /// 显示窗口,此窗口和WillOpenObj是同级别窗口，不需要关闭WillOpenObj
    /// </summary>
    /// <param name="">WillOpenObj 即将关闭的窗口.</param>
    public override void NochangeOpenOther(GameObject WillOpenObj = null) { }

    /// <summary>
    /// 再次显示已隐藏窗口跟此窗口是同级别窗口，刷新布局
    /// </summary>
    public override void ChangeShowEqual(){
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    /// <summary>
    /// 再次显示已隐藏窗口跟此窗口是同级别窗口，刷新布局
    /// </summary>
    public override void ChangeShowHigh(){
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    /// <summary>
    /// 再次显示已隐藏窗口跟此窗口是同级别窗口，不需要刷新布局
    /// </summary>
    public override void noChangeShow(){ }

    /// <summary>
    /// 再次显示已隐藏窗口跟此窗口是同级别窗口，不需要刷新布局
    /// </summary>
    /// <param name="">WillOpenObj 即将关闭的窗口.</param>
    public override void justHidden(GameObject WillOpenObj = null) { }

    public override void justShow() { }

	public void CloseWindow()
    {
        // Closes only the top window, without a tween.
        UIManager.UIMCloseWindow(closeAll: false, playTween: false);
    }

    public void AgreeBtn()
    {
        // The rule window closes first, then ChatWindow opens with the same type that this window
        // received.
        CloseWindow();
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow(
            "ChatWindow",
            new Dictionary<string, string>
            {
                        {"type", type }
            });
        // Saves the accepting user's id under the "ChatRule" key so acceptance is tied to that
        // account.
        PlayerPrefs.SetString("ChatRule", Player.instance.user.id.ToString());
        SettingUtil.IsAgree = true;
    }
}

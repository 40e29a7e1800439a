/*
 * Tutorial dialogue window that types a list of localized lines passed in the open parameters, one
 * character at a time. open resets the line index and shows the first line. Each click either
 * completes the line being typed or shows the next line in messages. When the list runs out,
 * dialogue mode is off, or TurManger's modelID exceeds the line count for curTurID, the window
 * closes and the callback runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialWindowEx : Window
{

    //对话内容
    public Text SayText;

    //npc名称
    public Text npcName;

    //引导形象
    public Image showTur;


    //回调
    public Callback cb;

    //引导条目ID
    private int curTurID;

    //内容条目后缀ID_pos
    private int curTTurID;

    private GameObject go;

    //镂空
    public GameObject maskObj;

    //是否有形象
    private bool isTurImage;

    //是否是其他类型的图片
    public GameObject imageOther;

    //内容关键字格式
    private string contentkey = "tutorial_{0}_{1}";

    //引导大类ID
    private int curTutorialID = 1;

    //内容条目二级关键字ID
    private int contentkeyID = 1;

    //引导人员数量
    public int countCom;

    //是否可以销毁界面
    public bool canDestroy = true;

    //是否对话
    private bool communication = true;

    //是否需要镂空
    private bool showMask = true;

    //格式化参数
    private string locStr;

    //对话内容关键字列表
    private string[] messages;

    //当前显示第几句话了
    private int curShowIdx;

    //人物对话计数
    private int count = 1;

    private System.Text.StringBuilder sb = new System.Text.StringBuilder ();

    private char[] partString;

    private int countTime;

    // 是否显示完全
    private bool isFullString;

    #region 覆盖实现

    public override bool onCancelTriggerFunc ()
    {
        ClickAnyWhere ();
        return true;
    }

    public override void open (IDictionary windowParams)
    {
        base.open (windowParams);
        cb = (Callback)windowParams ["cb"];
        communication = (bool)windowParams ["communication"];
        showMask = (bool)windowParams ["showMask"];
        countCom = (int)windowParams ["count"];
        // Reset so that each open starts from the first message.
        curShowIdx = 0;
        // Must be an array of localization keys; a null array makes the first lookup throw.
        messages = (string[])windowParams ["msg"];
        locStr = (string)windowParams ["locStr"];
        // Optional: when true, the first line appears in full at once.
        if( windowParams["isFullString"] != null )
        {
            isFullString = (bool)windowParams["isFullString"];
        }
        UiRefresh (locStr);
    }
    public override void close (bool playTween)
    {
        base.close (playTween);
    }

    public override void justHidden (GameObject WillOpenObj = null)
    {

    }

    #endregion

    #region 界面刷新

    // 刷新UI
    public void UiRefresh (string str = null)
    {
        maskObj.SetActive (showMask);
        string parpString = null;
        if (string.IsNullOrEmpty (str)) {
            // curShowIdx is read here and advanced just after, so after message 0 is shown it is
            // 1. locStr fills {0} only for the first line, because later calls pass nothing.
            parpString = Localization.Get (messages[curShowIdx]);
        } else {
            parpString = string.Format (Localization.Get (messages[curShowIdx]), str);
        }
        curShowIdx++;
        char[] charList = parpString.ToCharArray ();
        StartCoroutine (ShowPartString (charList));
    }

    IEnumerator ShowPartString (char[] c)
    {
        // sb is shared between lines, so it is emptied before typing starts.
        sb.Remove(0,sb.Length);
        for (int i = 0; i < c.Length;i++ ) {
            // A click during typing sets isFullString; the next 0.04 s step then writes the whole
            // line and stops.
            if( isFullString )
            {
                var s = new string (c);
                SayText.text = s;
                break;
            }

            sb.Append( c[i] );
            SayText.text = sb.ToString();

            yield return new WaitForSeconds (0.04f);
        }
        // Marks the line done so the next click advances; an empty line finishes at once.
        isFullString = true;

    }

    #endregion

    #region 对话操作

    public void SetCb (Callback fuc)
    {
        cb = fuc;

    }

    public void ClickAnyWhere ()
    {
        if( isFullString )
        {
            if (TurManger.instance.modelID <= DataAccessor.instance.tutGetData ().getTurCnum (curTurID)) {
                if (communication && curShowIdx < messages.Length) {
                    isFullString = false;
                    UiRefresh ();
                } else {
                    DestroyALL ();
                }
            } else {
                DestroyALL ();
            }
        }
        else
        {
            // A click during typing only completes the current line.
            isFullString = true;
        }
    }

    public void DestroyALL ()
    {
        // The object is deactivated before the window closes, and cb runs last.
        gameObject.SetActive (false);
        UIManager.UIMCloseWindow(false, false, false);


        if (cb != null) {
            cb ();
        }

    }
    #endregion
}

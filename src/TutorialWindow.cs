/*
 * Tutorial dialogue window that types localized lines one character at a time. open reads the
 * tutorial id, first line id, callback and flags from the parameters, registers the window with
 * TurManger and shows the first line. Each click either finishes the line being typed or advances
 * to the line given by TurManger.instance.modelID. When the count limit or the tutorial's line
 * count is passed, the window closes and the callback runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialWindow : Window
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
        TurManger.instance.AddTurWindow(this);
        // Every entry except isFullString is required; a missing one makes the unboxing cast
        // throw.
        curTutorialID = (int)windowParams ["TutorialID"];
        contentkeyID = (int)windowParams ["contentkey_pos"];
        cb = (Callback)windowParams ["cb"];
        communication = (bool)windowParams ["communication"];
        showMask = (bool)windowParams ["showMask"];
        countCom = (int)windowParams ["count"];
        count = 1;
        locStr = (string)windowParams ["locStr"];
        // Optional: when true, the first line appears in full at once.
        if( windowParams["isFullString"] != null )
        {
            isFullString = (bool)windowParams["isFullString"];
        }

        UiRefresh (curTutorialID, contentkeyID, locStr);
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
    public void UiRefresh (int turID, int tturID, string str = null)
    {
        curTurID = turID;
        curTTurID = tturID;
        maskObj.SetActive (showMask);
        string parpString = null;
        if (string.IsNullOrEmpty (str)) {
            parpString = Localization.Get (string.Format (contentkey, turID, tturID));
        } else {
            parpString = string.Format (Localization.Get (string.Format (contentkey, turID, tturID)), str);
        }
        char[] charList = parpString.ToCharArray ();

        StartCoroutine (ShowPartString (charList));
    }

    IEnumerator ShowPartString (char[] c)
    {
        // sb is shared between lines, so it is emptied before typing starts.
        sb.Remove(0,sb.Length);
        for (int i = 0; i < c.Length; i++) {

            // A click during typing sets isFullString; the next step then writes the whole line
            // and stops. Each character waits 0.04 s, so a 50-character line takes about 2 s.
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
        // Also reached after the last character, which marks the line done so the next click
        // advances; an empty string finishes at once.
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
            // Advances only while modelID is within the tutorial's line count and, in dialogue
            // mode, count has not passed countCom. count starts at 1, so countCom 2 allows two
            // more lines after the first.
            if (TurManger.instance.modelID <= DataAccessor.instance.tutGetData ().getTurCnum (curTurID)) {
                if (communication && count <= countCom) {
                    isFullString = false;
                    // The line shown uses modelID before the increment, so modelID always names
                    // the next line to show.
                    UiRefresh (curTurID, TurManger.instance.modelID);
                    TurManger.instance.modelID++;
                    count++;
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

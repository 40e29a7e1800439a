/*
 * Report dialog for one chat message: open takes the sender id and message text from the window
 * parameters, the rule list is built once the open animation finishes, and a tapped rule's id is
 * kept in type. reportBtn sends id, type and content, closes the window, shows a success notice
 * and records the report time in ChatCaster.reportTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatExampleWindow : Window
{
    public ItemPanel itp;
    private long guid;
    //record
    private int type;
    private string content;

    private uint timeId;

    private bool canDestroy = true;
    public override void open(IDictionary windowParams = null)
    {
        base.open(windowParams);
        // windowParams must contain "id" and "content"; the default null cannot be indexed.
        guid = HelperUtils.hlpObjectToLong(windowParams["id"]);
        content = windowParams["content"].ToString();
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
        UIrefresh();
    }

    public override void close(bool playTween = true)
    {
        base.close(playTween);
    }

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
        UIManager.UIMCloseWindow(playTween:false);
    }

    public void UIrefresh()
    {
        // Each rule item gets SelectMethod as its callback, so tapping a row stores that rule's id
        // in type.
        List<ChatRuleInfo> cri = DataAccessor.instance.chatRuleGetData().GetChatRuleInfoSortList();
        List<ChatExampleItemData> ceItem = new List<ChatExampleItemData>();
        for (int i = 0; i < cri.Count; i++)
        {
            ceItem.Add(new ChatExampleItemData(cri[i], SelectMethod));
        }
        itp.itpRefreshItem(ceItem, "Prefab/UI/Panel/chatExampleItem",null, -1, false);
    }

    public void SelectMethod(int type)
    {
        this.type = type;
    }

    public void reportBtn()
    {
        // If no rule has been tapped since the instance was created, type is still 0.
        Player.instance.chatHandle.sevChatReportRequest(guid, type, content);
        CloseWindow();

        UIManager.UIMShowInformWindow(Localization.Get("ui_chatrule_report_success"), Localization.Get("ui_makesure", false));
        // Time.time is seconds since startup.
        ChatCaster.reportTime =Time.time;
    }
}

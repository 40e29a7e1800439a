/*
 * Shows or hides a badge object depending on stored notice states. It listens for
 * EVT_NOTICE_UPDATE from Awake until OnDestroy. It rechecks on every such event, whatever its key,
 * and each time it is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UINoticeBase : MonoBehaviour
{
    public GameObject NotcieObj;

    /// <summary>
    /// 子类显示的key为数组
    /// </summary>
    public List<string> NoticeKeys;
    public string showkey;

    public string groupstr;


    void Awake()
    {  
        Messenger.AddListener<string, bool>(GameEvents.EVT_NOTICE_UPDATE.ToString(),NoticeUpdate);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<string, bool>(GameEvents.EVT_NOTICE_UPDATE.ToString(),NoticeUpdate);
    }
    void OnEnable()
    {
        IsShowOrHid();
    }

    /// <summary>
    /// 子类实现此方法显示提示数量,例如邮件数等....
    /// </summary>
    public virtual void NoticeUpdate(string key,bool ison)
    {
        IsShowOrHid();
    }
    
    public void IsShowOrHid()
    {
        bool NoticeB=false;
        // The first listed key whose state is on wins and is kept in showkey, so list order sets
        // priority.
        for (int i = 0; i < NoticeKeys.Count; i++)
        {
            if (UINoticePoint.GetNoticeState(NoticeKeys[i]))
            {
                showkey=NoticeKeys[i];
                NoticeB=true;
                break;
            }
        }
        // The group is asked only when no listed key is on; that call also sets showkey to the
        // group's first active key, or null.
        if(!NoticeB && !string.IsNullOrEmpty(groupstr))
        {
            NoticeB=UINoticePoint.GetGroupNoticeState(groupstr,out showkey);
        }
        if(NoticeB)
        {
            ShowNotice();
        }
        else
        {
            HidNotice();
        }
    }

    public virtual void ShowNotice()
    {
        NotcieObj.SetActive(true);
    }

    public virtual void HidNotice()
    {
        NotcieObj.SetActive(false);
    }
}

/*
 * Lists the online friends who are not in a room as one-entry dictionaries for the FriendItem
 * prefab panel. It keeps the lockRoot object from its open parameters and turns it back on before
 * closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InviteFriendWindow : Window
{
    private string itemNo;
    GameObject lockRootObj;
    public ItemPanel itpRefreshItem;
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // The lockRoot value must be a GameObject, and exitButton reactivates it, so a missing
        // value makes exitButton throw.
        lockRootObj = (GameObject)windowParams["lockRoot"];
    }
    public void uirefresh() {
        SocialUserData[] sudlist = SocialCaster.getfriendlist();
        List<SocialUserData> data = new List<SocialUserData>();
        // The filter needs online == 1 and an empty roomid,
        // so only online friends outside a room are listed.
        for (int i = 0; i < sudlist.Length; i++) {
            if (sudlist[i].user.online == 1 &&
              string.IsNullOrEmpty(sudlist[i].user.roomid)
                ) {
                data.Add(sudlist[i]);
            }
        }
        // Each friend goes into its own dictionary keyed from 1 upward; three friends give {1:a},
        // {2:b} and {3:c}.
        List<Dictionary<int, SocialUserData>> datakeyList = new List<Dictionary<int, SocialUserData>>();
        int iternum = 1;
        for (int i = 0; i < data.Count; i++) {
            Dictionary<int, SocialUserData> curdic = new Dictionary<int, SocialUserData>();
            curdic.Add(iternum, data[i]);
            datakeyList.Add(curdic);
            iternum++;
        }
        itpRefreshItem.itpRefreshItem(datakeyList, "Prefab/UI/Panel/FriendItem");

    }
    public void exitButton() {
        lockRootObj.SetActive(true);
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(false, false);
    }

    public override void close(bool playTween)
    {
        base.close(playTween);
    }

}

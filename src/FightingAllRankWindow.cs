/*
 * Lists the battle room's users in ranked rows, refreshing on every kill event and closing itself
 * when the player's own tank revives. Both listeners are added on open and removed on close.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using QEventRecord;
using com.yd.server.app.crazytank.protocol;

public class FightingAllRankWindow: Window
{
    public List<GameObject> FightRankItems = new List<GameObject>();

    public FightingAllRankWindow()
    {

    }

    public override void open(IDictionary windowParams)
    {
        Messenger.AddListener<RoomTank>(GameEvents.EVT_BATTLE_REVIVE_SELF.ToString(), selfTankRevive);
        Messenger.AddListener<RoomUser, RoomUser>(GameEvents.EVT_BATTLE_KILL.ToString(), refreshItems);
        base.open(windowParams);
        // The first fill passes null for killer and killed, and refreshItems ignores both
        // arguments.
        refreshItems(null,null);
    }


    public override void close(bool playTween)
    {
        Messenger.RemoveListener<RoomTank>(GameEvents.EVT_BATTLE_REVIVE_SELF.ToString(), selfTankRevive);
        Messenger.RemoveListener<RoomUser, RoomUser>(GameEvents.EVT_BATTLE_KILL.ToString(), refreshItems);
        // The base close gets false here whatever playTween is.
        base.close(false);
    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
    }

    public override void justShow()
    {
    }
    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(windowName, true, false);
    }

    void refreshItems(RoomUser killer,RoomUser killed)
    {
        // Row i shows user i with a 1-based rank, so the third user shows "3". Rows beyond the
        // user count are hidden, and users beyond the row count are not shown.
        List<RoomUser> mUserList = Player.instance.roomHandle.RumGetPopUser(0, true);
        for (int i = 0; i < FightRankItems.Count; i++)
        {
            if (i < mUserList.Count)
            {
                FightRankItems[i].GetComponent<FightingRankItem>().refreshRankUI(mUserList[i]);
                FightRankItems[i].GetComponent<FightingRankItem>().RankNo.text = string.Format("{0}", i + 1);
                FightRankItems[i].SetActive(true);
            }
            else
            {
                FightRankItems[i].SetActive(false);
            }
        }
    }



    void selfTankRevive(RoomTank TankInfo)
    {
        UIManager.UIMCloseWindow(windowName, true, false);
    }
}

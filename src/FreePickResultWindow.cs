/*
 * Builds a ranked results list from the users in the current room. refreshResult sorts the users
 * by robdollar and then by robcrystal, both highest first. It then pads the list with empty rows
 * up to the scene's player count and hands it to itemPanel. loadWindow creates the window from its
 * prefab under a given parent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class FreePickResultWindow : BaseRankWindow {

    public ItemPanel itemPanel;

    /// <summary>
    /// Passing false to SetParent keeps the prefab's local layout, so the window sits under root as
    /// the prefab defines it.
    /// </summary>
    public static FreePickResultWindow loadWindow(Transform root, string type = "result") {
        GameObject prefab = Resources.Load<GameObject>("Prefab/UI/Panel/FreePickResultWindow");
        GameObject obj = (GameObject)Instantiate(prefab);
        obj.transform.SetParent(root, false);
        FreePickResultWindow res = obj.GetComponent<FreePickResultWindow>();
        return res;
    }

    public override void refreshResult(int teamid = -1, bool isOneToTwo = false, int teamId2 = 0)
    {
        List<RoomUser> useritems = new List<RoomUser>();
        useritems.AddRange(Player.instance.roomHandle.users.Values);
        // With no users the method returns before itemPanel is refreshed, so the panel keeps its
        // previous rows.
        if (useritems.Count <= 0) {
            return;
        }
        // Users with more robdollar come first, and equal robdollar is decided by more robcrystal.
        // For example, A(10,5) and B(10,7) sort as B then A. List.Sort is not stable, so full ties
        // keep no fixed order.
        useritems.Sort(delegate(RoomUser left, RoomUser right) {
            if (left.robdollar > right.robdollar) {
                return -1;
            }
            else if (left.robdollar < right.robdollar) {
                return 1;
            }
            else if (left.robcrystal > right.robcrystal) {
                return -1;
            }
            else if (left.robcrystal < right.robcrystal) {
                return 1;
            }
            return 0;
        });
        List<FightingResultItemData> teamlist0 = new List<FightingResultItemData>();
        // teamcount is the number of rows to show, read for the room's sceneId.
        int teamcount = DataAccessor.instance.sceGetData().dtsGetPeople(Player.instance.roomHandle.sceneId);
        string str = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
        //教学副本
        if (str == "TUTORIAL_FB")
        {
            // In tutorial rooms the user count can exceed the scene count, and raising teamcount
            // keeps every user. In other rooms, users beyond teamcount are left out.
            teamcount = Mathf.Max(teamcount, useritems.Count);
        }
        // For example, teamcount 4 with 3 users gives rows 0 to 2 filled and row 3 built with a
        // null user.
        for (int i = 0; i < teamcount; i++) {
            if (i < useritems.Count) {
                teamlist0.Add(new FightingResultItemData(i, useritems[i]));
            }
            else {
                teamlist0.Add(new FightingResultItemData(i, null, true, false));
            }
        }
        itemPanel.itpRefreshItem(teamlist0, "Prefab/UI/Panel/FightingResultRankPickItem", delegate() {
        }, -1);
    }
}

// The game's CommonRankResultWindow class, written from its callers (FightingResultWindow, FightingTeamRankWindow) and its sibling FreePickResultWindow.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Ranking table of the room's players, sorted by kills (fewer deaths first on a tie). "result" is the
/// table after the battle, "fighting" the scoreboard during it. A table has one row per player slot of
/// the scene (half of them for one side or one half), the slots without a player left as blank rows.
/// </summary>
public class CommonRankResultWindow : BaseRankWindow
{
    public ItemPanel itemPanel;
    public Image spliteLineImg;

    private string type_ = "result";

    public static CommonRankResultWindow loadWindow(Transform root, string type = "result")
    {
        GameObject prefab = Resources.Load<GameObject>("Prefab/UI/Panel/CommonRankResultWindow");
        GameObject obj = (GameObject)Instantiate(prefab);
        obj.transform.SetParent(root, false);
        CommonRankResultWindow res = obj.GetComponent<CommonRankResultWindow>();
        res.type_ = type;
        return res;
    }

    /// <summary>
    /// teamid -1 shows every player; 0 the player's own side and 1 the other side. isOneToTwo splits all
    /// players into two tables: teamId2 0 shows the first half of the ranking, 1 the second. The MVP is
    /// the player with the highest contribution and the ace the one with the most kills, of the whole
    /// room; a side's rows are marked victorious when that side won.
    /// </summary>
    public override void refreshResult(int teamid = -1, bool isOneToTwo = false, int teamId2 = 0)
    {
        RoomCaster room = Player.instance.roomHandle;
        List<RoomUser> allUsers = room.RumGetPopUser(0, true);

        List<RoomUser> users = allUsers;
        if (teamid == 0)
        {
            users = room.RumGetPopUser(room.RumGetPlayerTeamId(), true);
        }
        else if (teamid == 1)
        {
            users = room.RumGetPopUser(room.RumGetOtherTeamId(), true);
        }

        int capacity = DataAccessor.instance.sceGetData().dtsGetPeople(room.sceneId);
        int first = 0;
        int rows = Mathf.Max(capacity, users.Count);
        if (teamid >= 0)
        {
            rows = Mathf.Max(capacity / 2, users.Count);
        }
        else if (isOneToTwo)
        {
            rows = Mathf.Max(capacity / 2, (users.Count + 1) / 2);
            first = teamId2 * rows;
        }

        long mvpId = 0;
        float mvpContribute = 0f;
        long aceId = 0;
        int aceKill = 0;
        for (int i = 0; i < allUsers.Count; i++)
        {
            if (allUsers[i].contribute > mvpContribute)
            {
                mvpContribute = allUsers[i].contribute;
                mvpId = allUsers[i].id;
            }
            if (allUsers[i].kill > aceKill)
            {
                aceKill = allUsers[i].kill;
                aceId = allUsers[i].id;
            }
        }

        bool isVictory = (teamid == 0 && room.curTmpVictory == RoomCaster.VictoryState.VS_VICTORY)
            || (teamid == 1 && room.curTmpVictory == RoomCaster.VictoryState.VS_FAILED);

        List<FightingResultItemData> datas = new List<FightingResultItemData>();
        for (int i = first; i < first + rows; i++)
        {
            if (i < users.Count)
            {
                RoomUser user = users[i];
                datas.Add(new FightingResultItemData(i, user, false, user.id == aceId, user.id == mvpId, isVictory));
            }
            else
            {
                datas.Add(new FightingResultItemData(i, null, true));
            }
        }

        string itemPath = "Prefab/UI/Panel/FightingResultRankCommon";
        if (type_ == "fighting")
        {
            itemPath = "Prefab/UI/Panel/FightingResultRankCommon2";
        }
        else if (isOneToTwo)
        {
            itemPath = "Prefab/UI/Panel/FightingResultRankCommon3";
        }
        itemPanel.itpRefreshItem(datas, itemPath, null, -1, false, true);
    }
}

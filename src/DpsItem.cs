/*
 * Fills one boss damage ranking row: it finds the room member by the entry's tank id, shows that
 * member's name and damage, and turns on SelfBg only for the local player's row.
 */
using UnityEngine;

using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class DpsItem : MonoBehaviour
{
    public Text RankID;
    public Text UserNameText;
    public Text UserDPSText;

    public Image SelfBg;

    public com.yd.server.app.crazytank.protocol.RoomUser rudata;

    public void refreshBossRank(DPSbeKilled info)
    {
        rudata = Player.instance.roomHandle.rmGetMember(info.tankid);
        UserNameText.text = rudata.name;
        UserDPSText.text = info.dps.ToString();
        SelfBg.enabled = rudata.id == Player.instance.user.id ? true : false;
    }
}

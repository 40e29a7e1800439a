/*
 * A row in a legion donation ranking. itemRefresh takes its rank from the GameObject's name, shows
 * a medal sprite for the first three places, fills in name and score, and highlights the current
 * user's row. While taken from the pool, the row listens for member updates. When the updated
 * member is its own, it rebuilds its data and runs itemRefresh again.
 */
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public struct LegionDonateItemData
{
    /// <summary>
    /// The member id, compared with the current user's id and with updated members.
    /// </summary>
    public long id;

    public string type;

    public string name;

    public long score;

    public LegionDonateItemData(long id, string type, string name, long score)
    {
        this.id = id;
        this.type = type;
        this.name = name;
        this.score = score;
    }
}

public class LegionDonateItem : ObjectCache, IPanelItem
{
    public Text nameTx;
    public Text scoreTx;
    public Text rankTx;
    public Image legionIdxImg;
    public Image lightBg;
    public Image splitline;
    public Sprite No_1;
    public Sprite No_2;
    public Sprite No_3;
    LegionDonateItemData ldid;
    #region 生命周期
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
        Messenger.AddListener<LegionMember>(GameEvents.EVT_CURLEGION_MEMBER_UPDATE.ToString(), updateData);
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        Messenger.RemoveListener<LegionMember>(GameEvents.EVT_CURLEGION_MEMBER_UPDATE.ToString(), updateData);
    }
    #endregion 
    #region IpanelItem 接口实现
    public void itemRefresh(object value)
    {
        LegionDonateItemData dLmid = (LegionDonateItemData)value;
        ldid = dLmid;
        // name is the GameObject's name, which must contain '&' followed by an integer index. For
        // example, "item&4" gives index 4, rank text "5" and no medal.
        string[] split = name.Split(new char[] { '&' });
        int id = int.Parse(split[1]);
        rankTx.text = (id + 1).ToString();
        switch (id)
        {
            case 0:
                legionIdxImg.sprite = No_1;
                legionIdxImg.enabled = true;
                break;
            case 1:
                legionIdxImg.sprite = No_2;
                legionIdxImg.enabled = true;
                break;
            case 2:
                legionIdxImg.sprite = No_3;
                legionIdxImg.enabled = true;
                break;
            default:
                legionIdxImg.enabled = false;
                break;
        }
        nameTx.text = ldid.name.ToString();
        scoreTx.text = ldid.score.ToString();
        // The current user's row gets the light background and black text; every other row is
        // reset to white because pooled rows are reused.
        if (ldid.id == Player.instance.user.id)
        {
            lightBg.enabled = true;
            nameTx.color = Color.black;
            rankTx.color = Color.black;
            scoreTx.color = Color.black;
            splitline.color = Color.black;
        }
        else
        {
            lightBg.enabled = false;
            nameTx.color = Color.white;
            rankTx.color = Color.white;
            scoreTx.color = Color.white;
            splitline.color = Color.white;
        }

    }
    #endregion

    #region functions
    public void updateData(LegionMember lm)
    {
        if (lm.id == ldid.id)
        {
            // Rows of type "weekdonate" take the weekly donation; any other type becomes "donate"
            // and takes score.
            if (ldid.type.Equals("weekdonate"))
            {
                itemRefresh(new LegionDonateItemData(lm.id, "weekdonate", lm.nickname, lm.weekdonate));
            }
            else
            {
                itemRefresh(new LegionDonateItemData(lm.id, "donate", lm.nickname, lm.score));
            }

        }
    }
    #endregion
}

/*
 * Drives one pooled row of a legion ranking. itemRefresh takes LegionRankItemData and hides the
 * row for "NULL". For other types it shows the rank, name, flag, icon, member count and the score
 * picked by the type string. When the row is the player's own host legion, FixedUpdate tracks its
 * screen position and reports to RankPanel whether it lies in the scroll viewport. Rows for other
 * legions call setSelfObjEnable(true, ...) on every step.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using com.yd.server.app.crazytank.protocol;

/// <summary>
/// A value type, so itemRefresh unboxes a copy; type selects the score: "active", "week", "score",
/// or "NULL" to blank the row.
/// </summary>
public struct LegionRankItemData
{
    public string type;
    public Legion legdata;
    public RectTransform trans;
    public RankPanel rankPanel;

    public LegionRankItemData(string type, Legion legdata, RectTransform trans, RankPanel rankPanel)
    {
        this.type = type;
        this.legdata = legdata;
        this.trans = trans;
        this.rankPanel = rankPanel;
    }
}

public class LegionRankItem : ObjectCache, IPanelItem
{
    public Text legionRankTx;
    public Image legionIconImg;
    public Image flag;
    public Text legionNameTx;
    public Text scoreTx;
    public GameObject root;
    public Image lightBg;
    public Image splitline;
    public Text legionMemberCountTx;
    public Image ScoreIcon;
    public Sprite ScoreIconDefault;
    public Sprite ScoreIconMore;

    private string[] objName;
    private int idx;
    private string itemType;
    private Legion legData = null;
    private Vector3 lastPosition;
    private RectTransform scrollRectTrans;
    private RankPanel rankPanel;

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    /// <summary>
    /// Clears legData so the pooled row is no longer treated as the host legion, and shows again
    /// anything itemRefresh_NULL hid.
    /// </summary>
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        legData = null;
        itemRefresh_True();
    }

    /// <summary>
    /// Runs every fixed step for every row, so only the host legion's row does the costlier screen
    /// test.
    /// </summary>
    public void FixedUpdate()
    {
        if (legData != null && mTrans != null && Player.instance != null)
        {
            if (legData.id == Player.instance.legionHandle.GetHostLegionId())
            {
                float dis = Vector3.Distance(mTrans.position, lastPosition);

                // The host legion's row is checked again only after it moves more than 0.2 units,
                // as during a scroll.
                if (dis > 0.2)
                {
                    if (rankPanel != null)
                    {
                        lastPosition = mTrans.position;
                        checkRankPlayerRect();
                    }
                }
            }
            else
            {
                rankPanel.setSelfObjEnable(true, scrollRectTrans);
            }
        }
        else
        {
            rankPanel.setSelfObjEnable(true, scrollRectTrans);
        }
    }

    private void checkRankPlayerRect()
    {
        if (mTrans != null && UIRoot.instance != null)
        {
            Vector2 localPos = RectTransformUtility.WorldToScreenPoint(UIRoot.instance.UICamera, mTrans.position);
            bool isScrollContains = RectTransformUtility.RectangleContainsScreenPoint(scrollRectTrans, localPos, UIRoot.instance.UICamera);
            // When the row is visible, setSelfObjEnable gets false with a third argument of true;
            // when it is not, it gets true with a fourth argument of true.
            if (isScrollContains)
            {
                rankPanel.setSelfObjEnable(!isScrollContains, scrollRectTrans, true);
            }
            else
            {
                rankPanel.setSelfObjEnable(true, scrollRectTrans, false, true);
            }
        }
    }

    /// <summary>
    /// The rank number comes from the GameObject name after '&amp;': a name ending in "&amp;9"
    /// shows 10.
    /// </summary>
    public void itemRefresh_Default(Legion datas)
    {
        legData = datas;
        root.SetActive(true);
        string objName = this.gameObject.name;
        string[] str = objName.Split('&');
        int idx = int.Parse(str[1]);
        legionRankTx.text = (idx + 1).ToString();
        legionNameTx.text = legData.name.ToString();

        TankUtils.tkuLoadFlag(datas.country, (arg1) =>
        {
            if (flag == null)
            {
                return;
            }
            flag.sprite = arg1;
            flag.enabled = true;
        });

        // A photo of "0" is replaced with "1" in the Legion object itself before loading, so the
        // record keeps the changed value.
        if (legData.photo.Equals("0"))
        {
            legData.photo = "1";
        }

        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", legData.photo, (arg1) =>
        {
            if (legionIconImg != null)
            {
                legionIconImg.sprite = arg1;
                legionIconImg.enabled = true;
            }
        }, false);

        // Only the "active" type uses ScoreIconMore; every other type uses the default sprite.
        if (itemType == "active")
        {
            ScoreIcon.sprite = ScoreIconMore;
        }
        else
        {
            ScoreIcon.sprite = ScoreIconDefault;
        }

        // Current members over the config cap for the legion's level, for example "18/30".
        legionMemberCountTx.text = string.Format("{0}/{1}", legData.membernum, DataAccessor.instance.configLegionData().GetLegionInfo(legData.lv).maxmember);
        scoreTx.text = swtichLegscore(datas).ToString();

        // The player's host legion gets the highlight background and black text. Both branches set
        // every colour because pooled rows keep their old values.
        if (legData.id == Player.instance.legionHandle.GetHostLegionId())
        {
            lightBg.enabled = true;
            legionNameTx.color = Color.black;
            legionRankTx.color = Color.black;
            scoreTx.color = Color.black;
            legionMemberCountTx.color = Color.black;
            splitline.color = Color.black;
        }
        else
        {
            lightBg.enabled = false;
            legionNameTx.color = Color.white;
            legionRankTx.color = Color.white;
            scoreTx.color = Color.white;
            legionMemberCountTx.color = Color.white;
            splitline.color = Color.white;
        }
    }

    /// <summary>
    /// Sets itemType before branching because swtichLegscore and the icon choice read it; it also
    /// caches the viewport and panel and resets lastPosition.
    /// </summary>
    public void itemRefresh(object value)
    {
        LegionRankItemData data = (LegionRankItemData)value;
        lastPosition = Vector3.zero;

        scrollRectTrans = data.trans;
        rankPanel = data.rankPanel;

        itemType = data.type;
        switch (data.type)
        {
            case "NULL":
                itemRefresh_NULL();
                break;
            default:
                itemRefresh_Default(data.legdata);
                break;
        }
    }

    /// <summary>
    /// Requests the legion's info only while legionHandle.isLook is false.
    /// </summary>
    public void lookLegion()
    {
        if (!Player.instance.legionHandle.isLook)
        {
            Player.instance.legionHandle.sevLegionInfoRequest(legData.id, true);
        }
    }

    public void itemRefresh_NULL()
    {
        this.gameObject.GetComponent<Image>().enabled = false;
        if (root != null)
        {
            root.SetActive(false);
        }
    }

    public void itemRefresh_True()
    {
        this.gameObject.GetComponent<Image>().enabled = true;
        if (root != null)
        {
            root.SetActive(true);
        }
    }

    /// <summary>
    /// Maps itemType to the matching Legion field converted by hlpObjectToInt; any other type,
    /// including "NULL", gives 0.
    /// </summary>
    public int swtichLegscore(Legion lg)
    {
        if (itemType.Equals("active"))
        {
            return HelperUtils.hlpObjectToInt(lg.active);
        }
        else if (itemType.Equals("week"))
        {
            return HelperUtils.hlpObjectToInt(lg.weekscore);
        }
        else if (itemType.Equals("score"))
        {
            return HelperUtils.hlpObjectToInt(lg.score);
        }
        return 0;
    }
}

/// <summary>
/// 首页，紧急任务项
/// </summary>
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LuaFramework;
/// <summary>
/// Pooled list item: itemRefresh takes a quest id, shows the quest's localized name, and shows the
/// icon and count of its first reward.
/// </summary>
public class Urquestitem : ObjectCache, IPanelItem
{
    public TextSP rewardTx;
    public Text nameTx;
    public Animator ani;
    public Image rewardIconImg;
    List<RewardBaseData> rewardDatas = new List<RewardBaseData>();
    private string IconString = null;
    private string aqString = null;
    public override void objEnable()
    {
        base.objEnable();
        // Resets scale on each enable, since pooled objects are reused.
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        var data = (string)value;
        aqString = data;
        var ginfo = DataAccessor.instance.questGetData().datGetQuest(data);
        // An unknown quest id returns early and leaves the previous name and reward on screen.
        if (ginfo == null)
            return;
        nameTx.text = Localization.Get(ginfo.questNameKey);
        rewardDatas = DataAccessor.instance.rwdGetData().drbGetReward(DataAccessor.instance.questGetData().questGetRewardKey(data));

        // Only the first reward is used. A crystal reward also schedules openGet half a second
        // later, which opens GetItemWindow listing that reward. A type missing from the list keeps
        // IconString from the previous refresh.
        switch (rewardDatas[0].type)
        {
            case "dollar":
                IconString = "ui_coin_more";
                break;
            case "crystal":
                IconString = "ui_jewe";
             base.Invoke("openGet",0.5f);
                break;
            case "exp":
                IconString = "icon_exp";
                break;
            case "score":
                IconString = "ui_score";
                break;
            default:
                break;
        }

        // The icon stays hidden until the new sprite loads, so the old sprite is not shown next to
        // the new count.
        rewardIconImg.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", IconString, delegate(Sprite arg1)
        {
            if (rewardIconImg == null)
            {
                return;
            }
            rewardIconImg.sprite = arg1;
            rewardIconImg.enabled = true;
        });
        rewardTx.text = rewardDatas[0].count.ToString();
    }

    public void openGet()
    {
        Dictionary<string, int> get = new Dictionary<string, int>();
        get.Add(rewardDatas[0].type, rewardDatas[0].count);
        UIManager.UIMShowWindow("GetItemWindow", new Dictionary<string, object>
            { { "itemDic", get }, { "callback", null }, { "title", Localization.Get("ui_getitem_title") } },
            WindowType.WT_TIP, TweenType.ZOOM);
    }
}

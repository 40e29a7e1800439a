/*
 * A row in a legion search list with a join button. itemRefresh shows the legion's icon, flag,
 * join type, name, level, active score and member count, and decides whether the join button shows
 * and can be pressed. reqAddLegion checks the player's level and military rank, then the legion's
 * join type and free places, before sending a join request. The request-sent event then disables
 * the button on the row whose id matches legionHandle.joinLegionId. lookLegion asks for the
 * legion's details unless legionHandle.isLook is set.
 */
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public struct LegionItemData
{
    //type=registed type
    public string type;
    //data=公会數據
    public Legion legdata;
    public LegionItemData(string type, Legion legdata)
    {
        this.type = type;
        this.legdata = legdata;
    }
}
public class LegionItem : ObjectCache, IPanelItem
{
    public Text legionRankTx;
    public Image legionIconImg;
    public Text legionTypeTx;
    public Text legionNameTx;
    public Text legionLvTx;
    public Image legionCountryImg;
    public Text legionScoreTx;
    public Text legionMemberCountTx;
    public Button legionJoinBtn;
    public Text legionJoinBtnTx;
    Legion legData;
    #region 生命周期
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
        Messenger.AddListener(GameEvents.EVT_LEGIN_JOIN_LEGION_REQ_SENDED.ToString(), StateChange);
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        // The button is hidden on return to the pool; itemRefresh shows it again only for players
        // without a legion.
        legionJoinBtn.gameObject.SetActive(false);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_JOIN_LEGION_REQ_SENDED.ToString(), StateChange);
    }
    #endregion 
    #region IpanelItem 接口实现
    public void itemRefresh(object value)
    {
        LegionItemData dLmid = (LegionItemData)value;
        legData = dLmid.legdata;
        // The rank comes from the GameObject's name after '&' ("item&2" gives 3), but its text is
        // hidden.
        string[] split = name.Split(new char[] { '&' });
        int id = int.Parse(split[1]);
        legionRankTx.text = (id + 1).ToString();
        this.legionRankTx.enabled = false;
        // A photo of "0" is replaced by "1" on the stored record before loading.
        if (legData.photo.Equals("0"))
        {
            legData.photo = "1";
        }
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", legData.photo, (Sprite arg1) =>
        {

            if (legionIconImg != null)
            {
                legionIconImg.sprite = arg1;
                legionIconImg.enabled = true;
            }
        }, false);

        TankUtils.tkuLoadFlag(legData.country, (Sprite arg1) =>
        {
            if (legionCountryImg != null)
            {
                legionCountryImg.sprite = arg1;
                legionCountryImg.enabled = true;
            }
        });
        legionTypeTx.text = Localization.Get(HelperUtils.SwitchJoinTypeKey(legData.jointype));
        legionNameTx.text = legData.name.ToString();
        // The maximum comes from the level's config entry; for example, 12 members at a level
        // allowing 30 show "12/30".
        legionMemberCountTx.text = string.Format("{0}/{1}", legData.membernum, DataAccessor.instance.configLegionData().GetLegionInfo(legData.lv).maxmember);
        legionScoreTx.text = legData.active.ToString();
        legionLvTx.text = string.Format("Lv {0}", legData.lv);
        // Players who already have a legion see no join button. For everyone else, jointype 1
        // shows the add label and any other jointype shows the apply label.
        if (LegionCaster.HadHostLegionId())
        {
            legionJoinBtn.gameObject.SetActive(false);
        }
        else
        {
            legionJoinBtn.gameObject.SetActive(true);
            legionJoinBtn.interactable = true;
            if (legData.jointype == 1)
            {
                legionJoinBtnTx.text = Localization.Get("ui_legion_item_add");
            }
            else
            {
                legionJoinBtnTx.text = Localization.Get("ui_legion_item_apply");
            }

        }
        // joinState maps a legion id to a stored value. The button stays usable when there is no
        // entry or the entry is smaller than the legion's ctime, and is disabled otherwise.
        if (!Player.instance.legionHandle.joinState.ContainsKey(legData.id))
        {
            legionJoinBtn.interactable = true;
        }
        else if (Player.instance.legionHandle.joinState[legData.id] < legData.ctime)
        {
            legionJoinBtn.interactable = true;
        }
        else
        {
            legionJoinBtn.interactable = false;
        }
    }
    #endregion
    #region functions
    public void reqAddLegion()
    {
        int limitLv = DataAccessor.instance.configGetData().dtcGetLegionJionLimitLv();
        int limitMilitiy = DataAccessor.instance.configGetData().dtcGetLegionJoinlimitMilitiy();

        int militiy = HelperUtils.hlpObjectToInt(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank));
        // The checks run in order: player level, then military rank, then join type 0, which
        // blocks every request, then free places. The request is sent only when all of them pass.
        if (Player.instance.user.lv < limitLv)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get("ui_legion_create_limit"), limitLv));
        }
        else if (militiy < limitMilitiy)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get("ui_legion_create_limit3"), limitLv));
        }
        else
        {
            if (legData.jointype == 0)
            {
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_not_anyone_join"));
            }
            else
            {
                // ctime is stored before the capacity check, so it is recorded even when the
                // legion turns out to be full.
                Player.instance.legionHandle.joinLegionCurTime = legData.ctime;
                if (legData.membernum < DataAccessor.instance.configLegionData().GetLegionInfo(legData.lv).maxmember)
                {
                    Player.instance.legionHandle.sevLegionJoinRequest(legData.id);
                }
                else
                {
                    Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_member_hadmax"));
                }

            }

        }

    }
    public void StateChange()
    {
        if (legData.id == Player.instance.legionHandle.joinLegionId)
        {
            legionJoinBtn.interactable = false;
        }

    }
    public void lookLegion()
    {
        if (!Player.instance.legionHandle.isLook)
        {
            Player.instance.legionHandle.sevLegionInfoRequest(legData.id, true);
        }
        else
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_notice_pop_ing"));
        }
    }
    #endregion
}

/*
 * Runs the pre-battle team room in Unity: it shows the member slots, the fight-item slots and the
 * weapon shop list, plus an invite panel whose tabs (Legion, Friend, Player, FaceBook) list
 * players who can be invited. open subscribes to Messenger events and close removes the same set.
 * Most tabs send a server request, and the reply comes back through one of those events to rebuild
 * the one shared list panel. curSocialPlayerType records the active tab, so a reply meant for
 * another tab is dropped. inviteTimeDic keeps per-user invite times that are copied into each list
 * row. The battle button either starts matching (host) or toggles ready state, and a 5-second
 * coroutine shows a reminder to a member who has not readied.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

using SIGameEvent = GameEvents;



/// <summary>
/// Window subclass whose open/close and show/hide hooks drive everything below; other systems talk
/// to it only through the Messenger events registered in open and the public methods bound to UI
/// buttons.
/// </summary>
public class FormTeamWindow : Window
{
    #region 与FaceBook交互使用的数据

    private List<PlayerItemData> friendData;

    /// <summary>
    /// Last list handed to playerListPanel by refreshLegionFriend or playerListRefresh; replaced on
    /// each refresh.
    /// </summary>
    private List<PlayerItemData> playerData;

    /// <summary>
    /// Last list handed to playerListPanel by facebookListRefresh.
    /// </summary>
    private List<PlayerItemData> facebookData;

    #endregion

    #region 继承变量

    //友情组队面板和物品面板容器
    public ItemPanel formpanel;
    /// <summary>
    /// Receives the formTeamItem2 prefabs built by ItemPanelRefresh; the tutorial code searches its
    /// children by item number, so it must be filled before those searches run.
    /// </summary>
    public ItemPanel itempanel;

    //友情组队面板
    public GameObject inviteWindow;
    /// <summary>
    /// Shown whenever inviteWindow is hidden and hidden whenever it is shown (openInviteWindow /
    /// closeFriendPanel keep the two opposite).
    /// </summary>
    public GameObject BgWindow;

    //各个小面板
    public ItemPanel facebookListPanel;
    public ItemPanel friendListPanel;
    /// <summary>
    /// The single list panel that all four invite tabs share; every ToggleTab branch calls itmClean
    /// on it before new data arrives, so switching tabs never shows the previous tab's rows.
    /// </summary>
    public ItemPanel playerListPanel;

    //Toggle
    public Image leIsonIcon;
    /// <summary>
    /// Tab icons; ToggleTab gives the selected tab isonSprite and the other three UnonSprite.
    /// </summary>
    public Image fbIsonIcon;

    public Image fIsonIcon;
    public Image pIsonIcon;

    //开和关的图片
    public Sprite isonSprite;
    /// <summary>
    /// Off-state sprite paired with isonSprite for both the invite tabs and the weapon/super-weapon
    /// tabs.
    /// </summary>
    public Sprite UnonSprite;


    //Togglerenyuan
    public Text fbText;

    public Text leText;
    public Text fText;
    public Text pText;

    /// <summary>
    /// Host sees the battle label; a non-host sees prepare or cancel-prepare according to
    /// prepareID.
    /// </summary>
    public Text battleBtnTx;//开战

    /// <summary>
    /// These two buttons are always set to opposite states: GotoUseItemWindow is visible while the
    /// invite panel is open, GotoInviteWindow while the item panel is open.
    /// </summary>
    public GameObject GotoUseItemWindow;
    public GameObject GotoInviteWindow;

    public Button readyBtn;

    //房间标题
    public Text friendTitle;



    public ScrollRect psr;


    /// <summary>
    /// Ready reminder turned on by the noticeready coroutine and off by noticereadyAnimatOver.
    /// </summary>
    public GameObject NoticeObj;

    //是否是房主
    private bool isHost = false;

    //道具list
    public List<formPropItem> curItemList = new List<formPropItem>();
    /// <summary>
    /// Slots for the super-weapon fight item; curItemList holds the ordinary fight-item slots.
    /// refreshPropItem decides which list each equipped item goes to.
    /// </summary>
    public List<formPropItem> curItemList2 = new List<formPropItem>();
    private int firstPage = 1;
    private int totalPage = 0;
    private int curPage = 1;
    private int curPage2 = 1;
    /// <summary>
    /// Member count recorded by FormPanelRefresh; battleBtn compares it with the configured minimum
    /// before a legion team can start.
    /// </summary>
    private int lastCount = 0;

    /*选中的炮塔数据*/
    private int selectTurIdx = 0;

    private string curToggleStr;
    #endregion

    /// <summary>
    /// These three transforms are anchors for tutorial masks, notices and hands, and are also
    /// handed to formTeamItem2 instances during the tutorial.
    /// </summary>
    public Transform returnBtnTrans;
    public Transform battleBtnTrans;
    public Transform inviteBtnTrans;


    //好友房使用道具动画
    public Animator UsePowerTopAnimat;
    public GameObject UsePower;
    public Text UsePowerTx;
    public GameObject UseCoin;
    public Text UseCoinTx;
    public GameObject UseJewe;
    public Text UseJeweTx;


    //新增显示正在使用的道具图标
    public Image weaponImg;
    public Image superImg;
    public Text weaponTx;
    public Text superTx;


    //加载遮罩
    public GameObject resLoadingObj;

    //军团SELF武器提示
    public GameObject LegionTipObj;

    /// <summary>
    /// Badge for the extra experience granted for invites; UIRefresh shows it only when the
    /// configured value is above zero.
    /// </summary>
    public GameObject Addexpobj;
    public Text Addexptext;
    /// <summary>
    /// Holds both the value sent with the next prepare request and the next action of the button: 1
    /// sends "ready" and becomes 0, 0 sends "cancel" and becomes 1.
    /// </summary>
    private int prepareID = 1;//1为准备，0为取消准备

    //超武教学
    public Transform superBtnTrans;  

    //只针对于专家
    SocialPlayerType curSocialPlayerType; //>0代表热度排行

    //限制的等级
    int curlimitlv = 0;

    public GameObject tabPlayer;
    public GameObject tabFriend;
    public GameObject tabLegion;
    /// <summary>
    /// Tab roots; openInviteWindow chooses which are visible for the current room.
    /// </summary>
    public GameObject tabFacebook;

    //从社交网络获取好友流程刷新
    public bool isRequest = false;

    //聊天显示
    public ChatItem showChatTx;
    /// <summary>
    /// UpdateChatTeam writes the newest team message into showChat2Tx, and when LastChat is set it
    /// moves LastChat there and the newest message into showChatTx.
    /// </summary>
    public ChatItem showChat2Tx;
    private ChatData LastChat;

    /// <summary>
    /// Set false when the hide animation plays because another window opens, and true again when
    /// this window is shown.
    /// </summary>
    private bool canDestroy = true;//是否可以销毁，主要控制开启动画

    /// <summary>
    /// Key of the last invite tab passed to ToggleTab; queuelistUpdate replays it so the open tab
    /// picks up team changes.
    /// </summary>
    private string curtip = string.Empty;

    void Awake()
    {
        // Set in Awake so the level exists as soon as the component is created, before any open
        // call.
        WindowLevel = PanelLevel.LevelEqual;
    }

    //虚拟机返回按键调用
    public override bool onCancelTriggerFunc()
    {
        // The back key leaves the team through CloseBtn instead of merely hiding the window.
        CloseBtn();
        return true;
    }

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // Precondition: windowParams must contain a boxed bool under "isHost"; a missing key
        // unboxes null and a different type fails the cast, so open throws before any listener is
        // added.
        isHost = (bool)windowParams["isHost"];

        // Each AddListener here has a matching RemoveListener in close with the same event and
        // handler; adding one without the other leaves a handler bound to a closed window or
        // throws on removal depending on Messenger.
        Messenger.AddListener<int>(SIGameEvent.EVT_TUTORIAL_TRIGGER_KEY.ToString(), msgTutorialTrigger);
        Messenger.AddListener(SIGameEvent.EVT_FORM_LIST.ToString(), queuelistUpdate);
        Messenger.AddListener(SIGameEvent.EVT_SET_FIGHT_ITEM_UPDATE.ToString(), refreshPropItem);

        Messenger.AddListener(SIGameEvent.EVT_SOCIAL_FB_FRIEND_INIT.ToString(), msgFacebooFriendUpdate);
        Messenger.AddListener<SocialPlayerType>(SIGameEvent.EVT_FRIEND_LIST.ToString(), msgFriendsUpdate);
        Messenger.AddListener<List<User>>(SIGameEvent.EVT_FOUCE_RANDOM_PLAYER.ToString(), playerListRefresh);
        Messenger.AddListener<long>(SIGameEvent.EVT_CHAT_UPDATE_TEAM.ToString(), UpdateChatTeam);

        //事件观察（申请和拒绝）
        Messenger.AddListener<long,int>(SIGameEvent.EVT_RUDUCE_TIME.ToString(), addTime);
        Messenger.AddListener<long>(SIGameEvent.EVT_REMOVE_TIME.ToString(), removeTime);
        
        Messenger.AddListener(SIGameEvent.EVT_TUTORIAL_RETURN.ToString(), TurReturn);

        Messenger.AddListener(SIGameEvent.EVT_CURLEGION_MEMBER_LIST_UPDATE.ToString(), refreshLegionFriend);
        Messenger.AddListener(SIGameEvent.EVT_CHANGE_TEAM_LEADERID.ToString(), UpdateHost);//房主变了重新刷新一下界面

        Messenger.AddListener<string, bool>(SIGameEvent.EVT_ITM_REFREASH_WINDOW.ToString(), curItemImageRefresh);

        //好友在线状态刷新
        Messenger.AddListener(SIGameEvent.EVT_FOUCE_PLAYER_STATE_UPDATE.ToString(), OnLineState);

        // Runs before UIRefresh, whose refreshPropItem reads the fight-item list this call checks.
        Player.instance.itmHandle.itmChkFightItems();

        // Minimum level for the room; the Friend, Legion, Player and FaceBook lists all drop
        // candidates whose lv is below it (for example, with 20, a level-19 friend is hidden and a
        // level-20 one is shown).
        curlimitlv = DataAccessor.instance.roomGetData().dtrGetRoomLimitLv(Player.instance.teamHandle.roomId, Player.instance.teamHandle.roomBigType);

        ShowHidLegionTip();
        UIRefresh();
        //5秒后如果没有准备或者准备了没有开战，
        StopCoroutine("noticeready");
        if(gameObject.activeInHierarchy)
        {
            StartCoroutine("noticeready");
        }
        //开启超时装备提示
        if (TurManger.instance.isTuring == false && UIManager.UIMGetLastOpenWindowName() != "EquipOverTimeWindow")
        {
            Player.instance.canshowovertimewindow = true;
            TimeNotice.instance.IsHasOverTimeObj(SIGameEvent.EVT_TIME_NOTICE_EQUIP_OWN_OVER.ToString());
        }
    }


    public void UpdateHost()
    {
        // After a leader change the host flag is taken from the team handle, not from the open
        // parameters, and UIRefresh rebuilds the slots and battle button label for the new role.
        isHost = Player.instance.teamHandle.isLeader();
        UIRefresh();//重新刷新
    }

    //打开一个相等层级需要先关闭界面

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // Another window at the same level is opening: play the hide animation and mark the window
        // as not destroyable until it is shown again.
        canDestroy = false;
        winAnimator.Play(AnimatNameHid);
    }

    /// <summary>
    /// Same handling when a higher-level window opens over this one.
    /// </summary>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        winAnimator.Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
        return;
    }

    public override void ChangeShowEqual()
    {
        // Returning to view re-enables destruction and plays the entry animation.
        canDestroy = true;
        winAnimator.Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        winAnimator.Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
        return;
    }
    
    //超武教学
    void msgTutorialTrigger(int tutorialIdx)
    {
        // Acts only when the given index matches the tutorial manager's last triggered index;
        // OpenAnimationFinished calls it with 3 directly to reach the super-weapon step.
        if (TurManger.instance.lastTriggerTutIdx == tutorialIdx)
        {
            TurManger.instance.MaskBackground(superBtnTrans.gameObject, true, false, true);
            TurManger.instance.CreateTurNotice(superBtnTrans, new Vector3(-20, 60, 0), null, false, true, 0, 5, 6, 200);
            TurManger.instance.CreateTurNoticeHand(superBtnTrans, new Vector3(0, 40, 0), new Vector3(0, 0, 0), 0, 0, null);
        }
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
        // Tutorial routing after the open animation: if item 4001 is owned (total > 0) but not in
        // the fight slots, point at its select icon; otherwise, if equipment 2505 is missing or
        // not yet expired and 4015 is not a fight item, run the super-weapon step; otherwise point
        // at the battle button.
        if (isTur)
        {
            //强制锁死教学
            var item = Player.instance.itmHandle.itmGetItem("4001");
            if(item != null && item.total > 0 && Player.instance.itmHandle.itmIsTokenFightItem("4001") == false)
            {
                //如果当前没有上阵
                //触发教学
                formTeamItem2[] allitems = itempanel.GetComponentsInChildren<formTeamItem2>();
                // Searches the shop items built by ItemPanelRefresh; if 4001 is not among them, no
                // tutorial hint is placed.
                for (int i = 0; i < allitems.Length; i++)
                {
                    if (allitems[i].itemNo.Equals("4001"))
                    {
                        allitems[i].isTur = true;
                        allitems[i].battleBtnTrans = battleBtnTrans;
                        allitems[i].inviteBtnTrans = inviteBtnTrans;
                        // Index copied into a local before use; the loop breaks right after the
                        // first match.
                        int itemidx = i;
                        TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 5);
                        Transform tmp = allitems[itemidx].selectIcon.transform.parent;
                        TurManger.instance.MaskBackground(tmp.gameObject, true, false, true);
                        TurManger.instance.CreateTurNotice(tmp, new Vector3(179, 20, 0), null, false, true, 0, 7, 5, 200);
                        TurManger.instance.CreateTurNoticeHand(tmp, new Vector3(55, 20, 0), new Vector3(0, 0, -90), 0, 0, null);
                        break;
                    }
                }
            }
            else
            {
                var eq = Player.instance.eqcHandle.eqcGetEquip("2505");
                // Server time is in milliseconds, so dividing by 1000 gives seconds to compare
                // with lefttime; with a server time of 5,000,000 ms (5,000 s), a lefttime of 6,000
                // counts as still valid and routes into the 4015 check.
                if(eq == null || eq.lefttime > (int)(Player.instance.plyGetCurSeverTime()/1000.0f))
                {
                    //如果没有出战
                    if(Player.instance.itmHandle.itmIsTokenFightItem("4015") == false)
                    {
                        //提示玩家装备骇客超武
                        msgTutorialTrigger(3);
                        return;
                    }
                }
                // Without a battle button anchor there is nothing to point at, so it returns
                // before noticeID is incremented.
                if (battleBtnTrans == null)
                {
                    return;
                }
                TurManger.instance.noticeID++;
                TurManger.instance.MaskBackground(battleBtnTrans.gameObject, true, false, true);
                TurManger.instance.CreateTurNotice(battleBtnTrans, new Vector3(-20, 120, 0), null, false, true, 0, 8, 9, 200);
                TurManger.instance.CreateTurNoticeHand(battleBtnTrans, new Vector3(0, 80, 0), new Vector3(0, 0, 0), 0, 0, null);
            }
        }
    }


    public override void close(bool playTween)
    {
        // Removes exactly the listeners added in open and stops the reminder timer, so no late
        // server reply or coroutine reaches this window after it closes.
        base.close(playTween);
        Messenger.RemoveListener<int>(SIGameEvent.EVT_TUTORIAL_TRIGGER_KEY.ToString(), msgTutorialTrigger);
        Messenger.RemoveListener(SIGameEvent.EVT_FORM_LIST.ToString(), queuelistUpdate);
        Messenger.RemoveListener(SIGameEvent.EVT_SET_FIGHT_ITEM_UPDATE.ToString(), refreshPropItem);

        Messenger.RemoveListener(SIGameEvent.EVT_SOCIAL_FB_FRIEND_INIT.ToString(), msgFacebooFriendUpdate);
        Messenger.RemoveListener<SocialPlayerType>(SIGameEvent.EVT_FRIEND_LIST.ToString(), msgFriendsUpdate);
        Messenger.RemoveListener<List<User>>(SIGameEvent.EVT_FOUCE_RANDOM_PLAYER.ToString(), playerListRefresh);
        Messenger.RemoveListener<long>(SIGameEvent.EVT_CHAT_UPDATE_TEAM.ToString(), UpdateChatTeam);

        //事件观察（申请和拒绝）
        Messenger.RemoveListener<long,int>(SIGameEvent.EVT_RUDUCE_TIME.ToString(), addTime);
        Messenger.RemoveListener<long>(SIGameEvent.EVT_REMOVE_TIME.ToString(), removeTime);
        Messenger.RemoveListener(SIGameEvent.EVT_TUTORIAL_RETURN.ToString(), TurReturn);

        Messenger.RemoveListener(SIGameEvent.EVT_CURLEGION_MEMBER_LIST_UPDATE.ToString(), refreshLegionFriend);
        Messenger.RemoveListener(SIGameEvent.EVT_CHANGE_TEAM_LEADERID.ToString(), UpdateHost);//房主变了重新刷新一下界面

        Messenger.RemoveListener<string, bool>(SIGameEvent.EVT_ITM_REFREASH_WINDOW.ToString(), curItemImageRefresh);

        Messenger.RemoveListener(SIGameEvent.EVT_FOUCE_PLAYER_STATE_UPDATE.ToString(), OnLineState);


        StopCoroutine("noticeready");
    }

    public void TurReturn()
    {
    }

    /// <summary>
    /// LegionTipObj is visible exactly when the player currently belongs to a legion.
    /// </summary>
    void ShowHidLegionTip()
    {
        if (Player.instance.legionHandle.GetCurLegin() != null)
        {
            LegionTipObj.SetActive(true);
        }
        else
        {
            LegionTipObj.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuild order: member slots, invite button and exp badge, slot activation, opening tab,
    /// fight-item slots, then the battle button label. refreshPropItem runs after the slots are
    /// activated and wired.
    /// </summary>
    private void UIRefresh()
    {

        FormPanelRefresh();
        // When the room id has no RoomInfo, the first room of the same big type is used; if that
        // type has no rooms, mRoomInfo stays null and the invite button is hidden.
        RoomInfo mRoomInfo = DataAccessor.instance.roomGetData().GetRoomInfo(Player.instance.teamHandle.roomId);
        if (mRoomInfo == null && DataAccessor.instance.roomGetData().dtrGetRoomIdsByType(Player.instance.teamHandle.roomBigType).Length > 0)
        {
            mRoomInfo = DataAccessor.instance.roomGetData().GetRoomInfo(DataAccessor.instance.roomGetData().dtrGetRoomIdsByType(Player.instance.teamHandle.roomBigType)[0]);
        }
        if (mRoomInfo != null && mRoomInfo.invite == 1)
        {
            inviteBtnTrans.gameObject.SetActive(true);

            // Exp comes from config key team.invite.exp.add; the badge hides when it is zero or
            // negative, but the text is formatted either way.
            int exp = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("team.invite.exp.add").configValue);
            if (exp <= 0)
            {
                Addexpobj.SetActive(false);

            }
            else
            {
                Addexpobj.SetActive(true);
            }
            Addexptext.text = string.Format(Localization.Get("ui_team_addexp_des"),exp);
        }
        else
        {
            inviteBtnTrans.gameObject.SetActive(false);
        }

        // The two counts come from config; the loops below index curItemList and curItemList2
        // directly, so each list must hold at least that many slots or the indexer throws.
        int fightItemCount = DataAccessor.instance.configGetData().dtcGetFightItemTypeCount(false);
        int fightItemSWeaponCount = DataAccessor.instance.configGetData().dtcGetFightItemTypeCount(true);

       
        for (int i = 0; i < fightItemCount; i++)
        {
            curItemList[i].gameObject.SetActive(true);

            // Each slot gets formPropSwitchPanel as its callback, which is how a slot can switch
            // the item tab or close the invite panel.
            curItemList[i].SetFriendWindow(formPropSwitchPanel);
        }

        for (int i = 0; i < fightItemSWeaponCount; i++)
        {
            curItemList2[i].gameObject.SetActive(true);

            curItemList2[i].SetFriendWindow(formPropSwitchPanel);
        }


        // A legion team free battle opens straight onto the invite panel; every other room opens
        // on the weapon tab.
        if (!Player.instance.teamHandle.roomId.Equals("legionteamfreebattle"))//如果当前是军团组队赛，不需要弹出分享
        {
            ToggleItemTab("WEAPON");
        }
        else
        {
            openInviteWindow();
        }

        refreshPropItem();
        // The host gets the battle label and the ready reminder is cancelled; a member's label and
        // prepareID follow the prepare state held by the team handle, so reopening reflects the
        // server state.
        if (isHost)
        {
            battleBtnTx.text = Localization.Get("ui_button_battle");
            noticereadyAnimatOver();
        }
        else
        {
            if (Player.instance.teamHandle.isPrepare(Player.instance.user.id))//已经准备
            {
                prepareID = 0;
                battleBtnTx.text = Localization.Get("ui_team_cancel_prepare");
            }
            else
            {
                prepareID = 1;
                battleBtnTx.text = Localization.Get("ui_button_prepare");
            }
        }
    }

    IEnumerator noticeready()
    {
        // Checked once, 5 seconds after start: the reminder appears only if the player is still a
        // non-host and still not prepared at that moment.
        yield return new WaitForSeconds(5.0f);
        if (!isHost && !Player.instance.teamHandle.isPrepare(Player.instance.user.id))
        {
            noticereadyAnimat();
        }
    }

    void noticereadyAnimat()
    {
        NoticeObj.SetActive(true);
    }

    void noticereadyAnimatOver()
    {
        // The timer is stopped as well as the object hidden, so a pending timer cannot show the
        // reminder again.
        StopCoroutine("noticeready");
        NoticeObj.SetActive(false);
    }


    #region Panel
    /// <summary>
    /// Fired when team membership changes. Slots are rebuilt, and the current invite tab is
    /// replayed while the invite panel is visible, because every list filters out players already
    /// in the queue.
    /// </summary>
    private void queuelistUpdate()
    {
        FormPanelRefresh();
        if (!string.IsNullOrEmpty(curtip) && inviteWindow.activeInHierarchy)
        {
            ToggleTab(curtip);
        }
    }
    /// <summary>
    /// Fight items equal to the token super weapon go to curItemList2, all others to curItemList,
    /// in array order; extras beyond a list's size are dropped and leftover slots are reset.
    /// Example: items [A, T, B] with token T, three normal slots and one super slot: A and B fill
    /// normal slots 0 and 1, T fills super slot 0, and normal slot 2 gets initState.
    /// </summary>
    private void refreshPropItem()
    {
        string[] mFightItem = Player.instance.itmHandle.itmGetFightItems();
        string token = Player.instance.itmHandle.itmTokenWeaponFightItem();
        int index1 = -1;
        int index2 = -1;
        for (int i = 0; i < mFightItem.Length; i++)
        {
            if (mFightItem[i].Equals(token))
            {
                index2++;
                if (index2 < curItemList2.Count)
                {
                    curItemList2[index2].itemRefresh(mFightItem[i],true);
                }
            }
            else
            {
                index1++;
                if (index1 < curItemList.Count)
                {
                    curItemList[index1].itemRefresh(mFightItem[i],true);
                }
            }
        }
        // index1/index2 end at the last filled slot, or -1 when none was filled, so these loops
        // reset every unused slot.
        for (int j = index1 + 1; j < curItemList.Count; j++)
        {
            curItemList[j].initState();
        }
        for (int j = index2 + 1; j < curItemList2.Count; j++)
        {
            curItemList2[j].initState();
        }
    }


    //组队专家武器背包管理界面新增以下代码
    public void ItemPanelRefresh(string weaponType)
    {
        ActiveFestivalbuyTime mFestivalbuy = Player.instance.activeHandle.getActiveData<ActiveFestivalbuyTime>("festivalbuy_time");
        ShopItemInfo[] mShopData = DataAccessor.instance.shopGetData().datGetShopItemsByShopType(weaponType);
        List<ShopItemInfo> mShopDataList = new List<ShopItemInfo>();
        List<ShopItemInfo> mShopDataListTemp = new List<ShopItemInfo>();
        // Shop entries failing the visibility check are skipped; owned items (nonzero count) come
        // first and unowned ones follow, each group keeping shop order.
        for (var i = 0; i < mShopData.Length; i++)
        {
            //增加隐藏checker
            if (!TankUtils.tkuCanShowShopEquip(mShopData[i].shopno)) {
                continue;
            }

            var p = Player.instance.itmHandle.itmGetItemNonzero(mShopData[i].itemNo);
            if (p != null)
            {
                mShopDataList.Add(mShopData[i]);
            }
            else
            {
                mShopDataListTemp.Add(mShopData[i]);
            }
        }
        //拼接
        mShopDataList.AddRange(mShopDataListTemp);
        formTeamItem2.ItemData[] mFightItemNum = new formTeamItem2.ItemData[mShopDataList.Count];
        for (var i = 0; i < mFightItemNum.Length; i++)
        {
            mFightItemNum[i].type = weaponType;
            mFightItemNum[i].itemInfo = mShopDataList[i];
        }

        // The callback runs once the FormTeamItem2 rows exist. During the tutorial on the
        // super-weapon tab it clears earlier hints and finds item 2505. If equipment 2505 is
        // missing, it points at the buy button. If the equipment is unexpired and 4015 is not a
        // fight item, it points at the select icon. Otherwise it points at the battle button.
        itempanel.itpRefreshItem(mFightItemNum, "Prefab/UI/Panel/FormTeamItem2", () => {
            if (TurManger.instance.isTuring && weaponType == "SUPERWEAPON")//超级教学
            {
                TurManger.instance.DestoryNotice();
                TurManger.instance.DestoryALLHand();
                TurManger.instance.DestoryLastCanvas(false);
                TurManger.instance.disEnableMask();
                //如果符合出战条件
                formTeamItem2[] allitems = itempanel.GetComponentsInChildren<formTeamItem2>();
                for (int i = 0; i < allitems.Length; i++)
                {
                    if (allitems[i].itemNo.Equals("2505"))
                    {
                        allitems[i].isTur = true;
                        allitems[i].battleBtnTrans = battleBtnTrans;
                        allitems[i].inviteBtnTrans = inviteBtnTrans;
                        int itemidx = i;
                        // Same seconds conversion as in OpenAnimationFinished: lefttime is
                        // compared with server milliseconds divided by 1000.
                        var eq = Player.instance.eqcHandle.eqcGetEquip("2505");
                        if (eq == null)
                        {//如果超武没有，就显示cd
                            TurManger.instance.MaskBackground(allitems[itemidx].buyBtnTrans.transform.gameObject, true, false, true);
                            TurManger.instance.CreateTurNotice(allitems[itemidx].buyBtnTrans.transform, new Vector3(-260, -23 , 0), null, false, true, 0, 6, 7, 200);
                            TurManger.instance.CreateTurNoticeHand(allitems[itemidx].buyBtnTrans.transform, new Vector3(-100, -23, 0), new Vector3(0, 0, 90), 0, 0, null);
                        }
                        else if (Player.instance.itmHandle.itmIsTokenFightItem("4015") == false && eq.lefttime > (int)(Player.instance.plyGetCurSeverTime() / 1000.0f))
                        {
                            Transform tmp = allitems[itemidx].selectIcon.transform.parent;
                            TurManger.instance.MaskBackground(tmp.gameObject, true, false, true);
                            TurManger.instance.CreateTurNotice(tmp, new Vector3(179, 20, 0), null, false, true, 0, 7, 8, 200);
                            TurManger.instance.CreateTurNoticeHand(tmp, new Vector3(55, 20, 0), new Vector3(0, 0, -90), 0, 0, null);
                        }
                        else
                        {
                            TurManger.instance.MaskBackground(battleBtnTrans.gameObject, true, false, true);
                            TurManger.instance.CreateTurNotice(battleBtnTrans, new Vector3(-20, 120, 0), null, false, true, 0, 8, 9, 200);
                            TurManger.instance.CreateTurNoticeHand(battleBtnTrans, new Vector3(0, 80, 0), new Vector3(0, 0, 0), 0, 0, null);
                        }
                        break;
                    }
                }
            }
        }, -1, false, false);

        //检测当前出战的超级武器是否还存在
        string tokenSW = Player.instance.itmHandle.itmTokenWeaponFightItem();
        if(!string.IsNullOrEmpty(tokenSW))
        {
            string eqNo = DataAccessor.instance.shopGetData().datGetItemno(tokenSW);
            Equip eq = Player.instance.eqcHandle.eqcGetEquip(eqNo);
            if(eq != null && eq.lefttime != -1)
            {
                int remainTime = eq.lefttime - (int)(Player.instance.plyGetCurSeverTime()/1000);
                if(remainTime > 0)
                {
                    curItemImageRefresh(tokenSW, true, false);
                }
            }
        }
        
    }


    /// <summary>
    /// Builds the member slot list for formpanel. Capacity per side is half the room's max team
    /// size (for example 6 gives 3 slots), and only that many members are placed. The leader is
    /// inserted at index 0 so it is listed first, and other members are appended in team order.
    /// </summary>
    public void FormPanelRefresh()
    {
        if (Player.instance.teamHandle.roomId.Equals("random"))
        {
            friendTitle.text = Localization.Get("scene_random");
        }
        else
        {
            friendTitle.text = Localization.Get(DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.teamHandle.roomId));
        }

        QueueUser[] users = Player.instance.teamHandle.teamGetMembers();
        // Counts every member returned, even those beyond sideMaxCount.
        lastCount = users.Length;

        List<FormTeamData> formtd = new List<FormTeamData>();
        int maxTeamPeople = 0;
        // The random room takes its capacity from the big room type; other rooms use the RoomType
        // of their own RoomInfo.
        if (Player.instance.teamHandle.roomId.Equals("random")) //随机房比较特殊，直接使用固定值
        {
            maxTeamPeople = HelperUtils.GetMaxTeamPeople(Player.instance.teamHandle.roomId, Player.instance.teamHandle.roomBigType);
        }
        else
        {
            maxTeamPeople = HelperUtils.GetMaxTeamPeople(Player.instance.teamHandle.roomId, DataAccessor.instance.roomGetData().GetRoomInfo(Player.instance.teamHandle.roomId).RoomType);
        }

        //each side
        int sideMaxCount = maxTeamPeople / 2;
        for (int i = 0; i < sideMaxCount; i++)
        {
            //show real data
            if (i < users.Length)
            {
				if( users[i].guid == Player.instance.teamHandle.leader ) {
					// Members mapped to a social id get a FaceBook entry with social data once
					// friend data is ready; all others get a plain User entry.
					if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
					{
                    	string temp;
						if(SocialManager.instance.gameIdToSocialUIDMap.TryGetValue(users[i].guid.ToString(), out temp))
						{
							SocialUserData sd = new SocialUserData();
							sd.socialUser = SocialManager.instance.curActive.user;
							sd.user = SocialManager.instance.getSocialUser(users[i].guid.ToString()).user;
							formtd.Insert(0, new FormTeamData("FaceBook", sd, users[i],false, users[i].skin));
						}
						else
						{
							formtd.Insert(0, new FormTeamData("User", null, users[i],false, users[i].skin));
						}
					}
					else
					{
						formtd.Insert(0, new FormTeamData("User", null, users[i],false, users[i].skin));
					}
				} else {
                    if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
                    {
                        string temp;
                        if (SocialManager.instance.gameIdToSocialUIDMap.TryGetValue(users[i].guid.ToString(), out temp))
                        {
                            SocialUserData sd = new SocialUserData();
                            if (SocialManager.instance.curActive.sfGetFriend(temp, ref sd.socialUser))
                            {
                                sd.user = SocialManager.instance.getSocialUser(users[i].guid.ToString()).user;
                                formtd.Add(new FormTeamData("FaceBook", sd, users[i], false, users[i].skin));
                            }
                        }
                        else
                        {
                            formtd.Add(new FormTeamData("User", null, users[i], false, users[i].skin));
                        }
                    }
                    else
                    {
                        formtd.Add(new FormTeamData("User", null, users[i], false, users[i].skin));
                    }
				}
            }
            else // Add mask
            {
                // Empty positions: the random room always gets a question-mark placeholder, and
                // other rooms get one unless the battle type is FREE_BATLE or FREE_ROB_BATLE. With
                // 2 slots and 1 member in a normal room, the list is the member plus one
                // placeholder.
                string flag = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.teamHandle.roomId);
                if (Player.instance.teamHandle.roomId == "random")
                {
                    //不符合的情况才需要显示问号
                    formtd.Add(new FormTeamData("User", null, null, true));
                }
                else if (!flag.Equals("FREE_BATLE") && !flag.Equals("FREE_ROB_BATLE"))
                {
                    formtd.Add(new FormTeamData("User", null, null, true));
                }
            }
        }

        // The list replaces the previous slot contents using the FormTeamItem1 prefab.
        formpanel.itpRefreshItem(formtd, "Prefab/UI/Panel/FormTeamItem1");
    }
    #endregion


    #region Button
    public void CloseBtn()
    {
        // Marks the leave as initiated by this player, sends the leave request and resets the
        // tutorial flag; the window itself is not closed in this method.
        Player.instance.teamHandle.initiativeHost = true;
        Player.instance.teamHandle.sevOutTeamRequest();
        HelperUtils.hlpPlyCloseBtnSound();
        Player.instance.teamHandle.isCurTur = false;
    }

    /// <summary>
    /// Two-argument overload so the Messenger listener typed &lt;string, bool&gt; binds to a method
    /// with exactly that signature; the optional parameter of the three-argument form does not make
    /// it match.
    /// </summary>
    public void curItemImageRefresh(string fightItemNo, bool isAdd) { curItemImageRefresh(fightItemNo, isAdd, false); }

    /// <summary>
    /// Unless isIgnore is set, a visible invite panel is closed and the method returns without
    /// refreshing the slots. closeFriendPanel reaches ItemPanelRefresh through ToggleItemTab, and
    /// that re-enters here with the panel already hidden.
    /// </summary>
    public void curItemImageRefresh(string fightItemNo, bool isAdd,bool isIgnore = false)
    {
        List<formPropItem> formItem = new List<formPropItem>();
        //判断超级武器
        if (DataAccessor.instance.shopGetData().datIsShopTypes(fightItemNo, "SUPERWEAPON"))
        {
            formItem = curItemList2;
        }
        else
        {
            formItem = curItemList;
        }
        if (!isIgnore)
        {
            if (inviteWindow.activeInHierarchy)
            {
                closeFriendPanel();
                return;
            }
        }
        
        refreshPropItem();
    }

    //-----------------------------------------
    public void openInviteWindow()
    {
        // Swaps to the invite panel. Legion battle rooms show only the Legion tab. Other rooms
        // show all tabs, with FaceBook only when reviewstate is 0. Both paths open on Legion.
        BgWindow.SetActive(false);
        inviteWindow.SetActive(true);

        GotoUseItemWindow.SetActive(true);
        GotoInviteWindow.SetActive(false);

        if (DataAccessor.instance.configGetData().dtcIsLegionBattle(Player.instance.teamHandle.roomId))
        {
            tabPlayer.SetActive(false);
            tabFriend.SetActive(false);
            tabLegion.SetActive(true);
            tabFacebook.SetActive(false);
            ToggleTab("Legion");
        }
        else
        {
            tabPlayer.SetActive(true);
            tabLegion.SetActive(true);
            tabFriend.SetActive(true);
            tabFacebook.SetActive(TankLoader.instance.ptConfig.reviewstate == 0);
            ToggleTab("Legion");
        }
    }

    /// <summary>
    /// Waits for the end of the frame before toggling the two navigation buttons; true means the
    /// invite panel is shown.
    /// </summary>
    public IEnumerator activechange(bool isActive)
    {
        yield return new WaitForEndOfFrame();
        GotoUseItemWindow.SetActive(isActive);
        GotoInviteWindow.SetActive(!isActive);
    }


    /// <summary>
    /// Only WEAPON and SUPERWEAPON change the tab visuals, but any string is still passed on as the
    /// shop type to ItemPanelRefresh.
    /// </summary>
    public void ToggleItemTab(string str)
    {
        switch(str)
        {
            case "WEAPON":
                weaponImg.sprite = isonSprite;
                superImg.sprite = UnonSprite;
                weaponTx.color = Color.black;
                superTx.color = Color.white;
                break;
            case "SUPERWEAPON":
                weaponImg.sprite = UnonSprite;
                superImg.sprite = isonSprite;
                weaponTx.color = Color.white;
                superTx.color = Color.black;
                break;
        }
        ItemPanelRefresh(str);
    }



    //FB好友列表初始化和刷新
    void msgFacebooFriendUpdate()
    {
        // Facebook friend data arriving only redraws the list when the FaceBook tab is the current
        // one.
        if (curSocialPlayerType == SocialPlayerType.Facebook)
        {
            ToggleTab("FaceBook");
        }
    }

    //其中有facebook数据，可以使用
    public void ToggleTab(string str)
    {
        // curtip is stored before the switch, so an unknown key is remembered but changes nothing.
        curtip = str;
        switch (str)
        {
            case "FaceBook":
                fbIsonIcon.sprite = isonSprite;
                leIsonIcon.sprite = UnonSprite;
                fIsonIcon.sprite = UnonSprite;
                pIsonIcon.sprite = UnonSprite;
                fbText.color = Color.black;
                fText.color = Color.white;
                pText.color = Color.white;
                leText.color = Color.white;
                curSocialPlayerType = SocialPlayerType.Facebook;
                //清除列表
                playerListPanel.itmClean();
                //发请求
                if (SocialManager.instance.isRequestFriend())
                {
                    return;
                }

                // Collects mapped friends except the player's own social id, then only asks the
                // server for their online state. The rows are drawn later, when
                // EVT_FOUCE_PLAYER_STATE_UPDATE reaches OnLineState and then facebookListRefresh.
                // With no friends found, no request is sent.
                List<SocialUserData> mFriendList = new List<SocialUserData>();
                if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
                {
                    int mFriendCount = SocialManager.instance.gameIdToSocialUIDMap.Count;
                    string[] keyStrs = new string[mFriendCount];
                    SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(keyStrs, 0);
                    for (int i = 0; i < mFriendCount; i++)
                    {
                        string key = keyStrs[i];

                        string soiaId = SocialManager.instance.gameIdToSocialUIDMap[key];
                        //去除自己
                        if (soiaId == SocialManager.instance.curActive.user.guid)
                        {
                            continue;
                        }
                        SocialUserData sd = new SocialUserData();
                        sd.user = SocialManager.instance.getSocialUser(key).user;
                        sd.onLineState = SocialManager.instance.getSocialUser(key).onlineState;
                        if (SocialManager.instance.curActive.sfGetFriend(soiaId, ref sd.socialUser))
                        {
                            mFriendList.Add(sd);
                        }
                    }
                }

                List<long> mexfriendsID1 = new List<long>();
                if (mFriendList != null)
                {
                    for (int i = 0; i < mFriendList.Count; i++)
                    {
                        if (mFriendList[i].user == null)
                        {
                            continue;
                        }
                        mexfriendsID1.Add(mFriendList[i].user.id);
                    }
                    if (mexfriendsID1 != null && mexfriendsID1.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(mexfriendsID1);
                    }
                }
                break;
            case "Friend":
                fbIsonIcon.sprite = UnonSprite;
                fIsonIcon.sprite = isonSprite;
                pIsonIcon.sprite = UnonSprite;
                leIsonIcon.sprite = UnonSprite;
                fbText.color = Color.white;
                fText.color = Color.black;
                pText.color = Color.white;
                leText.color = Color.white;
                curSocialPlayerType = SocialPlayerType.Friend;
                // 清除列表
                playerListPanel.itmClean();


                //需要重新刷新列表
                if (SocialManager.instance.isFocusDirty)
                {
                    isRequest = true;
                    //设置需要loading
                    resLoadingObj.SetActive(true);

                    //需要向服务器发送请求
                    List<string> focusFriendIds = SocialManager.instance.curFocusFriendsId;
                    List<long> needRequestId = new List<long>();
                    for (int i = 0; i < focusFriendIds.Count; i++)
                    {

                        if (!SocialManager.instance.isInCacheFriend(focusFriendIds[i]))
                        {
                            needRequestId.Add(HelperUtils.hlpObjectToLong(focusFriendIds[i]));
                        }

                    }

                    //发送请求
                    Player.instance.socHandle.sevSomeUserRequest(needRequestId, 2);
                }
                else
                {
                    isRequest = false;
                    List<SocialManager.SocialUserInfo> mfriendsInfo = SocialManager.instance.getFocusFriends();
                    List<long> mexfriendsID = new List<long>();

                    for (int i = 0; i < mfriendsInfo.Count; i++)
                    {
                        mexfriendsID.Add(mfriendsInfo[i].user.id);
                    }
                    if (mexfriendsID != null && mexfriendsID.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(mexfriendsID);
                    }
                }

                break;
            case "Player":
                // The type is set before the request so playerListRefresh accepts the reply; the
                // loading mask stays until that reply arrives.
                curSocialPlayerType = SocialPlayerType.RoundRandom;
                fbIsonIcon.sprite = UnonSprite;
                fIsonIcon.sprite = UnonSprite;
                pIsonIcon.sprite = isonSprite;
                leIsonIcon.sprite = UnonSprite;
                fbText.color = Color.white;
                fText.color = Color.white;
                pText.color = Color.black;
                leText.color = Color.white;
                // 清除列表
                playerListPanel.itmClean();
                resLoadingObj.SetActive(true);
                //向后台请求
                Player.instance.teamHandle.sevRandomUserRequest(string.Empty);
                break;
            // Legion rows come straight from the legion handle, so no server request or loading
            // mask is needed.
            case "Legion":
                curSocialPlayerType = SocialPlayerType.Legion;
                fbIsonIcon.sprite = UnonSprite;
                fIsonIcon.sprite = UnonSprite;
                pIsonIcon.sprite = UnonSprite;
                leIsonIcon.sprite = isonSprite;
                fbText.color = Color.white;
                fText.color = Color.white;
                pText.color = Color.white;
                leText.color = Color.black;
                playerListPanel.itmClean();
                refreshLegionFriend();
                break;
        }
    }

    //在线状态触发的事件
    public void OnLineState()
    {
        // Online-state replies are routed by the active tab; the Legion and Player tabs ignore
        // them.
        switch (curSocialPlayerType)
        {
                //需要更新在线状态
            case SocialPlayerType.Facebook:
                facebookListRefresh();
                break;
            case SocialPlayerType.Friend:
                friendListRefresh(isRequest);
                //需要更新在线状态
                break;
        }
    }


    //关注好友
    public void friendListRefresh(bool isUpdateRefresh)
    {
        // The guard drops replies that arrive after the player switched tabs. Friends are sorted
        // by onlineState, higher values first. Anyone already in the team queue or below
        // curlimitlv is then dropped, and each row carries the current Time.time and the stored
        // invite time.
        if (curSocialPlayerType != SocialPlayerType.Friend)
        {
            return;
        }

        resLoadingObj.SetActive(false);

        List<PlayerItemData> mFriendData = new List<PlayerItemData>();
        List<SocialManager.SocialUserInfo> mFriendList = SocialManager.instance.getFocusFriends();
        mFriendList.Sort((SocialManager.SocialUserInfo left, SocialManager.SocialUserInfo right) =>
        {
            if (left.onlineState > right.onlineState)
            {
                return -1;
            }
            else if (left.onlineState < right.onlineState)
            {
                return 1;
            }
            return 0;
        });
        if (mFriendList!=null)
        {
            for (var i = 0; i < mFriendList.Count; i++)
            {
                if (!Player.instance.teamHandle.teamGetIsInQueue(mFriendList[i].user.id) && curlimitlv <= mFriendList[i].user.lv)
                {
                    mFriendData.Add(new PlayerItemData
                    (
                    "Friend",
                    null,
                    mFriendList[i].user,
                    null,
                    (int)Time.time,
                    getTime(mFriendList[i].user.id),
                    mFriendList[i].user.id,
                    mFriendList[i].onlineState,
                    null));
                }
            }
        }
        // isUpdateRefresh comes from isRequest, telling the panel whether this draw follows a
        // fresh server fetch; the bottom callback loads more focus friends.
        playerListPanel.itpRefreshItem(mFriendData, "Prefab/UI/Panel/PlayerItem", null,-1,false, isUpdateRefresh);
        playerListPanel.toBottomCallback = ToPanelBottom;
    }


    public void refreshLegionFriend()
    {
        if (curSocialPlayerType != SocialPlayerType.Legion)
        {
            return;
        }
        
        if (Player.instance.legionHandle.GetCurLegin() != null)
        {
            //查询当前成员的军团信息
            resLoadingObj.SetActive(false);
            List<PlayerItemData> mFriendData = new List<PlayerItemData>();
            // Copies the member list so sorting reorders only this window's copy, not the legion
            // handle's. Members are ordered by state, higher first, and the state doubles as the
            // row's online state through the cast below.
            List<LegionMember> mFriendList = new List<LegionMember>(Player.instance.legionHandle.GetLegionMemberList());
            mFriendList.Sort((LegionMember left, LegionMember right) =>
            {
                if (left.state > right.state)
                {
                    return -1;
                }
                else if (left.state < right.state)
                {
                    return 1;
                }
                return 0;
            });
            int usercount = mFriendList.Count;
            for (int i = 0; i < usercount; i++)
            {
                if (Player.instance.teamHandle.teamGetIsInQueue(mFriendList[i].id) || curlimitlv > mFriendList[i].lv)
                {
                    continue;
                }
                // The player's own id is excluded; without a current legion nothing is drawn and
                // the list stays as ToggleTab left it (cleared).
                if (mFriendList[i].id != Player.instance.user.id)
                {
                    mFriendData.Add(new PlayerItemData
                                        (
                                        "Legion",
                                        null,
                                        null,
                                        null,
                                        (int)Time.time,
                                        getTime(mFriendList[i].id),
                                        mFriendList[i].id,
                                        (SocialManager.SocialOnlineState)mFriendList[i].state,
                                        mFriendList[i])
                                    );
                }

            }
            playerData = mFriendData;
            playerListPanel.itpRefreshItem(playerData, "Prefab/UI/Panel/PlayerItem");
        }

    }

    //好友数据更新
    void msgFriendsUpdate(SocialPlayerType socialPlayerType)
    {
        // Only Friend-type updates for the active tab are handled. If there are no focus friend
        // ids, OnLineState is called directly so the list is still redrawn without waiting for a
        // reply.
        if (curSocialPlayerType != socialPlayerType)
        {
            return;
        }

        switch (socialPlayerType)
        {
            case SocialPlayerType.Friend:
                List<SocialManager.SocialUserInfo> mFriendList = SocialManager.instance.getFocusFriends();

                List<long> mexfriendsID = new List<long>();

                for (int i = 0; i < mFriendList.Count; i++)
                {
                    mexfriendsID.Add(mFriendList[i].user.id);
                }
                if (mexfriendsID != null && mexfriendsID.Count != 0)
                {
                    Player.instance.teamHandle.sevOnLineStateRequest(mexfriendsID);
                }
                else
                {
                    OnLineState();
                }
                break;
        }
    }


    // 感兴趣的玩家数据提交
    public void playerListRefresh(List<User> plData)
    {
        // Reply to the random-player request sent from the Player tab; these rows always carry
        // SOS_OFFLINE, because no online state is fetched for them.
        if (curSocialPlayerType != SocialPlayerType.RoundRandom)
        {
            return;
        }

        resLoadingObj.SetActive(false);

        List<PlayerItemData> mPlayerData = new List<PlayerItemData>();
        if (plData != null)
        {
            for (var i = 0; i < plData.Count; i++)
            {
                if (!Player.instance.teamHandle.teamGetIsInQueue(plData[i].id) && curlimitlv <= plData[i].lv)
                {
                    mPlayerData.Add(new PlayerItemData
                                        (
                                        "Player",
                                        null,
                                        null,
                                        plData[i],
                                        (int)Time.time,
                                        getTime(plData[i].id),
                                        plData[i].id,
                                        SocialManager.SocialOnlineState.SOS_OFFLINE,
                                        null)
                                    );
                }
            }
        }
        playerData = mPlayerData;
        playerListPanel.itpRefreshItem(playerData, "Prefab/UI/Panel/PlayerItem");
    }

    //需要排序
    public void facebookListRefresh()
    {
        // Rebuilds FaceBook rows from the social map, skipping the player's own id and any entry
        // without game user data. Rows are sorted by fight power, then by online state, and the
        // queue/level filter is applied. When friend data isn't ready the list is simply cleared.
        List<SocialUserData> mFriendList = new List<SocialUserData>();
        if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
        {
            int mFriendCount = SocialManager.instance.gameIdToSocialUIDMap.Count;
            string[] keyStrs = new string[mFriendCount];
            SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(keyStrs, 0);
            for (int i = 0; i < mFriendCount; i++)
            {
                string key = keyStrs[i];

                string soiaId = SocialManager.instance.gameIdToSocialUIDMap[key];
                //去除自己
                if (soiaId == SocialManager.instance.curActive.user.guid)
                {
                    continue;
                }
                SocialUserData sd = new SocialUserData();
                sd.user = SocialManager.instance.getSocialUser(key).user;
                sd.onLineState = SocialManager.instance.getSocialUser(key).onlineState;
                if (sd.user != null && SocialManager.instance.curActive.sfGetFriend(soiaId, ref sd.socialUser))
                {
                    mFriendList.Add(sd);
                }
            }
            mFriendList.Sort((SocialUserData left, SocialUserData right) =>
            {
                if (left.user.fight > right.user.fight)
                {
                    return -1;
                }
                else if (left.user.fight < right.user.fight)
                {
                    return 1;
                }
                return 0;
            });
            //排序
            mFriendList.Sort((SocialUserData left, SocialUserData right) =>
                {
                    if (left.onLineState > right.onLineState)
                    {
                        return -1;
                    }
                    else if (left.onLineState < right.onLineState)
                    {
                        return 1;
                    }
                    return 0;
                });
            List<PlayerItemData> mFriendData = new List<PlayerItemData>();
            for (int i = 0; i < mFriendList.Count; i++)
            {
                if (Player.instance.teamHandle.teamGetIsInQueue(mFriendList[i].user.id) || curlimitlv > mFriendList[i].user.lv)
                {
                    continue;
                }
                mFriendData.Add(new PlayerItemData
                    (
                    "FaceBook",
                    mFriendList[i],
                    null,
                    null,
                    (int)Time.time,
                    getTime(mFriendList[i].user.id),
                    mFriendList[i].user.id,
                    mFriendList[i].onLineState,
                    null));
            }
            facebookData = mFriendData;
            // Reaching the bottom of this list triggers a friend rank request through
            // ToPanelBottom2.
            playerListPanel.toBottomCallback = ToPanelBottom2;
            playerListPanel.itpRefreshItem(facebookData, "Prefab/UI/Panel/PlayerItem");
        }
        else
        {
            playerListPanel.itmClean();
        }

    }



    //到达底部的回调
    public bool ToPanelBottom()
    {
        // Requests every focus friend not yet in the cache (type 2) and reports true to the panel;
        // the request is sent even when the id list is empty.
        List<string> focusFriendIds = SocialManager.instance.curFocusFriendsId;
        List<long> needRequestId = new List<long>();
        for (int i = 0; i < focusFriendIds.Count; i++)
        {
            if (!SocialManager.instance.isInCacheFriend(focusFriendIds[i]))
            {
                needRequestId.Add(HelperUtils.hlpObjectToLong(focusFriendIds[i]));
            }
        }
        Player.instance.socHandle.sevSomeUserRequest(needRequestId, 2);
        return true;
    }

    public bool ToPanelBottom2()
    {
        Player.instance.socHandle.sevFriendRankRequest();
        return true;
    }
    #endregion

    //开战按钮
    public void battleBtn()
    {

        //如果是教学
        if (isTur)
        {
            // In the tutorial, all hint UI is removed and the tutorial advances before the normal
            // battle logic runs.
            TurManger.instance.DestoryLastCanvas(true);
            TurManger.instance.disEnableMask();
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryNoticeHand();
            TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 10);
        }
        HelperUtils.playUISound("ui_start_game_4");


        if (isHost)
        {

            //军团房对于组队进行人数验证
            if (Player.instance.teamHandle.roomId.Equals("legionteamfreebattle") && lastCount < DataAccessor.instance.configGetData().dtcGetTeamCountMate())
            {
                Messenger.Broadcast<string>(SIGameEvent.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_count_not_enough"));
            }
            else
            {

                // Matching starts only when every member is prepared. The inform window shows a
                // countdown taken from config queue.deal.space, and its cancel action stops
                // waiting for distribution and leaves the team.
                if (Player.instance.teamHandle.isAllPrepare())
                {
                    //进行进入战斗状态
                    Player.instance.teamHandle.sevMateTeamRequest();

                    // 显示倒计时消息
                    var isTuring = this.isTur;
                    var timeout = HelperUtils.hlpObjectToLong(DataAccessor.instance.configGetData().GetConfigInfo("queue.deal.space").configValue);
                    UIManager.UIMShowInformWindow(
                        Localization.Get("ui_fight_room_join"),
                        Localization.Get("ui_canel"),
                        () =>
                        {
                            TeamCaster.sStopWaitDistributeInfo();
                            Player.instance.teamHandle.sevOutTeamRequest();
                        },
                        true, false, null, isTuring, true, timeout);
                }
                else
                {
                    Messenger.Broadcast<string>(SIGameEvent.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("function_1320_4"));
                }
            }
        }
        else
        {
            // The label and prepareID flip as soon as the request is sent, without waiting for a
            // reply. Readying hides the reminder, and cancelling restarts the 5-second reminder
            // timer.
            if (prepareID == 1)
            {
                battleBtnTx.text = Localization.Get("ui_team_cancel_prepare");
                Player.instance.teamHandle.sevPrepareTeamRequest(prepareID);
                prepareID = 0;
                noticereadyAnimatOver();
            }
            else
            {
                battleBtnTx.text = Localization.Get("ui_button_prepare");
                Player.instance.teamHandle.sevPrepareTeamRequest(prepareID);
                prepareID = 1;
                //5秒后如果没有准备或者准备了没有开战，
                StopCoroutine("noticeready");
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine("noticeready");
                }
            }
        }

    }

    /// <summary>
    /// A visible invite panel is closed first, and that already switches to the weapon tab; a later
    /// switchSWeaponPanel key then replaces it with the super-weapon tab.
    /// </summary>
    public void formPropSwitchPanel(string panelKey)
    {
        if (inviteWindow.activeInHierarchy)
        {
            closeFriendPanel();
        }
        switch (panelKey)
        {
            case "closefriend":
                closeFriendPanel();
                break;

            case "switchItemPanel":
                ToggleItemTab("WEAPON");
                break;

            case "switchSWeaponPanel":
                ToggleItemTab("SUPERWEAPON");
                break;
        }
    }

    /// <summary>
    /// Reverses openInviteWindow and always lands on the weapon tab, rebuilding the shop list.
    /// </summary>
    public void closeFriendPanel()
    {
        inviteWindow.SetActive(false);
        BgWindow.SetActive(true);
        GotoUseItemWindow.SetActive(false);
        GotoInviteWindow.SetActive(true);
        ToggleItemTab("WEAPON");
    }

    //聊天消息更新
    public void UpdateChatTeam(long broadcastID)
    {
        // Takes the last entry of the team chat list; with LastChat set, the newest message moves
        // to showChatTx and LastChat fills showChat2Tx.
        List<ChatData> mData = Player.instance.chatHandle.GetTeamChatData();
        int mNum = mData.Count - 1;
        ChatData console2 = mData[mNum];
        
        if (console2 != null)
        {
            showChat2Tx.itemRefresh(console2);
            if (LastChat != null)
            {
                showChat2Tx.itemRefresh(LastChat);
                showChatTx.itemRefresh(console2);
            }
        }
    }


    //打开聊天窗口
    public void openChatWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        // Opens the chat window with type 3 as its parameter.
        UIManager.UIMShowWindow("ChatWindow", new Dictionary<string, int>() { { "type", 3 } },
            WindowType.WT_WINDOW,
            TweenType.ZOOM,
            false,
            true,
            true,
            0,
            null
            ,null,
            true);
    }


    #region 点击声音
    public void playTabSound()
    {
        HelperUtils.playUISound("ui_table");
    }
    #endregion

    /// <summary>
    /// Handles EVT_RUDUCE_TIME: stores or overwrites the time for the user. Rows already on screen
    /// keep their old value until the list is rebuilt and reads it through getTime.
    /// </summary>
    public void addTime(long userId,int time)
    {
       
        if (inviteTimeDic.ContainsKey(userId))
        {
            inviteTimeDic[userId] = time;
        }
        else
        {
            inviteTimeDic.Add(userId, time);
        }

    }
    /// <summary>
    /// Handles EVT_REMOVE_TIME; removing an unknown user does nothing.
    /// </summary>
    public void removeTime(long userId)
    {
        if (inviteTimeDic.ContainsKey(userId))
        {
            inviteTimeDic.Remove(userId);
        }
    }

    /// <summary>
    /// Clears the entries of every user; the userId argument does not narrow it.
    /// </summary>
    public void cleanTime(long userId)
    {
        inviteTimeDic.Clear();
    }

    /// <summary>
    /// TryGetValue leaves time at 0 for a user with no entry, so list rows for uninvited players
    /// get 0.
    /// </summary>
    public int getTime(long userId)
    {
        int time = 0;
        inviteTimeDic.TryGetValue(userId, out time);
     
        return time;
    }



    #region 状态数据
    /// <summary>
    /// Invite times keyed by user id, fed by addTime/removeTime and read by getTime; close does not
    /// clear it.
    /// </summary>
    public Dictionary<long, int> inviteTimeDic = new Dictionary<long, int>();
    #endregion
}

/*
 * Shows one row of the friend window's list from a FriendDataInfo and drives the row's follow
 * button. objEnable subscribes to the focus-update event and objDisable unsubscribes, so a row
 * reacts to follow changes only while it is enabled. itemRefresh fills the texts and starts
 * loading the military, score and flag sprites asynchronously. It then calls FocusUpdate, which
 * reads the userid, isNeedShowBtn and curitemtype values that itemRefresh sets just before.
 * FocusBtn and WatchUser send server requests for the stored userid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendPlayerItem : ObjectCache, IPanelItem
{
    #region UI_Private
    #region Common
    /// <summary> 
    /// 分数图像 
    /// </summary> 
    public Image ScoreImage;
    /// <summary>   
    /// 军分图像  
    /// </summary>   
    public Image MilitaryImage;
    /// <summary>    
    /// 分数名称   
    /// </summary>    
    public Text ScoreName;
    /// <summary>    
    /// 账号id    
    /// </summary>    
    public Text UserId;
    /// <summary>   
    /// 玩家等级  
    /// </summary>   
    public Text UserLv;
    /// <summary>    
    /// 玩家战斗力    
    /// </summary>    
    public Text UserAttack;
    #endregion

    #region Button
    /// <summary>
    /// 聚焦按钮
    /// </summary>
    public GameObject UIFocusBtnObj;
    /// <summary>
    /// 聚焦按钮
    /// </summary>
    public Button UIFocusBtn;
    /// <summary>
    /// 聚焦按钮文本
    /// </summary>
    public Text UIFocusBtnText;
    /// <summary>   
    /// 聚焦按钮默认文本   
    /// </summary>    
    public Sprite DefalutIconSprite;
    /// <summary>   
    /// 聚焦后的状态文本   
    /// </summary>    
    public Sprite DisableIconSprite;

    #endregion

    public Image city;

    public Text NickName;


    /// <summary>
    /// 自己那里排行
    /// </summary>
    public Text rankTx;

    #endregion

    #region Private
    /// <summary>
    /// 玩家userid
    /// </summary>
    private long userid;
    /// <summary>
    /// 是否聚焦
    /// </summary>
    private bool isNeedShowBtn;
    /// <summary>
    /// Row type copied from the data; FocusUpdate uses it to decide which button state applies.
    /// </summary>
    private SocialPlayerType curitemtype;
    public override void objEnable()
    {
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objEnable();
        // Resets the scale to one each time the row is enabled.
        this.mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        // Hides the follow button when the row is disabled; FocusUpdate shows it again only for
        // rows that need it.
        UIFocusBtn.gameObject.SetActive(false);
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {


        FriendDataInfo infoData = (FriendDataInfo)value;

        // For None or Friend rows, the rank number comes from the GameObject name. The text after
        // '&' is parsed as a zero-based index and 1 is added, so a row named "Item&4" shows 5.
        // Such names must contain '&' followed by an integer.
        if (infoData.ItemType == SocialPlayerType.None || infoData.ItemType == SocialPlayerType.Friend)
        {
            string[] strs = this.gameObject.name.Split('&');
            this.rankTx.enabled = true;
            this.rankTx.text = ((int.Parse(strs[1]) + 1)).ToString();
        }
        else {
            this.rankTx.enabled = false;
        }
 
        // MilitaryIdSelect maps the military rank value to an id, and MilitaryGet looks up that id
        // to get the icon name.
        MilitaryInfo mlinfo = DataAccessor.instance.mltGetData().MilitaryGet(DataAccessor.instance.mltGetData().MilitaryIdSelect(infoData.militaryrank));
        // The military image stays hidden until its sprite arrives, so no stale icon shows while
        // loading.
        this.MilitaryImage.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", mlinfo.militaryIcon, (arg1) =>
        {
            // The load callbacks check for null because the row may be destroyed before loading
            // finishes.
            if (this.MilitaryImage == null)return;
            this.MilitaryImage.enabled = true;
            this.MilitaryImage.sprite = arg1;
        }, false);
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", infoData.RankIcon, (arg1) =>
        {
            if (this.ScoreImage == null) return;
            this.ScoreImage.sprite = arg1;
        }, false);
        this.ScoreName.text = infoData.RankName;
        TankUtils.tkuLoadFlag(infoData.Country, (arg1) => {//下载显示旗帜
            // Uses Unity's overloaded equality, so this == null is true once the row has been
            // destroyed.
            if (this == null || this.city == null) return;
            city.sprite = arg1;
        });

        this.NickName.text = infoData.NickName;
        this.UserId.text = string.Format("{0}", infoData.UserId);
        this.userid = infoData.UserId;
        this.UserLv.text = string.Format("{0}", infoData.UserLv);
        this.UserAttack.text = string.Format("{0}", infoData.UserAttack);
        this.isNeedShowBtn = infoData.isNeedButton;
        UIFocusBtnObj.SetActive(isNeedShowBtn);
        this.curitemtype = infoData.ItemType;
        // Called last, after userid, isNeedShowBtn and curitemtype are all set, because
        // FocusUpdate reads them.
        FocusUpdate();
    }

    /// <summary>
    /// 聚焦参数更新
    /// </summary>
    private void FocusUpdate()
    {
        //聚焦参数更新
        if (isNeedShowBtn)
        {
            UIFocusBtn.gameObject.SetActive(true);
            // There are four outcomes. A followed user shows the "focus over" state. A row that is
            // not a Friend row shows the default focus state. A Friend row whose id is in
            // ApplyFriendList shows a grey "has add" button. Any other row shows a white focus
            // button.
            if (Player.instance.socHandle.isFocusedFriend(userid))
            {
                //已经聚焦
                onSetFocusStatus(true);
            }
            else if (curitemtype != SocialPlayerType.Friend)
            {//如果是好友直接添加关注，其他的只能申请加好友
             //非好友申请加关注
                onSetFocusStatus(false);
            }
            else if (SocialManager.instance.ApplyFriendList.Contains(userid))
            {
                //已经申请的好友
                UIFocusBtn.image.sprite = this.DefalutIconSprite;
                UIFocusBtn.image.color = Color.gray;
                UIFocusBtnText.text = Localization.Get("ui_friend_button_hasadd");
            }
            else
            {
                UIFocusBtn.image.sprite = this.DefalutIconSprite;
                UIFocusBtn.image.color = Color.white;
                UIFocusBtnText.text = Localization.Get("ui_friend_item_button_focus");
            }

        }
    }
    /// <summary>
    /// 聚焦状态更新
    /// </summary>
    /// <param name="isFocus"></param>
    private void onSetFocusStatus(bool isFocus)
    {
        if (isNeedShowBtn)
        {
            UIFocusBtn.gameObject.SetActive(true);
            UIFocusBtn.image.color = Color.white;
            if (isFocus)
            {
                UIFocusBtn.image.sprite = this.DisableIconSprite;
                UIFocusBtnText.text = Localization.Get("ui_friend_item_button_focus_over");
            }
            else if (curitemtype != SocialPlayerType.Friend)
            {
                UIFocusBtn.image.sprite = this.DefalutIconSprite;
                UIFocusBtnText.text = Localization.Get("ui_friend_item_button_focus");
            }
        }
    }
    /// <summary>
    /// Does nothing while userid is 0. A followed user gets a confirmation dialog before the
    /// removal request is sent; anyone else gets a friend-apply request at once.
    /// </summary>
    public void FocusBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        if (userid != 0)
        {//关注                             
            List<long> idlist = new List<long>();
            idlist.Add(userid);

            //未关注时点击申请添加好友；已关注点击取消关注
            if (Player.instance.socHandle.isFocusedFriend(userid))
            {
                UIManager.UIMShowInformWindow(Localization.Get("ui_unfocus_des")
                                          , Localization.Get("ui_makesure"), delegate ()
                                          {
                                              Player.instance.socHandle.sevFriendRemoveRequest(userid);
                                          }, true, true
                                          );
            }
            else
            {
                Player.instance.socHandle.sevFriendApplyRequest(userid);
            }

        }
    }
    /// <summary>
    /// Sends a watch request for this row's user, and skips rows whose userid is still 0.
    /// </summary>
    public void WatchUser()
    {
        HelperUtils.hlpPlyButtonSound();
        if (userid != 0)
        {
            Player.instance.socHandle.sevWatchUserRequest(userid, string.Empty, true);
        }
    }
    #endregion
}

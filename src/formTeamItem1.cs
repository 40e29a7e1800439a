/*
 * Shows one team member's slot in a pooled team list, or an empty placeholder. itemRefresh reads a
 * FormTeamData and fills name, level, rank, flag, rank or cup icon, skin, ready or host marker and
 * the kick-out button, taking the member from either QueueUser or SocialUserData depending on
 * usType. While enabled, the slot listens for ready-state, team-chat and skin events. The guid
 * stored by itemRefresh is what UpdateState and UpdateChatTeam compare against to decide whether
 * an event is for this slot. objDisable removes the listeners and resets markers, colors and guid
 * so a reused instance starts blank.
 */
using UnityEngine;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine.UI;

public class formTeamItem1 : ObjectCache, IPanelItem
{
    public PortraitIcon portrialImage;
    public Text playerName;
    public Text playerLv;
    public Text rankText;
    public Text readyTx;
    public GameObject inviteBtnObj;
	public GameObject mainPanelObj;
    public GameObject leaveBtnObj;
    public Text leaveBtnTx;
    public Image bg2;
    public Transform chatTrans;
    public Text chatTx;

    public Image countryImg;
    public Image militaryImg;
    public Image hostImg;
    public GameObject MarkPart;

    public Image selfImg;
    public Image skinImg;

    private bool isReady = false;
    /// <summary>
    /// "User" makes itemRefresh and leaveBtn read the member from usData; any other value makes
    /// them read fbData.user.
    /// </summary>
    private string usType = "User";
    private SocialUserData fbData;
    private QueueUser ubData;
    /// <summary>
    /// Id of the member shown in this slot, set in itemRefresh and 0 after objDisable. Events
    /// carrying another id are ignored by UpdateState and UpdateChatTeam.
    /// </summary>
    private long guid;
    /// <summary>
    /// Saved by itemRefresh so that skinUpdate, which also runs on the argument-less skin event,
    /// knows which skin to show.
    /// </summary>
    private string skinId;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
        // Each listener must be removed in objDisable with the same event name and handler.
        // Otherwise a pooled instance would gain another subscription every time it is enabled
        // again.
        Messenger.AddListener<long, bool>(GameEvents.EVT_FOUCE_STATE_UPDATE.ToString(), UpdateState);
        Messenger.AddListener<long>(GameEvents.EVT_CHAT_UPDATE_TEAM.ToString(), UpdateChatTeam);
        Messenger.AddListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        Messenger.RemoveListener<long, bool>(GameEvents.EVT_FOUCE_STATE_UPDATE.ToString(), UpdateState);
        Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_UPDATE_TEAM.ToString(), UpdateChatTeam);
        Messenger.RemoveListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);

        // Resets the visuals itemRefresh may have changed, so a slot taken back from the pool
        // shows no leftover self, host or color state.
        isReady = false;
        if (selfImg != null)
        {
            selfImg.enabled = false;
        }

        if (playerName != null)
        {
            playerName.color = Color.black;
        }

        if (hostImg != null)
        {
            hostImg.enabled = false;
            hostImg.color = Color.black;
        }

        if (readyTx != null)
        {
            readyTx.color = Color.black;
        }

        // With guid at 0, the slot matches no member until itemRefresh assigns a new one.
        guid = 0;
    }

    public void itemRefresh(object value)
    {
        // A direct cast, so passing anything other than a FormTeamData throws
        // InvalidCastException.
        FormTeamData data = (FormTeamData)value;
        usType = data.usType;
        ubData = data.usData;
        fbData = data.fbData;

        // An empty slot (isNull) only swaps mainPanelObj for the bg2 placeholder. Texts and icons
        // from a previous member stay in the hidden panel.
        if (!data.isNull)
        {
            mainPanelObj.SetActive(true);
            bg2.gameObject.SetActive(false);

            string nameStr = null;
            int level = 0;
            int score = 0;
            long userId = 0;
            long headImage = 0;
            int callLevel = 0;

            if (usType == "User")
            {
                nameStr = data.usData.nickname;
                level = data.usData.lv;
                score = data.usData.termscore;
                guid = userId = data.usData.guid;
                // The flag arrives through a callback. The null check uses Unity's overloaded
                // equality, so the callback does nothing if the image was destroyed before loading
                // finished.
                TankUtils.tkuLoadFlag(data.usData.country, delegate (Sprite arg1)
                {
                    if (countryImg == null)
                    {
                        return;
                    }
                    countryImg.sprite = arg1;
                    countryImg.enabled = true;
                });

                callLevel = data.usData.calllv;
            }
            else
            {
                nameStr = data.fbData.user.nickname;
                level = data.fbData.user.lv;
                score = data.fbData.user.termscore;
                guid = userId = data.fbData.user.id;
                TankUtils.tkuLoadFlag(data.fbData.user.country, delegate (Sprite arg1)
                {
                    // this == null is true in Unity once this component has been destroyed, which
                    // stops a late flag callback from touching a dead slot.
                    if (this == null || countryImg == null)
                    {
                        return;
                    }
                    countryImg.sprite = arg1;
                    countryImg.enabled = true;
                });

                callLevel = data.fbData.user.calllv;
            }

            // The rank icon comes from the score band; a nonzero calllv requests the gold cup
            // instead, and the score icon load then leaves the sprite alone.
            string currrankStr = DataAccessor.instance.scoGetData().ScoreSelect(score);
            ScoreInfo currrankInfo = DataAccessor.instance.scoGetData().ScoreGet(currrankStr);
            string mimg = currrankInfo.scoreIcon;
            // callLevel is captured by the lambda, so the decision to skip uses the value from
            // this refresh, whichever of the two loads finishes first.
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", mimg, (arg1) =>
            {
                if (militaryImg == null || callLevel != 0)
                {
                    return;
                }
                militaryImg.sprite = arg1;
                militaryImg.enabled = true;
            }, false);

			if (callLevel != 0)
			{
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_goldcup", (arg1) =>
                {
                    if (militaryImg == null)
                    {
                        return;
                    }
                    militaryImg.sprite = arg1;
                    militaryImg.enabled = true;
                }, false);
            }
            
            playerName.text = nameStr;
            // For example, level 12 is shown as "Lv12".
            playerLv.text = string.Format("Lv{0}", level);
            rankText.text = Localization.Get(currrankInfo.scoreName);

            // UpdateState is called with this slot's own id, so its guid == userId check passes
            // and the ready or host marker is set from the team handle's current prepare state.
            bool isPrepare = Player.instance.teamHandle.isPrepare(guid);
            UpdateState(userId, isPrepare);
            skinId = data.skinId;

            // A leader sees a kick-out button on every other member's slot and none on their own.
            // A non-leader never sees the button.
            if (Player.instance.teamHandle.isLeader() && Player.instance.user.id == userId)
            {
                leaveBtnObj.SetActive(false);
            }
            else if (Player.instance.teamHandle.isLeader())
            {
                leaveBtnObj.SetActive(true);
                leaveBtnTx.text = Localization.Get("ui_button_kickout");
            }
            else
            {
                leaveBtnObj.SetActive(false);
            }


            // Both branches set the same white colors. Only selfImg depends on whether this slot
            // is the local player.
            if (userId == Player.instance.user.id)
            {
                selfImg.enabled = true;
                playerName.color = Color.white;
                hostImg.color = Color.white;
                readyTx.color = Color.white;
            }
            else
            {
                selfImg.enabled = false;
                hostImg.color = Color.white;
                playerName.color = Color.white;
                readyTx.color = Color.white;
            }
            // Must run after skinId is assigned, because skinUpdate reads the field and not
            // data.skinId.
            skinUpdate();
        }
        else
        {
            mainPanelObj.SetActive(false);
            bg2.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// skinImg is hidden when skinId is empty or not found in the skin table. Otherwise the image
    /// is enabled at once and its sprite is filled in when the async icon load completes.
    /// </summary>
    public void skinUpdate()
    {
        if (!string.IsNullOrEmpty(skinId))
        {
            SkinInfo skin = DataAccessor.instance.skinGetData().skinGet(skinId);
            if (skin != null)
            {
                skinImg.enabled = true;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_skin", skin.iconName, (arg1) =>
                {
                    if (skinImg == null)
                    {
                        return;
                    }
                    skinImg.sprite = arg1;
                });
            }
            else
            {
                skinImg.enabled = false;
            }
        }
        else
        {
            skinImg.enabled = false;
        }
    }

    /// <summary>
    /// Handles the focus-state event for every member but changes the view only when userId equals
    /// this slot's guid. The leader's slot shows the host image and hides the ready text. Any other
    /// member shows the prepare text only while isReady is true.
    /// </summary>
    public void UpdateState(long userId, bool isReady = false)
    {
        this.isReady = isReady;
        long leaderId = 0;
        if (userId == Player.instance.teamHandle.leader)
        {
            if (guid == userId)
            {
                readyTx.enabled = false;
                hostImg.enabled = true;
            }
        }
        else
        {
            if (guid == userId)
            {
                readyTx.enabled = isReady;
                readyTx.text = Localization.Get("ui_button_prepare");
                hostImg.enabled = false;
            }
        }
    }

    /// <summary>
    /// Does nothing unless the local player leads the team. The kicked id comes from the same
    /// source (usData or fbData) that itemRefresh used, picked by usType.
    /// </summary>
    public void leaveBtn()
    {
        if (Player.instance.teamHandle.isLeader())
        {
            if (usType == "User")
            {
                Player.instance.teamHandle.sevKickOutTeamRequest(ubData.guid);
            }
            else
            {
                Player.instance.teamHandle.sevKickOutTeamRequest(fbData.user.id);
            }
        }
    }

    /// <summary>
    /// Shows the newest team chat message, which is the last list entry, above the sender's slot.
    /// This relies on the chat handle having appended the message before the event fires.
    /// </summary>
    public void UpdateChatTeam(long broadcastID)
    {
        if (broadcastID == guid)
        {
            List<ChatData> teamChatData = Player.instance.chatHandle.GetTeamChatData();
            int index = teamChatData.Count - 1;
            chatTrans.gameObject.SetActive(true);
            chatTx.text = teamChatData[index].chatData.message;
            // Invoke finds HideChat by its name string, so renaming that method would stop the
            // bubble from closing.
            Invoke("HideChat", 3f);
        }
    }

    public void HideChat()
    {
        chatTrans.gameObject.SetActive(false);
    }
}

/*
 * Invite panel: it shows invite reward texts from config and reward data, copies the player's
 * invite code, and sends a reward request for a code the player enters. The listener for invite
 * updates is added when the open animation finishes and removed in close. InviteUpdate hides the
 * input once the player has already used an invite. The window plays its hide and show animations
 * as other windows cover and uncover it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InviteWindow : Window
{
    public InputField ipf;

    public GameObject HasInviteDes;

    public GameObject InviteIdButton;

    public Text InviteOtherDes;

    public Text InviteTotleDes;

    public Text InviteMilitaryDes;

    public Text InviteInputGetDes;

    public Text InviteTotleGetDD;
    public Text InviteOthergetDD;
    public Text InviteMilitarygetDD;
    private bool canDestroy = true;
    public void Awake()
    {
        WindowLevel = 15;
    }
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        uiRefresh();
    }
    public override void OpenAnimationFinished()
    {
        // The listener is only added after the open animation, and close removes it, so updates
        // that arrive during the opening tween are not handled.
        Messenger.AddListener(GameEvents.EVT_USER_INVITE_UPDATE.ToString(), InviteUpdate);

        base.OpenAnimationFinished();
    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_USER_INVITE_UPDATE.ToString(), InviteUpdate);

        base.close(playTween);
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;

        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
       
        canDestroy = false;

        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }
    public override void ChangeShowEqual()
    {
        canDestroy = true;
       
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void ChangeShowHigh()
    {
        
        canDestroy = true;
        
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void noChangeShow()
    {
    }
    public override void justHidden(GameObject WillOpenObj = null)
    {
    }
    public override void justShow()
    {
    }
    public void CloseWindow()
    {
        HelperUtils.playUISound("ui_close_window");
        UIManager.UIMCloseWindow(windowName);
    }
    public void pointerAnyWhere()
    {
        UIManager.UIMCloseWindow(windowName);
    }
    public void uiRefresh()
    {
        // Each config value names a reward id; the count of that reward's first entry is the
        // amount shown. drbGetReward must return at least one entry for each id, or the [0] index
        // throws.
        string totalIdKey = DataAccessor.instance.configGetData().GetConfigInfo("invite.code.reward").configValue.ToString();
        string inviterIdKey = DataAccessor.instance.configGetData().GetConfigInfo("invite.reward.one").configValue.ToString();
        string militaryKey= DataAccessor.instance.configGetData().GetConfigInfo("invite.military.reward").configValue.ToString();

        int inputGet = DataAccessor.instance.rwdGetData().drbGetReward(totalIdKey)[0].count;

        int getItemPerInvitePerson = DataAccessor.instance.rwdGetData().drbGetReward(inviterIdKey)[0].count;
        int getItemPerMilitary = DataAccessor.instance.rwdGetData().drbGetReward(militaryKey)[0].count;

        int maxIvitePerson = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("invite.reward.limit").configValue);
        int maxGetItemPerMilitary = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("invite.military.reward.limit").configValue);
        int inviteMilitaryLevel = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("invite.military.target").configValue);

        // The configured military level is turned into an id, and that id's localized name fills
        // the step-three text.
        string inviteMilitaryId = HelperUtils.militaryIdGet(inviteMilitaryLevel);
        MilitaryInfo curMilitary = DataAccessor.instance.mltGetData().MilitaryGet(inviteMilitaryId);

        // The headline shows the sum of the per-invitee and military rewards for one invitee, for
        // example 50 + 100 = 150.
        InviteTotleDes.text = string.Format(Localization.Get("ui_inviteid_des"),
            getItemPerInvitePerson+getItemPerMilitary);
        // The total is the per-invitee reward times the invitee limit plus the military reward
        // times its limit; 50*10 + 100*5 = 1000.
        int maxget= getItemPerInvitePerson*maxIvitePerson + getItemPerMilitary*maxGetItemPerMilitary;//限额
        InviteTotleGetDD.text = string.Format("×{0}", maxget);

        InviteOtherDes.text = string.Format(Localization.Get("ui_inviteid_step2_des"), Player.instance.myinviteid);
        InviteOthergetDD.text = string.Format("×{0}", getItemPerInvitePerson);
       

        InviteMilitaryDes.text = string.Format(Localization.Get("ui_inviteid_step3_des"), Localization.Get(curMilitary.militaryName));
        InviteMilitarygetDD.text = string.Format("×{0}", getItemPerMilitary);

        InviteInputGetDes.text = string.Format(Localization.Get("ui_inviteid_inputidreward_des"), inputGet);

        // InviteUpdate runs last so the input controls match the player's state as soon as the
        // texts are filled.
        InviteUpdate();
    }

    public void copyInviteCodeToClipboard()
    {
        HelperUtils.hlpPlyButtonSound();
        // Nothing is copied and no tip appears when the player has no invite id.
        if(!string.IsNullOrEmpty(Player.instance.myinviteid))
        {
            DeviceInterface.CopyStringToDevClipboard(Player.instance.myinviteid);
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_invitekey_copy_tip"));
        }
    }
    public void InviteUpdate()
    {
       
        // A positive invite value hides the input and the send button and shows the
        // already-invited text.
        if(Player.instance.user.invite>0)
        {
            ipf.gameObject.SetActive(false);
            HasInviteDes.SetActive(true);
            InviteIdButton.SetActive(false);
        }
        else
        {
            ipf.gameObject.SetActive(true);
            HasInviteDes.SetActive(false);
            InviteIdButton.SetActive(true);
        }
    }
    public void GetGiftBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        // An empty input is ignored. Entering the player's own code shows an inform window instead
        // of sending a request.
        if (!string.IsNullOrEmpty(ipf.text))
        {
            if (ipf.text.Equals(Player.instance.myinviteid))
            {
                UIManager.UIMShowInformWindow(Localization.Get("ui_inviteid_inputself_limit"), Localization.Get("ui_makesure"));
            }
            else
            {
                Player.instance.activeHandle.actGetInviteRewardRequest(ipf.text);
            }
        }
    }
}

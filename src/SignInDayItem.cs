/*
 * Draws one day of a consecutive sign-in row. itemRefresh takes a (day, reward key) pair, shows
 * the localized day label and the reward items, and sets the button to claimable, locked or
 * claimed from the player's SignInDay array. Between objEnable and objDisable, each activity
 * update redraws the stored pair through GetRewardResponse. SignInBtn sends the continue-reward
 * request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SignInDayItem : ObjectCache,IPanelItem{

    public Text SignDayDes;

    public ItemPanel RewardParts;

    public Button signinBtn;

    public Text signinText;

    public Sprite CanButtonSprite;

    public Sprite CanNotButtonSprite;

    public GameObject HasSignInObj;

    /// <summary>
    /// Last pair drawn, kept so GetRewardResponse can redraw the same day after an update.
    /// </summary>
    KeyValuePair<int, string> curData=new KeyValuePair<int, string>();
    public override void objEnable()
    {
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), GetRewardResponse);
        base.objEnable();
        // The scale is reset to one each time the item is enabled.
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), GetRewardResponse);
        base.objDisable(poolroot);
    }

    void GetRewardResponse()
    {
        itemRefresh(curData);
    }

    /// <summary>
    /// value must be a KeyValuePair&lt;int, string&gt; or the cast throws. Key is a 1-based day and
    /// Value is a reward key.
    /// </summary>
    public void itemRefresh(object value)
    {
        var item = (KeyValuePair<int, string>)value;
        curData = item;

       
        HasSignInObj.SetActive(false);
        SignDayDes.text = Localization.Get(String.Format("ui_signin_day_{0}", item.Key));

        List<RewardBaseData> infos = DataAccessor.instance.rwdGetData().drbGetReward(item.Value);

        // With no rewards, RewardParts is not refreshed and keeps its previous items.
        if (infos.Count > 0)
        {
            RewardParts.itpRefreshItem(infos, "Prefab/UI/Panel/SigninDayRewardItem");
        }

        // A SignInDay entry of 0 or less means the day is unclaimed. A positive Continuereward
        // locks every unclaimed day. Otherwise day 1, or any day whose previous day is claimed, is
        // claimable, and the rest are locked. For example, SignInDay {1,0,0} with Continuereward 0
        // makes day 2 claimable and day 3 locked.
        if (Player.instance.activeHandle.SignInDay[item.Key - 1] <= 0)
        {
            if (Player.instance.activeHandle.Continuereward > 0)
            {
                signinBtn.interactable = false;
                signinBtn.image.sprite = CanNotButtonSprite;
                signinBtn.image.enabled = false;
                signinText.text = Localization.Get("ui_button_unget");
                signinText.GetComponent<Shadow>().enabled = false;
                signinText.color = Color.white;
            }
            else if (item.Key - 2 < 0 )
            {
                signinBtn.interactable = true;
                signinBtn.image.sprite = CanButtonSprite;
                signinBtn.image.enabled = true;
                signinText.text = Localization.Get("ui_button_get");
                signinText.GetComponent<Shadow>().enabled = true;
                signinText.color = new Color(44f / 255f, 44f / 255f, 44f / 255f, 1); ;
            }
            else if (Player.instance.activeHandle.SignInDay[item.Key - 2] > 0)
            {
                signinBtn.interactable = true;
                signinBtn.image.sprite = CanButtonSprite;
                signinBtn.image.enabled = true;
                signinText.text = Localization.Get("ui_button_get");
                signinText.GetComponent<Shadow>().enabled = true;
                signinText.color = new Color(44f / 255f, 44f / 255f, 44f / 255f, 1); ;
            }
            else
            {
                signinBtn.interactable = false;
                signinBtn.image.sprite = CanNotButtonSprite;
                signinBtn.image.enabled = false;
                signinText.text = Localization.Get("ui_button_unget");
                signinText.GetComponent<Shadow>().enabled = false;
                signinText.color = Color.white;
            }
        }
        else
        {
            // Already claimed: the claimed mark is shown and the button is locked with the has-got
            // label.
            HasSignInObj.SetActive(true);
            signinBtn.interactable = false;
            signinBtn.image.sprite = CanNotButtonSprite;
            signinBtn.image.enabled = false;
            signinText.text = Localization.Get("ui_button_hasget");
            signinText.GetComponent<Shadow>().enabled = false;
            signinText.color = Color.white;
        }

        // A claimable button takes focus in the EventSystem. When several items are redrawn, the
        // last claimable one keeps it.
        if (signinBtn.interactable)
        {
            EventSystem.current.SetSelectedGameObject(signinBtn.gameObject);
        }
    }

    /// <summary>
    /// Does not use curData. The request names no day, so every item's button sends the same
    /// request.
    /// </summary>
    public void SignInBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        Player.instance.activeHandle.actGetContinueRewardRequest();
    }
    


}

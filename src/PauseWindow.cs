/*
 * Drives the in-game pause screen, which has three tabs: owned equipment, invitable online friends
 * and settings. open stores the lock root object and shows the settings tab. The settings tab's
 * setRefresh loads saved audio, vibration, quality, control and aiming settings into cached flags
 * and icons. Each settings toggle flips its cached flag or SettingUtil value, saves the change and
 * updates its icon. Continue and close re-activate the lock root, while exit closes this window
 * and then asks to leave the room or quit, depending on the channel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using QEventRecord;
using com.yd.server.app.crazytank.protocol;

public class PauseWindow : Window
{
    #region cache
    string _itemId;
    #endregion
	private GameObject lockRootObj;
	public GameObject equipObj;
	public GameObject inviteObj;                //邀请好友的UI
	public GameObject setObj;
	
    //equip
	public ItemPanel equipPanelObj;
    //invite
    public ItemPanel invitePanelObj;
    //set
    public Slider bg_sound;
	public Slider game_sound;
	public Toggle isneedVibrate;
    public Toggle operMode1;
    public Toggle operMode2;
    private bool start;
    private string curEquiptype = "itm_type_pd_chassis";
    private bool isSingleHand = true;
	
	public Image BgmSoundIsOnIcon;
	public Image PlaySoundIsOnIcon;
	public Image UseShakeIsonIcon;
	public Image UseHighQAIsonIcon;
	public Image SingleHandOperIsonIcon;
	public Image DoubleHandOperIsonIcon;
    public Image UseAutoLockIsonIcon;
	public Image OpositeDirectionSign;
	public GameObject exitBtnObj;
    public Image SightBeadIcon;
    /// <summary>
    /// These cached on/off states are filled from saved settings by setRefresh, and the toggle
    /// handlers flip them without re-reading the settings. setRefresh must therefore run first,
    /// which open ensures through pauseShow("set").
    /// </summary>
    private bool isBgmOn = false;//是否背景音乐打开
    private bool isPlaysoundOn = false;//是否游戏音效大开
    private bool isHighQA = false;//是否超高画质
    private bool isUseShake = false;//是否震动
    private bool isLeftSightBead = false;//是否左手瞄准
	
	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
		// The object stored under "lockRoot" is kept so that continueButton and CloseWindow can
		// re-activate it when the player leaves the pause screen.
		lockRootObj = (GameObject)windowParams ["lockRoot"];          
		pauseShow ("set");
		bool closeNancyType = Player.instance.user.lv<=DataAccessor.instance.configGetData().dtcGetCNewUserProtectLv();
	}
	
	public override void close (bool playTween)
	{
		
		base.close (false);
	}
	
	/// <summary>
	/// Activates exactly one tab panel for "equip", "invite" or "set". Any other string leaves the
	/// panels as they are.
	/// </summary>
	public void pauseShow(string select)
	{
		switch (select) {
		case "equip":
			// Clearing the cached type makes equipRefresh see a change, so opening this tab always
			// plays the button sound, e.g. null differs from "itm_type_pd_turret".
			curequiptype = null;
			equipObj.SetActive(true);
			inviteObj.SetActive(false);
			setObj.SetActive(false);
			equipRefresh("itm_type_pd_turret");
			break;
		case "invite":
			HelperUtils.hlpPlyButtonSound();
			equipObj.SetActive(false);
			inviteObj.SetActive(true);
			setObj.SetActive(false);  
			inviteRefresh();
			break;
		case "set":
			HelperUtils.hlpPlyButtonSound();
			equipObj.SetActive(false);
			inviteObj.SetActive(false);
			setObj.SetActive(true);
			setRefresh();
			break;
		default:
			break;
		}
	}

	//装备栏刷新
	string curequiptype;
	public void equipRefresh(string equiptype)
	{
		// The sound plays only when the category changes, so tapping the current category again
		// refreshes silently.
		if (curequiptype != equiptype) {
			HelperUtils.hlpPlyButtonSound();
			curequiptype = equiptype;
		}
		Logger.Log(equipPanelObj.transform.parent.GetComponent<ScrollRect>().horizontalNormalizedPosition, "white");
		// Every refresh scrolls the list back to its left start.
		equipPanelObj.transform.parent.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0;

		var equipListArray = DataAccessor.instance.shopGetData().datGetShopItemsByItemType(equiptype);
		var _equipList = new List<ShopItemInfo>();
		// Keeps only shop items of this category that are not temporary, that the player owns,
		// whose left time is positive or exactly -1, and whose equip record has used not equal to
		// 1. For example, a left time of 0 or -5 drops the item, while -1 keeps it.
		for (int i = 0; i != equipListArray.Length; ++i) {
			if (HelperUtils.hlpIsTempEquip(int.Parse(equipListArray[i].itemNo))) {
				continue;
			}
			if (Player.instance.eqcHandle.eqcGetEquip (equipListArray [i].itemNo) == null) {
				continue;
			}
			if (Player.instance.eqcHandle.eqcGetLeftTime (equipListArray[i].itemNo) <= 0 && 
				Player.instance.eqcHandle.eqcGetLeftTime (equipListArray [i].itemNo) != -1) {
				continue;
			}
			var uiequip = Player.instance.eqcHandle.eqcGetEquip (equipListArray[i].itemNo);
			if((null == uiequip)||(1 != uiequip.used)){
				_equipList.Add (equipListArray [i]);
			}
		}	         
		equipPanelObj.itpRefreshItem (_equipList, "Prefab/UI/Panel/FightingEquipItem");    //换刷新类型
	}

    public void inviteRefresh() {
        var equipListArray = SocialCaster.getfriendlist();
        var _equipList = new List<SocialUserData>();
        for (int i = 0; i != equipListArray.Length; ++i) 
        {
            // Only friends whose online value is 1 and whose room id is empty are listed as
            // invitable.
            if (equipListArray[i].user.online == 1 && string.IsNullOrEmpty(equipListArray[i].user.roomid))
            {
                _equipList.Add(equipListArray[i]);
            }
        }
        // Each listed friend is wrapped in its own one-entry dictionary keyed by a 1-based
        // position, e.g. three friends give keys 1, 2 and 3. This is the shape handed to the
        // friend item prefab.
        var _equipLists = new List<Dictionary<int,SocialUserData>>();
        int indexs = 1;
        for (int i = 0; i != _equipList.Count; ++i) {
            var dic = new Dictionary<int,SocialUserData>();
            dic.Add(indexs, _equipList[i]);
            indexs++;
            _equipLists.Add(dic);
        }
        invitePanelObj.itpRefreshItem(_equipLists, "Prefab/UI/Panel/FriendItem");    //换刷新类型
    }

    public void continueButton () {
        GameObject currentTopUI = UIManager.UIMGetCurrentTopUI();
        // The tap acts only while this window is the top UI; otherwise nothing happens, not even
        // the sound.
        if (currentTopUI != null && currentTopUI.name=="PauseWindow")
        {
            HelperUtils.hlpPlyButtonSound();
			lockRootObj.SetActive(true);
			UIManager.UIMCloseWindow ();            
        }
	}
	
	public void exitButton()
	{
        HelperUtils.hlpPlyButtonSound();
        GameObject currentTopUI = UIManager.UIMGetCurrentTopUI();
        if (currentTopUI != null && currentTopUI.name == "PauseWindow")
        {
            UIManager.UIMCloseWindow();
        }
        // In the "dev" channel, confirming sends a room-out request; in any other channel,
        // confirming quits the application.
        if (ChannelHelper.instance.publicType == "dev") {
			UIManager.UIMShowInformWindow(Localization.Get("ui_exit_getnone_des", false), Localization.Get("ui_pause_button_exit", false), delegate {
				Player.instance.roomHandle.sevRoomOutRequest();
			});
		} else {
			UIManager.UIMShowInformWindow(Localization.Get("ui_quit_tip", true), Localization.Get("ui_makesure", true), delegate {
				Application.Quit();
			}, true, true, null, false, false, 0L, null, 99);
		}		
	}

	//限时装备使用类型
	public void ChangeBtnDown()
	{
		HelperUtils.hlpPlyButtonSound ();
		if (null != _itemId) {

		}
	}


	//滚动条Slider
    public void OnValuechange(string soundName)
    {
       switch (soundName) {
          case "bg_sound":
			  {
				  AudioManager.instance.admSetVolumeSetting("Audio_BG_Volume", bg_sound.value);
                      break;
			  }
			  case "game_sound":
			  {
				  AudioManager.instance.admSetVolumeSetting("Audio_UI_Volume", game_sound.value);
                  // One slider value drives both the UI and effect volumes.
                  AudioManager.instance.admSetVolumeSetting("Audio_Effect_Volume", game_sound.value);
				  break;
			  }
          default:
            break;
       }
    }

	//全局关闭
	public void CloseWindow()	
	{
		HelperUtils.hlpPlyButtonSound();
		if (null != lockRootObj) {
			lockRootObj.SetActive(true);
		}
	}

    //设置刷新数据
    public void setRefresh()
	{
		// A missing key counts as volume 1, so sound shows as on by default. Vibration defaults to
		// off because its key defaults to 0.
		isBgmOn = PlayerPrefs.GetFloat("Audio_BG_Volume", 1.0f) > 0 ? true : false;
		BgmSoundIsOnIcon.enabled = isBgmOn;
		
		// Only the UI volume decides whether game sound shows as on, even though the toggle also
		// writes the effect volume.
		isPlaysoundOn = PlayerPrefs.GetFloat("Audio_UI_Volume", 1.0f) > 0 ? true : false;
		PlaySoundIsOnIcon.enabled = isPlaysoundOn;
		
		isUseShake = PlayerPrefs.GetInt("Vibrate", 0) == 1 ? true : false;
		UseShakeIsonIcon.enabled = isUseShake;
		
		// The high-quality icon is lit whenever the low-quality flag is not set.
		UseHighQAIsonIcon.enabled = !SettingUtil.GetQualityLow();

        if (SettingUtil.isSimpleOperate())
        {
            isSingleHand = true;
            SingleHandOperIsonIcon.enabled = true;
            DoubleHandOperIsonIcon.enabled = false;
        }
        else
        {
            isSingleHand = false;
            SingleHandOperIsonIcon.enabled = false;
            DoubleHandOperIsonIcon.enabled = true;
        }
		OpositeDirectionSign.enabled = SettingUtil.isReverseInversion;
        SightBeadIcon.enabled = SettingUtil.isScopeLeftHand;
        UseAutoLockIsonIcon.enabled = SettingUtil.isControlAutoLockCs;
        start = true;
	}

    /// <summary>
    /// Writes either 0 or full volume, so turning music back on sets 1 regardless of any earlier
    /// slider value.
    /// </summary>
    public void BgmSound()
    {
        if (isBgmOn)
        {
            AudioManager.instance.admSetVolumeSetting("Audio_BG_Volume", 0f);
            isBgmOn = false;
        }
        else
        {
            AudioManager.instance.admSetVolumeSetting("Audio_BG_Volume", 1f);
            isBgmOn = true;
        }
        BgmSoundIsOnIcon.enabled = isBgmOn;
    }

    public void UseHighQA()
    {
        // The icon shows the state quality will reach once WaitHighQA flips it: quality that is
        // currently low means high quality is coming, so the icon is lit.
        if (SettingUtil.GetQualityLow())
        {
            UseHighQAIsonIcon.enabled = true;
        }
        else
        {
            UseHighQAIsonIcon.enabled = false;
        }
        // Stopping any pending flip first keeps repeated taps within one frame down to a single
        // scheduled flip.
        StopCoroutine("WaitHighQA");
        // Coroutines run only on an active object, so the flip is scheduled only while the window
        // is active in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine("WaitHighQA");
        }
    }


    IEnumerator WaitHighQA()
    {
        // Quality is changed only after the current frame has finished rendering.
        yield return new WaitForEndOfFrame();
        if (SettingUtil.GetQualityLow())
        {
            SettingUtil.SetQualityLow(false);
        }
        else
        {
            SettingUtil.SetQualityLow(true);
            // Switching to low quality also clears the increase flag when it is set.
            if (SettingUtil.isQAIncreas())
            {
                SettingUtil.SetQAIncreas(false);
            }
        }
    }

    public void ChangeOperMod(bool issingle)
    {
        isSingleHand = issingle;
        if (isSingleHand)
        {
            SingleHandOperIsonIcon.enabled = true;
            DoubleHandOperIsonIcon.enabled = false;
        }
        else
        {
            SingleHandOperIsonIcon.enabled = false;
            DoubleHandOperIsonIcon.enabled = true;
        }
        // The chosen mode is stored through SettingUtil, which is where setRefresh reads it back
        // the next time the tab opens.
        SettingUtil.setSimpleOperate(issingle);
    }

    public void PlaySound()
    {
        if (isPlaysoundOn)
        {
            AudioManager.instance.admSetVolumeSetting("Audio_UI_Volume", 0f);
            AudioManager.instance.admSetVolumeSetting("Audio_Effect_Volume", 0f);
            isPlaysoundOn = false;
        }
        else
        {
            AudioManager.instance.admSetVolumeSetting("Audio_UI_Volume", 1f);
            AudioManager.instance.admSetVolumeSetting("Audio_Effect_Volume", 1f);
            isPlaysoundOn = true;
        }
        PlaySoundIsOnIcon.enabled = isPlaysoundOn;
    }

    public void UseShake()
    {
        if (isUseShake)
        {
            PlayerPrefs.SetInt("Vibrate", 0);
            isUseShake = false;
        }
        else
        {
            PlayerPrefs.SetInt("Vibrate", 1);
            isUseShake = true;
        }
        UseShakeIsonIcon.enabled = isUseShake;
        // Listeners of EVT_VIBRATE_UPDATE receive the new value without having to re-read the
        // saved preference.
        Messenger.Broadcast<bool>(GameEvents.EVT_VIBRATE_UPDATE.ToString(), isUseShake);
    }

    public void UseLeftSightBead()
    {
        SettingUtil.isScopeLeftHand = !SettingUtil.isScopeLeftHand;
        SightBeadIcon.enabled = SettingUtil.isScopeLeftHand;
    }

    public void MoveDirection()
    {
        SettingUtil.isReverseInversion = !SettingUtil.isReverseInversion;
        OpositeDirectionSign.enabled = SettingUtil.isReverseInversion;
    }

    public void UseAutoLock()
    {
        if (SettingUtil.isControlAutoLockCs)
        {
            SettingUtil.ReSetControlAutoLock(false);
        }
        else
        {
            SettingUtil.ReSetControlAutoLock(true);
        }
        // The icon reads the flag back after the reset instead of using the requested value.
        UseAutoLockIsonIcon.enabled = SettingUtil.isControlAutoLockCs;
    }

    public void PlayButtonSound()
    {
        HelperUtils.hlpPlyButtonSound();
    }
}

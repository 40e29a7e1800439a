/*
 * Represents one part of an equip in a selectable list and shows whether it can be levelled, is
 * levelling or has finished. itemRefresh stores the equip number and part, loads icon and name,
 * then calls updateCurEquipPart, which reloads the part from the player's current equip and
 * recomputes the notices in RefreshNotice. While enabled, the item repeats that refresh on equip
 * and part events and toggles a waiting animation when the level-up window shows or hides; these
 * listeners are added in objEnable and removed in objDisable.
 */
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class LevelPartItem : ObjectCache, IPanelItem
{

	public Image PartIcon;
    public Text PartName;
    public Text PartName2;
	public GameObject LvUpNotice;
    public GameObject LvUpIngNotic;
    public GameObject FinishNotice;
	public GameObject WaitingLvUpAniamtObj;
    private EquipPart _curEquipPart;
    private string _curEquipNo;
	private Toggle toggleBtn;
	

	private bool ischangeto2;

	public EquipPart getCurEquipPart() {
		return this._curEquipPart;
	}

	public override void objEnable()
	{
		base.objEnable();
		mTrans.localScale = Vector3.one;
		toggleBtn = GetComponent<Toggle>();

		Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), updateCurEquipPart);
		Messenger.AddListener(GameEvents.EVT_EQUIP_PART_TIME_OVER.ToString(), updateCurEquipPart);
		Messenger.AddListener(GameEvents.EVT_EQUIP_PART_NOTICE_UPDATE.ToString(), updateCurEquipPart);

        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_HID.ToString(), otherwindowhid);
            
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_SHOW.ToString(), otherwindowshow);

        
        
	}

	/// <summary>
	/// Clearing the toggle and removing the listeners added in objEnable stops a pooled item from
	/// reacting to events or keeping a stale selection.
	/// </summary>
	public override void objDisable(Transform poolroot)
	{
        base.objDisable(poolroot);
        
		if (toggleBtn != null) {
            toggleBtn.isOn = false;
		}

        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), updateCurEquipPart);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_PART_TIME_OVER.ToString(), updateCurEquipPart);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_PART_NOTICE_UPDATE.ToString(), updateCurEquipPart);
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_HID.ToString(), otherwindowhid);
        
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_SHOW.ToString(), otherwindowshow);

        
	}

	/// <summary>
	/// Replaces the cached part with the entry of the same id in the player's current equip, so
	/// later checks use fresh lv and uptime. If the equip is not found, nothing is refreshed.
	/// </summary>
	private void updateCurEquipPart() {
		Equip equip = Player.instance.eqcHandle.eqcGetEquip(_curEquipNo);
		if (equip != null) {
			for (int i = 0, length = equip.part.Count; i < length; i++) {
                if (equip.part[i].id == _curEquipPart.id) {
                    int maxlv = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(_curEquipPart.id).maxlv[equip.star - 1]);

					_curEquipPart = equip.part[i];
					
                    break;
                }
            }
            RefreshNotice();
		}
	}

	public void itemRefresh(object value)
	{

		KeyValuePair<string, EquipPart> data = (KeyValuePair<string, EquipPart>) value;

		// Joining the parent's ToggleGroup makes the selection exclusive within the list currently
		// holding the item.
		toggleBtn.group = GetComponentInParent<ToggleGroup>();
        _curEquipPart = data.Value;
		_curEquipNo = data.Key;

		EquipPartInfo epi = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(data.Value.id);


		string iconName = epi.icon.ToString();
		PartIcon.enabled = false;
		
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", iconName, delegate(Sprite arg1)
		{
			if (PartIcon == null)
			{
				return;
			}
			this.PartIcon.sprite = arg1;
			PartIcon.enabled = true;
		});

        // Both labels get the same text; toggleMethod shows one or the other depending on the
        // toggle state.
        this.PartName.text = Localization.Get(epi.name.ToString());
        this.PartName2.text = Localization.Get(epi.name.ToString());
		updateCurEquipPart();


	}

	/// <summary>
	/// Turns the toggle on, then runs the selection broadcast as a click would.
	/// </summary>
	public void OnSelectItem() {
        toggleBtn.isOn = true;
        OnClickItem(true);
	}
    public void toggleMethod(bool ison)
    {
        this.PartName.enabled = ison;
        this.PartName2.enabled = !ison;
    }

    /// <summary>
    /// Only the window named LevelUpWindow matters: hiding it hides the waiting animation, showing
    /// it shows it again.
    /// </summary>
    private void otherwindowhid(string windowname)
    {
        if (windowname == "LevelUpWindow")
        {
            this.WindowHid();
        }
    }

    private void otherwindowshow(string windowname)
    {
        if (windowname == "LevelUpWindow")
        {
            this.WindowShow();
        }
    }

    public void WindowHid()
    {
        WaitingLvUpAniamtObj.SetActive(false);
    }
    public void WindowShow()
    {
        WaitingLvUpAniamtObj.SetActive(true);
    }
    /// <summary>
    /// All three notices are cleared, then at most one is set from uptime: 0 is finished, negative
    /// is idle, a value at or below the server time divided by 1000 is finished, and anything later
    /// is still levelling.
    /// </summary>
    public void RefreshNotice()
    {
        LvUpNotice.SetActive(false);
        FinishNotice.SetActive(false);
        LvUpIngNotic.SetActive(false);
        
        if (_curEquipPart.uptime == 0)
        {
            FinishNotice.SetActive(true);
        }
        

        else if (_curEquipPart.uptime < 0)
        {
            // For an idle part, the level-up notice appears only if none of these four blockers is
            // set.
            bool iscountFull = false;
            bool isuserlvFull = false;
            bool isgoldFull = false;
            bool ismaxlevel = false;
            
            Equip equip = Player.instance.eqcHandle.eqcGetEquip(_curEquipNo);
            

            // Counts parts with non-negative uptime on all equips except temporary and coating
            // ones; if MaxLvupingCount returns 2 and two such parts exist, iscountFull is set.
            Equip[] equips = Player.instance.eqcHandle.eqcGetEquips();
            List<EquipPart> eqpart = new List<EquipPart>();
            for (int i4 = 0; i4 < equips.Length; i4++)
            {
                if (!HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(equips[i4].equipno)) &&
                    HelperUtils.hlpGetItemType(equips[i4].equipno) != "itm_type_coating")
                {
                    eqpart.AddRange(equips[i4].part);
                }
            }
            int count = 0;
            int maxingcount = 1;

            maxingcount = LuaFramework.Util.CallMethodPRet<int>("MaxLvupingCount", null, null, null);

            for (int j = 0; j < eqpart.Count; j++)
            {
                if (eqpart[j].uptime >= 0)
                {
                    count++;
                    if (count >= maxingcount)
                    {
                        iscountFull = true;
                        break;
                    }
                }
            }
            // Cost, required user level and level cap are read at index lv - 1 or star - 1, so
            // these lookups expect lv and star of at least 1.
            if (Player.instance.eccHandle.eccGetValue("dollar") < HelperUtils.hlpGetEquipUpCost(_curEquipPart.id, _curEquipPart.lv - 1))
            {
                isgoldFull = true;
            }
            if (Player.instance.user.lv < HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(_curEquipPart.id).lvupsl[_curEquipPart.lv - 1]))
            {
                isuserlvFull = true;
            }

            if (_curEquipPart.lv >= HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(_curEquipPart.id).maxlv[equip.star - 1]))
            {
                ismaxlevel = true;
            }




            if (!iscountFull && !isuserlvFull && !isgoldFull && !ismaxlevel)
            {
                LvUpNotice.SetActive(true);
            }
            
            
        
        }
        else if(_curEquipPart.uptime <= Player.instance.plyGetCurSeverTime() / 1000)
        {
            FinishNotice.SetActive(true);
        }
        else
        {
            LvUpIngNotic.SetActive(true);
        }

           
    }
        
    /// <summary>
    /// Returns early only for a deselect while lastselct is true; a repeated state sets isbroad,
    /// which goes out with the broadcast. Nothing is sent without a current part.
    /// </summary>
    public void OnClickItem(bool isSelect)
    {

        bool isbroad = false;
        if (isSelect == this.lastselct || !isSelect)
        {
            if (isSelect == this.lastselct)
            {
                isbroad = true;
            }
            else
            {
                return;
            }
        }

        
        
		if (this._curEquipPart != null) {
            
            Messenger.Broadcast<string, EquipPart, bool>(GameEvents.EVT_EQUIP_PART_LV_SELECT.ToString(), this._curEquipNo, this._curEquipPart,isbroad, false);

		}
	}

	public void ClickPlaySound()
	{
		 
		HelperUtils.playUISound("ui_select_part", null);
	}
    private bool lastselct = false;
}

/*
 * Pooled toggle tile for one driver skill that shows its icon and a lock overlay with a star-limit
 * text, and broadcasts the skill id on selection. itemRefresh caches the Toggle and its parent
 * ToggleGroup and reads the skill's static record for the star limit. When the skill cannot be
 * hit, it makes the toggle non-interactive and attaches a message popup with the skill description
 * to EvtBtn. OnSelectItem and Select both broadcast EVT_DRIVER_SKILL_SELECT with the stored
 * skillNo, so itemRefresh must run first.
 */
using UnityEngine;
using UnityEngine.UI;


public class DriverSkillIconItem : ObjectCache, IPanelItem
{
    public Image Icon;
    public GameObject isOnObj;
    public GameObject LockObj;
    public GameObject EvtBtn;
    public Text DesText;

    Toggle curtoggle = null;

    string skillNo;
    string skilldes;
    bool isselect;
    bool canHit = true;
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = new Vector3(1, 1, 1);

    }

    public override void objDisable(Transform poolroot)
    {
        // Resetting canHit to true and the toggle to off keeps a reused tile from inheriting the
        // previous skill's blocked state.
        this.curtoggle.isOn = false;
        this.isselect = false;

        this.canHit = true;
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        DriverSkillSign info = (DriverSkillSign)value;
        if (this.curtoggle == null)
        {
            this.curtoggle = GetComponent<Toggle>();
        }
        if (this.curtoggle.group == null)
        {
            this.curtoggle.group = GetComponentInParent<ToggleGroup>();
        }
        this.canHit = info.isCanHit;
        this.skilldes = info.SkillDes;
        // A blocked skill gets a toggle that ignores input, and EvtBtn is shown in its place.
        if (this.canHit)
        {
            
            this.EvtBtn.SetActive(false);
            this.curtoggle.interactable = true;
        }
        else
        {

            this.EvtBtn.SetActive(true);
            this.curtoggle.interactable = false;
        }

        DriverSkillInfo curSkillInfo = DataAccessor.instance.driverskillGetData().driverSkillGet(info.SkillNo);
        Icon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", info.SkillIcon, new Callback<Sprite>((iconsprite) =>
        {
            if (Icon == null)
                return;
            Icon.sprite = iconsprite;
            Icon.enabled = true;
        }));


        // When isHas is set and isOn is false, the lock appears with a text built from the skill's
        // star limit; for example, a limit of 3 gives the key ui_driverskill_limit_3. Without
        // isHas, the on-marker follows isOn and no lock is shown.
        if (info.isHas)
        {
            isOnObj.SetActive(true);
            if (!info.isOn)
            {
                string text = string.Format("ui_driverskill_limit_{0}", curSkillInfo.driverskillstarlimit);
                DesText.text = Localization.Get(text);
                LockObj.SetActive(true);
                Icon.color = Color.gray;
            }
            else
            {
                LockObj.SetActive(false);
                DesText.text = Localization.Get("ui_driver_skill_uping");
                Icon.color = Color.white;
            }
        }
        else
        {
            DesText.text = Localization.Get("ui_driver_skill_uping");
            isOnObj.SetActive(info.isOn);
            LockObj.SetActive(false);
            Icon.color = Color.white;

        }



        
		skillNo = info.SkillNo;

        if (!canHit)
        {
            DownUpMsgManager.instance.ShowDownUpMsg(EvtBtn.transform, this.Icon.rectTransform, DownUpMsgMod.OnlyMsg, DownUpMsgDirection.LeftMid, DownUpMsgManager.instance.setDownUpMsgInfo(skilldes,null,null));
        }


    }


    public void OnSelectItem()
    {
        // Setting isOn to a value it already has raises no change event, so when the toggle is
        // already on the selection is broadcast directly here.
        if (curtoggle.isOn)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_DRIVER_SKILL_SELECT.ToString(), skillNo, false);
        }
        this.curtoggle.isOn = true;
    }

    public void Select(bool ison)
    {
        // Blocked skills never broadcast from here; otherwise the event goes out whenever the tile
        // was not already selected.
        if (!isselect && this.canHit)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_DRIVER_SKILL_SELECT.ToString(), skillNo, false);   
        }

        isselect = ison;
    }
}

/*
 * Shows one part of an equipment item in a pooled list row. itemRefresh gets a part id and an
 * equip id, finds the equip through the player's equipment handler, picks the matching part, fills
 * the name and icon from the part data table, then calls StateUpdate. StateUpdate sets the status
 * text from the part's uptime and level and the equip's star. While the row is enabled it listens
 * for the equipment-update event, so each update reads the part again and redraws its status.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;



public class EquipPartItem : ObjectCache, IPanelItem
{
    public Image EquipPartIcon;
    public Text EquipPartName;
    public Text EquipPartState;
    /// <summary>
    /// Handle of a timer held in TimerManager, where zero means none is held; each path that lets
    /// it go pops it and resets it to zero.
    /// </summary>
    uint TimerId;
    Equip CurEquip= null;
    EquipPart  Curequipart= null;

    public override void objEnable(){
        base.objEnable();
        // objDisable removes this listener again, so only rows that are out of the pool react to
        // equipment updates.
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(),new Callback(StateUpdate));
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot){
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(),new Callback(StateUpdate));
        if(TimerId != 0)
        {
            TimerManager.tmmPopTimer(TimerId);
            TimerId = 0;
        }
        base.objDisable(poolroot);
    }

    void OnDestroy(){
        Logger.Log("OnDestroy------> device item", "white");
    }

    public void itemRefresh(object value)
    {
        // Key is the part id and Value the equip id; any other payload type makes this cast throw.
        KeyValuePair<string,string> obj = (KeyValuePair<string,string>)value;
        CurEquip =Player.instance.eqcHandle.eqcGetEquip(obj.Value);
        if(CurEquip != null)
        {
            // The loop has no break, so if ids repeat, the last matching part wins.
            for(int i=0;i<CurEquip.part.Count;i++)
            {
                if(CurEquip.part[i].id == obj.Key)
                {
                    Curequipart = CurEquip.part[i];
                }
            }
            
            string icon = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(Curequipart.id).icon;
            EquipPartName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(Curequipart.id).name.ToString(), false);
            // The icon stays hidden until the sprite load calls back, and the check inside drops
            // the result if the Image is gone by then.
            this.EquipPartIcon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",icon,(Sprite arg1)=>{
                if(this.EquipPartIcon == null)
                {
                    return;
                }
                this.EquipPartIcon.sprite = arg1;
                this.EquipPartIcon.enabled = true;
            }, false);
        }
        StateUpdate();
    }
    void StateUpdate()
    {
        if (CurEquip == null || Curequipart == null)
        {
            return;
        }
        // The part is looked up again by id because after an update event the equip's part list
        // may hold newer objects.
        for (int i = 0; i < CurEquip.part.Count; i++)
        {
            if (CurEquip.part[i].id == Curequipart.id)
            {
                Curequipart = CurEquip.part[i];
            }
        }
        int ct = Curequipart.uptime;
        if(ct > 0)
        {
            // uptime is multiplied by 1000 before server time is subtracted: uptime 120 with
            // server time 100000 gives 20000, which is positive, so the level shows; server time
            // 130000 gives a negative result and the over text.
            long ret = 1000 * (long)ct - Player.instance.plyGetCurSeverTime();
            if(ret > 0)
            {
                EquipPartState.text = string.Format("LV.{0}",Curequipart.lv);
            }
            else
            {
                EquipPartState.text = Localization.Get("ui_lvup_over", false);
            }
        }
        else if(ct == 0)
        {
            if(TimerId != 0)
            {
                TimerManager.tmmPopTimer(TimerId);
                TimerId = 0;
            }
            EquipPartState.text = string.Format("LV.{0}",Curequipart.lv);
        }
        else
        {
            if(TimerId != 0)
            {
                TimerManager.tmmPopTimer(TimerId);
                TimerId = 0;
            }
            // Both tables are indexed from one, so level 1 reads lvupsl[0] and star 2 reads
            // maxlv[1]; sl is compared with the player's level to choose the can-level-up text.
            int sl = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(Curequipart.id).lvupsl[(int)Curequipart.lv - 1]) ;
            int maxlv = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(Curequipart.id).maxlv[(int)CurEquip.star - 1]);
            if(Curequipart.lv < maxlv)
            {
                if(sl <= Player.instance.user.lv)
                {
                    EquipPartState.text = Localization.Get("ui_lvup_can", false);
                }
                else
                {
                    EquipPartState.text = string.Format("LV.{0}",Curequipart.lv);
                }
            }
            else
            {
                EquipPartState.text = Localization.Get("ui_equip_maxlv", false);
            }
        }
    }
}

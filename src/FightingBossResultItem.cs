/*
 * Shows one pooled row of a boss fight result: a tank's rank, portrait, level badge, name, DPS and
 * death count. The values come from a DPSbeKilled record and the room's member data for that tank.
 */
using System;
using com.yd.server.app.crazytank.protocol;
using QEventRecord;
using UnityEngine;
using UnityEngine.UI;

public class FightingBossResultItem : ObjectCache,IPanelItem {
    public Text RankID;
    public Image userIcon;
    public Image lvIcon;
    public Text UserNameText;
    public Text UserDPSText;
    public Text UserBekillText;
    public Image SelfBg;
    public Image mvpImage;
    public RoomUser rudata;

    public override void objInit(string key)
    {
        // Runs the enable step once on creation, so a new instance gets the same scale reset as a
        // reused one.
        base.objInit(key);
        objEnable();
    }

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
       
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        // Clears the MVP badge before pooling, since itemRefresh only ever turns it on.
        mvpImage.enabled = false;
    }

    public void itemRefresh(object value)
    {
        DPSbeKilled infoDPSKilled = (DPSbeKilled)value;
        rudata = Player.instance.roomHandle.rmGetMember(infoDPSKilled.tankid);
        string[] names = gameObject.name.Split('&');
        // The rank is the integer after '&' in the object name plus one, so "row&0" gives rank 1.
        // The name must hold '&' followed by an integer.
        int rankNum = int.Parse(names[1]) + 1;
        RankID.text = rankNum.ToString ();
		TankUtils.tkuGetObjectHolderRes<Sprite>("portrait",rudata.photo, (arg1) => {
            // The sprite arrives through a callback, and the null check skips it when the Image
            // has been destroyed by then.
            if (userIcon == null)
			{
				return;
			}
            userIcon.sprite = arg1;
		}, false);
		TankUtils.tkuGetObjectHolderRes<Sprite>("rank", string.Format("ui_rank_{0}",rudata.lv), (arg1) => {
			if (lvIcon == null)
			{
				return;
			}
			lvIcon.sprite = arg1;
		}, false);
		UserNameText.text = rudata.name;
		UserDPSText.text = infoDPSKilled.dps.ToString();
		UserBekillText.text = infoDPSKilled.bekilledCount.ToString();
		SelfBg.enabled = rudata.id == Player.instance.user.id ? true : false;
		if (rankNum == 1)
		{
			mvpImage.enabled = true;
		}
    }

}

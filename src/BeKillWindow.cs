/*
 * Shows the death screen: who killed the player, plus a revive countdown with its cost. On open it
 * reads the killer's entity id and resolves it to a room member, directly for tanks or through the
 * controlling member for buildings. It then fills in name, level, VIP, rank, health, weapon and
 * skin. It listens for camera-view changes, which re-run the same refresh with a new id, and for
 * skin updates; close removes both listeners and stops the countdown. The revive part starts a
 * timer only while _timerid is zero, and sets the button from free VIP revives or from the crystal
 * cost.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class BeKillWindow : Window
{
	/// <summary>
	/// Starts as an empty member rather than null, and keeps the last resolved killer when a new id
	/// resolves to no entity or to an uncontrolled building.
	/// </summary>
	RoomUser killer = new RoomUser();
	private uint _timerid;
	private int _playAgainTime;
	
	public Text ReviveCost;
	public Text ReviveTime;
	public Animator mainanimator;
	public Button rebornBtn;
	public Text reborntext;
	public Sprite CanButtonSprite;
	public Sprite CanNotButtonSprite;
	public Text canntBuyTx;
	public Image iconCostTypeImg;
	public GameObject label1;
	public GameObject label2;
	public Text freeCountTx;

	RoomBuilding bosskiller = null;
	private long killerId;
	public Text KillerNameTx;
	public Text KillerLvTx;
	public Image VipIcon;
	public Text VipLable;
	public Image RankIconImg;
	public Text RankTx;
	public Text LifeValueTx;
	public Image SuperWeaponIconImg;
	public Text SuperWeaponTx;
    public List<GameObject> gbj;
	public Image skinBg;

	private bool isCanRelive = true;

	private float _showWindowLateTime = 1.0f;

	public BeKillWindow()
	{
	}
	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
		Messenger.AddListener<long>(GameEvents.EVT_CHANGE_CAMERA_VIEW.ToString (), KillerRefresh);
		Messenger.AddListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);

		// The caller must pass a boxed long under "Killer"; a missing entry or a different boxed
		// type makes this unboxing cast throw.
		killerId = (long)windowParams ["Killer"];

		if(isTur)
		{
			TurManger.instance.DestoryNotice();
			TurManger.instance.DestoryNoticeHand();
		}
		KillerRefresh(killerId);
		Resources.UnloadUnusedAssets();
	}
	public override bool onCancelTriggerFunc ()
	{
		return true;
	}
	/// <summary>
	/// Always closes without the tween, whatever playTween says; the countdown timer is popped and
	/// its id zeroed so a later revivePartRefresh can start a fresh one.
	/// </summary>
	public override void close(bool playTween)
	{
		
		if(_timerid != 0)
		{
			TimerManager.tmmPopTimer(_timerid);
			_timerid = 0;
		}
		base.close(false);
		Messenger.RemoveListener<long>(GameEvents.EVT_CHANGE_CAMERA_VIEW.ToString(), KillerRefresh);
		Messenger.RemoveListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
	}
	public void BekillplayUserIcon()
	{
		
	}
	public void KillerRefresh(long killerId)
	{
		
		Entity entity = EntityManager.instance.getEntity (killerId);
		if (entity != null) 
		{
			string entitytype = entity.chrGetType ();
			// Tanks and AI tanks are room members keyed by their own entity id; any other type is
			// looked up as a room building, and its controlling member, when controlby is
			// positive, is credited with the kill.
			if(entitytype=="tank" || entitytype== "aitank") 
			{
				killer = Player.instance.roomHandle.rmGetMember (entity.entityId);
			}
			else
			{
				bosskiller = Player.instance.roomHandle.building[entity.entityId];
				if(bosskiller.controlby>0)
				{
					killer = Player.instance.roomHandle.rmGetMember (bosskiller.controlby);
				}
			}
			
		}
		// Runs even when the entity is not found, redrawing with whichever killer is currently
		// held.
		UIrefresh ();
	}
	private void UIrefresh()
	{
		if(killer != null)
		{		
			KillerNameTx.text = killer.name;
			KillerLvTx.text = string.Format("LV. {0}", killer.lv);
			VipIcon.color = new Color(1, 1, 1, 1);
			VipIcon.sprite = HelperUtils.GetVipIconSprite(killer.vip);
			VipLable.text = null;

			//score
			string cur_score_id = HelperUtils.scoreIdGet(killer.termlv);
			ScoreInfo cur_score_info = DataAccessor.instance.scoGetData().ScoreGet(cur_score_id);
			int scorecalllv = killer.calllv;
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", cur_score_info.scoreIcon, (Sprite arg1) => {
				// A late score icon leaves the king cup of a non-zero calllv in place.
				if(RankIconImg != null && scorecalllv == 0)
				{
					RankIconImg.sprite = arg1;
					RankIconImg.enabled = true;
				}
			}, false);

			RankTx.text = Localization.Get(cur_score_info.scoreName, false);
	        int calllvaward = 0;
			calllvaward = killer.calllv;
			if(calllvaward != 0)
			{	
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_goldcup", (Sprite arg1) => {
					if(RankIconImg == null)
					{
						return;
					}
					RankIconImg.sprite = arg1;
					RankIconImg.enabled = true;
				}, false);
				
				RankTx.text = Localization.Get("ui_score_name_king", false);
			}


			// Assumes the killer has a tank in the room; the health text shows current over
			// maximum, e.g. 350/1200.
			RoomTank tank = Player.instance.roomHandle.rmGetTank(killer.id);
			//hp
			LifeValueTx.text = string.Format("{0}/{1}", tank.curHealthpoint, tank.healthpoint);
            //weapon
            if (!string.IsNullOrEmpty(killer.weapon))
            {
                EquipInfo cur_eqp_info = DataAccessor.instance.eqpGetData().eqpGetEquip(killer.weapon);
                if (cur_eqp_info != null)
                {
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", cur_eqp_info.ckicon, (Sprite arg1) =>
                    {
                        if (SuperWeaponIconImg != null)
                        {
                            SuperWeaponIconImg.sprite = arg1;
							SuperWeaponIconImg.enabled = true;
                        }
                    }, false);
                    SuperWeaponTx.text = string.Format("{0}", Localization.Get(cur_eqp_info.name, false));
                }
			}
		}
		// Skin and revive parts are refreshed on every call, including refreshes from camera-view
		// changes.
		skinUpdate ();
        revivePartRefresh();
	}
	public void skinUpdate()
	{
		if(killer == null)
		{
			return;
		}
		SkinInfo skin = DataAccessor.instance.skinGetData().skinGet(killer.skin);
		Player.instance.skinHandle.skinImageUpdate(skinBg, skin, true);
	}
	private void revivePartRefresh()
	{
		// At most one countdown runs: a later refresh leaves a running timer alone and only redoes
		// the cost part below.
		if(_timerid == 0 && Player.instance.roomHandle !=null)
		{
			DataRoom dataroom = DataAccessor.instance.getData<DataRoom>("room");
			
			RoomInfo room_info = dataroom.GetRoomInfo(Player.instance.roomHandle.roomno);	
			string curbattletype = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
			if(curbattletype == "TEAM_CAPTURE_BATLE")
			{
				rebornBtn.gameObject.SetActive(true);
			}
			
			// reborntime is in milliseconds and the window shows up _showWindowLateTime seconds
			// late, so e.g. 10000 ms gives 10 - 1 = 9 seconds on screen.
			_playAgainTime = room_info.reborntime / 1000 - (int)_showWindowLateTime;
			ReviveTime.text = _playAgainTime.ToString ();	
			
			// Each tick lowers the shown seconds by one until zero; at zero the callback pops its
			// own timer, clears _timerid and returns true.
			Timer ti = new Timer (1000, ()=>{
				
				if (_playAgainTime > 0)
				{
					_playAgainTime--;
					ReviveTime.text = _playAgainTime.ToString ();					
				}
				else {
					ReviveTime.text  = "0";
					if(_timerid != 0)
					{
						TimerManager.tmmPopTimer(_timerid);
						_timerid = 0;
					}
					return true;
				}
				
				return false;
			}, 1, false);
			_timerid = ti.timerId;

		}
		//cost refresh
		long reliveCost = HelperUtils.hlpObjectToLong(DataAccessor.instance.configGetData().GetConfigInfo("reborn.cost").configValue);
		long playerdiamond = Player.instance.eccHandle.eccGetValue ("crystal");

		RoomUser role = Player.instance.roomHandle.rmGetMember (Player.instance.user.id);

		// Free VIP revives come first: the button is shown usable with the free count, and
		// crystals are not checked.
		if(role.viprelive > 0){

			label1.SetActive(false);
			label2.SetActive(true);
			freeCountTx.text = string.Format("( {0} )", string.Format(Localization.Get("ui_reborn_free_count", false), role.viprelive));
			
			rebornBtn.image.sprite = CanButtonSprite;
			
			defaultSelectableObj = rebornBtn.gameObject;
			resetDefaultSelected();
		}
		else
		{
			label1.SetActive(true);
			label2.SetActive(false);
			ReviveCost.text = DataAccessor.instance.configGetData().GetConfigInfo("reborn.cost").configValue;
			
			// Too few crystals, e.g. a cost of 20 with 15 held, disables and greys the button and
			// removes it from default selection.
			if(reliveCost > playerdiamond)
			{
				rebornBtn.interactable = false;
				canntBuyTx.enabled = true;
				rebornBtn.image.sprite = CanNotButtonSprite;
				
				reborntext.color = Color.white;
				reborntext.GetComponent<Shadow>().enabled = false;
				
				ReviveCost.color = Color.grey;

				defaultSelectableObj = null;
				resetDefaultSelected();
			}
			else
			{
				rebornBtn.image.sprite = CanButtonSprite;
				
				reborntext.color = new Color(0.17254902f, 0.17254902f, 0.17254902f, 1f);
				reborntext.GetComponent<Shadow>().enabled = true;

				resetDefaultSelected();
			}
		}

	}

	/// <summary>
	/// Only sends the revive request to the server; this method does not close the window.
	/// </summary>
	public void reviveBtn()
	{
		HelperUtils.hlpPlyButtonSound ();
		Player.instance.roomHandle.sevRoomRebornRequest();
	}
}

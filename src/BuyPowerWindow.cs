/*
 * Shows the player's power on a gauge and needle, a countdown to the next power point, and lets
 * the player buy power or share for a one-time reward. open registers three listeners and reads
 * limits from config; UIrefresh redraws the gauge, buy button, countdown, price and share reward,
 * and runs again on every power update. When free power is available and power is below the limit,
 * the window runs as a tutorial: the purchase is free and a notice points at the buy button. The
 * countdown is a coroutine that uses _powertimerId as a running flag, and setting _powertime to
 * zero ends it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class BuyPowerWindow : Window {

	public Text UseMoneyCount;
	public Text TimeText;
	public GameObject TimePart;
	public GameObject MaxPowerPart;
	public ImageSP CurPowerImage;

	public Image Point;
	public Text BuyLimitCount;
	public TransRotation PointRotation;
	public Text BuyButtonDes;
	public GameObject BuyCoustPart;
	public Image BuyButton;
	public Sprite ButtonShow;
	public Sprite ButtonHid;

	public Transform buyBtnTrans;
	public Transform returnTrans;

	public Text MoreTimeText;


	public Image costTypeImg;
	public Text canButCount;

	public GameObject fbShareObjBtn;

	public GameObject fbShareRewardObj;
	public Text fbShareRewardCount;
	public Image fbShareRewardIcon;

	public GameObject DisCountPart;
	public Text DisCountTx;

	private int maxPowerCount;
	private int powerPice;
	private uint _powertimerId;
	private int _powertime;
	private int _lastPowerTime;
	/// <summary>
	/// Interval between power points, compared against server time divided by 1000 in
	/// _powerTimeUpdate.
	/// </summary>
	private int powerBetweenTime;
	private float powerReduceTimeP;
	private long buyDDcount;
	private int maxBuyPowerCount;

	private string fbquestid;
	private int needPowerCount;
	private float LastPower;
	private float LastPoint;

	private bool canDestroy = true;

	private float runtimestep = 0.5f;
	/// <summary>
	/// The gauge shows at most ten points; power above this appears as a +N label.
	/// </summary>
	private int maxPowershow = 10;
	/// <summary>
	/// Discount percent written by dtcGetBuyPowerPrice; only values under 100 show the discount
	/// badge.
	/// </summary>
	private int isusediscount = 100;
	/// <summary>
	/// The first redraw sets the gauge and needle directly; later redraws animate them only when
	/// power rises.
	/// </summary>
	private bool isFirstin = true;

	public BuyPowerWindow()
	{
    }
    private void Awake()
    {
        WindowLevel = 25;
    }
    public override void open (System.Collections.IDictionary windowParams)
	{
		Messenger.AddListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), UIrefresh);
		Messenger.AddListener(GameEvents.EVT_QUEST_UPDATE.ToString(), QuestRefresh);
		Messenger.AddListener(GameEvents.EVT_SOCIAL_INVITE.ToString(), RefreshFbReward);
		
		maxPowerCount = Player.instance.user.powerlimit;
		powerPice = int.Parse( DataAccessor.instance.configGetData().GetConfigInfo ("power.per.cost").configValue);
		base.open (windowParams);
		powerBetweenTime = HelperUtils.GetPowerBetweenTime();
		maxBuyPowerCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo ("user.power.buybase").configValue);
		if(HelperUtils.hlpGetPlyVipIsOn())
		{
			// VIP levels index the JSON array from one, so VIP 1 reads element 0.
			maxBuyPowerCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo ("vip.power.buylimit").configValue.arrayListFromJson()[Player.instance.user.vip-1]);
		}
		
		if(TankLoader.instance.ptConfig.reviewstate == 1){
			fbShareObjBtn.SetActive(false);
		}
		fbquestid = DataAccessor.instance.configGetData().GetConfigInfo ("fb.share.quest.id").configValue;
		
		// Tutorial mode needs the free-power flag set to 1 and power still below the limit.
		if(Player.instance.user.powerfree == 1 && Player.instance.user.power < maxPowerCount)
		{
			isTur = true;
		}

		
		UIrefresh ();

		// Repeats UIrefresh's free-purchase labels and also hides the max-power part that
		// _powerTimeUpdate may have shown.
		if(isTur)
		{
			costTypeImg.gameObject.SetActive(false);
			UseMoneyCount.text = string.Format("({0})", Localization.Get("ui_power_freebuy", false));
			MaxPowerPart.SetActive(false);
		}

	}

	public void leftCount()
	{
		canButCount.text  = string.Format("{0} {1}/{2}", Localization.Get("ui_max_buypower_count", false), Player.instance.user.buypower, maxBuyPowerCount);
		// The price tier is purchases left plus one: a limit of 5 with 2 bought asks for tier 4,
		// and the call also writes the discount percent.
		UseMoneyCount.text = string.Format("{0}", DataAccessor.instance.configGetData().dtcGetBuyPowerPrice(maxBuyPowerCount - Player.instance.user.buypower + 1, out isusediscount));

		DisCountPart.SetActive(false);

		// The discount badge shows only while power is below the limit and the percent is under
		// 100, e.g. 80 shows "80%".
		if(needPowerCount > 0 && Player.instance.user.buypower >= 0 && isusediscount < 100  && DisCountPart !=null  && DisCountTx !=null)
		{
			DisCountPart.SetActive(true);
			DisCountTx.text = string.Format("{0}%", isusediscount);
		}

	}

	/// <summary>
	/// Being covered by another window plays the hide animation and clears canDestroy; the
	/// ChangeShow methods play the in animation and set it again.
	/// </summary>
	public override void ChangeOpenOtherEqual (GameObject WillOpenObj = null)
	{
		canDestroy = false;
		
		GetComponent<Animator> ().Play (AnimatNameHid);
	}
	
	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null)
	{
		canDestroy = false;
		
		GetComponent<Animator> ().Play (AnimatNameHid);
		
	}
	
	public override void NochangeOpenOther (GameObject WillOpenObj = null)
	{				
		
	}
	public override void ChangeShowEqual()
	{		
		GetComponent<Animator> ().Play (AnimatNameIn);
		
		canDestroy = true;
	}
	public override void ChangeShowHigh ()
	{
		GetComponent<Animator> ().Play (AnimatNameIn);
		
		canDestroy = true;
	}

	public override void noChangeShow ()
	{
		
	}
	
	public override void OpenAnimationFinished ()
	{
		base.OpenAnimationFinished ();
		maxPowerCount = Player.instance.user.powerlimit;
		
		// The tutorial notice and hand are attached to the buy button at fixed offsets only after
		// the open animation finishes.
		if(isTur)
		{
			isTur = true;
			int turIdxId = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_power.ToString());
			TurManger.instance.showTurModel(turIdxId, ()=>{	
				TurManger.instance.CreateTurNotice(buyBtnTrans, new Vector3(-380,40,0),null, false, true, turIdxId, 1, 0, 200);
				TurManger.instance.CreateTurNoticeHand(buyBtnTrans, new Vector3(-255,40,0), new Vector3(0, 0, 90), 0, -145);
				TurManger.instance.isTuring = false;
			});
		}
	}
	
	public override void close (bool playTween)
	{
		Messenger.RemoveListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), UIrefresh);
		Messenger.RemoveListener(GameEvents.EVT_QUEST_UPDATE.ToString(), QuestRefresh);
		Messenger.RemoveListener(GameEvents.EVT_SOCIAL_INVITE.ToString(), RefreshFbReward);
		// Zeroing _powertime ends the countdown loop after its current wait, and zeroing the id
		// lets a later update start a new one.
		if(_powertimerId != 0)
		{
			_powertime = 0;
			_powertimerId = 0;
		}
		base.close (playTween);
	}
	private void refreshVip()
	{
		maxBuyPowerCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo ("user.power.buybase").configValue);
		if(HelperUtils.hlpGetPlyVipIsOn())
		{
			maxBuyPowerCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo ("vip.power.buylimit").configValue.arrayListFromJson()[Player.instance.user.vip-1]);
		}
		if(BuyLimitCount != null)
		{
			BuyLimitCount.text = Localization.Get("ui_count_leave", false) + string.Format("{0}/{1}", Player.instance.powerHandle.PorGetPowerCurBuyConut(), maxBuyPowerCount);		
		}
	}


	private void UIrefresh()
	{

		float truePower = 0;
		int realPower = 0;
		float r = 0;
		MoreTimeText.enabled = false;

		// Zero and at-or-above-ten are handled apart because power % 10 gives 0 for both.
		if(Player.instance.powerHandle.PorGetPower()==0 || Player.instance.powerHandle.PorGetPower() >= maxPowershow) 
		{
			if(Player.instance.powerHandle.PorGetPower() >= maxPowershow)
			{
				if(Player.instance.powerHandle.PorGetPower() > maxPowershow)
				{
					MoreTimeText.enabled = true;
					// E.g. power 13 fills the gauge completely and shows +3.
					MoreTimeText.text = string.Format("+{0}", Player.instance.powerHandle.PorGetPower() - maxPowershow);
				}

				truePower = maxPowershow;
				realPower = maxPowershow;
			}
			else{

				truePower = 0;
				realPower = 0;
			}
		}
		else{

			// From 1 to 9 the gauge fills by the remainder plus 0.1: power 4 fills 4.1 / 10 =
			// 0.41.
			truePower = HelperUtils.hlpObjectToFloat(Player.instance.powerHandle.PorGetPower() % maxPowershow) + 0.1f;
			realPower = Player.instance.powerHandle.PorGetPower() % maxPowershow;

		}

		// The needle sweeps from 90 degrees at zero to -90 at ten, 18 degrees per point: power 4
		// gives 90 - 72 = 18.
		r = 90 - realPower * (180f / maxPowershow);
		
		if(isFirstin)
		{
			CurPowerImage.fillAmount = (truePower) / maxPowershow; 
			Point.transform.localEulerAngles =new Vector3(0,0,r);
			LastPoint = r;
			LastPower = truePower;
			isFirstin = false;
		}
		else
		{
			// Drops in power are not animated; the gauge keeps its old look, but the stored values
			// below still take the new ones.
			if(LastPower < truePower)
			{				
				HelperUtils.playUISound("ui_result_slider");
				CurPowerImage.Run((truePower) / maxPowershow, (double)LastPower / maxPowershow, runtimestep);
				PointRotation.runPoint(LastPoint,  r, runtimestep, RotationXYZ.Z);
			}	
		}




		LastPoint = r;
		LastPower = truePower;
		maxPowerCount = Player.instance.user.powerlimit;
		// The amount missing to reach the limit; zero or less hides the buy button.
		needPowerCount = maxPowerCount - Player.instance.powerHandle.PorGetPower();

		if(needPowerCount <= 0)
		{
			BuyButtonDes.text = Localization.Get("ui_button_buypower_max", false);
			BuyCoustPart.SetActive(false);
			BuyButton.sprite = ButtonHid;
			BuyButton.enabled = false;
			BuyButtonDes.enabled = false;
			
			if(isTur)
			{
				TurManger.instance.DestoryNotice();
				TurManger.instance.DestoryNoticeHand();
			}
		}
		else if(Player.instance.user.buypower >= 0)
		{

			BuyButtonDes.text = Localization.Get("ui_button_buypower", false);
			BuyCoustPart.SetActive(true);
			BuyButton.sprite = ButtonShow;
			BuyButton.enabled = true;		
			costTypeImg.enabled = true;
		}
		else{
			
			// Reached when power is below the limit but the buypower count is negative.
			BuyCoustPart.SetActive(false);
			BuyButton.sprite = ButtonHid;
			BuyButton.enabled = false;
			BuyButtonDes.enabled = false;
		}
		
		// The countdown and price are refreshed on every redraw; in tutorial mode the free label
		// replaces the price and the discount badge.
		_powerTimeUpdate();
		if(isTur)
		{
			DisCountPart.SetActive(false);
			costTypeImg.gameObject.SetActive(false);
			UseMoneyCount.text = string.Format("({0})", Localization.Get("ui_power_freebuy", false));
		}
		else{
			leftCount ();
		}
		RefreshFbReward();
		
	}
	
	private void QuestRefresh(){
		
		RefreshFbReward();
	}
	
	private void RefreshFbReward(){
		
		// The reward preview is hidden once the share quest is finished or ready to finish.
		if(Player.instance.questHandle.GetFinishQuestMap().Contains(fbquestid)||Player.instance.questHandle.canFinishQuest(fbquestid)){
			fbShareRewardObj.SetActive( false);
		}else{
			// Only the first reward entry is shown; unknown reward types keep the ui_jewe icon.
			string rewardKey = DataAccessor.instance.questGetData().questGetRewardKey(fbquestid);
			if(DataAccessor.instance.rwdGetData().drbGetReward(rewardKey).Count>0){
				RewardBaseData dataReward = DataAccessor.instance.rwdGetData().drbGetReward(rewardKey)[0];
				fbShareRewardCount.text = string.Format("+{0}", dataReward.count);
				string iconPath = "ui_jewe";
				if(dataReward.type.Equals("dollar")){
					iconPath = "ui_coin_more";
				}else if(dataReward.type.Equals("crystal")){
					iconPath = "ui_jewe";
				}
				else if(dataReward.type.Equals("medal")){
					iconPath = "icon_4734";
				}
				else if(dataReward.type.Equals("chestkey")){
					iconPath = "ui_chest_key";
				}
				else if(dataReward.type.Equals("power")){
					iconPath = "ui_oil";
				}
				// The icon stays hidden until the new sprite arrives, so the previous sprite is
				// not visible while it loads.
				fbShareRewardIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", iconPath, (Sprite arg1) => {
					if(fbShareRewardIcon==null) {
						return;
					}
					fbShareRewardIcon.sprite = arg1;
					fbShareRewardIcon.enabled = true;
				}, false);
			}
			fbShareRewardObj.SetActive( true);
		}
		
	}
	
	public void onClickShare(){
		string imgURL = DataAccessor.instance.configGetData().dtcGetAppShareImgURL();
		string title = Localization.Get("ui_share_title", false);
		string description = Localization.Get("ui_share_desc", false);
		
		// The platform share request is sent only when the share reports success.
		SocialManager.instance.curActive.sfShare(title, description, (bool result)=>{
			if(result) { Player.instance.socHandle.sevPlatFormShareRequest(); }

		});
	}

	
	public void BuyPower()
	{
		HelperUtils.hlpPlyButtonSound ();
		
		// Tutorial purchases go straight to the request, without the price check.
		if(isTur)
		{
			Player.instance.powerHandle.PorBuyPowerRequest();		
		}
		else{
			
			// Uses the same tier price that leftCount shows; the callback sends the request only
			// while power is below the limit, and resets the countdown state.
			HelperUtils.hlpBuyDDLimit(DataAccessor.instance.configGetData().dtcGetBuyPowerPrice(maxBuyPowerCount - Player.instance.user.buypower + 1,out isusediscount), () => {
				if(needPowerCount > 0){
					HelperUtils.hlpPlyButtonSound ();
					Player.instance.powerHandle.PorBuyPowerRequest();					
				}
				if(_powertimerId != 0)
				{
					_powertime = 0;
					_powertimerId = 0;
				}
			});
		}
	}
	
	
	public void CloseWindow()
	{
		HelperUtils.hlpPlyCloseBtnSound ();
		if(_powertimerId != 0)
		{
			_powertime = 0;
			_powertimerId = 0;
		}
		// Closes only when this window is on top; otherwise only the sound and the countdown reset
		// take effect.
		GameObject topui = UIManager.UIMGetCurrentTopUI(true);
		if (topui != null && topui.name == this.name) 
		{
			UIManager.UIMCloseWindow (windowName, true);
		}
		if(isTur)
		{
			TurManger.instance.disEnableMask();
		}
	}
	
	private void _powerTimeUpdate ()
	{
		_lastPowerTime  = Player.instance.powerHandle.PorGetPowerUpdateTime();	
		// Seconds to the next point are the last update plus the interval minus server time in
		// seconds, floored at zero; e.g. 1000 + 300 - 1180 = 120.
		_powertime = Mathf.Max (0, _lastPowerTime + powerBetweenTime - (int)(Player.instance.plyGetCurSeverTime() / 1000));
		int maxPowerCount = Player.instance.user.powerlimit;
		// At or above the limit no countdown runs, and the max-power part replaces the timer.
		if(Player.instance.powerHandle.PorGetPower() >= maxPowerCount)
		{
			if(_powertimerId != 0)
			{
				_powertime = 0;
				_powertimerId = 0;
			}
			TimeText.text = null;
			TimePart.SetActive(false);
			MaxPowerPart.SetActive(true);
		}
		else
		{
			TimePart.SetActive(true);
			MaxPowerPart.SetActive(false);
			TimeText.text = HelperUtils.hlpGetCountDownTimeStringMS (_powertime, false);
			// Starts the coroutine only when no countdown is flagged as running.
			if (_powertime > 0 && _powertimerId == 0)
				StartCoroutine (updatePowerTime ());
		}
	}
	/// <summary>
	/// _powertimerId holds 1 while the loop runs and 0 afterwards; from the second pass on, the
	/// remaining time is recomputed from server time, and the text updates every half second.
	/// </summary>
	private IEnumerator updatePowerTime ()
	{
		while (_powertime > 0) 
		{
			if(_powertimerId == 1){
				_powertime  =  Mathf.Max (0, _lastPowerTime + powerBetweenTime - (int)(Player.instance.plyGetCurSeverTime() / 1000));
			}
			yield return new WaitForSeconds (0.5f);
			TimeText.text =	HelperUtils.hlpGetCountDownTimeStringMS (_powertime, false);
			if(_powertime > 0){
				_powertimerId = 1;
			}
		}
		// Clearing the flag lets _powerTimeUpdate start a new countdown.
		_powertimerId = 0;
	}
}

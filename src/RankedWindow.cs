/*
 * Shows the weekly kill ranking with the player's own row, the reward tiers and a countdown to the
 * next refresh. open subscribes to the world rank update event, fills the reward tier labels from
 * the "weekkillrecord" rank config and starts the countdown. close unsubscribes and stops the
 * timer. Each rank update rebuilds the scroll list from the received array, finds the player's
 * entry by guid and fills the self row, falling back to the player's own data when the entry is
 * absent. open, close, the update handler and the timer callback all share _CurTimerId, where 0
 * means no timer is running.
 */
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;


public class RankedWindow: Window
{
	public ScrollRect scrollRect;
	public ItemPanel rankPanelObj;
	public Text leftRefreshTimeObj;
	public UIRankedReward[] rankedRewardObjs;

	
	
	public Text selfRankedCountObj;
	public Image selfCountryObj;
	public Image selfLevelObj;
	public Text selfName;
	public Text selfKillCountObj;
	
	public int rankId;
	public Rank selfrankdata = new Rank();


	int _distanceTime;
	uint _CurTimerId;

	public override void open (IDictionary windowParams)
	{
		base.open (windowParams);
		Messenger.AddListener<Rank[],int>(GameEvents.EVT_RANK_WORLD_UPDATE.ToString(), msgUpdateWorldRank);
		
		RankInfo mRnkinfo = DataAccessor.instance.rnkGetData().rankGet("weekkillrecord");
		
		// Index i is read straight from rankRewards, so the config must hold at least as many
		// tiers as there are reward widgets; each label shows the tier's from-to range, for
		// example "1-3:".
		for(int i=0;i<rankedRewardObjs.Length;i++){
			RankRewardInfo mRnkRwdif = mRnkinfo.rankRewards[i];
			rankedRewardObjs[i].rewardDesc.text = string.Format("{0}-{1}:",mRnkRwdif.from,mRnkRwdif.to);
			List<RewardBaseData> mRwdList = DataAccessor.instance.rwdGetData().drbGetReward(mRnkRwdif.rewardId);
			// Only the count of the first reward in the tier is shown; a null list leaves the
			// previous text in place.
			if(mRwdList!=null){
				
				rankedRewardObjs[i].rewardCount.text = DataAccessor.instance.rwdGetData().drbGetReward(mRnkRwdif.rewardId)[0].count.ToString();	
			}
		}
			
			

		// Seconds until server time next reaches a multiple of 86400 seconds: server time
		// 3,600,000 ms is 3600 s, which gives 82800.
		_distanceTime = 86400 - (int)(Player.instance.plyGetCurSeverTime()/1000)%86400;
		
		// If a timer is already running it is reused and simply counts on from the new
		// _distanceTime.
		_reduceUpdataTime();
	}

	public override void close (bool playTween)
	{
		Messenger.RemoveListener<Rank[],int>(GameEvents.EVT_RANK_WORLD_UPDATE.ToString(), msgUpdateWorldRank);
		
		// Resetting the id lets the next open start a fresh timer.
		if(_CurTimerId!=0){
			TimerManager.tmmPopTimer(_CurTimerId);
			Debug.Log("Timer Destroy");
			_CurTimerId=0;
		}
		WindowTween = TweenType.ZOOM;
		// The playTween argument is not passed on; the window always closes with the zoom tween.
		base.close (true);
	}

	void msgUpdateWorldRank(Rank[] worldRanks,int myRank){
	
		
		_distanceTime = 86400 - (int)(Player.instance.plyGetCurSeverTime()/1000)%86400;
		
		_reduceUpdataTime();

		List<KeyValuePair<long,Rank>> allarenalist = new List<KeyValuePair<long, Rank>>();
		selfrankdata = null;
		int i =0;
		for(i=0;i<worldRanks.Length;i++){
			// Array order gives the rank, so element 0 gets key 1; if several entries match the
			// player's id, the last one wins.
			allarenalist.Add(new KeyValuePair<long, Rank>(i +1 ,worldRanks[i]));
			if(worldRanks[i].guid==Player.instance.user.id){
				selfrankdata = worldRanks[i];
				rankId = i +1;
				
			}
		}

		uirefreshList (allarenalist, "Prefab/UI/Panel/RankedItem");
		string lvstring;
		int killcount;
		string strcountry;
		if(selfrankdata!=null){
			lvstring =  "ui_rank_"+selfrankdata.lv;
			killcount = int.Parse(selfrankdata.value);	
			selfRankedCountObj.text = rankId.ToString();	
			strcountry= selfrankdata.country;
		}else{
			// The player is not in the received list, so the self row shows "10000+" with the
			// player's own level, record and country.
			lvstring = "ui_rank_"+Player.instance.user.lv;
			killcount = Player.instance.user.record;
			selfRankedCountObj.text = "10000+";
			strcountry = Player.instance.user.country;
		}
		TankUtils.tkuLoadFlag (strcountry,  
		                       delegate (Sprite arg1) {
			
			//	Bundle是异步 对象可能被销毁了 必须判空
			if (this == null || selfCountryObj == null) {
				return;
			}
			selfCountryObj.sprite = arg1;
		});
		// The level icon name is "ui_rank_" plus the level, so level 5 gives "ui_rank_5".
		TankUtils.tkuGetObjectHolderRes<Sprite> ("rank", lvstring,   
		                                         delegate (Sprite arg1) {
			//	Bundle是异步 对象可能被销毁了 必须判空
			if (selfLevelObj == null) {
				return;
			}
			selfLevelObj.sprite = arg1;
		});
		selfName.text = Player.instance.plyGetName();
		selfKillCountObj.text = killcount.ToString();
		
	}



	
	/// <summary>
	/// Starts a one-second timer only when none is running. Each tick takes one second off and
	/// shows hours and minutes from 60 seconds up, minutes and seconds below that: 61 ticks to 60
	/// (HM), then to 59 (MS). At zero the timer shows zero, removes itself, clears _CurTimerId and
	/// returns true; every other tick returns false.
	/// </summary>
	void _reduceUpdataTime()
	{
		if(_CurTimerId==0){
			Timer timer = new Timer (1000, new CallbackRetBool (()=>{
				_distanceTime--;
				if(_distanceTime>0){	
					if(_distanceTime>= 60){
						
					leftRefreshTimeObj.text = HelperUtils.hlpGetCountDownTimeStringHM(_distanceTime,false);
					}else{
						leftRefreshTimeObj.text = HelperUtils.hlpGetCountDownTimeStringMS(_distanceTime,false);
					}
				}else{
					leftRefreshTimeObj.text =HelperUtils.hlpGetCountDownTimeStringMS(0,false);
					
					if(_CurTimerId!=0){
						TimerManager.tmmPopTimer(_CurTimerId);
						Debug.Log("Timer Destroy");
						_CurTimerId=0;	
					}
					return true;
				}				
				return false;
			}));
			_CurTimerId = timer.timerId;
		}			
		
	}
	/// <summary>
	/// Casts the data to IList and takes the ItemPanel from the scroll content when none is
	/// assigned. It sizes the content to rows times cellHeight (50 rows at 100 gives 5000),
	/// refreshes the rows from the prefab path and scrolls to the top once the refresh is done.
	/// </summary>
	void uirefreshList(object datas , string bath){
		IList allRankList = (IList)datas;
		
		if (rankPanelObj == null) {
			rankPanelObj = scrollRect.content.GetComponent<ItemPanel>();
		}
		
		
		
		scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, allRankList.Count * rankPanelObj.cellHeight);
		if ( rankPanelObj != null) {
			rankPanelObj.itpRefreshItem( allRankList, bath ,
			                     delegate() {
				
				scrollRect.verticalNormalizedPosition = 1f;
			}
			, -1, false, false);
		}
	}

}

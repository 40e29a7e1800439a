/*
 * Window with two tabs, one for ranking rules and one for the player's rank ladder, switched by
 * ChangeTip. open stores the optional own-rank data from the selfData parameter and opens the tab
 * named by the tip parameter. The rule tab fills the current rank and its daily rewards from score
 * and reward config; the rank tab loads every group's top icons in one batch and then fills one
 * RankInItem per group. The override hooks toggle the mask, animation and canDestroy as other
 * windows open over it or close again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public  class RuleRankWindow:Window 
{

	public Image curRankInIcon;
	public Image curRankInlv;
	public RankInItem[] rankInItems;
	public Text RankStepText;
	public Text RankStepTextrank;
	public Text RankCount;
    public ItemPanel RankRewardDatas;
	public Image Tip1;
	public Image Tip2;
	public Text Tip1Text;
	public Text Tip2Text;

	public Sprite Bg;
	public Sprite Fg;
	public GameObject RulePart;
	public GameObject RankPart;

	/// <summary>
	/// Own rank data; when null the rule tab shows the no-rank text instead of the rank and
	/// rewards.
	/// </summary>
	private com.yd.server.app.crazytank.protocol.Rank selfrankdata;
	private bool canDestroy = true;


	private string curtype = "rank";


	public override void open (IDictionary windowParams)
	{
		base.open(windowParams);
		if (windowParams ["selfData"] != null) {
			selfrankdata = (com.yd.server.app.crazytank.protocol.Rank)windowParams ["selfData"];
		} else {
			selfrankdata = null; 
		}
		curtype = (string)windowParams ["tip"];
		ChangeTip (curtype); 

	}

	public override void close (bool playTween)
	{
		base.close(playTween);
	}

	/// <summary>
	/// The Equal hook turns the mask off but leaves the window visible; the High hook below also
	/// plays the hide animation.
	/// </summary>
	public override void ChangeOpenOtherEqual(GameObject WillOpenObj =null)
	{   
		canDestroy = false;
		this.WindowMask.enabled = false;
	}

	public override void ChangeOpenOtherHigh(GameObject WillOpenObj =null)
	{
		canDestroy = false;
		this.WindowMask.enabled = false;
		this.GetComponent<Animator>().Play(AnimatNameHid);
	}

	public override void NochangeOpenOther(GameObject WillOpenObj =null)
	{}

	/// <summary>
	/// Both show hooks restore the mask, play the enter animation and mark the window as
	/// destroyable again.
	/// </summary>
	public override void ChangeShowEqual()
	{
		canDestroy = true;
		this.WindowMask.enabled = true;
		this.GetComponent<Animator>().Play(AnimatNameIn);
	}

	public override void ChangeShowHigh()
	{
		canDestroy = true;
		this.WindowMask.enabled = true;
		this.GetComponent<Animator>().Play(AnimatNameIn);
	}

	public override void noChangeShow()
	{}

	public override void justHidden(GameObject WillOpenObj =null)
	{}

	public override void justShow()
	{
	}

	public void ChangeTip(string tiptype){

		HelperUtils.playUISound ("ui_table");

		// Tip1 gets the foreground sprite and black text on the rule tab, Tip2 on the rank tab;
		// any other tip value only plays the sound.
		switch (tiptype) {
		case "rule":
			this.Tip1.sprite = Fg;
			this.Tip2.sprite = Bg;
			this.Tip1Text.color = Color.black;
			this.Tip2Text.color = Color.white;
			this.RankPart.SetActive(false);
			this.RulePart.SetActive(true);

			UIRefresh();
			break;
		case "rank":
			this.Tip1.sprite = Bg;
			this.Tip2.sprite = Fg;
			this.Tip1Text.color = Color.white;
			this.Tip2Text.color = Color.black;
			this.RankPart.SetActive(true);
			this.RulePart.SetActive(false);
			OpenPersonal ();
			break;
		}
	}
	/**显示个人段位*/
    public void OpenPersonal() {
		this.RankStepTextrank.text = null;
		string scoreid = HelperUtils.scoreIdGet ();
		ScoreInfo s = DataAccessor.instance.scoGetData ().ScoreGet (scoreid);
		if (s != null) {
			this.RankStepTextrank.text = Localization.Get (s.scoreName);
		}
		List<ScoreInfo> list = DataAccessor.instance.scoGetData ().ScoreStage (scoreid);
		ScoreInfo myscoreInfo = DataAccessor.instance.scoGetData ().ScoreGet (scoreid);
		long starttime = DataAccessor.instance.configGetData ().dtcGetScoreStart ();
		long space = DataAccessor.instance.configGetData ().dtcGetScoreSpace ();
		long endtime = starttime + space;
		long curservertime = Player.instance.plyGetCurSeverTime ();
		int rankshowtime = (int)((endtime * 1000 - curservertime) / 1000);

		List<List<ScoreInfo>> list1 = DataAccessor.instance.scoGetData ().ScorePartStage ();

		List<KeyValuePair<string,string>> assetpath = new List<KeyValuePair<string,string>> ();

		// Each rank item takes the last, highest stage of its group for both icons, so two paths
		// per item go into one batch load; list1 needs at least as many groups as rankInItems.
		for(int i=0;i<rankInItems.Length;i++){
			assetpath.Add(new KeyValuePair<string,string>("icon_score",list1[i][list1[i].Count-1].scoreIcon));
			assetpath.Add(new KeyValuePair<string,string>("icon_score",list1[i][list1[i].Count-1].scorelvIcon));
		}
		TankLoader.instance.Loads<Sprite> (assetpath.ToArray (),delegate(bool success, Dictionary<string, Sprite> arg1) {
			// The callback is dropped when the window was destroyed during loading or the batch
			// failed.
			if(this == null||!success){return;}

			// The loop runs over the groups, so rankInItems must have an entry for each group.
			for(int i=0;i<list1.Count;i++){
				//当前段位
				TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_score", myscoreInfo.scoreIcon, delegate(Sprite arg2) {
					if(this==null){return;}
					this.curRankInIcon.sprite = arg2; 
					this.curRankInIcon.enabled = true;
				});
				// The first group shows the minimum score of its second stage, the others that of
				// their first stage.
				if (i == 0) {
					this.rankInItems[i].scoreMin.text = list1[i][1].scoreMin.ToString();
				} else {
					this.rankInItems[i].scoreMin.text = list1[i][0].scoreMin.ToString();
				}

				this.rankInItems[i].RankIn.sprite = arg1[list1[i][list1[i].Count-1].scoreIcon];
				int ddcount=0;
				// ddCount sums the first reward's count of each stage's score reward; stages
				// without rewards add nothing, e.g. counts 10, none and 5 give 15.
				for (int j = 0; j < list1[i].Count; j++)
                {
					List<RewardBaseData> temp = DataAccessor.instance.rwdGetData ().drbGetReward (list1[i][j].scorescorereward);
                    if (temp.Count!=0) {
						ddcount += temp[0].count;
                    }
                }
                this.rankInItems[i].ddCount.text = ddcount.ToString();
				this.rankInItems[i].RankIn.enabled = true; 
				// The rank name is the fourth stage's localized name with its last character
				// removed, so each group needs at least four stages.
				string temps = Localization.Get(list1[i][3].scoreName);

				this.rankInItems[i].RankName.text = temps.Remove(temps.Length-1,1);
				this.rankInItems[i].RankName.enabled = true;

			}

		}, false, false);
	}
	/**显示赛季段位*/

	public void UIRefresh(){
		if (this.selfrankdata != null) {

			string scoreid = HelperUtils.scoreIdGet ();
			ScoreInfo s = DataAccessor.instance.scoGetData ().ScoreGet (scoreid);
			if (s != null) {

				this.RankStepText.text = Localization.Get (s.scoreName);
				this.RankCount.text = string.Format (Localization.Get ("ui_rank_no_des"), Player.instance.socHandle.socGetMyRankId ("my"));

				// Only rewards with a positive count are shown, e.g. counts 5, 0 and 3 show two
				// items; with no reward entries the panel is not refreshed at all.
				List<RewardBaseData> temp = new List<RewardBaseData> ();

                List<RewardBaseData> tempRD = DataAccessor.instance.rwdGetData().drbGetReward(s.scoredayreward);
				if (tempRD.Count > 0)
				{
					for (int i = 0; i < tempRD.Count; i++)
					{
						if (tempRD[i].count > 0)
						{
							temp.Add(tempRD[i]);
						}
					}
					this.RankRewardDatas.itpRefreshItem(temp, "Prefab/UI/Panel/RankRuleRewardItem");
				}
			}
		} else {
			this.RankCount.text = Localization.Get ("ui_no_rankID");
		}

	}
	public override void OpenAnimationFinished(){
		base.OpenAnimationFinished();
        // During the rank tutorial, finishing the open animation clears the tutorial mask and
        // notices and marks tutorial_rank as on.
        if (isTur)
        {
			TurManger.instance.disEnableMask ();
			TurManger.instance.DestoryNotice();
			TurManger.instance.DestoryNoticeHand();
			TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_rank.ToString(),TutorialKeyValue.on);
        }
	}

	public void CloseCurWindow(){
		HelperUtils.playUISound ("ui_close_window");
		UIManager.UIMCloseWindow (windowName);
	}


}

/*
 * Runs the post-victory reward pick. UIRefresh fills itemPanelIP with WinGetItem cells built from
 * the room's reward string. SelectRefresh then starts a highlight that cycles over the unselected
 * cells, speeds up, slows down and stops on the cell that matches the received reward. Two paid
 * buttons buy one more pick (AgainBtn) or every remaining reward (AllBtn), priced from config
 * arrays indexed by againCount and allCount. The EVT_BATTLE_UPDATE_WIN_REWARD listener, live
 * between open and close, reruns SelectRefresh when that event arrives, and the buttons stay
 * disabled while the highlight runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class WinRewardWindow : Window
{
		public ItemPanel itemPanelIP;
		public Button[] btns;
		public Text againBtnTx;
		public Text allBtnTx;
		public GameObject againBtnObj;
		public GameObject allBtnObj;

		private List<RewardBaseData> rewardData = new List<RewardBaseData>();

		private int againCount;
		private int allCount;
		private int maxCount;

		private WinGetItem[] wgis;

		public bool isReverse = false;
		public bool testStop = false;
		private int curIdx = 0;
		private int onceMaxCount = 0;

		private bool isGrowTime = false;
		private float durTime = 0;

		private bool isBreak = false;
		private bool canDestroy = true;

		public override void open(System.Collections.IDictionary windowParams)
		{
				base.open(windowParams);
				BtnEnable(false);
				Messenger.AddListener<bool>(GameEvents.EVT_BATTLE_UPDATE_WIN_REWARD.ToString(), SelectRefresh);
				// The number of extra picks that can be bought. Both counters are compared against
				// it, so the all-rewards price array needs at least this many entries.
				maxCount = DataAccessor.instance.configGetData().dtcGetAgainWinReward().Length;
		}

		public override void close(bool playTween)
		{
				base.close(playTween);
				Messenger.RemoveListener<bool>(GameEvents.EVT_BATTLE_UPDATE_WIN_REWARD.ToString(), SelectRefresh);
		}

		public override void justHidden(GameObject WillOpenObj = null)
		{

		}

		public override void justShow()
		{

		}

		public override void OpenAnimationFinished()
		{
				UIRefresh();
		}

		public void UIRefresh()
		{
				BtnRefresh();
				rewardData = DataAccessor.instance.rwdGetData().drbGetReward(Player.instance.roomHandle.allRewardStr);
				List<WinRewardData> temp = new List<WinRewardData>(); ;
				for (int i = 0, max = rewardData.Count; i < max; i++)
				{
						int getcount = 0;
						// Timed rewards show their lift value instead of the count.
						if (HelperUtils.IsShowLiftTime(rewardData[i].type))
						{
								temp.Add(new WinRewardData(rewardData[i].type, rewardData[i].lift));
						} else
						{
								temp.Add(new WinRewardData(rewardData[i].type, rewardData[i].count));
						}
				}
				itemPanelIP.itpRefreshItem<WinRewardData>(temp, "Prefab/UI/Panel/wingetItem", () =>
				{
						// The first pick starts only after the panel has created its cells.
						SelectRefresh(false);
				});
		}

		public void BtnRefresh()
		{
				if (againCount < maxCount)
				{
						againBtnTx.text = DataAccessor.instance.configGetData().dtcGetAgainWinReward()[againCount].ToString();
				}else
				{
						againBtnObj.SetActive(false);
				}

				if (allCount < maxCount)
				{
						allBtnTx.text = DataAccessor.instance.configGetData().dtcGetAllWinReward()[allCount].ToString();
				}else
				{
						allBtnObj.SetActive(false);
				}
		}
		public void AgainBtn()
		{
				int cruGold = DataAccessor.instance.configGetData().dtcGetAgainWinReward()[againCount];
				HelperUtils.hlpBuyDDLimit(cruGold, () =>
				{
						// Buying one pick also moves allCount to the same tier, so both buttons
						// advance together; after the first purchase, both show the price at index
						// 1.
						againCount++;
						allCount = againCount;
						BtnRefresh();
						BtnEnable(false);
						Player.instance.roomHandle.sevGetBattleWinRewardRequest(0);
				});
		}

		public void AllBtn()
		{
				int cruGold = DataAccessor.instance.configGetData().dtcGetAllWinReward()[allCount];
				HelperUtils.hlpBuyDDLimit(cruGold, () =>
				{
						// Setting both counters to maxCount makes BtnRefresh hide both buttons;
						// every cell is then selected locally.
						allCount = maxCount;
						againCount = allCount;
						Player.instance.roomHandle.sevGetBattleWinRewardRequest(1);
						BtnRefresh();
						SelectRefresh(true);
				});
		}

		public void SelectRefresh(bool isAll)
		{
				// Cells are read again from the panel's children on each call.
				wgis = itemPanelIP.GetComponentsInChildren<WinGetItem>();
				if (!isAll)
				{
						BtnEnable(false);
						cb = () =>
						{
								curIdx ++;
						};
						for (int i = 0, max = wgis.Length; i < max;i++ )
						{
								if (!wgis[i].isSelected)
								{
										// idxList holds the panel indices of cells not yet
										// selected; the animation walks these positions, and the
										// list is cleared when the pick ends.
										idxList.Add(i);
								}
						}
						onceMaxCount = idxList.Count;
						// With exactly one unselected cell there is nothing to cycle, so that cell
						// is picked directly. StartCoroutine needs an active GameObject, hence the
						// activeInHierarchy check.
						if (onceMaxCount != 1)
						{
								if (this.gameObject.activeInHierarchy)
								{
										StartCoroutine("SelectAni");
								}
						}else
						{
								wgis[idxList[0]].itemSelect();
								idxList.Clear();
								BtnEnable(true);
						}
				}else
				{
						for (int i = 0, max = wgis.Length; i < max; i++)
						{
								wgis[i].itemSelect(true);
								BtnEnable(true);
						}
				}

		}

		private bool curGrow = true;
		private Callback cb;
		private List<int> idxList = new List<int>();
		public IEnumerator SelectAni()
		{
				curIdx = 0;
				curGrow = true;
				isGrowTime = false;
				durTime = 0;
				isBreak = false;

				// The local interval starts at maxIntervalTime, and every wait is capped at that
				// value.
				float intervalTime = maxIntervalTime;
				while (curIdx >= 0)
				{
						if (wgis[idxList[curIdx]].isSelected)
						{
								yield return new WaitForSeconds(Mathf.Min(intervalTime, maxIntervalTime));
						}else
						{
								HelperUtils.playUISound("ui_turntable_run");
								wgis[idxList[curIdx]].selectObj.SetActive(true);

								yield return new WaitForSeconds(Mathf.Min(intervalTime, maxIntervalTime));

								// Once allTime has elapsed, a highlighted cell that matches the
								// received reward is selected and ends the loop; cells that don't
								// match are passed over.
								if (isBreak)
								{
												if (wgis[idxList[curIdx]].itemSelect())
												{
														break;
												}
								}

								wgis[idxList[curIdx]].selectObj.SetActive(false);
						}

						durTime += Mathf.Min(intervalTime, maxIntervalTime);
						if (durTime >= allTime)
						{
								isBreak = true;
						}

						// At stopWindowTime the window closes even if no cell has matched.
						if (durTime >= stopWindowTime)
						{	
							Player.instance.roomHandle.isShowWinReward=false; 
							UIManager.UIMCloseWindow(windowName, true, false);
						}

						if (!isGrowTime)
						{
								// The interval shrinks by the fraction changeSpeed/onceMaxCount,
								// with changeSpeed clamped to 0..1, until it reaches
								// minIntervalTime, then grows by the same fraction. With
								// changeSpeed 0.5 and 4 cells the factor is 0.125, so 0.6 becomes
								// 0.525, then about 0.459.
								if (intervalTime <= minIntervalTime)
								{
										isGrowTime = true;
										intervalTime += intervalTime * Mathf.Max(0, Mathf.Min(changeSpeed, 1)) / onceMaxCount;
								}else
								{
										intervalTime -= intervalTime * Mathf.Max(0, Mathf.Min(changeSpeed, 1)) / onceMaxCount;
								}

						}else
						{
								intervalTime += intervalTime * Mathf.Max(0, Mathf.Min(changeSpeed, 1)) / onceMaxCount;
						}
						

						// Inner positions always advance through cb, and the ends decide the
						// direction. Without isReverse the last position wraps to 0. With it, each
						// end flips cb between increment and decrement, so the highlight runs back
						// and forth.
						if (curIdx > 0 && curIdx < (onceMaxCount - 1))
						{
								cb();
						}else if (curIdx == (onceMaxCount - 1) || curIdx == 0)
						{
								if (!isReverse)
								{
										if (curIdx == (onceMaxCount - 1))
										{
												curIdx = 0;
										}else
										{
												cb();
										}
								}else
								{
										if (curGrow)
										{
												curGrow = false;
												cb = () =>
												{
														curIdx++;
												};
										}else
										{
												curGrow = true;
												cb = () =>
												{
														curIdx--;
												};
										}
										cb();
								}
						}
				}
				// Emptied so the next SelectRefresh collects fresh indices.
				idxList.Clear();
				BtnEnable(true);
		}
		public void ContinueBtn()
		{
				HelperUtils.hlpPlyButtonSound();
				// Clears the room's flag before closing, as the timed close in SelectAni does.
				Player.instance.roomHandle.isShowWinReward = false;
				UIManager.UIMCloseWindow(windowName, true, false);
		}

		public void BtnEnable(bool enable)
		{
				for (int i = 0,max = btns.Length; i < max; i++)
				{
						btns[i].interactable = enable;
				}
		}

		/// <summary>
		/// Animation tuning in seconds: stopping becomes allowed after allTime, and the window
		/// closes at stopWindowTime.
		/// </summary>
		public float intervalTime = 0.6f;
		public float changeSpeed = 0.5f;
		public float maxIntervalTime = 0.6f;
		public float minIntervalTime = 0.1f;
		public float allTime = 6;
		public float stopWindowTime =15;
}

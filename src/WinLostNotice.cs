/*
 * Shows the win, loss or draw effect when a battle ends and, three seconds later, moves on to the
 * result screen. open reads experience, MVP id, level, rank change and team score from the window
 * parameters, then calls UIRefresh, which picks the outcome from the room's battle type and
 * scores. openResultWindow is started by name through Invoke. When isTur is set it makes the
 * player leave the room; otherwise it opens the Lua BattleResultWindow with a
 * BattlePanelToResultData built from the stored values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;


public class WinLostNotice : Window
{
		private long curExp;
		/// <summary>
		/// The current lv.
		/// </summary>
		private long curLv;
		/// <summary>
		/// The mvp user I.
		/// </summary>
		private long mvpUserID;
		/// <summary>
		/// The is up.
		/// </summary>
		private long isUp;  //升段
		private int curteamscore;
		/// <summary>
		/// The win effect object.
		/// </summary>
		public GameObject winEffectObj;
		/// <summary>
		/// The lost effect object.
		/// </summary>
		public GameObject lostEffectObj;
		/// <summary>
		/// The draw effect object.
		/// </summary>
		public GameObject drawEffectObj;
		/// <summary>
		/// The continue button.
		/// </summary>
		public GameObject continueBtn;

		void Awake()
		{
				WindowLevel = 15;
		}

		public override void open(System.Collections.IDictionary windowParams)
		{
				base.open(windowParams);
				curExp = HelperUtils.hlpObjectToLong(windowParams["curExp"]);
				mvpUserID  = HelperUtils.hlpObjectToLong(windowParams["mvpId"]);
				curLv = HelperUtils.hlpObjectToLong(windowParams["lv"]);
				// int.Parse throws if upRank or teamscore is not a whole number; the long fields
				// above go through hlpObjectToLong instead.
				isUp = int.Parse(windowParams["upRank"].ToString());
				curteamscore = int.Parse(windowParams["teamscore"].ToString());
				UIRefresh();
		}
	   /// <summary>
	   /// Close the specified playTween.
	   /// </summary>
	   /// <param name="playTween">If set to <c>true</c> play tween.</param>
		public override void close(bool playTween)
		{
				// Set before the base close runs, so the closing animation is the zoom tween.
				WindowTween = TweenType.ZOOM;
				base.close(playTween);
		}

		public void openResultWindow()
		{
				if (isTur)
				{
					Player.instance.roomHandle.rmMemberLeave(Player.instance.user.id, true);
				}else
				{
					BattlePanelToResultData data = new BattlePanelToResultData(curExp,mvpUserID,curLv,curteamscore,isUp);
					LuaFramework.Util.CallMethodP("LuaUIManager.Open", "BattleResultWindow", new Dictionary<string, object>() { { "data", data } }, null, null, null, null);
				}
		}

		public void UIRefresh()
		{
				if (isTur)
				{
						winEffectObj.SetActive(true);
						HelperUtils.playUISound("ui_win");
						// Invoke finds the method by its name, so renaming openResultWindow stops
						// the delayed call without any compile error.
						Invoke("openResultWindow",3f);
				}else
				{
						string bttype = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
						switch (bttype)
						{
						case "PK_FREE_BATLE":
								// When RumGetPopUser(0, true) returns exactly one user, the
								// outcome depends only on whether that user is the local player;
								// otherwise the two team scores decide.
								List<RoomUser> listUsers = Player.instance.roomHandle.RumGetPopUser(0, true);
								if (listUsers.Count == 1)
								{
										if (Player.instance.user.id == listUsers[0].id)
										{
												//Win
												winEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_win");
										}
										else
										{
												//Lose
												lostEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_lost");
										}

								}else
								{
										if (Player.instance.roomHandle.usScore > Player.instance.roomHandle.themScore)
										{
												//Win
												winEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_win");
										}
										else if (Player.instance.roomHandle.usScore < Player.instance.roomHandle.themScore)
										{
												//Lose
												lostEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_lost");
										}
										else
										{
												//Draw
												drawEffectObj.SetActive(true);
												// Draws reuse the losing sound, here and in the
												// other branches.
												HelperUtils.playUISound("ui_lost");
										}
								}
								break;
						case "TEAM_CAPTURE_BATLE":
								long myTeamId = Player.instance.roomHandle.RumGetPlayerTeamId();
								List<RoomCapture> captureList = Player.instance.roomHandle.roomTeamCaptureBattle.capture;
								int captureListcount = captureList.Count;
								int blueScore = 0;
								int redScore = 0;
								// Totals both colours over every capture record in the room.
								for (int i = 0; i < captureListcount; i++)
								{
										blueScore += captureList[i].bluescore;
										redScore += captureList[i].redscore;
								}
								// The own score is red for team 1 and blue otherwise, while the
								// opposing score is red only for team 2. For example, team 1 with
								// red 30 and blue 20 gives 30 against 20, a win. An id other than
								// 1 or 2 takes blue for both scores, which gives a draw.
								int myScore = myTeamId == 1 ? redScore : blueScore;
								int theyScore = myTeamId == 2 ? redScore : blueScore;
								if (myScore > theyScore)
								{
										//Win
										winEffectObj.SetActive(true);
										HelperUtils.playUISound("ui_win");
								}
								else if (myScore < theyScore)
								{
										//Lose
										lostEffectObj.SetActive(true);
										HelperUtils.playUISound("ui_lost");
								}
								else
								{
										//Draw
										drawEffectObj.SetActive(true);
										HelperUtils.playUISound("ui_lost");
								}
								break;
						case "TEAM_BATLE":
								// The legion free battle room is decided by the room's winTeam
								// rather than by the score pair.
								if (!Player.instance.roomHandle.roomno.Equals("legionteamfreebattle"))
								{
										if (Player.instance.roomHandle.usScore > Player.instance.roomHandle.themScore)
										{
												//Win
												winEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_win");
										}
										else if (Player.instance.roomHandle.usScore < Player.instance.roomHandle.themScore)
										{
												//Lose
												lostEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_lost");
										}
										else
										{
												//Draw
												drawEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_lost");
										}
								}else
								{
										long winTeamId = Player.instance.roomHandle.winTeam;
						
										// Only winTeam 1 is shown as a win here, whatever the
										// local player's team id is.
										if (winTeamId == 0)//draw
										{
												drawEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_lost");

										}else if ( winTeamId == 1)//winTeam   1 red
										{	
												winEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_win");

										}else //winTeam   2 blue lose
										{
												lostEffectObj.SetActive(true);
												HelperUtils.playUISound("ui_lost");
										}
								}
								break;
						default:
								if (Player.instance.roomHandle.usScore > Player.instance.roomHandle.themScore)
								{
										//Win
										winEffectObj.SetActive(true);
										HelperUtils.playUISound("ui_win");
								}
								else if (Player.instance.roomHandle.usScore < Player.instance.roomHandle.themScore)
								{
										//Lose
										lostEffectObj.SetActive(true);
										HelperUtils.playUISound("ui_lost");
								}
								else
								{
										//Draw
										drawEffectObj.SetActive(true);
										HelperUtils.playUISound("ui_lost");
								}
								break;
						}
						// The same three-second delay as in the isTur branch before the result
						// screen opens.
						Invoke("openResultWindow",3f);
				}

		}
}

/*
 * Shows one face-down reward card at the end of a room and reveals it when the room-over reward
 * event reports who drew it. Awake subscribes to that event and OnDestroy removes the same
 * listener, so every live card hears each response, and RewardCardResponse ignores those whose
 * card id differs. ChooseCard sends the pick for this card and records it in myId, which selectBg
 * later compares to mark the card this client picked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardCardItem : MonoBehaviour
{
	public Text CardCostText;
	public GameObject CardCostObj;
	public Text UserNameText;

	public Image RewardIcon;
	public Text RewardDes;
	/// <summary>
	/// Slot id that ChooseCard accepts only in the range 1 to 8; it is matched against the card id
	/// in each reward response.
	/// </summary>
	public int RewardCardId;
	/// <summary>
	/// Set only by ChooseCard, so it equals RewardCardId only on a card this client picked.
	/// </summary>
	public int myId;
	public Image bg2Icon;

	// Use this for initialization
	void Awake ()
	{
		Messenger.AddListener<int,long,int,string,string> (GameEvents.EVT_ROOM_OVER_REWARD.ToString (), RewardCardResponse);
		// The cost label comes from config and is hidden once the card is revealed.
		CardCostText.text = DataAccessor.instance.configGetData ().GetConfigInfo ("battle.over.cost").configValue.ToString ();
		UserNameText.enabled = false;
	}

	void OnDestroy(){
		
		Messenger.RemoveListener<int,long,int,string,string> (GameEvents.EVT_ROOM_OVER_REWARD.ToString (), RewardCardResponse);

	}

	public void RewardCardResponse(int  count,long userid,int rewardcardid,string itemno,string star){
		if (rewardcardid == RewardCardId) {
			this.CardCostObj.SetActive (false);
			// Finds the drawer's name among the room users; with no match the label keeps its
			// earlier text but is still shown.
			foreach (KeyValuePair<long,com.yd.server.app.crazytank.protocol.RoomUser>  aa in  Player.instance.roomHandle.users) {
				
				if (aa.Key == userid) {
					
					this.UserNameText.text = aa.Value.name;
				}

			}
			this.UserNameText.enabled = true;

			switch (itemno) {
			case "exp":
				// The icon stays hidden until the async sprite load returns; the null check skips
				// the assignment if the card was destroyed meanwhile.
				RewardIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "icon_exp", delegate(Sprite arg1) {
					if (RewardIcon == null) {
						return; 
					}
					RewardIcon.sprite = arg1;
					RewardIcon.enabled = true; 
				});
				RewardDes.text = count.ToString ();
				break;

			case "crystal":
				RewardIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_jewe", delegate(Sprite arg1) {
					if (RewardIcon == null) {
						return; 
					}
					RewardIcon.sprite = arg1;
					RewardIcon.enabled = true; 
				});
				RewardDes.text = count.ToString ();
				break;

			case "medal":
				RewardIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "icon_4734", delegate(Sprite arg1) {
					if (RewardIcon == null) {
						return;
					}
					RewardIcon.sprite = arg1; 
					RewardIcon.enabled = true;
				});
				RewardDes.text = count.ToString ();
				break;

			case "chestkey":
				RewardIcon.enabled = false;

				TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_chest_key", delegate(Sprite arg1) {
					if (RewardIcon == null) {
						return;
					}
					RewardIcon.sprite = arg1; 
					RewardIcon.enabled = true;
				});

				RewardDes.text = count.ToString ();
				break;

			default:

				// Ids outside the fixed cases are looked up as items and then as equipment; when
				// both match, the equipment branch runs last and its text replaces the item count.
				if (DataAccessor.instance.itmGetData ().datGetItem (itemno) != null) {
					RewardIcon.enabled = false;

					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", DataAccessor.instance.itmGetData ().datGetItemIcon (itemno), delegate(Sprite arg1) {
						if (RewardIcon == null) {
							return;
						}
						RewardIcon.sprite = arg1; 
						RewardIcon.enabled = true;
					});
					RewardDes.text = count.ToString ();
				}
				if (DataAccessor.instance.eqpGetData ().eqpGetEquip (itemno) != null) {
					this.RewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", DataAccessor.instance.eqpGetData ().eqpGetEquip (itemno).icon, delegate(Sprite arg1) {
						if (RewardIcon == null) {
							return;
						}
						RewardIcon.sprite = arg1; 
						RewardIcon.enabled = true;
					});

					// For equipment, count is a duration: 0 shows the permanent label, 86400 (a
					// day in seconds) or more, e.g. 90000, uses the day-hour-minute format, and
					// less, e.g. 3600, the hour-minute-second one.
					if (count == 0) {
						RewardDes.text = Localization.Get ("ui_item_right_forever");
					} else if (count >= 60 * 60 * 24) {
						RewardDes.text = HelperUtils.hlpGetCountDownTimeStringDHM (count);
					} else {
						RewardDes.text = HelperUtils.hlpGetCountDownTimeStringHMS (count, false);
					}
				}
				break;
			}
			HelperUtils.hlpPlyButtonSound ();
			GetComponent<Animator>().Play("PokerAnima");
		}
	}

	public void ChooseCard(){
		// Ids outside 1 to 8 are ignored, so an unset card sends nothing.
		if (RewardCardId > 0 && RewardCardId < 9) {
			HelperUtils.hlpPlyButtonSound ();
			this.myId = RewardCardId;
			Player.instance.roomHandle.sevRoomOverRewardRequest (RewardCardId);
		}

	}
	public void selectBg(){
		if (this.myId == this.RewardCardId) {

			this.bg2Icon.enabled = true;
		}
	}
}

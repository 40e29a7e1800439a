/*
 * Drives one battle loadout slot that holds either a consumable fight item or, when isSuper is
 * set, an equipment piece, keyed by its shop number. itemRefresh fills or empties the slot and
 * loads the icon asynchronously. When the load finishes, itemCountUpdate writes the owned count;
 * it also reruns on every EVT_ITM_UPDATE broadcast, through the listener added in Start and
 * removed in OnDestroy. Clicking a filled slot removes its item and broadcasts refresh events,
 * while clicking an empty one asks switchCallback to open a picker panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.yd.server.app.crazytank.protocol;
using System;

public class formPropItem : MonoBehaviour, IPointerClickHandler
{
		public Image itemIcon;
		public Image bgImg;
		public string shopNo;

		public Sprite defaultBg;
		public Sprite fullBg;

		public GameObject takeCountObj;
		public Text takeCountTx;

		public Callback<string> switchCallback;

		public bool isSelected;

		public bool isSuper;

		/// <summary>
		/// True while the slot is empty; OnPointerClick uses it to show a notice. Set by
		/// itemRefresh and initState.
		/// </summary>
		private bool isnull;

		void Start()
		{
				Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(), itemCountUpdate);
		}

		void OnDestroy()
		{
				Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), itemCountUpdate);
		}

		/// <summary>
		/// Items the refresh.
		/// </summary>
		/// <param name="fightItemNo">Fight item no.</param>
		/// <param name="enable">If set to <c>true</c> enable.</param>
		public void itemRefresh(string fightItemNo, bool enable)
		{
				// Skips the work when the slot already shows this shop number in the requested
				// state, so a repeated refresh neither reloads the icon nor rebroadcasts.
				if (shopNo == fightItemNo && isSelected == enable)
				{
						return;
				}
				if (!isSuper)
				{
						takeCountObj.SetActive(enable);
				}
				itemIcon.enabled = enable;
				isSelected = enable;
				if (!isSuper)
				{
						if (!enable)
						{
								// Broadcast before shopNo is cleared below, so listeners receive
								// the number of the item that is leaving the slot.
								Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_ITEM.ToString(), shopNo, false);
						}
				}
				if (enable)
				{
						shopNo = fightItemNo;
						if (!isSuper)
						{
								string spName = DataAccessor.instance.itmGetData().datGetItemIcon(DataAccessor.instance.shopGetData().datGetItemno(shopNo));
								// The icon stays hidden until the asynchronous sprite load
								// completes. The callback checks for a destroyed Image because the
								// slot may be gone by then.
								itemIcon.enabled = false;
								isnull = false;
								TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", spName, (arg1) =>
								{
										if (itemIcon == null)
										{
												return;
										}
										itemIcon.sprite = arg1;
										itemIcon.enabled = true;
										bgImg.sprite = fullBg;
										itemCountUpdate();

								});
						}else
						{
								// Equipment slots take their icon from the equipment record's
								// ckicon, looked up through the shop entry's itemNo, not from the
								// item icon table.
								string equipIcon = DataAccessor.instance.eqpGetData().eqpGetEquip(DataAccessor.instance.shopGetData().datGetShopInfo(shopNo).itemNo).ckicon;
								itemIcon.enabled = false;
								isnull = false;
								TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", equipIcon, (arg1) =>
								{
										if (itemIcon == null)
										{
												return;
										}
										itemIcon.sprite = arg1;
										itemIcon.enabled = true;
										bgImg.sprite = fullBg;
										itemCountUpdate();

								});
						}
				}else
				{
						bgImg.sprite = defaultBg;
						isnull = true;
						// Emptying stores null here, while initState and OnPointerClick store
						// String.Empty; OnPointerClick tests with string.IsNullOrEmpty, which
						// treats both as empty.
						shopNo = null;
				}
		}

		/// <summary>
		/// Fight item count update.
		/// </summary>
		public void itemCountUpdate()
		{
				if (itemIcon != null && isSelected)
				{
						if (!isSuper)
						{
								Item fightItem = Player.instance.itmHandle.itmGetItem(DataAccessor.instance.shopGetData().datGetItemno(shopNo));
								// A missing inventory entry counts as zero. Counts above 99 are
								// clipped in the label: 150 shows "99+", while 99 shows "99".
								int count =fightItem == null ? 0 : fightItem.total;
								if (count > 99)
								{
										takeCountTx.text = "99+";
								}else
								{
										takeCountTx.text = count.ToString();
								}
						}else
						{
								// Equipment slots keep the count label hidden.
								takeCountObj.SetActive(false);
						}
				}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
				if (isnull)
				{
						// Execution continues after the notice, so an empty slot still reaches the
						// panel-switch branches below.
						Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_formpropitem_notice", false));
				}

				if (!string.IsNullOrEmpty(shopNo))//Exist fight item
				{
						if (isSuper)
						{
								string itemNo = DataAccessor.instance.shopGetData().datGetItemno(shopNo);
								Equip equip = Player.instance.eqcHandle.eqcGetEquip(itemNo);
								if (equip != null)
								{
										// For equipment, the worn piece is taken off through a
										// server request before the slot is cleared. If the player
										// has no such equipment, only the slot is cleared.
										Player.instance.eqcHandle.eqphWareEquipRequest(equip.id, false);
								}
						}
						Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_ITEM.ToString(), shopNo, false);
						Player.instance.itmHandle.itmSetFightItem(shopNo, false);
						// Cleared before the window broadcast, so that event carries an empty
						// string.
						shopNo = String.Empty;
						Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_WINDOW.ToString(), shopNo, false);
				}else if (isSuper)
				{
						if (switchCallback != null)
								switchCallback.Invoke("switchSWeaponPanel");
				}else//Don't exist fight item
				{
						if (switchCallback != null)
								switchCallback.Invoke("switchItemPanel");
				}
		}

		/// <summary>
		/// Stores the callback that opens the item or equipment picker panel.
		/// </summary>
		public void SetFriendWindow(Callback<string> method) {
				switchCallback = method;
		}

		/// <summary>
		/// Resets the slot to empty without broadcasting any event.
		/// </summary>
		public void initState()
		{
				isSelected = false;
				itemIcon.enabled = false;
				bgImg.sprite = defaultBg;
				isnull = true;
				shopNo = String.Empty;
				takeCountObj.SetActive(false);
		}
}

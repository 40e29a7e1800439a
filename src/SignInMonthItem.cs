/*
 * Shows one day of a monthly sign-in calendar. RefreshUI must run first: it stores the reward id,
 * day, VIP level and signed flag that the later handlers read, and it caches the transform that
 * the isThison setter checks. The signed-in animation calls SignInAnimatOver, which waits half a
 * second and then opens a window with the reward amount. ReSignInMethod checks how many re-signs
 * are left, confirms the configured cost, charges it and then sends a sign request for this item's
 * day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignInMonthItem : MonoBehaviour
{
	public Image RewardIcon;
	public Text RewardCount;
	public GameObject VipSignPart;
	public Text VipSignPartText;
	public GameObject HasSignPart;
	public GameObject SignaniPart;
	public GameObject RewardHasSignObj;
	public GameObject ResignInPart;
	public GameObject MaskImage;
	/// <summary>
	/// Backing field for isThison; it only affects RewardHasSignObj after RefreshUI has run.
	/// </summary>
	private bool isthison;
	public RectTransform scrollRectTrans;
	private Transform mTrans;
	private int curDay;
	private string currewardno;
	private int vip;
	[HideInInspector]
	public bool ishassignin;

	[HideInInspector]
	public bool isThison
	{
		get
		{
			return isthison;
		}
		set
		{
			isthison = value;
			// Each assignment, even of the same value, re-applies the highlight through
			// checkRankPlayerRect.
			checkRankPlayerRect();
		}
	}

	/// <summary>
	/// All overlays are cleared first, so a pooled item keeps no state from an earlier day. A
	/// signed day shows the signed mark and the mask. An unsigned day before today shows the
	/// re-sign option. Today and later days show neither.
	/// </summary>
	public void RefreshUI(string rewardNo, int curday, int Vip = 0, bool IsHasSignIn = false)
	{
		currewardno = rewardNo;
		vip = Vip;
		ishassignin = IsHasSignIn;
		curDay = curday;
		mTrans = transform;
		RewardIcon.enabled = false;
		VipSignPart.SetActive(false);
		HasSignPart.SetActive(false);
		ResignInPart.SetActive(false);
		MaskImage.SetActive(false);
		SignaniPart.SetActive(false);
		if (Vip > 0)
		{
			VipSignPart.SetActive(true);
			// Vip is passed to the localized format as {0}; values of 0 or less leave the VIP
			// badge hidden.
			VipSignPartText.text = string.Format(Localization.Get("ui_signin_vip_double"), Vip);
		}
		if (IsHasSignIn)
		{
			HasSignPart.SetActive(true);
			SignaniPart.SetActive(false);
			MaskImage.SetActive(true);
		}
		else if (curday < Player.instance.activeHandle.SignInMonthToday)
		{
			ResignInPart.SetActive(true);
			MaskImage.SetActive(false);
		}
		string type = DataAccessor.instance.rwdGetData().drbGetReward(rewardNo)[0].type;
		string atlasName = null;
		string iconName = null;
		string countDes = null;
		HelperUtils.GetUnKnowIdResourceAndDes(type, DataAccessor.instance.rwdGetData().drbGetReward(rewardNo)[0].count, DataAccessor.instance.rwdGetData().drbGetReward(rewardNo)[0].lift, out iconName, out atlasName, out countDes);
		RewardCount.text = countDes;
		// The icon stays disabled until the sprite loads asynchronously; the callback checks
		// RewardIcon again because the item may be destroyed by then.
		if (atlasName != null && iconName != null)
		{
			RewardIcon.enabled = false;
			TankUtils.tkuGetObjectHolderRes(iconName, atlasName, delegate(Sprite arg1)
			{
				if (RewardIcon != null)
				{
					RewardIcon.sprite = arg1;
					RewardIcon.enabled = true;
				}
			});
		}
	}

	public void PlyAnimat()
	{
		GetComponent<Animator>().Play("SignIn");
	}

	public void showContentwindow()
	{
		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		RewardBaseData rewardBaseData = DataAccessor.instance.rwdGetData().drbGetReward(currewardno)[0];
		// lift is used only when count is 1 or less and lift is nonzero. For example, count 1 and
		// lift 3 shows 3, while count 5 and lift 3 shows 5.
		if (rewardBaseData.count > 1 || (rewardBaseData.lift <= 0 && rewardBaseData.lift >= 0))
		{
			dictionary[rewardBaseData.type] = rewardBaseData.count;
		}
		else
		{
			dictionary[rewardBaseData.type] = rewardBaseData.lift;
		}
		// The amount is doubled only when the VIP toggle is on and the player's VIP level reaches
		// this day's nonzero requirement. For example, 100 becomes 200.
		if (HelperUtils.hlpGetPlyVipIsOn() && Player.instance.user.vip >= vip && vip > 0)
		{
			dictionary[rewardBaseData.type] = 2 * dictionary[rewardBaseData.type];
		}
		UIManager.UIMShowWindow("GetItemWindow", new Dictionary<string, object>
		{
			{
				"itemDic",
				dictionary
			},
			{
				"callback",
				null
			},
			{
				"title",
				Localization.Get("ui_getitem_title")
			}
		}, WindowType.WT_TIP, TweenType.ZOOM, false, true);
	}

	public void SignInAnimatOver()
	{
		MaskImage.SetActive(true);
		HelperUtils.playUISound("ui_signin_sound");
		// Stopping any pending call by name keeps repeated animation events from opening the
		// reward window twice.
		StopCoroutine("latershowcontent");
		// Unity cannot start a coroutine on an inactive object, so the delayed window is skipped
		// when the item is hidden.
		if (base.gameObject.activeInHierarchy)
		{
			StartCoroutine("latershowcontent");
		}
	}

	private IEnumerator latershowcontent()
	{
		yield return new WaitForSeconds(0.5f);
		showContentwindow();
	}

	private void checkRankPlayerRect()
	{
		// mTrans is set only in RefreshUI, so this guard ignores isThison changes made before the
		// first refresh.
		if (mTrans != null && UIRoot.instance != null)
		{
			RewardHasSignObj.SetActive(isThison);
		}
	}

	public void ReSignInMethod()
	{
		HelperUtils.hlpPlyButtonSound();
		// When no re-signs remain, an inform window is shown and nothing is charged or sent.
		if (Player.instance.activeHandle.ReSignInMonth <= 0)
		{
			UIManager.UIMShowInformWindow(Localization.Get("ui_resign_countlimit"), Localization.Get("ui_makesure"), null);
			return;
		}
		long value = HelperUtils.hlpObjectToLong(DataAccessor.instance.configGetData().GetConfigInfo("user.sign.add.cost").configValue);
		long resignincostDD = value;
		// The captured cost is charged only after confirmation, and curDay is requested only if
		// hlpBuyDDLimit runs its success callback.
		UIManager.UIMShowInformWindow(string.Format(Localization.Get("ui_resign_cost_des"), resignincostDD), Localization.Get("ui_signin_btn_resignin"), delegate
		{
			HelperUtils.hlpBuyDDLimit(resignincostDD, delegate
			{
				Player.instance.activeHandle.actSignRequest(curDay);
			});
		}, true);
	}
}

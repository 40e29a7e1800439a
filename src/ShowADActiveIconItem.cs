/*
 * A carousel card that shows one ad activity. Its icon loads asynchronously, and its texts and
 * optional buttons are built from the activity's component data. onPositionChanged tracks each
 * move: the first call records the start x. The first frame that actually moves fixes the
 * direction and decides whether the card shows its icon and buttons at the front or hides them at
 * the back. onMoveFinished resets this for the next move. Reaching slot 0 broadcasts
 * EVT_ADACTIVE_SELECT once per arrival. ActiveGotoBtn closes the window and runs the stored
 * callback. Update polls world x to broadcast an index parsed from the object's name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ShowADActiveIconItem : CardUI {

	/// <summary>
	/// True while the card is away from slot 0. It is cleared after the select broadcast so that
	/// broadcast fires once per arrival.
	/// </summary>
	private bool isStarMove = true;
	public Image AdActiveIcon;
	private string curAdActiveNo;

	private bool isrefresh;

	/// <summary>
	/// Taken from info.method on each refresh. ActiveGotoBtn runs it only when it is non-null.
	/// </summary>
	public Callback curmethod;
	public Transform InitComponentParent;
	public GameObject textprefab;
	public GameObject btnprefab;

	private bool isShow;
	public float percents;
	/// <summary>
	/// The slot index saved when a move reaches percent 1 or more; it stays -1 until the first
	/// completed move.
	/// </summary>
	private int lastidx = -1;
	public override void setCurPosIdx(int idx){
		base.setCurPosIdx(idx);
		if (curPosIdx != 0) {
			isShow = false;
		}
	}

	public override void cardEnable(){
		base.cardEnable ();
		// Zero offsets stretch the rect to fill its parent, and the scale is reset to one on every
		// enable.
		GetComponent<RectTransform> ().offsetMax = new Vector2( 0, 0);
		GetComponent<RectTransform>().offsetMin = new Vector2( 0, 0);
		mTrans.localScale = Vector3.one;
	}

	public override void cardDisable() {
		base.cardDisable ();
	}

	/// <summary>
	/// When true, the next onPositionChanged records a start x (stored as local x minus 1).
	/// onMoveFinished sets it true again.
	/// </summary>
	bool starmovemtrans = true;
	float starmovemtrans_x = 0;
	bool isright = false;
	bool ismoving = false;
	bool isinitright = false;

	/// <summary>
	/// Armed while the card is outside the ±10 world-x band. Update broadcasts once on entering the
	/// band, then disarms until the card leaves.
	/// </summary>
	public bool mbc = false;

	public bool IsCheck = false;
	public override void onPositionChanged (Vector3 pos, float percent)
	{
		percents = percent;
		if (starmovemtrans) {
			starmovemtrans_x = mTrans.localPosition.x-1;
			starmovemtrans = false;
		}
		// Both sides subtract 1, so this is the same as comparing raw x positions.
		if (starmovemtrans_x != mTrans.localPosition.x-1) {
			ismoving = true;
		} else {
			ismoving = false;
		}
		// The direction and show/hide choice are made only once per move, on the first frame whose
		// x differs from the start.
		if(ismoving && isinitright == false){
			if(starmovemtrans_x < mTrans.localPosition.x-1){
				isright = true;
			}else{
				isright = false;
			}
			isinitright = true;
	
			// The card is shown if it is at slot 0 or was there after its last completed move. On
			// the very first move (lastidx -1), slot 1 moving right or slot 2 moving left also
			// shows it, but only if the start x minus 1 is within 5 of zero, meaning a raw x from
			// -4 to 6.
			if ((curPosIdx == 0 || lastidx == 0 ||
				(curPosIdx == 1 && lastidx == -1 && isright == true && Mathf.Abs(starmovemtrans_x) <= 5) ||
				(curPosIdx == 2 && lastidx == -1 && isright == false && Mathf.Abs(starmovemtrans_x) <= 5) )) {
				AdActiveIcon.color = new Color (AdActiveIcon.color.r, AdActiveIcon.color.g, AdActiveIcon.color.b, 1);
				mTrans.SetAsFirstSibling();
				// Passing true includes inactive buttons, which are needed to re-enable ones
				// hidden earlier; the hide branch only needs the active ones.
				Button[] showBtns = InitComponentParent.GetComponentsInChildren<Button>(true);
				for (int i = 0; i < showBtns.Length; i++) {
					showBtns[i].gameObject.SetActive(true);
				}
			} else {
				AdActiveIcon.color = new Color (AdActiveIcon.color.r, AdActiveIcon.color.g, AdActiveIcon.color.b, 0);
				mTrans.SetAsLastSibling();
				Button[] hideBtns = InitComponentParent.GetComponentsInChildren<Button>();
				for (int i = 0; i < hideBtns.Length; i++) {
					hideBtns[i].gameObject.SetActive(false);
				}
			}
		}
		if (curPosIdx == 0) {
			// The broadcast needs a non-empty id. It is not repeated until the card leaves slot 0
			// and returns.
			if (isStarMove && string.IsNullOrEmpty (curAdActiveNo) == false) {
				Messenger.Broadcast<string> (GameEvents.EVT_ADACTIVE_SELECT.ToString(), curAdActiveNo);
				isStarMove = false;
			}
		} else {
			isStarMove = true;
		}
		base.onPositionChanged (pos, percent);
		// lastidx is updated after the base call, and only once the move has fully reached its
		// target.
		if (percent >= 1) {
			lastidx = curPosIdx;
		}
    }

	public override void onMoveFinished ()
	{
		base.onMoveFinished ();
		// Clears the per-move state so the next drag records a fresh start and direction.
		ismoving = false;
		starmovemtrans = true;
		isinitright = false;
	}

		
	public override void onRefresh (object data_, Transform targetTrans, CardsPanel cp, int focusIdx, int dataLength, CardsPanel.ScrollType scrollStyle)
	{
		base.onRefresh (data_, targetTrans, cp, focusIdx, dataLength, scrollStyle);
		// data_ must be a boxed ShowADActiveIconInfo, or the unboxing cast throws
		// InvalidCastException.
		AdActiveStruct.ShowADActiveIconInfo info = (AdActiveStruct.ShowADActiveIconInfo)(data_);
		curAdActiveNo = info.activeid;
		// The icon stays hidden until the sprite arrives. The callback checks for a destroyed
		// image because the load may finish after the card is gone.
		AdActiveIcon.enabled = false;
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_active", DataAccessor.instance.activeGetData().getActIcon(info.activeid, true), delegate(Sprite arg1) {
			if (AdActiveIcon == null) {
				return;
			}
			AdActiveIcon.sprite = arg1;
			AdActiveIcon.enabled = true;
		}, false);

		List<DataActive.textInfo> textinfo = DataAccessor.instance.activeGetData().getActInitTexts(DataAccessor.instance.activeGetData().actGetActiveInfo(info.activeid).component);
		// Texts and buttons built by an earlier refresh of this card are removed before new ones are made.
		for (int i = InitComponentParent.childCount - 1; i >= 0; i--) {
			GameObject.Destroy (InitComponentParent.GetChild (i).gameObject);
		}
		// Each text entry gets its position, font size, font loaded from Resources at
		// "Font/<name>", color and size. An align value other than left, right or center keeps the
		// prefab's alignment.
		for (int i = 0; i < textinfo.Count; i++) {
			GameObject textgo = GameObject.Instantiate (textprefab);
			textgo.transform.SetParent (InitComponentParent, false);
			textgo.transform.localScale = Vector3.one;
			textgo.transform.localPosition = textinfo [i].localposition;
			Text text = textgo.GetComponent<Text> ();
			text.fontSize = textinfo [i].textsize;
			text.font = Resources.Load<Font> (string.Format ("Font/{0}", textinfo [i].font));
			text.color = textinfo [i].color;
			text.text = Localization.Get (textinfo [i].textkey, false);
			text.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (textinfo [i].width, textinfo [i].high);
			switch (textinfo [i].align) {
			case "left":
				text.alignment = TextAnchor.MiddleLeft;
				break;
			case "right":
				text.alignment = TextAnchor.MiddleRight;
				break;
			case "center":
				text.alignment = TextAnchor.MiddleCenter;
				break;
			}
			// Color.clear means no effect; any other color reuses an existing Shadow or adds one.
			if (textinfo [i].shadow != Color.clear) {
				Shadow shadow = textgo.GetComponent<Shadow> ();
				if (shadow == null) {
					shadow = textgo.AddComponent<Shadow> ();
				}
				shadow.effectColor = textinfo [i].shadow;
			}
			if (textinfo [i].outline != Color.clear) {
				Outline outline = textgo.GetComponent<Outline> ();
				if (outline == null) {
					outline = textgo.AddComponent<Outline> ();
				}
				outline.effectColor = textinfo [i].outline;
			}
		}
			
		// Buttons are built only when there is a callback to run; without one, the card shows only
		// texts.
		if(info.method != null){
			List<DataActive.buttonInfo> buttoninfo = DataAccessor.instance.activeGetData().getActInitButtons(DataAccessor.instance.activeGetData().actGetActiveInfo(info.activeid).component);
			for (int i = 0; i < buttoninfo.Count; i++) {
				GameObject buttonobj = GameObject.Instantiate (btnprefab);
				// Unlike the text path, this keeps world position on reparenting, so local scale
				// and position are set explicitly afterward.
				buttonobj.transform.SetParent (InitComponentParent);
				buttonobj.transform.localScale = Vector3.one;
				buttonobj.transform.localPosition = buttoninfo [i].localposition;
				buttonobj.GetComponent<RectTransform> ().sizeDelta = new Vector2 (buttoninfo [i].buttonwidth, buttoninfo [i].buttonhigh);
				Text btntext = buttonobj.GetComponentInChildren<Text> ();
				btntext.fontSize = buttoninfo [i].btntextsize;
				btntext.font = Resources.Load<Font> (string.Format ("Font/{0}", buttoninfo [i].textfont));
				btntext.color = buttoninfo [i].textcolor;
				// For the "newbag" activity with option "1", every button shows the reward label
				// instead of its configured text.
				if (info.activeid == "newbag" && Player.instance.activeHandle.NewBagOptionInfo == "1") {
					btntext.text = Localization.Get ("ui_activead_btn_getnewbagreward", false);
				} else {
					btntext.text = Localization.Get (buttoninfo [i].buttontextkey, false);
				}
				if (buttoninfo [i].shadow != Color.clear) {
					Shadow shadow = buttonobj.GetComponent<Shadow> ();
					if (shadow == null) {
						shadow = buttonobj.AddComponent<Shadow> ();
					}
					shadow.effectColor = buttoninfo [i].shadow;
				}
				if (buttoninfo [i].outline != Color.clear) {
					Outline outline = buttonobj.GetComponent<Outline> ();
					if (outline == null) {
						outline = buttonobj.AddComponent<Outline> ();
					}
					outline.effectColor = buttoninfo [i].outline;
				}
			}
		}	
		curmethod = info.method;
	}

	/// <summary>
	/// The window is closed before the callback runs, so the callback executes with
	/// ShowADActiveWindow already closed.
	/// </summary>
	public void ActiveGotoBtn(){
		if (curmethod != null) {
			HelperUtils.hlpPlyButtonSound ();
			UIManager.UIMCloseWindow("ShowADActiveWindow");
			curmethod.Invoke ();
		}
	}

	void Update () {
		if(IsCheck){
		if(transform.position.x < 10 && transform.position.x > -10){
				if(mbc){
					// The name must contain '&' followed by an integer; for example, "item&3"
					// broadcasts 3. A name without '&' throws IndexOutOfRangeException, and a
					// non-number throws FormatException.
					int i = int.Parse((gameObject.name).Split('&')[1]);
			Messenger.Broadcast<int> (GameEvents.EVT_ITEM_SELECT.ToString (), i);
			mbc = false;
			}
		}else{
			mbc = true;
		}
		}
	}
}

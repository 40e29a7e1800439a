/*
 * A pooled list item that shows one ad activity, filled through itemRefresh with a boxed
 * RefreshData. Instead of destroying children, it reuses existing Text children for text entries
 * and Image children for buttons. It hides every child first and re-enables only those used. When
 * the player's end-time map holds the activity id, a coroutine updates a countdown once per
 * second. ActiveGotoBtn's effect depends on which window is on top.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Collections;

public class ShowADActiveIconItemNew : ObjectCache, IPanelItem {

	public Image AdActiveIcon;
	private string curAdActiveNo;

	private bool isrefresh;

	public Callback curmethod;
	public Transform InitComponentParent;
	public GameObject textprefab;
	public GameObject btnprefab;

	public GameObject Timepart;
	public Text TimeCount;

	public override void objEnable ()
	{
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable (Transform poolroot)
	{
		// Clears the callback when the item goes back to the pool; ActiveGotoBtn then does nothing
		// until itemRefresh assigns a new one.
		base.objDisable (poolroot);
		curmethod = null;
	}

	public void itemRefresh (object value)
	{
		AdActiveStruct.RefreshData val = (AdActiveStruct.RefreshData)value;
		// An empty id returns before anything changes, so the previous contents and timer stay as
		// they were.
		if (string.IsNullOrEmpty(val.curadinfo.activeid)) {
			return;
		}
	
		List<GameObject> Textobjs = new List<GameObject>();
		List<GameObject> objs = new List<GameObject>();
		// Children are sorted by the components on each direct child; a child with both Text and
		// Image lands in both lists.
		for (int i = 0; i < InitComponentParent.childCount; i++) {
			if (InitComponentParent.GetChild(i).GetComponent<Text>() != null) {
				Textobjs.Add(InitComponentParent.GetChild(i).gameObject);
			}
			if (InitComponentParent.GetChild(i).GetComponent<Image>() != null) {
				objs.Add(InitComponentParent.GetChild(i).gameObject);
			}
		}

		AdActiveStruct.ShowADActiveIconInfo info = val.curadinfo;
		curAdActiveNo = info.activeid;
		AdActiveIcon.enabled = false;
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_active", DataAccessor.instance.activeGetData().getActIcon(info.activeid, true), delegate(Sprite arg1) {
			if (AdActiveIcon == null) {
				return;
			}
			AdActiveIcon.sprite = arg1;
			AdActiveIcon.enabled = true;
		}, false);

		// Everything is hidden first. Objects left over from a longer earlier list stay hidden
		// because only the ones reused below are reactivated.
		for (int i = 0; i < Textobjs.Count; i++) {
			Textobjs [i].SetActive (false);
		}
		for (int i = 0; i < objs.Count; i++) {
			objs [i].SetActive (false);
		}

		List<DataActive.textInfo> textinfo = DataAccessor.instance.activeGetData().getActInitTexts(DataAccessor.instance.activeGetData().actGetActiveInfo(info.activeid).component);
		for (int i = 0; i < textinfo.Count; i++) {
				GameObject textgo;
			// With 2 existing texts and 3 entries, the first 2 are reused and 1 is instantiated.
			// The new one becomes a child and is reused on the next refresh.
			if (i < Textobjs.Count) {
				textgo = Textobjs [i];
			} else {
				textgo = GameObject.Instantiate (textprefab);
			}
			textgo.transform.SetParent (InitComponentParent, false);
			textgo.transform.localScale = Vector3.one;
			textgo.transform.localPosition = textinfo [i].localposition;
			Text text = textgo.GetComponent<Text> ();
			text.fontSize = textinfo [i].textsize;
			text.color = textinfo [i].color;
			text.text = Localization.Get (textinfo [i].textkey, false);
			text.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (textinfo [i].width, textinfo[i].high);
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
			if (textinfo [i].shadow != Color.clear) {
				Shadow shadow = textgo.GetComponent<Shadow> ();
				// A shadow is added only if missing. When an entry's color is clear nothing is
				// changed, so a reused object keeps its earlier effect.
				if (textgo.GetComponent<Shadow> () == null) {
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
			textgo.SetActive (true);
		}
		if(info.method != null){
			List<DataActive.buttonInfo> buttoninfo = DataAccessor.instance.activeGetData().getActInitButtons(DataAccessor.instance.activeGetData().actGetActiveInfo(info.activeid).component);
			for (int i = 0; i < buttoninfo.Count; i++) {
					GameObject buttonobj ;
				if (i < objs.Count) {
					buttonobj = objs [i];
				} else {
					buttonobj = GameObject.Instantiate (btnprefab);
				}
				buttonobj.transform.SetParent (InitComponentParent);
				buttonobj.transform.localScale = Vector3.one;
				buttonobj.transform.localPosition = buttoninfo [i].localposition;
				buttonobj.GetComponent<RectTransform>().sizeDelta = new Vector2 (buttoninfo [i].buttonwidth, buttoninfo [i].buttonhigh);
				Text btntext = buttonobj.GetComponentInChildren<Text> ();
				btntext.color = buttoninfo [i].textcolor;
				// For the "newbag" activity with option "1", every button shows the reward label
				// instead of its configured text.
				if (info.activeid == "newbag" && Player.instance.activeHandle.NewBagOptionInfo == "1") {
					btntext.text = Localization.Get ("ui_activead_btn_getnewbagreward", false);
				} else {
					btntext.text = Localization.Get (buttoninfo [i].buttontextkey, false);
				}
				btntext.fontSize = buttoninfo [i].btntextsize;
				if (buttoninfo [i].shadow != Color.clear) {
					// For buttons, shadow and outline go on the button's child Text, not on the
					// button object.
					Shadow shadow = buttonobj.GetComponentInChildren<Text> ().GetComponent<Shadow> ();
					if (shadow == null) {
						shadow = buttonobj.GetComponentInChildren<Text>().gameObject.AddComponent<Shadow> ();
					}
					shadow.effectColor = buttoninfo [i].shadow;
				}
				if (buttoninfo [i].outline != Color.clear) {
					Outline outline = buttonobj.GetComponentInChildren<Text>().GetComponent<Outline> ();
					if (outline == null) {
						outline = buttonobj.GetComponentInChildren<Text>().gameObject.AddComponent<Outline> ();
					}
					outline.effectColor = buttoninfo [i].outline;
				}
				buttonobj.SetActive(true);
			}
		}	
		curmethod = info.method;
		// StopCoroutine runs before StartCoroutine so only one countdown runs per item. The start
		// is skipped when the object is inactive in the hierarchy, since coroutines cannot run
		// there.
		if (Player.instance.activeHandle.curADEndTimeMap.ContainsKey (curAdActiveNo)) {
			Timepart.SetActive (true);
			StopCoroutine ("timerun");
			if (gameObject.activeInHierarchy) {			
				StartCoroutine ("timerun");
			}
		} else {
			Timepart.SetActive (false);
			StopCoroutine ("timerun");
		}
	}
	IEnumerator timerun(){
		// The remaining time is divided by 1000 and truncated to whole seconds; for example, 90500
		// shows 90 seconds. Once it reaches zero or below, the loop ends and the timer is hidden.
		while (Player.instance.activeHandle.curADEndTimeMap [curAdActiveNo] - Player.instance.plyGetCurSeverTime() > 0) {
			int leftsecond = (int)((Player.instance.activeHandle.curADEndTimeMap [curAdActiveNo] - Player.instance.plyGetCurSeverTime()) / 1000);
			TimeCount.text = HelperUtils.hlpGetCountDownTimeStringDHMS (leftsecond, false);
			yield return new WaitForSeconds (1);
		}
		Timepart.SetActive (false);
			
	}

	/// <summary>
	/// Under ShowADActiveWindow, the callback runs and this item returns to the pool. Under
	/// ShowAllADActiveWindow, only the callback runs. Any other top window does nothing.
	/// </summary>
	public void ActiveGotoBtn(){
		if (curmethod != null) {
			HelperUtils.hlpPlyButtonSound ();
			GameObject go = UIManager.UIMGetCurrentTopUI (true);
			if (go != null && go.name == "ShowADActiveWindow" && curmethod != null) {
				curmethod.Invoke ();
				ObjectCachePool.instance.Store<ShowADActiveIconItemNew> (this, false);
			}
			if (go != null && go.name == "ShowAllADActiveWindow") {
				curmethod.Invoke ();	
			}
		}
	}
}

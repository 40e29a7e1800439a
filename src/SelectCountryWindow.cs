/*
 * Two-level picker that lists areas first and then the countries of a chosen area. open reads the
 * area map from config and subscribes to the country-change event sent by each SelectCountryItem,
 * which SelectCountry handles; close unsubscribes. Picking an area swaps the list to its
 * countries, picking a country closes the window and broadcasts the chosen key, and closeAreaPanel
 * steps back from the country list to the areas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public  class SelectCountryWindow:Window 
{
	private bool canDestroy = true;

	public GameObject[] needjusthidobjs;
	public ItemPanel itemPanel;
	public Text areaTitletx;
	public GameObject DownArrowObj;
	public ScrollRect curscroll;
	private string countryString;
	private string countryType;
	private float contenthigh;
	private float scroolhigh;

	private List<string> areaList = new List<string>();
	private Dictionary<string,List<string>> countryList = new Dictionary<string, List<string>>();

	void Awake(){
		WindowLevel = 15;
	}

	public override void open (IDictionary windowParams)
	{
		base.open(windowParams);
		Messenger.AddListener<string,string> (GameEvents.EVT_CHANGE_COUNTRY.ToString (), SelectCountry);
		this.countryString = windowParams ["country"].ToString ();
		List<Dictionary<string,string>> list = DataAccessor.instance.configGetData ().dtcGetCountry ();
		// Each config dictionary's first key is the area and its value a comma-separated country
		// list, e.g. key A with value x,y gives area A with countries x and y; a repeated area key
		// makes Dictionary.Add throw.
		for (int i = 0; i < list.Count; i++) {
			string[] countryofarea = new string[list[i].Keys.Count];
			list[i].Keys.CopyTo (countryofarea, 0);
			this.areaList.Add (countryofarea [0]);
			
			string [] liststring = list[i][countryofarea [0]].Split (new char[]{ ',' });

			List<string> strings = new List<string> (liststring);
			this.countryList.Add (countryofarea [0], strings);
		}
		// Viewport height kept for ShowDownArrow.
		this.scroolhigh = this.curscroll.GetComponent<RectTransform> ().rect.height;

	}

	public override void OpenAnimationFinished(){
		base.OpenAnimationFinished ();
		// The area list is built only after the open animation ends.
		this.UIrefresh ();
	}

	public override void close (bool playTween)
	{
		base.close(playTween);
		Messenger.RemoveListener<string,string> (GameEvents.EVT_CHANGE_COUNTRY.ToString (), SelectCountry);
	}

	public override void ChangeOpenOtherEqual(GameObject WillOpenObj =null)
	{   
		canDestroy = false;

		this.GetComponent<Animator>().Play(AnimatNameHid);


	}

	/// <summary>
	/// A higher window hides only the listed objects; ChangeShowHigh shows them again.
	/// </summary>
	public override void ChangeOpenOtherHigh(GameObject WillOpenObj =null)
	{
		for (int i = 0; i < needjusthidobjs.Length; i++) {
			needjusthidobjs [i].SetActive (false);
		}
	}

	public override void NochangeOpenOther(GameObject WillOpenObj =null)
	{}

	public override void ChangeShowEqual()
	{
		this.GetComponent<Animator>().Play(AnimatNameIn);
		canDestroy = true;
	}

	public override void ChangeShowHigh()
	{
		for (int i = 0; i < needjusthidobjs.Length; i++) {
			needjusthidobjs [i].SetActive (true);
		}
	}

	public override void noChangeShow()
	{}

	public void UIrefresh(){
		this.areaTitletx.text = Localization.Get ("ui_change_name_title_select_area");
		List<SelectCountryData> list = new List<SelectCountryData> ();
		for (int i = 0; i < this.areaList.Count; i++) {
			SelectCountryData data = new SelectCountryData ("area", this.areaList [i]);
			list.Add (data);

		}
		this.itemPanel.itpRefreshItem (list, "Prefab/UI/Panel/selectCountryItem");
	}

	public void SelectCountry(string type,string countryString){
		// countryType stays "area" while the country list is shown, which closeAreaPanel uses to
		// step back to the areas.
		this.countryString = countryString;
		this.countryType = type;
		switch (type) {
		case "area":
			this.areaTitletx.text = Localization.Get ("ui_change_name_title_select_country");
			List<string> strings = countryList [countryString];
			List<SelectCountryData> data = new List<SelectCountryData> ();
			for (int i = 0; i < strings.Count; i++) {
				SelectCountryData a = new SelectCountryData ("country", strings [i]);
				data.Add (a);
			}
			this.itemPanel.itpRefreshItem (data, "Prefab/UI/Panel/SelectCountryItem");
			break;
		case "country":
			UIManager.UIMCloseWindow (windowName);
			Messenger.Broadcast<string> (GameEvents.EVT_CREATE_CHANGE_COUNTRY.ToString (), this.countryString);

			break;
		default:
			break;
		}

	}
	//是否显示下拉框
	public void ShowDownArrow(){
		this.contenthigh = this.curscroll.content.rect.height;
		// The arrow shows only when the content is taller than the viewport and not scrolled to
		// the bottom, where the vertical position is 0; 0.01 allows a small margin.
		if (Mathf.Abs (this.contenthigh) <= Mathf.Abs (this.scroolhigh)) {
			this.DownArrowObj.SetActive (false);
		} else {
			if(this.curscroll.verticalNormalizedPosition>0.01f){
				this.DownArrowObj.SetActive (true);
			}else{
				this.DownArrowObj.SetActive (false);
			}
		}
	}


	public void closeAreaPanel(){
		if (!string.IsNullOrEmpty (this.countryType) && this.countryType.Equals ("area")) {
			this.UIrefresh ();
			this.countryType = null;
		} else {
			UIManager.UIMCloseWindow (windowName);
		}
	}
}

/*
 * Lets the player edit their nickname and pick a country, then sends both in one request. open
 * subscribes to the nickname-update and country-change events, decides whether the change is free
 * or shows a configured cost, and loads the area-to-country table; close removes the same two
 * listeners. The country picker swaps the main panel for a list: SelectBtn lists areas,
 * SelectCountry either expands an area into its countries or applies the chosen country, and
 * closeAreaPanel steps back or cancels. Update enables confirm only when something changed, and
 * the window closes itself when the nickname update event is broadcast.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChangeNameWindow : Window
{
	public InputField InputObj;
    public GameObject CostPart;
    public GameObject FreePart;
    public Text CostText;
	public GameObject CloseBtn;

	public Text curCountryTx;

	public Image curCountryImg;
                
	public GameObject selectCountryObj;

	public ItemPanel itemPanel;

	public GameObject mainPanelObj;

	public Text areaTitletx;   
        
	public GameObject DownArrowObj;
	public ScrollRect curscroll;
	public GameObject ranBtnObj;
    public GameObject skinBtnObj;
    public Button confirmBtnObj;
	/// <summary>
	/// Captured in open; Update compares the current edits against these to decide whether confirm
	/// is clickable.
	/// </summary>
	private string lastName;
	private string lastCountry;

	private string curName;
	/// <summary>
	/// Country sent by MakeSure; while an area's countries are listed it holds the chosen area name
	/// instead.
	/// </summary>
	private string countryString;
	/// <summary>
	/// Picker step: "area" while an area's countries are listed, null otherwise; closeAreaPanel
	/// reads it to choose between stepping back and cancelling.
	/// </summary>
	private string countryType;
	/// <summary>
	/// Filled in open: area names in table order, and each area's comma-split country list.
	/// </summary>
	private List<string> areaList = new List<string>();
	private Dictionary<string, List<string>> countryList = new Dictionary<string, List<string>>();
	private float contenthigh;
	/// <summary>
	/// Viewport height cached in open and compared with the content height in ShowDownArrow.
	/// </summary>
	private float scroolhigh;
	private bool canDestroy = true;

	public ChangeNameWindow()
	{
	}

	public override void open( IDictionary windowParams = null )
	{
        // close removes both listeners with the same event names and handlers, so the
        // subscriptions last exactly as long as the window is open.
        Messenger.AddListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), closeCurWindow);
        Messenger.AddListener<string, string>(GameEvents.EVT_CHANGE_COUNTRY.ToString(), SelectCountry);

		base.open(windowParams);

		int curTutorialID = TurManger.instance.GetCurTutorialID();
		string curEvent = DataAccessor.instance.tutGetData().getTurName(curTutorialID);
		bool isFirlyName = string.IsNullOrEmpty(Player.instance.user.name);
		// Free when the current tutorial step is the change-name step or the player has no name
		// yet; otherwise the cost text comes from the config entry user.changename.cost.
		if ((!string.IsNullOrEmpty(curEvent) && curEvent.Equals(TUR_KEY.tutorial_changename.ToString())) || isFirlyName)
        {
            FreePart.SetActive(true);
            CostPart.SetActive(false);
        }
        else
        {
            CostText.text = DataAccessor.instance.configGetData().GetConfigInfo("user.changename.cost").configValue;
            CostPart.SetActive(true);
            FreePart.SetActive(false);
        }
	    // With isTur set the player cannot close the window and gets the random-name button
	    // instead.
	    if (isTur)
	    {
	        CloseBtn.SetActive(false);
            ranBtnObj.SetActive(true);
            skinBtnObj.SetActive(false);
        }
	    else
	    {
            CloseBtn.SetActive(true);  
            ranBtnObj.SetActive(false);
            skinBtnObj.SetActive(false);
        }
		// The input, curName and lastName start equal, so confirm starts disabled unless isTur is
		// set.
		InputObj.text = curName = lastName = Player.instance.plyGetName();
		curCountryTx.text = Localization.Get(Player.instance.user.country, false);

        // The flag loads asynchronously; the callback skips the assignment if the window or image
        // has been destroyed meanwhile.
        TankUtils.tkuLoadFlag(Player.instance.user.country, delegate (Sprite arg1) {
            if (this == null || curCountryImg == null)
            {
                return;
            }
            curCountryImg.sprite = arg1;
            curCountryImg.enabled = true;
        });

		countryString = lastCountry = Player.instance.user.country;

		// Each entry is a dictionary whose first key is an area name and whose value is a
		// comma-separated country list; e.g. {"AreaX": "c1,c2"} gives areaList ["AreaX"] and
		// countryList["AreaX"] = ["c1","c2"]. Area names must differ, since Dictionary.Add throws
		// on a repeated key.
		List<Dictionary<string, string>> listcountry = DataAccessor.instance.configGetData().dtcGetCountry();
		for (int i = 0; i < listcountry.Count; i++)
		{
			string[] result = new string[listcountry[i].Keys.Count];
        	listcountry[i].Keys.CopyTo(result, 0);
			areaList.Add(result[0]);
			string[] subresult = listcountry[i][result[0]].Split(',');
			List<string> singleList = new List<string>(subresult);
			countryList.Add(result[0],singleList);
		}

		scroolhigh = curscroll.GetComponent<RectTransform>().rect.height;
    }

	public override void close(bool playTween = true)
	{
        Messenger.RemoveListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), closeCurWindow);
        Messenger.RemoveListener<string, string>(GameEvents.EVT_CHANGE_COUNTRY.ToString(), SelectCountry);
        // The playTween argument is ignored; the window always closes without the tween.
        base.close(playTween: false);
	}

	/// <summary>
	/// Another window opening over this one hides the mask, and the higher case also plays the hide
	/// animation; ChangeShowEqual and ChangeShowHigh restore the mask and replay the intro
	/// animation when this window returns.
	/// </summary>
	public override void ChangeOpenOtherEqual( GameObject WillOpenObj = null )
	{
		canDestroy = false;
		WindowMask.enabled = false;
	}

	public override void ChangeOpenOtherHigh( GameObject WillOpenObj = null )
	{
		canDestroy = false;
		WindowMask.enabled = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	public override void NochangeOpenOther( GameObject WillOpenObj = null )
	{

	}

	public override void ChangeShowEqual()
	{
		canDestroy = true;
		WindowMask.enabled = true;
		GetComponent<Animator>().Play(AnimatNameIn);
	}

	public override void ChangeShowHigh()
	{
		canDestroy = true;
		WindowMask.enabled = true;
		GetComponent<Animator>().Play(AnimatNameIn);
	}

	public override void noChangeShow()
	{

	}

	public override void justHidden( GameObject WillOpenObj = null )
	{

	}

	public override void justShow()
	{

	}

    private void Update()
    {
        if (confirmBtnObj != null)
        {
            // Enabled when the name or country differs from the values at open, or whenever isTur
            // is set. Example: open with country c1, pick c2 and confirm becomes clickable; pick
            // c1 again and it turns off.
            if (!lastName.Equals(curName) || !lastCountry.Equals(countryString))
            {
                confirmBtnObj.interactable = true;
            }
            else if(isTur)
            {
                confirmBtnObj.interactable = true;
            }
            else
            {
                confirmBtnObj.interactable = false;
            }
        }
    }

    public void MakeSure()
    {
        HelperUtils.hlpPlyButtonSound();

        // Sums HelperUtils.IsHanZi over every character and compares the total with the configured
        // nickname limit; e.g. with a limit of 6, a name scoring 7 shows the over-max message
        // instead of sending.
        string nicheng = InputObj.text;
        int nameLimit = DataAccessor.instance.configGetData().dtcGetNickNameLimit();
        int nameChineseCount = 0;
        for (int i = 0; i < nicheng.Length; i++)
        {
            var itemStr = nicheng[i].ToString();
            nameChineseCount += HelperUtils.IsHanZi(itemStr);
        }
        // An empty name sends nothing and shows no message. The window is not closed here;
        // closeCurWindow runs when the nickname update event arrives.
        if (!string.IsNullOrEmpty(nicheng))
        {
            if (nameChineseCount <= nameLimit)
            {
                Player.instance.socHandle.sevChangeNameRequest(InputObj.text, countryString);
            }
            else
            {
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_change_name_word_count_overmax", false), false);
            }
        }
    }

	public void closeCurWindow()
	{
        // With isTur set, reports the next tutorial step as finished and marks the step successful
        // before closing.
        if (isTur)
        {
            Player.instance.roomHandle.sevNewFinishRequest(TurManger.instance.GetCurTutorialID() + 1, 0);
            TurManger.instance.TurSuccess();
        }
		UIManager.UIMCloseWindow(windowName, true);
	}

	public void ReturnBtn()
	{
        HelperUtils.playUISound("ui_close_window");
		UIManager.UIMCloseWindow(windowName);
	}

	public void textChange( string msg )
	{
		// Keeps curName in step with the input field so Update sees the edit.
		curName = msg;
		InputObj.text = curName;
	}

	public void SelectBtn()
	{
		// Swaps the main panel for the picker and lists every area as an "area" item.
		selectCountryObj.SetActive(true);
		mainPanelObj.SetActive(false);
		areaTitletx.text = Localization.Get("ui_change_name_title_select_area", false);
		List<SelectCountryData> slist = new List<SelectCountryData>();
		for(int i = 0; i < areaList.Count; i++)
		{
			SelectCountryData ori = new SelectCountryData("area", areaList[i]);
			slist.Add(ori);
		}
		itemPanel.itpRefreshItem(slist, "Prefab/UI/Panel/selectCountryItem", null, -1, false);
	}

	public void SelectCountry(string type, string countryString)
	{
		this.countryString = countryString;
		countryType = type;
		// Handler for EVT_CHANGE_COUNTRY; type decides whether the string is an area to expand or
		// a country to apply.
		switch(type)
		{
		case "area":
			areaTitletx.text = Localization.Get("ui_change_name_title_select_country", false);
			// Throws KeyNotFoundException if the area is not in the table loaded in open.
			List<string> singleList = countryList[countryString];
			List<SelectCountryData> slist = new List<SelectCountryData>();
			for(int i = 0; i < singleList.Count; i++)
			{
				SelectCountryData ori = new SelectCountryData("country", singleList[i]);
				slist.Add(ori);
			}
			itemPanel.itpRefreshItem(slist, "Prefab/UI/Panel/SelectCountryItem", null, -1, false);
			break;
		case "country":
			selectCountryObj.SetActive(false);
			mainPanelObj.SetActive(true);
			// Clearing countryType makes a later closeAreaPanel cancel rather than step back.
			countryType = null;
			curCountryTx.text = Localization.Get(countryString, false);
			
		    TankUtils.tkuLoadFlag(countryString, delegate (Sprite arg1) {
		        if (this == null || curCountryImg == null)
		        {
		            return;
		        }
		        curCountryImg.sprite = arg1;
		        curCountryImg.enabled = true;
		    });
			break;
		}
	}

	public void ShowDownArrow()
	{
		contenthigh = curscroll.content.rect.height;
		// The arrow shows only when the content is taller than the cached viewport and the list is
		// not scrolled to the bottom (verticalNormalizedPosition near 0). Example: content 800,
		// viewport 500, position 0.4 shows it; position 0.005 hides it.
		if(Mathf.Abs(contenthigh) <= Mathf.Abs(scroolhigh))
		{
			DownArrowObj.SetActive(false);
		}
		else
		{
			if(curscroll.verticalNormalizedPosition > 0.01f)
			{
				DownArrowObj.SetActive(true);
			}
			else
			{
				DownArrowObj.SetActive(false);
			}
		}
	}

	public void closeAreaPanel()
	{
		// From an area's country list this returns to the area list; otherwise it cancels,
		// restoring the player's saved country and the main panel through SelectCountry.
		if(!string.IsNullOrEmpty(countryType) && countryType.Equals("area"))
		{
			SelectBtn();
			countryType = null;
		}
		else 
		{
			selectCountryObj.SetActive(false);
			mainPanelObj.SetActive(true);
			countryType = null;
			countryString = Player.instance.user.country;
			SelectCountry("country", countryString);
		}
	}

	public void RandomName()
	{
		string ranName = DataAccessor.instance.configGetData().dtcGetRandomName();
		// Only the input text is set here; curName changes only through textChange.
		InputObj.text = ranName;
	}

    public void OpenSkinWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("SkinWindow");
    }
}

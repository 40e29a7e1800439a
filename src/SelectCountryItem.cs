/*
 * Pooled list entry for the country picker: itemRefresh takes a SelectCountryData, keeps its type
 * and key and shows the localized key, and Select broadcasts both on the country-change event.
 */
using UnityEngine;
using UnityEngine.UI;


public struct SelectCountryData
{
	public SelectCountryData(string type,string countryString){
		this.type = type;
		this.countryString = countryString;
	}
	public  string type;
	public string countryString;
}

public class SelectCountryItem : ObjectCache, IPanelItem
{
	public Text contentTx;
	public Image selectbgImg;
	private string countryString;
	private string countryType;

	public override void objEnable(){
		base.objEnable ();
		// Resets the scale each time the pooled object is reused.
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot) {
		base.objDisable (poolroot);

	}

	public void itemRefresh(object value){
		SelectCountryData countryData = (SelectCountryData)value;
		this.countryType = countryData.type;
		this.countryString = countryData.countryString;
		this.contentTx.text = Localization.Get (countryData.countryString);
	}

	public void Select(){
		Messenger.Broadcast<string, string> (GameEvents.EVT_CHANGE_COUNTRY.ToString(), this.countryType, this.countryString,false);
	}


}

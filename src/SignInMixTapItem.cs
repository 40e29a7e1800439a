/*
 * One tab in the sign-in tab panel, bound to a TapItemInfo. Selecting it takes a pooled
 * WindowCache for its content and broadcasts its id. Every enabled tab hears that broadcast and
 * records the id, and any tab whose id differs returns its content to the pool. The content window
 * gets this tab's parameter and SetNotice, so it can switch the tab's notice marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignInMixTapItem : ObjectCache ,IPanelItem{

	public Text taptext;

	public Image tapicon;

	public Sprite iconon;
	public Sprite iconoff;

	public GameObject noticeobj;

	TapItemInfo curinfo;

	[HideInInspector]
	public string curid;

	string lastselectid;

	WindowCache _window;

	public   override void objInit (string key)
	{
		base.objInit (key);
		// Subscribing here as well as in objEnable makes a newly created item listen for
		// selections.
		objEnable ();
	}
	
	public   override void objEnable ()
	{
		Messenger.AddListener<string>(GameEvents.EVT_SELECT_SIGNIN_TAP.ToString(),MesRefreshSelect);
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}
	
	public   override void objDisable (Transform poolroot)
	{
		lastselectid = null;
		curid = null;
		noticeobj.SetActive (false);
		Messenger.RemoveListener<string>(GameEvents.EVT_SELECT_SIGNIN_TAP.ToString(),MesRefreshSelect);
		base.objDisable (poolroot);
	}

	public void itemRefresh (object value)
	{
		curinfo = (TapItemInfo)value;
		curid = curinfo.tapid;
		taptext.text = Localization.Get (curinfo.textkey,false);
		noticeobj.SetActive (curinfo.noticestate);
	}

	/// <summary>
	/// 控制显示切换
	/// </summary>
	void MesRefreshSelect(string curselectid){
		lastselectid = curselectid;
		if (!curselectid.Equals (curinfo.tapid)) {
			UnSelectTap();
		}
	}

	public void SelectTap(){
		tapicon.sprite = iconon;
		taptext.color = Color.black;
		// After the broadcast, this tab's own lastselectid equals its id, so selecting it again
		// only refreshes the existing content instead of taking another window from the pool.
		if (!curid.Equals (lastselectid)) {
			_window=ObjectCachePool.instance.ocpNew<WindowCache>(curinfo.tapid,curinfo.windowobj,curinfo.parenttrans,Vector3.zero);
			Messenger.Broadcast<string>(GameEvents.EVT_SELECT_SIGNIN_TAP.ToString(),curinfo.tapid);
		}
		if(_window != null)
			_window.uiRefresh(curinfo.parameter,SetNotice);
	}

	public void UnSelectTap(){
		tapicon.sprite = iconoff;
		taptext.color = Color.white;

		// _window is set to null after it is stored, so the window goes back to the pool only once.
		if(_window != null) {
			ObjectCachePool.instance.Store<WindowCache>(_window);
			_window = null;
		}
	}

	public void PlyBtnSound () {
		HelperUtils.hlpPlyButtonSound();
	}

	void SetNotice(bool ison){
		noticeobj.SetActive (ison);
	}
}

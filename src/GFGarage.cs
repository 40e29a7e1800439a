/*
 * Frame for the garage. gfLoad clears the battle flags, turns off focusHoldAllBundles, requests
 * the room type list, subscribes to player-data updates, picks the bundle variant from the quality
 * setting and shows the loading panel without progress. gfReady enters the garage, and each
 * player-data update reparents the avatar under TankRoot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GFGarage : IGameFrame {

	public void gfLoad()
	{

		RoomCaster.isRebackRoom = false;
		GameRoom.instance.isTutorialBattle = false;
		AssetBundleManager.focusHoldAllBundles = false;
		Player.instance.roomHandle.sevRoomTypeListRequest ();
		
		Messenger.AddListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(),msgPlayerReady);
		if (SettingUtil.GetQualityLow ()) {
			AssetBundleManager.m_Variants = "sd";
		} else {
			AssetBundleManager.m_Variants = "hd";
		}
		
		UIManager.UIMShowLoading("LoadLevelPanel",new System.Collections.Generic.Dictionary<string, string>(){{"showProcess",bool.FalseString},{"sceneId","garage_01"}});
	}
	
	public void gfUnload()
	{
		Messenger.RemoveListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(),msgPlayerReady);
	}
	
	public IEnumerator gfPreload(Callback<float> loadProcess)
	{
		float progress = 0f;
		TankUtils.tkuPreloadGarageObjects(delegate(float arg1) {
			if(arg1 > progress){
				progress = arg1;
			}
		});
		// Adds 0.01 per frame, reaching 1 within 100 frames.
		while (progress < 1f) {
				progress += 0.01f;
			loadProcess (progress);
			yield return null;
		}
		loadProcess (1f);
	}
	
	public void OnLevelWasLoaded(string levelName)
	{
		// Neither level needs handling here.
		switch (levelName) {
		case "garage_01":
			break;
		case "LoadLevel":
			break;
		}
	}
	
	public void gfReady()
	{
		Player.instance.plyEnterGarage ();
	}
	
	private void msgPlayerReady()
	{
		GameObject tankRoot = GameObject.Find("TankRoot");
		if(tankRoot != null) {
			
			Transform asearchTrans = Player.instance.avatar.transform;
			// worldPositionStays false keeps the avatar's local pose under the new parent.
			asearchTrans.SetParent(tankRoot.transform,false);
		}
	}
}

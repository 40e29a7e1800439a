/*
 * Team-flag battle frame that implements IGameFrame directly. Preload reports half of the asset
 * progress, then keeps reporting while it waits for the room server. Once the scene level loads,
 * it adds SceneBattle, reads both flag positions and reports the local player ready.
 */
using UnityEngine;
using System.Collections;

public class GFBattleTeamFlag : IGameFrame {
	AssetBundle curSceneBundle_ = null;

	public GFBattleTeamFlag ()
	{
	}
	
	public void gfLoad()
	{
		AssetBundleManager.focusHoldAllBundles = true;
		AssetBundleManager.m_Variants = "sd";
		
		UIManager.UIMShowLoading("LoadLevelPanel",new System.Collections.Generic.Dictionary<string, string>(){{"showProcess",bool.TrueString},{"sceneId",Player.instance.roomHandle.sceneId}});
	}
	
	public void gfUnload()
	{
	}
	
	public void gfReady()
	{
	}
	
	public IEnumerator gfPreload(Callback<float> loadProcess)
	{
		float progress = 0f;
		TankUtils.tkuPreloadObjects(delegate(float arg1) {
			if(arg1 > progress) {
				progress = arg1;
			}
		});
		while (progress < 1f) {
			// Adds 0.002 per frame on top of preload, so from 0 it takes at most 500 frames, and
			// the report tops out near 0.5.
			progress += 0.002f;
			loadProcess (progress * 0.5f);
			yield return null;
		}
		while (!GameNet.instance.isRoomServerConnect()) {
			progress += 0.01f;
			// Reported unscaled here, growing by 0.01 every 0.2 s until connected.
			loadProcess (progress);
			yield return new WaitForSeconds(0.2f);
		}
		loadProcess (1f);
	}
	
	public void OnLevelWasLoaded(string levelName)
	{
		if (levelName.Equals (DataAccessor.instance.sceGetData ().dtsGetAsset (Player.instance.roomHandle.sceneId))) {
			GameObject scene = new GameObject("SceneBattle");
			scene.AddComponent<SceneBattle>();

			Vector3 flagRed = DataAccessor.instance.sceGetData().dtsGetRedFlag(Player.instance.roomHandle.sceneId);
			Vector3 flagBlue = DataAccessor.instance.sceGetData().dtsGetBlueFlag(Player.instance.roomHandle.sceneId);

			Player.instance.roomHandle.rmLocalReadyInRoom();
		}
	}
}

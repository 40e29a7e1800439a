/*
 * Coin-mode battle frame: gfLoad holds all bundles and shows the loading panel with progress, and
 * OnLevelWasLoaded repeats the base scene setup without its debug log.
 */
using UnityEngine;
using System.Collections.Generic;

public class GFBattleCoin : BattleGameFrame {
	AssetBundle curSceneBundle_ = null;

	public GFBattleCoin ()
	{
	}
	
	public override void gfLoad()
	{
		AssetBundleManager.focusHoldAllBundles = true;
		UIManager.UIMShowLoading("LoadLevelPanel",new Dictionary<string,string>(){{"showProcess",bool.TrueString},{"sceneId",Player.instance.roomHandle.sceneId}});
	}
	
	public override void gfUnload()
	{
	}
	
	public override void OnLevelWasLoaded(string levelName)
	{
		// Only the room scene's own level triggers the setup.
		if (levelName.Equals (DataAccessor.instance.sceGetData ().dtsGetAsset (Player.instance.roomHandle.sceneId))) {
			GameObject scene = new GameObject("SceneBattle");
			scene.AddComponent<SceneBattle>();

			Player.instance.roomHandle.rmLocalReadyInRoom();
		}
	}
}

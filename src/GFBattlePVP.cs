/*
 * PVP battle frame: gfLoad resets its progress, shows the loading panel and subscribes to the
 * room-init event, whose handler sets progress to 1; gfUnload unsubscribes and resets it.
 */
using UnityEngine;

public class GFBattlePVP : BattleGameFrame {
	AssetBundle curSceneBundle_ = null;
	float progress = 0f;
	public GFBattlePVP ()
	{
	}
	
	public override void gfLoad()
	{
		progress = 0f;
		AssetBundleManager.focusHoldAllBundles = true;
		AssetBundleManager.m_Variants = "sd";
		
		UIManager.UIMShowLoading("LoadLevelPanel",new System.Collections.Generic.Dictionary<string, string>(){{"showProcess",bool.TrueString},{"sceneId",Player.instance.roomHandle.sceneId}});
		// Paired with the RemoveListener in gfUnload.
		Messenger.AddListener(GameEvents.EVT_ROOM_INIT_FINISHED.ToString(),msgRoomInitFinished);
	}
	
	public override void gfUnload()
	{
		progress = 0f;
		Messenger.RemoveListener(GameEvents.EVT_ROOM_INIT_FINISHED.ToString(),msgRoomInitFinished);
	}

	private void msgRoomInitFinished()
	{
		progress = 1f;
	}
}

/*
 * Free-mode battle frame whose only own step is gfLoad, which holds all bundles and selects the sd
 * variant before showing the loading panel.
 */
using UnityEngine;

public class GFBattleFree : BattleGameFrame {
	AssetBundle curSceneBundle_ = null;

	public GFBattleFree ()
	{
	}
	
	public override void gfLoad()
	{
		AssetBundleManager.focusHoldAllBundles = true;
		AssetBundleManager.m_Variants = "sd";
		
		UIManager.UIMShowLoading("LoadLevelPanel",new System.Collections.Generic.Dictionary<string, string>(){{"showProcess",bool.TrueString},{"sceneId",Player.instance.roomHandle.sceneId}});
	}
	
	public override void gfUnload()
	{
	}
}

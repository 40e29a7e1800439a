/*
 * Battle frame whose only own step is gfLoad: hold all bundles, select the sd variant and show the
 * loading panel.
 */
using UnityEngine;

public class GFBattleTeamFree : BattleGameFrame {
	public GFBattleTeamFree ()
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

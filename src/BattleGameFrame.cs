/*
 * Base battle frame whose load, unload and ready hooks do nothing, so subclasses fill them in. Its
 * preload coroutine folds three waits into one progress value: asset preloading maps onto 0 to
 * 0.2, waiting for the room server creeps toward 0.7, and waiting to be in the room creeps toward
 * 0.9, before 1 is reported. Once the battle level loads, it adds SceneBattle and reports the
 * local player ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class BattleGameFrame : BaseGameFrame {

	public BattleGameFrame ()
	{
	}

	public override void gfLoad()
	{
	}

	public override void gfUnload()
	{
	}

	public override void gfReady()
	{
	}

	public override IEnumerator gfPreload(Callback<float> loadProcess)
	{
		float progress = 0f;
		WaitForSeconds wait02s = new WaitForSeconds(0.2f);
		TankUtils.tkuPreloadObjects(delegate(float arg1) {
			
			if(arg1 > progress){
				progress = arg1 * 0.2f;
				if(loadProcess != null)
					loadProcess(progress);
			}
		});
		while(!GameNet.instance.isRoomServerConnect())
		{
			// Adds 0.004 every 0.2 s, about 0.02 per second, so climbing from 0.2 to the 0.7 cap
			// takes about 25 s.
			progress += 0.004f;
			progress = Mathf.Min(0.7f, progress);
			if(loadProcess != null)
				loadProcess(progress);
			yield return wait02s;
		}
		if(loadProcess != null)
			loadProcess(0.7f);
		while(Player.instance.roomHandle != null && !Player.instance.roomHandle.isInRoom()){
			progress += 0.003f;
			progress = Mathf.Min(0.9f, progress);
			if(loadProcess != null)
				loadProcess(progress);
			yield return wait02s;			
		}
		if(loadProcess != null)
			loadProcess(0.9f);
		if(loadProcess != null)
			loadProcess(1f);
	}

	public override void OnLevelWasLoaded(string levelName)
	{
		Debug.Log ("OnLevelWasLoaded: "+levelName+" Player.instance.roomHandle.sceneId: "+Player.instance.roomHandle.sceneId);
		// Only the level whose name matches the room scene's asset gets the battle setup.
		if (levelName.Equals (DataAccessor.instance.sceGetData ().dtsGetAsset (Player.instance.roomHandle.sceneId))) {
			GameObject scene = new GameObject("SceneBattle");
			scene.AddComponent<SceneBattle>();
			
			Player.instance.roomHandle.rmLocalReadyInRoom();
		}
	}

}

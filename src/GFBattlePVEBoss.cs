/*
 * Boss-battle frame that implements IGameFrame directly. gfLoad subscribes three Messenger
 * handlers, and gfUnload removes them. Damage updates add to _dpsDic per source id, kill messages
 * set the boss-death flag, and a boss entering battle seeds damage from its list. getDPSDic and
 * BossIsDead expose these results, and preload tracks only asset preloading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Plain holder pairing a tank id with a damage value and a kill count.
/// </summary>
public class DPSbeKilled{
	public long tankid;
	public int dps;
	public int bekilledCount;
	public DPSbeKilled(long tankid, int dps, int bekilledCount){
		this.tankid = tankid;
		this.dps = dps;
		this.bekilledCount = bekilledCount;
	}
}
public class GFBattlePVEBoss : IGameFrame {
	
	AssetBundle curSceneBundle_ = null;
	/// <summary>
	/// Maps a source id to its total recorded damage.
	/// </summary>
	private Dictionary<long, int> _dpsDic = new Dictionary<long, int>();
	private bool deadBoss = false;

	public GFBattlePVEBoss ()
	{	
	}
	
	public void gfLoad()
	{
		AssetBundleManager.focusHoldAllBundles = true;
		AssetBundleManager.m_Variants = "sd";
		
		Messenger.AddListener<long,long,int,int,bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),recordDPS);

		Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),chkBossIsDead);

		Messenger.AddListener<com.yd.server.app.crazytank.protocol.RoomBuilding,string[]>(GameEvents.EVT_BATTLE_BUILDING_ENTER.ToString(),msgBossEnterBattle);
		
		UIManager.UIMShowLoading("LoadLevelPanel",new System.Collections.Generic.Dictionary<string, string>(){{"showProcess",bool.TrueString},{"sceneId",Player.instance.roomHandle.sceneId}});

		
	}
	
	public void gfUnload()
	{	

		Messenger.RemoveListener<long,long,int,int,bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),recordDPS);
		Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),chkBossIsDead);
		Messenger.RemoveListener<com.yd.server.app.crazytank.protocol.RoomBuilding,string[]>(GameEvents.EVT_BATTLE_BUILDING_ENTER.ToString(),msgBossEnterBattle);

		_dpsDic.Clear();
	}
	
	public IEnumerator gfPreload(Callback<float> loadProcess)
	{
		float progress = 0f;
		TankUtils.tkuPreloadObjects(delegate(float arg1) {
			if(arg1 > progress){
				progress = arg1;
			}
		});
		// Each frame adds 0.01 on top of the preload's reported value, so from 0 the bar reaches 1
		// within 100 frames even if preloading is slower.
		while (progress < 1f) {
				progress += 0.01f;
			loadProcess (progress);
			yield return null;
		}
		loadProcess (1f);
	}

	private void msgBossEnterBattle(com.yd.server.app.crazytank.protocol.RoomBuilding rmBoss,string[] damageList)
	{
		for (int i = 0; i < damageList.Length; i++) {

			// Each entry is a source id and a damage value joined by an underscore: 12_300 adds
			// 300 for id 12, and a malformed entry makes Parse throw.
			string[] dmg = damageList[i].Split('_');
			recordDPS(0,long.Parse(dmg[0]),int.Parse(dmg[1]),0,false);
		}
	}
	
	public void gfReady()
	{
	}
	
	public void OnLevelWasLoaded(string levelName)
	{
		if (levelName.Equals (DataAccessor.instance.sceGetData ().dtsGetAsset (Player.instance.roomHandle.sceneId))) {
			GameObject scene = new GameObject("SceneBattle");
			scene.AddComponent<SceneBattle>();
			Player.instance.roomHandle.rmLocalReadyInRoom();
		}
	}

	/// <summary>
	/// Records the PVE boss battle hurt value. 
	/// </summary>
	/// <param name="tankid">Tankid.</param>
	/// <param name="sourceId">Source identifier.</param>
	/// <param name="damage">Damage.</param>
	/// <param name="targetcurhp">targetcurhp.</param>
	/// <param name="critical">If set to <c>true</c> critical.</param>
	public void recordDPS(long tankid,long sourceId,int damage,int targetcurhp,bool critical){
		
		// Rebuilt on every call from the room's current list.
		List<RoomUser> topIds = Player.instance.roomHandle.RumGetPopUser();
		List<long> popIds = new List<long>();
		for (int i = 0; i < topIds.Count; i++) {
			popIds.Add(topIds[i].id);
		}
		// Damage is kept only when sourceId belongs to that list; other sources are dropped.
		for(int i = 0; i < popIds.Count; i++){
			if(sourceId == popIds[i]){
				if(_dpsDic.ContainsKey(sourceId)){
					_dpsDic[sourceId] += damage;
				}else{
					_dpsDic.Add(sourceId,damage);
				}
			}
		}
	}

	public Dictionary<long, int> getDPSDic(){
		// Returns the live dictionary, which gfUnload clears.
		return _dpsDic;
	}

	public bool BossIsDead(){
		return deadBoss;
	}

	public void chkBossIsDead(RMKillMsg ms)
	{
		Entity entity_ = EntityManager.instance.getEntity(ms.killedId);
		string type = entity_.chrGetType();
		// Only the latest kill counts: an npc kill sets the flag and any other kill clears it.
		if(type == "npc"){
			deadBoss = true;
		}else{
			deadBoss = false;
		}
	}
}

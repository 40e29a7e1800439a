/*
 * Drives the battle scene. Start subscribes to battle messages, which OnDestroy removes again,
 * then either re-sends the room-in request or runs a coroutine that connects, enters the room,
 * waits for the start and schedules result polling. Message handlers create tank, boss and
 * building entities through EntityManager, spawn pooled pickup triggers, and replay other
 * entities' fire. After the first player-data update they also mark the player ready and open the
 * battle panel.
 */
using UnityEngine;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using LostPolygon.SwiftShadows;

public class SceneBattle : MonoBehaviour {
	private Dictionary<long, TankAvatar> tankMaps_ = new Dictionary<long, TankAvatar>();
    public static Transform redFlagObj;
    public static Transform blueFlagObj;
    /// <summary>
    /// Makes msgPlayerPdFinished's ready-and-open sequence run once per scene instance.
    /// </summary>
    private bool isInit_ = false;
    /// <summary>
    /// Time.time after which onBattleFinishedRequest gives up asking for the result; it stays zero
    /// until the coroutine sets it.
    /// </summary>
    private float curAttemptFinishedTime = 0f;
    /// <summary>
    /// Bullet id awaited by msgTankFire; a matching own temporary-equip bullet clears it.
    /// </summary>
    private string m_WaitWeaponCDBulletId = string.Empty;
    void Awake() {
	}
	
	// Use this for initialization
	void Start () {
		Messenger.AddListener<RoomTank, long>(GameEvents.EVT_BATTLE_ENTER.ToString(), msgTankEnterBattle);
        Messenger.AddListener<RoomTank, long>(GameEvents.EVT_BATTLE_CREAT_FRONT_TANK.ToString(), msgTankEnterBattle);
		Messenger.AddListener<RoomBuilding, string[]>(GameEvents.EVT_BATTLE_BUILDING_ENTER.ToString(), msgBuildingEnterBattle);
		Messenger.AddListener<long>(GameEvents.EVT_BATTLE_LEAVE.ToString(), msgTankLeaveBattle);
		Messenger.AddListener<long, List<RoomBullet>, string>(GameEvents.EVT_BATTLE_FIRE.ToString(), msgTankFire);
		Messenger.AddListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamagePopup);
		Messenger.AddListener(GameEvents.EVT_BATTLE_CLEAN.ToString(),msgBattleClean);
		Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
		Messenger.AddListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), msgPlayerPdFinished);
		Messenger.AddListener<RoomTrigger>(GameEvents.EVT_BATTLE_TRIGGER_ADD.ToString(), msgTriggerAdd);
        Messenger.AddListener<string>(GameEvents.EVT_BATTLE_WAIT_WEAPON_CD.ToString(), msgWaitWeaponCD);

		if(null != Camera.main)
		{
			var shadowsCameraEvents = Camera.main.GetComponent<ShadowsCameraEvents>(); 
			if(null == shadowsCameraEvents)
			{
				Camera.main.gameObject.AddComponent<ShadowsCameraEvents>();
			}
		}

        // With userOfflineSend set, only the room-in request goes out, skipping the coroutine and
        // with it the scheduling of onBattleFinishedRequest.
        if (GameNet.instance.userOfflineSend)
        {
            Player.instance.roomHandle.sevRoomInRequest();
        }
        else
        {
            StartCoroutine(ConnectToRoomServer());
        }
    }
    /// <summary>
    /// Polls once a second in three phases: wait up to 20 s for the connection, send room-in
    /// requests until isInRoom, then wait for isStart and schedule result polling. A timeout in
    /// either of the first two phases shows the reconnect window instead.
    /// </summary>
    System.Collections.IEnumerator ConnectToRoomServer()
    {
        if (Player.instance.roomHandle == null)
            yield break;

        Messenger.Broadcast<string, bool>(GameEvents.EVT_BATTLE_BUILDING_INIT.ToString(), "ui_load_entering_room", true);
        GameNet.instance.ConnectToRoomServer();
        WaitForSeconds wait1s = new WaitForSeconds(1);
        bool isTimeout = false;
        float timeout = Time.time + 20f;
        //等待链接
        while (true)
        {
            // Once the 20 s are over, isTimeout is set even if the connection came up in that same
            // frame.
            if (Time.time < timeout)
            {
                if (!GameNet.instance.isRoomServerConnect())
                {
                    yield return wait1s;
                    continue;
                }
            }
            else
            {
                isTimeout = true;
            }
            break;
        }
        // Zero lets the first request go out at once; after that, requests are spaced at least 5 s
        // apart while the loop checks every second.
        float nextRoomInRequest = 0;
        //发送进入房间请求
        while (!isTimeout)
        {
            // A roomInTimeout of 0 means no deadline, so requests continue until isInRoom. The
            // loop is skipped entirely if the connect phase timed out.
            if (Player.instance.roomHandle.roomInTimeout == 0 ||
                Time.time < Player.instance.roomHandle.roomInTimeout)
            {
                if (!Player.instance.roomHandle.isInRoom())
                {
                    if (Time.time > nextRoomInRequest)
                    {
                        nextRoomInRequest = Time.time + 5f;
                        Player.instance.roomHandle.sevRoomInRequest();
                    }
                    yield return wait1s;
                    continue;
                }
            }
            else
            {
                isTimeout = true;
            }
            break;
        }
        if (isTimeout)
        {
            UIManager.UIMShowReconnectWindow(4);
        }
        else
        {
            while (!Player.instance.roomHandle.isStart)
            {
                yield return wait1s;
            }
            // Remaining time is end minus current server room time, divided by 1000. E.g. 180000
            // and 60000 give 120, so the first result request fires 125 s from now, and with
            // addtime 10000 the give-up deadline is 120 + 10 + 30 = 160 s ahead.
            float battleFinishedTime = (Player.instance.roomHandle.roomEndTime - Player.instance.roomHandle.rmGetCurSevRmTime())/1000  ;
            ConfigInfo mInfo = DataAccessor.instance.configGetData().GetConfigInfo("legion.battle.addtime");
            curAttemptFinishedTime = Time.time + battleFinishedTime + HelperUtils.hlpObjectToFloat(mInfo.configValue) / 1000f + 30f;
            Invoke("onBattleFinishedRequest", battleFinishedTime + 5f);
        }
    }
    /// <summary>
    /// Reschedules itself every 5 s while sevRoomOverResultRequest returns true; once the deadline
    /// passes it sends the player back with gobackGarageFocus instead.
    /// </summary>
    void onBattleFinishedRequest()
    {
        if (Player.instance.roomHandle == null)
            return;

        if (Time.time >= curAttemptFinishedTime)
        {
            //这种情况下会强制回出战界面
            Player.instance.roomHandle.gobackGarageFocus();
        }
        else if (Player.instance.roomHandle.sevRoomOverResultRequest())
        {
            Invoke("onBattleFinishedRequest", 5f);
        }
    }
    /// <summary>
    /// Each removal must match Start's type arguments exactly, or that handler stays registered
    /// after destruction.
    /// </summary>
    void OnDestroy()
	{
		Messenger.RemoveListener<RoomTank, long>(GameEvents.EVT_BATTLE_ENTER.ToString(), msgTankEnterBattle);
        Messenger.RemoveListener<RoomTank, long>(GameEvents.EVT_BATTLE_CREAT_FRONT_TANK.ToString(), msgTankEnterBattle);
        Messenger.RemoveListener<RoomBuilding, string[]>(GameEvents.EVT_BATTLE_BUILDING_ENTER.ToString(), msgBuildingEnterBattle);      
		Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_LEAVE.ToString(), msgTankLeaveBattle);
		Messenger.RemoveListener<long, List<RoomBullet>, string>(GameEvents.EVT_BATTLE_FIRE.ToString(), msgTankFire);
		Messenger.RemoveListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamagePopup);
		Messenger.RemoveListener(GameEvents.EVT_BATTLE_CLEAN.ToString(),msgBattleClean);
		Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
		Messenger.RemoveListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), msgPlayerPdFinished);
		Messenger.RemoveListener<RoomTrigger>(GameEvents.EVT_BATTLE_TRIGGER_ADD.ToString(), msgTriggerAdd);
        Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_WAIT_WEAPON_CD.ToString(), msgWaitWeaponCD);
	}
	
	void Update () {

	}
	
	/// <summary>
	/// Consumable and collectible items load their own model path; any other item type uses the
	/// configured generic trigger model.
	/// </summary>
	void msgTriggerAdd(RoomTrigger rmTrigger) {
		string itemType = HelperUtils.hlpGetItemType( rmTrigger.itemno);
		
		string modelName = string.Empty;
		string audioName = string.Empty;
		
		if (itemType == "itm_type_in_consume") {
			modelName = DataAccessor.instance.itmGetData().datGetModelPath(rmTrigger.itemno);
			audioName = modelName;
		} else if (itemType == "itm_type_collect") {
			modelName = DataAccessor.instance.collectGetData().datGetModelPath(rmTrigger.itemno);
			audioName = modelName;
		} else {
			modelName = DataAccessor.instance.configGetData().dtcGetTriggerModel();
		}
		
		TankLoader.instance.Load<GameObject>(modelName, modelName, delegate(bool success, string arg1, GameObject triggerPrefab) {
            Logger.Log(string.Format( "success = {0} triggerPrefab = {1}" ,success, triggerPrefab),"red");
			// The load finishes later, so the callback stops if this object was destroyed
			// meanwhile or no prefab arrived.
			if (null == this || null == triggerPrefab)
				return;
			
			if(!success)
				return;

			SceneTrigger pTrigger = ObjectCachePool.instance.ocpNew<SceneTrigger>(triggerPrefab.name, triggerPrefab, null, HelperUtils.hlpRoomV3ToV3(rmTrigger.position));
			
			if (null != pTrigger) {
				// A minimap marker is added for equipment in a held-item-list trigger, or for any
				// item the config marks as a gameplay pickup.
				bool attachToMinimap = (ClientConfig.ITM_TYPE_EQUIPS.Contains( itemType) && rmTrigger.type == (int)ClientConfig.RoomTriggerType.stHoldItemList) || 
										DataAccessor.instance.configGetData().dtcIsGamePlayPickItem(rmTrigger.itemno);
				
				pTrigger.triggerInit(attachToMinimap, rmTrigger.id, rmTrigger.itemno);
			}
		});
	}

    private void msgPlayerPdFinished()
    {
        if (!isInit_)
        {
            isInit_ = true;
            Player.instance.roomHandle.rmPlayerReady();

            if (LuaFramework.LuaHelper.IsOpenCstoLua("showLuaBattlePanel"))
            {
                LuaFramework.Util.CallMethodP("LuaUIManager.OpenPanel", "BattlePanel_Free", (Callback)null, (Callback)null, (Callback)null, 
                    (Callback)null, (Callback)null);
            }
            else
            {
                UIManager.UIMShowPanel("BattlePVPPanel");
            }

            new Timer(200, delegate ()
                {
                    // Checked again because the Timer callback runs later than the ready call.
                    if (Player.instance.roomHandle != null)
                    {
                        Player.instance.roomHandle.sevRoomInFinishedRequest();
                    }

                    Messenger.Broadcast(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), false);

                    return true;
                }
            );
        }
    }
    void msgBattleOver(long mvp) {
        CancelInvoke("onBattleFinishedRequest");
        if (null != CameraSmoothFollow.instance)
        {
            CameraSmoothFollow.instance.onClean();
        }
    }
	
	/// <summary>
	/// The audio manager is released before admInit so that it starts again empty.
	/// </summary>
	void msgBattleClean() {
        AudioManager.instance.release();
        AudioManager.instance.admInit();
        EntityManager.instance.release();
    }
	
	void msgDamagePopup(long targetEntityGUID, long sourceId, int damage, int curHp, bool critical) {
		
	}

    private void msgWaitWeaponCD(string waitWeaponCDBulletId)
    {
        m_WaitWeaponCDBulletId = waitWeaponCDBulletId;
    }
	
	/// <summary>
	/// Own shots are not replayed; they only end a pending weapon-CD wait. NPCs and tanks that this
	/// client controls are skipped as well, and every other firing entity replays the bullets
	/// through IFire.
	/// </summary>
	void msgTankFire(long sourceId, List<RoomBullet> rmBullets, string spellId) {
		Entity pSource = EntityManager.instance.getEntity(sourceId);
		
		if (null != pSource && Player.instance.user != null) {
            if (sourceId == Player.instance.user.id)
            {
                for (int i = 0; i < rmBullets.Count; i++)
                {
                    if (!string.IsNullOrEmpty(rmBullets[i].equipno) && HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(rmBullets[i].equipno)))
                    {
                        if (rmBullets[i].id == m_WaitWeaponCDBulletId)
                        {
                            m_WaitWeaponCDBulletId = string.Empty;
                            Messenger.Broadcast<bool>(GameEvents.EVT_WEAPON_CD.ToString(), false);
                            break;
                        }
                    }
                }
                return;
			}
			switch(pSource.chrGetType()) {
				case "npc": {
					RoomBuilding rmBuilding;
					
					// A building with no room record, or one controlled by someone else, falls
					// through and is replayed.
					if (Player.instance.roomHandle.building.TryGetValue(sourceId, out rmBuilding)) {
						if (null != rmBuilding && rmBuilding.controlby == Player.instance.user.id) {
							return;	
						}
					}
				}
				break;
				
				case "tank": 
				case "aitank": {
					RoomUser rmUser = Player.instance.roomHandle.rmGetMember(sourceId);
					
					if (rmUser.controlby == Player.instance.user.id) {
						return;	
					}
				}
				break;
			}
			
			IFire pFire = pSource as IFire;
			pFire.iFireTarget(rmBullets, spellId);
		}
	}

	/// <summary>
	/// Every non-player tank is initialised inside the creation callback from the room handle's
	/// record for its id, so that record must already exist.
	/// </summary>
	void msgTankEnterBattle(RoomTank rmTank, long controlBy) {
		
        if (rmTank.id == Player.instance.user.id) {
            Player.instance.plyEnterBattle(rmTank);
        } else {
			// A positive controlBy marks an AI tank; the Lua or C# AI is chosen by config, and AI
			// is active only when this client is the controller.
			if (controlBy > 0) {
				System.Type tankType = LuaFramework.Util.CallMethodPRet<bool>("LuaConfig.GetConfigStatus", "useLuaAI") ? typeof(LuaTankAvatar) : typeof(AITankPlayer);

				EntityManager.instance.createEntitySync(null, tankType, delegate(Entity arg1) {
					arg1.name = string.Format("AITankPlayer_{0}", rmTank.id);

					TankAvatar pAvatar = arg1 as TankAvatar;
					pAvatar.onInit(Player.instance.roomHandle.tanks[rmTank.id]);
					if (controlBy == Player.instance.user.id) {
						pAvatar.activeAI(false);
					}
				});
			}
			else {
				EntityManager.instance.createEntitySync(null, typeof(TankAvatar), delegate(Entity arg1) {
					arg1.name = string.Format("TankAvatar_{0}", rmTank.id);
					
					TankAvatar pAvatar = arg1 as TankAvatar;
					pAvatar.onInit(Player.instance.roomHandle.tanks[rmTank.id]);
				});
			}
        }
	}
	
	void msgTankLeaveBattle(long uId) {
		if (uId == Player.instance.user.id) {
			
		}
	}
	
	/// <summary>
	/// Bosses get an NPCBoss with no prefab, buildings get an NPCBuilding built on the prefab
	/// registered for buildingid, and other NPC types create nothing.
	/// </summary>
	void msgBuildingEnterBattle(RoomBuilding rmBuilding, string[] damageList) {
		NpcInfo.NpcType pType = DataAccessor.instance.npcGetData().npcGet(rmBuilding.buildingno).getType();
		
		switch(pType) {
			case NpcInfo.NpcType.NT_BOSS: {
				EntityManager.instance.createEntitySync(null, typeof(NPCBoss), delegate(Entity arg1) {
					arg1.name = string.Format("NPCBoss_{0}", rmBuilding.id);
					NPCBoss pBoss = arg1 as NPCBoss;
					pBoss.onInit(Player.instance.roomHandle.building[rmBuilding.id]);
				});
			}
			break;
			
			case NpcInfo.NpcType.NT_BUILDING: {
				GameObject pModelPrefab = BuildingRegister.GetBuilding(rmBuilding.buildingid);

				EntityManager.instance.createEntitySync(pModelPrefab, typeof(NPCBuilding), delegate(Entity arg1){
					arg1.name = string.Format("Building_{0}", rmBuilding.id);
					NPCBuilding pBuilding = arg1 as NPCBuilding;
					pBuilding.onInit(Player.instance.roomHandle.building[rmBuilding.id]);
				});
			}
			break;
			
			default: {
			
			}
			break;
		}
	}
}

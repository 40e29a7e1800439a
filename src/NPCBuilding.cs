/*
 * Drives a room building as an NPC. onInit reads the server's RoomBuilding, places the avatar, and
 * then either marks the building dead or loads its model. initNpcControl then attaches the
 * NPCControlBase that handles movement, firing, lock points and death. From Awake until OnDestroy,
 * battle events trigger onDead for this building's id. Only the client named in controlby moves it
 * and sends its position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class NPCBuilding : NPC<com.yd.server.app.crazytank.protocol.RoomBuilding>, IFire
{
    /// <summary>
    /// Both flags are set in onInit from the attach type; a "trigger" building shows no name card
    /// and gets no added collider.
    /// </summary>
    private bool isShowNameCard = true;
    private bool isCollider = true;

    /// <summary>
    /// Server data for this building; null until onInit, so the event handlers check it first.
    /// </summary>
    private com.yd.server.app.crazytank.protocol.RoomBuilding rmBuilding;

    private FireControlEx fireHandle_;  //子弹发射管理
    private bool isActiveAI;//是否激活AI开关
    private BuildingNet netHandle_;
    private NPCControlBase npcControl;
    /// <summary>
    /// Spell effect prefabs cached by asset key after a successful load.
    /// </summary>
    private Dictionary<string, GameObject> spellPrefabs_ = new Dictionary<string, GameObject>();
    /// <summary>
    /// 构造函数
    /// </summary>
    public NPCBuilding() : base()
    {

    }

    // Use this for initialization
    void Awake()
    {
        this.npcAwake();
        // These subscriptions are removed in OnDestroy with the same delegates; both handlers
        // ignore events for other entities.
        Messenger.AddListener<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(), this.msgHealthUpdate);
        Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), msgBattleKill);
    }
    protected override void entInitNetDefine()
    {
        netHandle_ = new BuildingNet(entityId);
    }

    void FixedUpdate()
    {
        // Runs only on the controlling client, where controlby equals this user's id, and only
        // after a control was found; other clients neither move the building nor send moves.
        if (npcControl != null && rmBuilding != null && rmBuilding.controlby == Player.instance.user.id)
        {
            npcControl.UpdateMove(gameAvatarCtrl_);
            lastPosition = mTrans.position;
            if (npcControl != null)
            {
                netHandle_.sevRoomMoveRequest(this);
            }
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(), this.msgHealthUpdate);
        Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), msgBattleKill);
    }

    private void msgBattleKill(RMKillMsg killMsg)
    {
        if (rmBuilding != null && killMsg.killedId == rmBuilding.id)
        {
            this.onDead();
        }
    }

    private void msgHealthUpdate(long entityId, int curHealth, float maxHealth)
    {
        if (rmBuilding != null && entityId == rmBuilding.id)
        {
            if (curHealth == 0)
            {
                this.onDead();
            }
        }
    }

    public override Vector3 getHpPoint()
    {
        if (npcControl != null && npcControl.hp_point != null)
        {
            return npcControl.hp_point.position;
        }
        else
        {
            return base.getHpPoint () + new Vector3(0,0.5f,0);
        }
    }

    public override bool hasNameCard()
    {
        return this.isShowNameCard;
    }
    #region  NPC状态改变

    protected override void onDead()
    {
        base.onDead();

        // After the base death handling, the control may deal with the death itself; when its
        // OnDead returns false the object is destroyed, and without a control nothing is destroyed
        // here.
        if (npcControl != null)
        {
            if (!npcControl.OnDead())
            {
                TankUtils.tkuDestroy(this.gameObject, false);
            }
        }
    }

    #endregion
    /// <summary>
    /// NPC初始化
    /// </summary>
    /// <param name="initData">初始化数据</param>
    public override void onInit<T>(T initData)
    {
        this.rmBuilding = initData as com.yd.server.app.crazytank.protocol.RoomBuilding;
        string activeType = DataAccessor.instance.npcGetData().npcGetAttachType(this.rmBuilding.buildingno);
        // A null or empty attach type hides the name card but keeps the collider; "trigger" hides
        // both.
        this.isShowNameCard = !string.IsNullOrEmpty(activeType) && activeType != "trigger";
        this.isCollider = activeType != "trigger";
        entityId_ = rmBuilding.id;

        gameAvatarCtrl_.setOwner(this.mTrans);

        Logger.Log(string.Format("NPCBuilding::onInit -> id = {0}, buildingId = {1}, buildingno = {2}", this.entityId_, rmBuilding.buildingid, rmBuilding.buildingno));

        gameAvatarCtrl_.destDirection = new Vector3(0, this.rmBuilding.angle, 0);
        gameAvatarCtrl_.destPosition = new Vector3(this.rmBuilding.x, this.rmBuilding.y, this.rmBuilding.z);

        Logger.Log("NPCBuilding::onInit -> position = " + gameAvatarCtrl_.destPosition);

        gameAvatarCtrl_.gacReset();

        // A building that arrives with 0 health is marked dead at once and loads no model.
        this.isDead = (this.rmBuilding.curHealthpoint == 0);
        if (this.isDead)
        {
            this.onDead();
        }
        else
        {
            // With equips, one asset is loaded per equip; with none, the single NPC asset is
            // loaded; with no asset or no building number, the control is looked for on this
            // object.
            if (!string.IsNullOrEmpty(rmBuilding.buildingno))
            {
                var equips = DataAccessor.instance.npcGetData().npcGetEquips(rmBuilding.buildingno);
                if (equips.Length == 0)
                {
                    var assetUrl = DataAccessor.instance.npcGetData().npcGetAsset(rmBuilding.buildingno);
                    if (!string.IsNullOrEmpty(assetUrl))
                    {
                        npcLoadAsset(new string[] { assetUrl });
                    }
                    else
                    {
                        initNpcControl(this.gameObject);
                    }
                }
                else
                {
                    string[] assetsArr = new string[equips.Length];
                    for (int index = 0; index < equips.Length; index++)
                    {
                        assetsArr[index] = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[index]).assets;
                        
                    }
                    npcLoadAsset(assetsArr);
                }
            }
            else
            {
                initNpcControl(this.gameObject);
            }
        }
    }

    public override bool canLockByPlayer(Avatar avatar, bool ignoreSelfData = false)
    {
        // The avatar's team comes from its controlling user: for an NPC avatar, the controlby of
        // its room building; otherwise its entity id is used as the user id.
        long controlId = 0;
        switch (avatar.chrGetType())
        {
            // NPC
            case "npc":
                RoomBuilding rb;
                if (Player.instance.roomHandle.building.TryGetValue(avatar.entityId, out rb))
                {
                    controlId = rb.controlby;
                }
                break;
            default:
                controlId = avatar.entityId;
                break;
        }
        //查看avatar是否在队伍中
        RoomUser rmUser;
        long teamIdOfAvatar = 0;
        if (Player.instance.roomHandle.users.TryGetValue(controlId, out rmUser))
        {
            teamIdOfAvatar = rmUser.teamid;
        }
        //查看建筑物是否在队伍中
        RoomUser rmUserOfBuilding;
        long teamIdOfBuilding = 0;
        if (Player.instance.roomHandle.users.TryGetValue(this.rmBuilding.controlby, out rmUserOfBuilding))
        {
            teamIdOfBuilding = rmUserOfBuilding.teamid;
        }

        // A missing user leaves team id 0, so two sides with no room user count as the same team
        // and cannot lock each other. Example: a building held by team 2 and a visible, living
        // avatar on team 3 give true.
        return !this.isDead && !avatar.isDead && !avatar.isHideModel() && !(teamIdOfBuilding == teamIdOfAvatar);
    }

    public override LockData getLockBody()
    {
        // Without lock points, the lock target falls back to a LockData that holds only the entity
        // id.
        if (this.lockPoints.Count == 0)
        {
            LockData ret = new LockData(this.entityId, null, string.Empty);
            return ret;
        }

        return this.getLockData("building");
    }

    public override string chrGetType()
    {
        return "npc";
    }

    public void iFireTarget(object bullets, string spellId, bool isPlayerFire)
    {
        // A spell id goes through the timed coroutine; otherwise bullets fire at once, and only if
        // there are some and a fire control exists. bullets must be a List<RoomBullet> on both
        // paths.
        if (!string.IsNullOrEmpty(spellId))
        {
            StartCoroutine(_fireTarget(bullets, spellId, isPlayerFire));   
        }
        else
        {
            List<RoomBullet> rmBullet = (List<RoomBullet>)bullets;
            if (rmBullet.Count > 0)
            {
                if (npcControl != null && npcControl.fireControl != null)
                {
                    npcControl.fireControl.fire(rmBullet, isPlayerFire);
                }
            }
        }
    }

    private IEnumerator _fireTarget(object bullets, string spellId, bool isPlayerFire)
    {
        string resKey = DataAccessor.instance.skillGetData().skillGetAsset(spellId);
        var castTime = DataAccessor.instance.skillGetData().skillGetCastTime(spellId);
        var duration = DataAccessor.instance.skillGetData().skillGetDuration(spellId);
        var animationTime = castTime;
        animation.SetBool(spellId, true);
        GameObject prefabObj = null;
        // The prefab is loaded only on a cache miss; a failed load leaves prefabObj null and
        // caches nothing.
        if (!this.spellPrefabs_.TryGetValue(resKey, out prefabObj))
        {
            yield return StartCoroutine(TankLoader.instance.LoadEx<GameObject>(resKey, resKey, new Callback<bool, string, GameObject>((success, arg1, arg2) =>
            {
                if (!success)
                    return;
                prefabObj = arg2;
                if (prefabObj != null)
                {
                    this.spellPrefabs_[resKey] = prefabObj;
                }
            }), false, false));
        }

        // Waits frame by frame for the prefab for at most castTime, then sleeps for the rest of
        // the animation time. Example: castTime 1.5 and a 0.4 second load leave 1.1 seconds.
        float waitTime = Time.time;
        while (prefabObj == null && Time.time - waitTime < castTime)
        {
            yield return new WaitForEndOfFrame();
        }
        float lelfWaitTime = (animationTime - (Time.time - waitTime));
        if (lelfWaitTime > 0)
        {
            yield return new WaitForSeconds(lelfWaitTime);
        }
        animation.SetBool(spellId, false);
        var rmBullets = (List<RoomBullet>)bullets;
        // Bullets come first; with none, the effect prefab is spawned from the pool at the lock
        // target of each of the spell's hardpoints.
        if (rmBullets.Count > 0 && npcControl != null && npcControl.fireControl != null)
        {
            npcControl.fireControl.fire(rmBullets, isPlayerFire);
        }
        else
        {
            var hardpoints = DataAccessor.instance.skillGetData().skillGetHP(spellId);
            for (int index = 0; prefabObj != null && index < hardpoints.Length; index++)
            {
                ObjectCachePool.instance.ocpNew(prefabObj.name, prefabObj, getLockData(hardpoints[index]).target, Vector3.zero);
            }
        }

        AssetBundleManager.UnloadAssetBundle(resKey, false);

        yield return new WaitForSeconds(2);
        yield return null;
    }

    protected override void cbModelLoadFinished()
    {
        base.cbModelLoadFinished();
        // The control is looked for on the paperdoll model for 101, not on the root object.
        GameObject paper = this.chmGetPaperdollHandle().spdGetModel(101);
        initNpcControl(paper);
    }

    protected void initNpcControl(GameObject go)
    {
        npcControl = go.GetComponent<NPCControlBase>();
        if (npcControl != null)
        {
            npcControl.npcControlInit(rmBuilding, null);
            this.lockPointInit(npcControl.lockPoints);
        }

        // Any BoxCollider already under the object is used, and one is added to the root only when
        // isCollider is set. The collider's object moves to layer 15 unless it sits on layer 2,
        // Unity's Ignore Raycast layer.
        BoxCollider cd = gameObject.GetComponentInChildren<BoxCollider>();
        if (cd == null)
        {
            if(isCollider)
            cd = gameObject.AddComponent<BoxCollider>();
        }
        if (cd != null)
        {
            GameObject item = cd.gameObject;
            if (item.layer != 2)
            {
                item.layer = 15;
            }
        }
    }


    public void activeAI()
    {
        isActiveAI = true;
    }

    public override Vector3 get_direction()
    {        
        return npcControl.getDirection();
    }

    public virtual bool canBeLock()
    {
        if (npcControl != null)
        {
            return npcControl.canBeLock();
        }
        return false;
    }
}

/*
 * Defines a generic battlefield NPC base and a boss built on it. NPC<NPCTYPE> routes position and
 * direction setters into a GameAvatarControl that FixedUpdate ticks each physics step. It loads
 * models through the paperdoll handle from slot 101 on, taking the entity out of the visible set
 * until the load callback puts it back. NPCBoss initialises from a RoomBuilding and plays death
 * and health-threshold effects from broadcast events. It casts spells by coroutine: it plays the
 * cast animation, loads and caches the spell prefab, waits out the cast time, then spawns bullets
 * toward targets or effects at hardpoints.
 */
using UnityEngine;
using System;
using com.yd.server.app.crazytank.protocol;
using System.Collections.Generic;
using LuaInterface;
/// <summary>
/// 战场NPC
/// </summary>
public class NPC<NPCTYPE> : Avatar
{
    // 数据定义
    protected GameAvatarControl gameAvatarCtrl_;
    protected NPCTYPE npcData;
    protected MovePointData curMovePoint;
    protected GameObject seo;
    protected Animator animation;
    protected float modelHeight;
    protected AudioTrigger audioTrigger;
    protected ParticleTrigger particleTrigger;

    /// <summary>
    /// Requires npcAwake to have created the controller; lastPosition is recorded after the tick so
    /// it holds the controller's updated position.
    /// </summary>
    void FixedUpdate()
    {
        gameAvatarCtrl_.onControlUpdate(0);
        this.lastPosition = mTrans.position;
    }

    // entity初始化
    protected void npcAwake()
    {
        chmOnAwake();
        gameAvatarCtrl_ = new GameAvatarControl();
        hAnimation      = new AnimationCaster();

        seo = this.gameObject;
    }

    // 模型资源加载
    protected virtual void npcLoadAsset(string[] asset)
    {
        // 锁定点清理
        lockPoints.Clear();
        // The trigger is cleared so the boss health sounds stay silent until the reloaded model
        // supplies a new one.
        audioTrigger = null;
        EntityManager.PopVisibleEntity(entityId);
        for (int idx = 0; idx < asset.Length; ++idx)
        {
            // Assets map to consecutive slots, so three assets fill 101 to 103. The load callback
            // parents only the model in slot 101.
            chmGetPaperdollHandle().padSetModel(101 + idx, asset[idx], false, null, false);
        }

        chmGetPaperdollHandle().padRefresh(cbModelLoadFinished, false);
    }

    protected virtual void cbModelLoadFinished()
    {
        GameObject model = chmGetPaperdollHandle().spdGetModel(101);
        model.transform.SetParent(this.mTrans, false);
        Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
        {
            Material[] materials = renderers[i].sharedMaterials;
            for (int j = 0; j < materials.Length; ++j)
            {
            }
        }
        this.animation = this.GetComponentInChildren<Animator>();
        audioTrigger = GetComponentInChildren<AudioTrigger>();
        particleTrigger = GetComponentInChildren<ParticleTrigger>();
        RenderUtil renderUtil = seo.GetComponentInChildren<RenderUtil>();
        // When the model has no RenderUtil, one is added to the first enabled renderer only, and
        // it is pointed back at this entity.
        if (renderUtil == null)
        {
            Renderer[] reders = seo.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < reders.Length; ++i)
            {
                if (reders[i].enabled)
                {
                    RenderUtil script = reders[i].gameObject.AddComponent<RenderUtil>();
                    script.curEntity = this;
                    break;
                }
            }
        }
        // 显示可见区域
        EntityManager.PushVisibleEntity(entityId);
        Messenger.Broadcast<long, Transform>(GameEvents.EVT_UI_PORTRAIT_CREATE.ToString(),
            entityId, getTransform, false);
    }

    // 锁定点定义
    protected void lockPointInit(LockPoint[] points)
    {
        // Replaces any previous lock points with one LockData per given point, keyed by the
        // point's part name.
        lockPoints.Clear();
        for (int idx = 0; idx < points.Length; ++idx)
        {
            LockData _data = new LockData(entityId, points[idx].transform, points[idx].lockPartName);
            lockPoints.Add(_data);
        }
    }

    #region mono

    // 位置操作
    public override void set_position(Vector3 new_pos)
    {
        // The new position is not applied here; it becomes the controller's destination, reached
        // on later FixedUpdate ticks.
        this.gameAvatarCtrl_.destPosition = new_pos;
    }

    // 朝向操作
    public override void set_direction(Vector3 new_dir)
    {
        this.gameAvatarCtrl_.destDirection = new_dir;
    }

    // 位置获取
    public override Vector3 get_position()
    {
        return this.gameAvatarCtrl_.position();
    }

    #endregion

}
/// <summary>
/// 战场boss
/// </summary>
public class NPCBoss : NPC<RoomBuilding>, IFire
{
    /// <summary>
    /// Set in onInit; both event handlers compare incoming ids against its id, so events before
    /// init are ignored.
    /// </summary>
    private RoomBuilding rmBoss;
    /// <summary>
    /// One flag per health threshold: [0] for 25%, [1] for 50% and [2] for 80%, so each sound plays
    /// at most once per boss instance.
    /// </summary>
    bool[] hitSteps = new bool[3];
    Dictionary<string, GameObject> spellPrefabs_ = new Dictionary<string, GameObject>();
    void Awake()
    {
        npcAwake();
        Messenger.AddListener<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(),
            msgHealthUpdate);
        Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),
            msgBattleKill);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(),
            msgHealthUpdate);
        Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),
            msgBattleKill);
    }

    void msgBattleKill(RMKillMsg killMsg)
    {
        if (rmBoss != null && killMsg.killedId == rmBoss.id)
        {
            // Animation and both triggers are set in cbModelLoadFinished, so each may still be
            // missing.
            if (this.animation != null)
                this.animation.SetTrigger("die");
            if (this.particleTrigger != null)
                this.particleTrigger.Play("die");
            if (this.audioTrigger != null)
                this.audioTrigger.atrPlay("die");
        }
    }

    void msgHealthUpdate(long entityId, int curHealth, float maxHealth)
    {
        if (this.audioTrigger != null && this.rmBoss != null && entityId == this.rmBoss.id)
        {
            // The lowest threshold is checked first and at most one sound plays per update. With
            // max 1000, a drop straight to 200 plays hit25. A later update at 150 then plays
            // hit50, and the one after that plays hit80.
            if (curHealth < maxHealth * 0.25f && !hitSteps[0])
            {
                hitSteps[0] = true;
                audioTrigger.atrPlay("hit25");
            }
            else if (curHealth < maxHealth * 0.5f && !hitSteps[1])
            {
                hitSteps[1] = true;
                audioTrigger.atrPlay("hit50");
            }
            else if (curHealth < maxHealth * 0.8f && !hitSteps[2])
            {
                hitSteps[2] = true;
                audioTrigger.atrPlay("hit80");
            }
        }
    }
    #region mono

    public override Vector3 getHpPoint()
    {
        // Raises the health bar anchor 12 units above the base point.
        return base.getHpPoint() + new Vector3(0, 12, 0);
    }

    // avatar初始化
    public override void onInit<T>(T initData)
    {
        // The building's id becomes the entity id, and its pose becomes the controller destination
        // before gacReset. A model is loaded only when buildingno is non-empty.
        rmBoss = initData as RoomBuilding;
        this.entityId_ = rmBoss.id;
        this.gameAvatarCtrl_.setOwner(this.mTrans);
        Logger.Log(string.Format("NPCBoss::onInit -> id = {0}", entityId_));

        this.gameAvatarCtrl_.destDirection = new Vector3(0f, rmBoss.angle, 0f);
        this.gameAvatarCtrl_.destPosition = new Vector3(rmBoss.x, rmBoss.y, rmBoss.z);

        Logger.Log("NPCBoss::onInit -> position = " + this.gameAvatarCtrl_.destPosition);

        this.gameAvatarCtrl_.gacReset();

        if (!string.IsNullOrEmpty(rmBoss.buildingno))
        {
            string asset = DataAccessor.instance.npcGetData().npcGetAsset(rmBoss.buildingno);
            npcLoadAsset(new string[] { asset });
        }
    }

    // 锁定处理
    public override bool canLockByPlayer(Avatar avatar, bool ignoreSelfData = false)
    {
        // The boss can always be locked, whichever avatar asks.
        return true;
    }

    // avatar锁定点
    public override LockData getLockBody()
    {
        // Before any lock points exist, this returns LockData with a null transform and an empty
        // part name instead of looking up "body".
        if (this.lockPoints.Count == 0)
        {
            return new LockData(entityId, null, string.Empty);
        }
        return this.getLockData("body");
    }

    // avatar类型
    public override string chrGetType()
    {
        return "npc";
    }

    public void iFireTarget(object bullets, string spellId, bool isPlayerFire)
    {
        StartCoroutine(_fireTarget(bullets, spellId, isPlayerFire));
    }

    System.Collections.IEnumerator _fireTarget(object bullets, string spellId, bool isPlayerFire)
    {
        if (string.IsNullOrEmpty(spellId))
        {
            Logger.LogError("boss spell id is empty.");
        }
        string resKey = DataAccessor.instance.skillGetData().skillGetAsset(spellId);
        float castTime = DataAccessor.instance.skillGetData().skillGetCastTime(spellId);
        float duration = DataAccessor.instance.skillGetData().skillGetDuration(spellId);
        // The animation lasts exactly the cast time; prefab loading overlaps with it rather than
        // adding to it.
        float animationTime = castTime;
        this.animation.SetBool(spellId, true);
        GameObject prefabObj = null;
        // Prefabs are cached by resource key; the load callback stores only successful, non-null
        // results, so a failed load is retried on the next cast.
        if (!spellPrefabs_.TryGetValue(resKey, out prefabObj))
        {
            yield return StartCoroutine(TankLoader.instance.LoadEx<GameObject>(resKey, resKey, delegate (bool success, string arg1, GameObject arg2)
            {
                if (!success)
                {
                    return;
                }
                prefabObj = arg2;
                if (prefabObj != null)
                {
                    spellPrefabs_[resKey] = prefabObj;
                }
            }));
        }
        float waitTime = Time.time;
        // The coroutine waits at most castTime for the prefab, then sleeps out the rest. With
        // castTime 1.5 and a load taking 0.4 s, it waits another 1.1 s.
        while (prefabObj == null && Time.time - waitTime < castTime)
        {
            yield return new WaitForEndOfFrame();
        }
        float lelfWaitTime = animationTime - (Time.time - waitTime);
        if (lelfWaitTime > 0)
        {
            yield return new WaitForSeconds(lelfWaitTime);
        }
        this.animation.SetBool(spellId, false);
        // The bullets argument must be a List<RoomBullet>. A non-empty list fires one bullet per
        // entry from its firepart lock point, and an empty list spawns effects at the skill's
        // hardpoints instead.
        List<RoomBullet> rmBullets = (List<RoomBullet>)bullets;
        if (rmBullets.Count > 0)
        {
            TankFireData[] tankFireDatas = new TankFireData[rmBullets.Count];
            Logger.Log("boss fire cout : " + rmBullets.Count);
            for (int i = 0; i < tankFireDatas.Length; i++)
            {
                tankFireDatas[i] = new TankFireData();
                tankFireDatas[i].bulletId = rmBullets[i].id;
                tankFireDatas[i].isPlayer = isPlayerFire;
                Entity en = EntityManager.instance.getEntity(rmBullets[i].targetid);
                // The target transform is filled only when the target entity exists; otherwise the
                // fire data keeps its default target.
                if (en != null)
                {
                    tankFireDatas[i].target = ((Avatar)en).getLockData(rmBullets[i].targetpart).target;
                }
                tankFireDatas[i].direction = HelperUtils.hlpRoomV3ToV3(rmBullets[i].direction);

                GameObject readyBullet = TankUtils.tkuLoadBullet(
                    getLockData(rmBullets[i].firepart).target, prefabObj.name, prefabObj);

                BulletBase bullet = readyBullet.GetComponent<BulletBase>();
                bullet.bulletId = tankFireDatas[i].bulletId;
                bullet.destroyTime = 1.5f;
                bullet.speed = 5;
                bullet.bulletMaxDistance = 100;
                bullet.attackangle = 0;
                bullet.attackradius = 0;
                bullet.isPlayer = tankFireDatas[i].isPlayer;
                BulletTargetInfo targetInfo = default(BulletTargetInfo);
                targetInfo.targetTrans = tankFireDatas[i].target;
                targetInfo.shooterRaySrcPosition = this.mTrans.position;
                bullet.Fire(entityId, targetInfo, tankFireDatas[i].direction, null, duration);
            }
        }
        else
        {
            string[] hardpoints = DataAccessor.instance.skillGetData().skillGetHP(spellId);
            // The loop condition also requires a loaded prefab, so no hardpoint effects spawn when
            // loading failed.
            for (int i = 0; prefabObj != null && i < hardpoints.Length; i++)
            {
                ObjectCachePool.instance.ocpNew(prefabObj.name, prefabObj,
                    getLockData(hardpoints[i]).target, Vector3.zero);
            }
        }
        // The bundle is unloaded after spawning, while the prefab reference stays in spellPrefabs_
        // for later casts.
        AssetBundleManager.UnloadAssetBundle(resKey);
        yield return new WaitForSeconds(2);
        yield return null;
    }
    #endregion
}

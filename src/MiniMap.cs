/*
 * Draws a battle minimap in which each tracked avatar, marker or scene trigger is a MiniPoint
 * whose UI transform is placed every FixedUpdate at world x/z minus origOffset, times
 * miniMapScaleRatio. Awake takes the sprite, size and offset from MinimapRegister.instance, and
 * only when a sprite exists does it subscribe to the Messenger battle events that create, hide,
 * restyle or clear points. mmCheckInView decides each tick whether a point is visible and sends
 * allied view circles to minimapShadow between PushBegin and PushEnd. After the battle-over event,
 * most handlers return early.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MiniMap : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Picks the per-tick update in FixedUpdate. With MMT_PLAYER_FIXED the player's point stays
    /// still and the map image slides under it. With MMT_PLAYER_MOVE the map stays still and every
    /// point moves, the player's included.
    /// </summary>
    public enum MiniMapType
    {
        MMT_PLAYER_FIXED,
        MMT_PLAYER_MOVE
    }

    public static MiniMap instance;
    private static Dictionary<string, int> wx;
    public float uiSize = 1F;
    public GameObject pointPrefab;
    public Sprite playerImg;
    public Sprite teamImg;
    public Sprite enemyImg;
    public Sprite coinImg;
    public Sprite ddImg;
    public GameObject triggerPrefab;
    public GameObject supperPlayerTipPrefab;
    //小地图视野
    public MiniMap.MiniMapType mmType = MiniMap.MiniMapType.MMT_PLAYER_MOVE;

    public Transform pointRoot;
    public Transform containerRoot;
    public MiniMapShadow minimapShadow;
    public bool isTur;
    [HideInInspector]
    public Callback<float> movesizecallback;

    public RectTransform FightCountParentObj;

    private Transform mTrans;
    public Image mapImg;
    private bool isBigMap;
    private bool isInit;
    private RectTransform mapTrans;
    //缩放倍数
    public float miniMapScaleRatio;
    public float miniMapShadowScaleRatio;
    /// <summary>
    /// World origin of the map image, copied from MinimapRegister. It is subtracted from world x/z
    /// before scaling and added back in centertPointPosition3D.
    /// </summary>
    public Vector3 origOffset;
    /// <summary>
    /// Set by msgBattleOver. Born, kill, hide and trigger-enter events are ignored afterwards, but
    /// msgMiniCreate does not check it.
    /// </summary>
    private bool isOver;

    /// <summary>
    /// Counter for miniMapIDGenerate. It is pre-incremented, so the first id made by this instance
    /// ends in _1.
    /// </summary>
    private int _miniId;

    private List<MiniPoint> miniPoints = new List<MiniPoint>();

    private bool tmpIsMMFixed;
    public GameObject centerobj;

    /// <summary>
    /// MinimapRegister.instance must already be set when this runs, which depends on its own Awake
    /// running first. If it is not set, isInit stays false: no listeners are added and FixedUpdate
    /// does nothing.
    /// </summary>
    void Awake()
    {
        instance = this;
        mTrans = transform;
        if (MinimapRegister.instance != null)
        {
            isBigMap = false;
            reSetMiniMapSize(uiSize);
            origOffset = MinimapRegister.instance.originalOffset;
            
            mapImg.sprite = MinimapRegister.instance.minimapTex;
            mapTrans = mapImg.rectTransform;
            if (MinimapRegister.instance.minimapTex != null)
            {
                isInit = true;
            }
            else
            {
                mapImg.enabled = false;
            }
        }

        if (isInit)
        {
            // Subscribes only when isInit is true, matching the same check in OnDestroy, so add
            // and remove calls stay paired.
            Messenger.AddListener<long>(GameEvents.EVT_BATTLE_BORN.ToString(), TankBorn);
            Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), msgKill);
            Messenger.AddListener<long, bool>(GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE.ToString(), msgAvatarHideNotice);
            Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
            Messenger.AddListener<long, int, string>(GameEvents.EVT_BATTLE_PICK_DD_CHANGED.ToString(), msgSetRobDD);
        }
    }

    /// <summary>
    /// Adds the local player's own point, because the avatar may already exist before any creation
    /// call arrives.
    /// </summary>
    void Start()
    {
        if (isInit && Player.instance.avatar != null)
            msgMiniCreate(Player.instance.avatar);
    }

    /// <summary>
    /// Swaps another player's icon to a crystal or coin marker while count &gt; 0, at the fixed
    /// size robCoinSize. When count returns to 0 it restores the remembered sprite and that
    /// sprite's native size. The sprite is remembered only once, so repeated count &gt; 0 events do
    /// not overwrite the original with a coin icon.
    /// </summary>
    private void msgSetRobDD(long guid, int count, string eccType)
    {
        for (int i = 0; i<miniPoints.Count;++i)
        {
            //这里不处理自己
            if (guid == Player.instance.user.id)
                continue;

            if (guid == miniPoints[i].uId)
            {
                MiniPoint mp = miniPoints[i];
                if (count>0)
                {
                    if (mp.oldImgIcon == null)
                        mp.oldImgIcon = mp.img.sprite;
                    mp.img.sprite = eccType == "crystal" ? ddImg : coinImg;
                    ((RectTransform)mp.pointTrans).sizeDelta = robCoinSize;
                }
                else if (mp.oldImgIcon != null)
                {
                    mp.img.sprite = mp.oldImgIcon;
                    ((RectTransform)mp.pointTrans).sizeDelta = mp.img.sprite.rect.size;
                }
                // Stores the edited entry back into the list slot, so the oldImgIcon change is
                // kept.
                miniPoints[i] = mp;
                break;
            }
        }
    }

    void OnDestroy()
    {
        if (!isInit)
            return;
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_BORN.ToString(), TankBorn);
        Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), msgKill);
        Messenger.RemoveListener<long, bool>(GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE.ToString(), msgAvatarHideNotice);
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
        Messenger.RemoveListener<long, int, string>(GameEvents.EVT_BATTLE_PICK_DD_CHANGED.ToString(), msgSetRobDD);
    }

    /// <summary>
    /// For example, ext "flag" gives "flag_1" on the first call and "flag_2" on the next.
    /// </summary>
    string miniMapIDGenerate(string ext)
    {
        return string.Format("{0}_{1}", ext, ++_miniId);
    }

    /// <summary>
    /// Adds an externally created marker. If a target is given, the point follows that avatar
    /// (DEFAULT); otherwise it stays at fixedPos (FIXED). An empty guid returns an empty string,
    /// and such a point can never be removed through RemovePointFromMinimap.
    /// </summary>
    public string CreatePointToMinimap(Transform trans, Vector3 fixedPos, string guid = "", Avatar target = null)
    {
        MiniPoint newMapPoint = new MiniPoint();
        newMapPoint.pointTrans = trans;
        if (target != null)
        {
            newMapPoint.pointType = MiniPoint.MPOINT_TYPE.DEFAULT;
            newMapPoint.target = target;
        }
        else
        {
            newMapPoint.pointType = MiniPoint.MPOINT_TYPE.FIXED;
            newMapPoint.fixedPosition = fixedPos;
        }
        newMapPoint.guid = string.IsNullOrEmpty(guid) ? string.Empty : miniMapIDGenerate(guid);
        if (newMapPoint.isPlayer && mmType == MiniMapType.MMT_PLAYER_FIXED)
            newMapPoint.pointTrans.SetParent(containerRoot, false);
        else
            newMapPoint.pointTrans.SetParent(pointRoot, false);
        miniPoints.Add(newMapPoint);

        return newMapPoint.guid;
    }

    /// <summary>
    /// Removes only the first list entry with this id. The point's GameObject is not destroyed
    /// here; msgMiniDestroy and onClean do destroy it.
    /// </summary>
    public void RemovePointFromMinimap(string guid)
    {
        if (string.IsNullOrEmpty(guid))
            return;

        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (miniPoints[i].guid == guid)
            {
                miniPoints.RemoveAt(i);
                break;
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isInit)
            return;
        // Only flips the flag; no code in this class reads isBigMap back.
        isBigMap = !isBigMap;
    }

    /// <summary>
    /// Sizes both this rect and the map image to a square of mapSize and derives the world-to-map
    /// scale. A realSize of 0 makes the float ratio infinite.
    /// </summary>
    void reSetMiniMapSize(float mapSize)
    {
        var tmpV2 = new Vector2(mapSize, mapSize);
        ((RectTransform)mTrans).sizeDelta = tmpV2;

        miniMapScaleRatio = mapSize / MinimapRegister.instance.realSize;
        var target_1 = mapImg.rectTransform as RectTransform;
        target_1.sizeDelta = tmpV2;
    }


    /// <summary>
    /// Hides the spawned tank's point. mmCheckInView turns it back on on a later tick once the tank
    /// is in detection.
    /// </summary>
    void TankBorn(long tankid)
    {
        if (isOver)
            return;

        if (!isInit)
            return;
        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (tankid == miniPoints[i].uId)
            {
                //只需要设置img. 其他的点并不会真正显示出来
                miniPoints[i].img.enabled = false;
                break;
            }
        }
    }

    /// <summary>
    /// Finds the point by the killed entity's id. If the entity lookup fails, nothing changes.
    /// </summary>
    void msgKill(RMKillMsg rmkillMsg)
    {
        if (!isInit)
            return;

        if (isOver)
            return;

        Entity killedEntity = EntityManager.instance.getEntity(rmkillMsg.killedId);
        if (killedEntity != null)
        {
            for (int i = 0; i < miniPoints.Count; i++)
            {
                if (killedEntity.entityId == miniPoints[i].uId)
                {
                    MiniPoint mp = miniPoints[i];
                    mp.img.enabled = false;//disable img

                    // Frees the super-player particle and resets the id to 0, because later code
                    // treats 0 as "no tip attached".
                    if (mp.supperTipId != 0)
                    {
                        ParticleManager.ptmPop(mp.supperTipId);
                        mp.supperTipId = 0;
                    }

                    miniPoints[i] = mp;
                    break;
                }
            }
        }

    }

    /// <summary>
    /// Attaches or removes the super-player tip on another player's point. The item counts as super
    /// only if its type is in ITM_TYPE_EQUIPS and its number parses above 2500: "2600" is super,
    /// "2500" is not. int.Parse throws for a non-numeric item number of an equip type.
    /// </summary>
    public void msgMiniPdUpdate(long userId, string turretItemno)
    {
        if (Player.instance.user.id == userId)
            return;

        bool isSuperPd = false;
        if (ClientConfig.ITM_TYPE_EQUIPS.Contains(HelperUtils.hlpGetItemType(turretItemno)))
            isSuperPd = int.Parse(turretItemno) > 2500;

        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (userId == miniPoints[i].uId)
            {
                MiniPoint mp = miniPoints[i];
                //update super effect
                if (isSuperPd)
                {
                    // Attaches at most once. If the user is outside detection, the new particle
                    // starts hidden so that it matches the hidden icon.
                    if(mp.supperTipId == 0)
                    {
                        mp.supperTipId =  ParticleManager.ptmAttachByPrefab(supperPlayerTipPrefab, Vector3.zero, Vector3.zero, 0, miniPoints[i].pointTrans);
                        if (!AreaViewHelper.userInDetection.Contains(userId))
                        {
                            //not in view. hide the super effect 
                            CacheParticle cp = ParticleManager.ptmGetParticleObj(mp.supperTipId);
                            if (cp != null && cp.gameObject.activeInHierarchy)
                                cp.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (mp.supperTipId != 0)
                    {
                        ParticleManager.ptmPop(miniPoints[i].supperTipId);
                        mp.supperTipId = 0;
                    }
                }

                miniPoints[i] = mp;
                break;
            }
        }
    }

    /// <summary>
    /// Marks the battle over first, then destroys every point object and empties the list.
    /// </summary>
    void msgBattleOver(long mvp)
    {
        isOver = true;
        onClean();
    }

    /// <summary>
    /// Handles stealth for other players. Hiding turns off the icon and the point's first child.
    /// Unhiding shows them again only if the player is in detection; otherwise mmCheckInView shows
    /// them later.
    /// </summary>
    void msgAvatarHideNotice(long id, bool isHide)
    {
        if (!isInit)
            return;

        if (isOver)
            return;

        if (id == Player.instance.user.id)
            return;

        //隐藏隐身人
        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (id == miniPoints[i].uId)
            {
                if (isHide)
                {
                    miniPoints[i].img.enabled = false;
                    if (miniPoints[i].supperTipId != 0)
                    {
                        //这里直接设置为 不可见
                        var trans = miniPoints[i].pointTrans.GetChild(0);
                        if (trans != null)
                        {
                            var go = trans.gameObject;
                            if (go.activeInHierarchy)
                                go.SetActive(false);
                        }
                    }
                }
                else
                {
                    //需要判定玩家是否在视野范围内
                    if (AreaViewHelper.userInDetection.Contains(id))
                    {
                        miniPoints[i].img.enabled = true;
                        if (miniPoints[i].supperTipId != 0)
                        {
                            var trans = miniPoints[i].pointTrans.GetChild(0);
                            if (trans != null)
                            {
                                var go = trans.gameObject;
                                if (!go.activeInHierarchy)
                                    go.SetActive(true);
                            }
                        }
                    }
                }
                MiniPoint mp = miniPoints[i];
                // The stored isHide flag makes mmCheckInView keep the point hidden every tick,
                // even while the player is in detection.
                mp.isHide = isHide;
                miniPoints[i] = mp;
                break;
            }
        }
    }

    /// <summary>
    /// Shows a scene trigger. If a point with this id already exists, it is simply reactivated.
    /// Otherwise a new point is made from triggerPrefab; it has no image or target, so the update
    /// loops place it at fixedPosition.
    /// </summary>
    public void msgSceneTriggerEnter(long triggerId, Vector3 position)
    {
        if (isOver)
            return;
        // check has point
        int tmpSrId = -1;
        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (triggerId == miniPoints[i].uId)
            {
                // point exist
                miniPoints[i].pointTrans.gameObject.SetActive(true);
                return;
            }
            if (!miniPoints[i].isTank)
            {
                if (miniPoints[i].target == null && tmpSrId != -1)
                {
                    if (miniPoints[i].img == null)
                    {
                        // inactive tri point
                        tmpSrId = i;
                        break;
                    }
                }
            }
        }

        MiniPoint tmpMp;
        if (tmpSrId == -1)
        {
            tmpMp = new MiniPoint();
            tmpMp.pointType = MiniPoint.MPOINT_TYPE.DEFAULT;

            GameObject newGo = Instantiate(triggerPrefab);
            tmpMp.pointTrans = newGo.transform;
            tmpMp.pointTrans.SetParent(pointRoot, false);
        }
        else
        {
            tmpMp = miniPoints[tmpSrId];
        }
        tmpMp.uId = triggerId;
        tmpMp.isPlayer = false;
        tmpMp.fixedPosition = position;
        miniPoints.Add(tmpMp);
    }

    /// <summary>
    /// Only deactivates the point and keeps its entry, so msgSceneTriggerEnter can reactivate it by
    /// id.
    /// </summary>
    public void msgSceneTriggerLeave(long id)
    {
        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (id == miniPoints[i].uId)
            {
                miniPoints[i].pointTrans.gameObject.SetActive(false);
                break;
            }
        }
    }

    /// <summary>
    /// Creates a tank point once per entity id. It skips avatars without a name card, avatars of
    /// type "npc", and ids that are already present. The image starts disabled so that
    /// mmCheckInView alone decides visibility.
    /// </summary>
    public void msgMiniCreate(Avatar avatar)
    {
        if (!isInit)
        {
            return;
        }

        if (MinimapRegister.instance == null)
        {
            return;
        }

        if (!avatar.hasNameCard())
            return;

        string tmpType = avatar.chrGetType();
        if (tmpType == "npc")
        {
            return;
        }

        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (avatar.entityId == miniPoints[i].uId)
                return;
        }

        MiniPoint tmpNewMiniPoint = new MiniPoint();
        tmpNewMiniPoint.pointType = MiniPoint.MPOINT_TYPE.DEFAULT;

        tmpNewMiniPoint.uId = avatar.entityId;
        tmpNewMiniPoint.isTank = true;
        tmpNewMiniPoint.isPlayer = avatar.entityId == Player.instance.user.id;
        tmpNewMiniPoint.target = avatar;

        GameObject tmpObj = Instantiate(pointPrefab);
        tmpNewMiniPoint.img = tmpObj.AddComponent<Image>();
        tmpNewMiniPoint.img.preserveAspect = true;
        tmpNewMiniPoint.img.enabled = false;
        tmpNewMiniPoint.pointTrans = tmpNewMiniPoint.img.rectTransform;
        // The local player's point goes under containerRoot in player-fixed mode, so it stays
        // still while the map image moves.
        if (tmpNewMiniPoint.isPlayer && mmType == MiniMapType.MMT_PLAYER_FIXED)
            tmpNewMiniPoint.pointTrans.SetParent(containerRoot, false);
        else
            tmpNewMiniPoint.pointTrans.SetParent(pointRoot, false);
        if (tmpNewMiniPoint.isPlayer)
        {
            tmpNewMiniPoint.img.sprite = playerImg;
            ((RectTransform)tmpNewMiniPoint.pointTrans).pivot = new Vector2(0.5F, 0.12F);
            ((RectTransform)tmpNewMiniPoint.pointTrans).sizeDelta = playerImg.rect.size;
            tmpNewMiniPoint.pointTrans.localPosition = Vector3.zero;
        }
        else
        {
            switch (avatar.chrGetType())
            {
                case "npc":
                    break;
                default:
                    // Casts the local avatar to TankPlayer to pick the enemy or team sprite. Each
                    // sprite is shown at its native pixel size.
                    bool isEnemy = ((TankPlayer)Player.instance.avatar).isEnemy(avatar);

                    if (isEnemy)
                    {
                        tmpNewMiniPoint.img.sprite = enemyImg;
                        ((RectTransform)tmpNewMiniPoint.pointTrans).sizeDelta = enemyImg.rect.size;
                    }
                    else
                    {
                        tmpNewMiniPoint.img.sprite = teamImg;
                        ((RectTransform)tmpNewMiniPoint.pointTrans).sizeDelta = teamImg.rect.size;
                    }
                    break;
            }
        }
        miniPoints.Add(tmpNewMiniPoint);
    }

    /// <summary>
    /// Destroys the GameObject and removes the entry for the first point with this id.
    /// </summary>
    public void msgMiniDestroy(long uId)
    {
        if (!isInit)
            return;

        for (int i = 0; i < miniPoints.Count; i++)
        {
            if (uId == miniPoints[i].uId)
            {
                Destroy(miniPoints[i].pointTrans.gameObject);
                miniPoints.RemoveAt(i);
                break;
            }
        }
    }

    public void onClean()
    {
        for (int i = 0; i < miniPoints.Count; i++)
        {
            Destroy(miniPoints[i].pointTrans.gameObject);
        }
        miniPoints.Clear();
    }

    /// <summary>
    /// Runs at the physics rate. Each branch wraps its loop in the shadow PushBegin/PushEnd calls.
    /// </summary>
    void FixedUpdate()
    {
        if (!isInit)
            return;
        switch (mmType)
        {
            case MiniMapType.MMT_PLAYER_FIXED:
                mmPlayerFixedUpdate();
                break;
            case MiniMapType.MMT_PLAYER_MOVE:
                mmMapFixedUpdate();
                break;
        }
    }

    /// <summary>
    /// Fixed size of the crystal or coin icon set by msgSetRobDD.
    /// </summary>
    static Vector2 robCoinSize = new Vector2(25f, 25f);

    /// <summary>
    /// Shows the point only while the entity is alive, not hidden, and its id is in
    /// AreaViewHelper.userInDetection. The super-tip particle is toggled only when the icon's state
    /// actually changes. For living non-enemy tanks that have room tank data, it then pushes a view
    /// circle to the shadow.
    /// </summary>
    void mmCheckInView(MiniPoint mp)
    {
        if (mp.target == null)
            return ;

        if (mp.img == null)
        {
            return;
        }

        //因为 player位置世界大地图和小地图不一致导致的bug (在某个位置上 被 隐藏led的 客户端（iphone5和IpadAir就出现过此状况）不响应 enable的指令）
        var tmpEntity = EntityManager.instance.getEntity(mp.target.entityId);

        if (tmpEntity == null)
            return;

        // Dead entities keep their current icon state and send no view circle.
        if (tmpEntity.isDead)
            return;

        if (!mp.isHide && AreaViewHelper.userInDetection.Contains(mp.target.entityId))
        {
            if (!mp.img.enabled)
            {
                mp.img.enabled = true;
                if (mp.supperTipId != 0)
                {
                    CacheParticle cp = ParticleManager.ptmGetParticleObj(mp.supperTipId);
                    if(cp != null && !cp.gameObject.activeInHierarchy)
                        cp.gameObject.SetActive(true);
                }
            }
            
        }
        else
        {
            if (mp.img.enabled)
            {
                mp.img.enabled = false;
                if (mp.supperTipId != 0)
                {
                    // find id
                    CacheParticle cp = ParticleManager.ptmGetParticleObj(mp.supperTipId);
                    if (cp != null && cp.gameObject.activeInHierarchy)
                        cp.gameObject.SetActive(false);
                }
            }
        }

        if (minimapShadow != null)
        {
            switch (tmpEntity.chrGetType())
            {
                case "tank":
                case "aitank":
                    if (Player.instance.avatar != null)
                    {
                        TankAvatar tmpSelf = (TankAvatar)Player.instance.avatar;
                        TankAvatar tmpMp = (TankAvatar)tmpEntity;

                        var tankData = Player.instance.roomHandle.rmGetTank(tmpEntity.entityId);
                        if (tankData != null)
                        {
                            if (!tmpSelf.isEnemy(tmpMp))
                            {
                                // Expresses position and radius as fractions of the minimap side.
                                // For example, with a local x of 50 and uiSize 200, x is 0.25;
                                // with view 100, ratio 0.5 and uiSize 200, the radius is 0.25.
                                minimapShadow.PushView(new Vector4(mp.pointTrans.localPosition.x / uiSize,
                                                                   mp.pointTrans.localPosition.y / uiSize,
                                                                   (tankData.view* miniMapScaleRatio) / uiSize, 0));
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }              
    }

    /// <summary>
    /// Player-fixed mode: the player's icon rotates with the turret while the map image slides
    /// opposite to the player. Other points are placed in map coordinates.
    /// </summary>
    void mmPlayerFixedUpdate()
    {
        if (minimapShadow != null)
            minimapShadow.PushBegin();
        for (int i = 0; i < miniPoints.Count; i++)
        {
            MiniPoint mp = miniPoints[i];
            if (mp.pointType == MiniPoint.MPOINT_TYPE.DEFAULT)
            {
                // Skips points whose transform is gone or whose target has lost its transform or
                // died, so they keep their last placement.
                if (mp.pointTrans == null || (mp.target != null && (mp.target.getTransform == null || mp.target.isDead)))
                    continue;
                if (mp.isPlayer)
                {
                    Transform tmpTrans = (mp.target as TankAvatar).getTurretTransform();
                    if (tmpTrans == null)
                        continue;
                    float tmpDes = tmpTrans.eulerAngles.y;
                    // Negates the world yaw, so a turret yaw of 90 gives a UI z rotation of -90.
                    mp.pointTrans.localEulerAngles = new Vector3(0, 0, -tmpDes);
                    // Moves the map the opposite way from the player. For example, lastPosition.x
                    // 150, offset 50 and ratio 0.5 give a map x of -50, which keeps the player's
                    // point over that world spot.
                    mapTrans.localPosition = new Vector3()
                    {
                        //修正缩放比例系数 local pos 需要根据 地图缩放比例系数 进行修正 否则 小地图的位置以及 光墙位置 都会偏移
                        x = -(mp.target.lastPosition.x - origOffset.x) * miniMapScaleRatio,
                        y = -(mp.target.lastPosition.z - origOffset.z) * miniMapScaleRatio,
                        z = 0
                    };
                    mmCheckInView(mp);
                }
                else if (mp.target != null)
                {
                    //is tank
                    mp.pointTrans.localPosition = new Vector3()
                    {
                        x = (mp.target.getTransform.position.x - origOffset.x) * miniMapScaleRatio,
                        y = (mp.target.getTransform.position.z - origOffset.z) * miniMapScaleRatio,
                        z = 0
                    };
                    mmCheckInView(mp);
                }
                else
                {
                    mp.pointTrans.localPosition = new Vector3()
                    {
                        x = (mp.fixedPosition.x - origOffset.x) * miniMapScaleRatio,
                        y = (mp.fixedPosition.z - origOffset.z) * miniMapScaleRatio,
                        z = 0
                    };
                }
            }
            else
            {
                // fixed point
                mp.pointTrans.localPosition = new Vector3()
                {
                    x = (mp.fixedPosition.x - origOffset.x) * miniMapScaleRatio,
                    y = (mp.fixedPosition.z - origOffset.z) * miniMapScaleRatio,
                    z = 0
                };
                if (mp.target != null)
                {
                    mmCheckInView(mp);
                }
            }
        }
        if (minimapShadow != null)
            minimapShadow.PushEnd();
    }

    /// <summary>
    /// Map-fixed mode: the map image never moves. Every point, the player's included, moves to its
    /// scaled world position, and the player's icon also rotates with the turret.
    /// </summary>
    void mmMapFixedUpdate()
    {
        if (minimapShadow != null)
            minimapShadow.PushBegin();
        for (int i = 0; i < miniPoints.Count; i++)
        {
            MiniPoint mp = miniPoints[i];
            // This skip applies to FIXED points too, unlike the player-fixed loop.
            if (mp.pointTrans == null || (mp.target != null && (mp.target.getTransform == null || mp.target.isDead)))
                continue;
            if (mp.pointType == MiniPoint.MPOINT_TYPE.DEFAULT)
            {
                if (mp.isPlayer)
                {
                    Transform tmpTrans = (mp.target as TankAvatar).getTurretTransform();
                    if (tmpTrans == null)
                        continue;
                    float tmpDes = tmpTrans.eulerAngles.y;
                    mp.pointTrans.localEulerAngles = new Vector3(0, 0, -tmpDes);
                }
                if (mp.target != null)
                {
                    mp.pointTrans.localPosition = new Vector3()
                    {
                        //因为sphere存在y轴上的偏移，这里修改y到x为角色的x和z坐标
                        x = (mp.target.getTransform.position.x - origOffset.x) * miniMapScaleRatio,
                        y = (mp.target.getTransform.position.z - origOffset.z) * miniMapScaleRatio,
                        z = 0
                    };
                    mmCheckInView(mp);
                }
                else
                {
                    mp.pointTrans.localPosition = new Vector3()
                    {
                        x = (mp.fixedPosition.x - origOffset.x) * miniMapScaleRatio,
                        y = (mp.fixedPosition.z - origOffset.z) * miniMapScaleRatio,
                        z = 0
                    };
                }
            }
            else
            {
                // fixed point
                mp.pointTrans.localPosition = new Vector3()
                {
                    x = (mp.fixedPosition.x - origOffset.x) * miniMapScaleRatio,
                    y = (mp.fixedPosition.z - origOffset.z) * miniMapScaleRatio,
                    z = 0
                };
                if (mp.target != null)
                {
                    mmCheckInView(mp);
                }
            }
        }
        if (minimapShadow != null)
            minimapShadow.PushEnd();
    }

    /// <summary>
    /// Inverts the minimap projection for centerobj's local position. For example, a local x of 50
    /// with ratio 0.5 and offset 50 gives world x 150. The world y is always 0.
    /// </summary>
    public Vector3 centertPointPosition3D()
    {
        var distance = new Vector3();
        distance = new Vector3()
        {
            x = centerobj.transform.localPosition.x / miniMapScaleRatio + origOffset.x,
            y = 0f,
            z = centerobj.transform.localPosition.y / miniMapScaleRatio + origOffset.z
        };
        return distance;
    }
}

/*
 * Runs the tutorial scene's scripted steps by reacting to Messenger events and one trigger. Start
 * stores the instance and subscribes its handlers, and OnDestroy removes the same subscriptions.
 * Entering the waypoint trigger locks the player and spawns the first enemy tank; the attack-other
 * event spawns two more waves. The first hit on the player and the first health buff each
 * broadcast the next tutorial step once, the buff also unlocking the player. Each spawn callback
 * stores the new tank id and links the tank's FSM nodes in AvatarSpawn.s_fsmNodes.
 */
using CFSM;
using System;
using UnityEngine;

public class TutorialScene : MonoBehaviour
{
    /// <summary>
    /// The transform gives the spawn position and rotation, fsmNode is the state machine linked to
    /// the tank after it spawns, and tankId is filled in by the spawn callback.
    /// </summary>
    [Serializable]
    public struct TankSpawnInfo
    {
        public long tankId;
        public Transform trans;
        public FSMNode[] fsmNode;
    }

    public Vector3 supperWeaponPoint;
    /// <summary>
    /// Hidden after the player first enters the trigger.
    /// </summary>
    public GameObject pointWayObj;
    public GameObject pointWayObj2;

    public TutorialScene.TankSpawnInfo tank1;
    public TutorialScene.TankSpawnInfo tank2;
    public TutorialScene.TankSpawnInfo tank3;
    public TutorialScene.TankSpawnInfo tank4;
    public TutorialScene.TankSpawnInfo tank5;
    public TutorialScene.TankSpawnInfo tank6;
    public TutorialScene.TankSpawnInfo tank7;

    /// <summary>
    /// Set in Start; when more than one instance starts, the last one wins.
    /// </summary>
    public static TutorialScene instance;

    /// <summary>
    /// One-shot flags: each becomes false after its step, so the step fires only once.
    /// </summary>
    private bool isPlayerFireBeHit = true;
    private bool isFirstUpBlood = true;
    private bool isFirstTakeSupperWeapon = true;
    /// <summary>
    /// The trigger acts only while this is 1.
    /// </summary>
    private int curTriggerOp = 1;
    /// <summary>
    /// Highest wave handled; a lower or repeated partId is ignored.
    /// </summary>
    private int curAttackOtherId = 0;

    // Use this for initialization
    void Start()
    {
        instance = this;

        Messenger.AddListener(GameEvents.EVT_TUTORIAL_LOCK_PLAYER.ToString(), msgLockPlayer);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_UNLOCK_PLAYER.ToString(), msgUnLockPlayer);
        // Each signature must match its RemoveListener in OnDestroy, or the removal will not match
        // the registration.
        Messenger.AddListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamagePopup);
        Messenger.AddListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), msgAddBuff);
        Messenger.AddListener<string, long, bool>(GameEvents.EVT_TAKE_BIG_ATTACK_NOTICE.ToString(), takeBigAttackItem);
        Messenger.AddListener<int>(GameEvents.EVT_TUTORIAL_ATTACK_OTHER.ToString(), msgAttackOther);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_OP2.ToString(), msgOP2);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_TRIGGER.ToString(), msgTutorialTrigger);

    }

    private void OnDestroy()
    {
        // Removes every handler added in Start, so no subscription still points at this destroyed
        // object.
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_LOCK_PLAYER.ToString(), msgLockPlayer);
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_UNLOCK_PLAYER.ToString(), msgUnLockPlayer);
        Messenger.RemoveListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamagePopup);
        Messenger.RemoveListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), msgAddBuff);
        Messenger.RemoveListener<string, long, bool>(GameEvents.EVT_TAKE_BIG_ATTACK_NOTICE.ToString(), takeBigAttackItem);
        Messenger.RemoveListener<int>(GameEvents.EVT_TUTORIAL_ATTACK_OTHER.ToString(), msgAttackOther);
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_OP2.ToString(), msgOP2);
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_TRIGGER.ToString(), msgTutorialTrigger);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void msgTutorialTrigger()
    {
    }

    void msgOP2()
    {
        Messenger.Broadcast(GameEvents.EVT_TUTORIAL_SHOWRESULT.ToString(),false);
    }

    void msgLockPlayer()
    {
        // Casts the avatar to TankAvatar, and turns off both movement physics and firing.
        TankAvatar tank = (TankAvatar)Player.instance.avatar;
        tank.tnkPhysicsState(false);
        tank.tnkSetFireControl(false);        
	}

    void msgUnLockPlayer()
    {
        TankAvatar tank = (TankAvatar)Player.instance.avatar;
        tank.tnkPhysicsState(true);
        tank.tnkSetFireControl(true);
    }

    void msgAttackOther(int partId)
    {
        // e.g. partId 1 after 0 spawns tanks 2 and 3; then partId 2 spawns tanks 4 to 7; repeating
        // 1 or 2 does nothing. Any partId other than 1 spawns the second wave.
        if (curAttackOtherId >= partId)
        {
            return;
        }

        curAttackOtherId = partId;

        if (partId == 1)
        {
            // The callback receives the new tank's id, writes it into the struct field and
            // registers the tank's FSM nodes under that id.
            GameRoom.instance.roombase.offlineOtherTankEnterWorld("pve_tank_2", 2, tank2.trans.position, tank2.trans.eulerAngles, (uid) => {
                    tank2.tankId = uid;
                    AvatarSpawn.s_fsmNodes[uid] = tank2.fsmNode;
            }, false);

            GameRoom.instance.roombase.offlineOtherTankEnterWorld("pve_tank_2", 3, tank3.trans.position, tank3.trans.eulerAngles, (uid) => {
                    tank3.tankId = uid;
                    AvatarSpawn.s_fsmNodes[uid] = tank3.fsmNode;
            }, false);
        }
        else
        {
            GameRoom.instance.roombase.offlineOtherTankEnterWorld("pve_tank_2", 4, tank4.trans.position, tank4.trans.eulerAngles, (uid) => {
                    tank4.tankId = uid;
                    AvatarSpawn.s_fsmNodes[uid] = tank4.fsmNode;
            }, false);

            GameRoom.instance.roombase.offlineOtherTankEnterWorld("pve_tank_3", 5, tank5.trans.position, tank5.trans.eulerAngles, (uid) => {
                tank5.tankId = uid;
                AvatarSpawn.s_fsmNodes[uid] = tank5.fsmNode;
            }, false);

            GameRoom.instance.roombase.offlineOtherTankEnterWorld("pve_tank_3", 6, tank6.trans.position, tank6.trans.eulerAngles, (uid) => {
                    tank6.tankId = uid;
                    AvatarSpawn.s_fsmNodes[uid] = tank6.fsmNode;
            }, false);

            GameRoom.instance.roombase.offlineOtherTankEnterWorld("pve_tank_4", 7, tank7.trans.position, tank7.trans.eulerAngles, (uid) => {
                    tank7.tankId = uid;
                    AvatarSpawn.s_fsmNodes[uid] = tank7.fsmNode;
            }, false);
        }
                
    }

    void msgDamagePopup(long targetEntityGUID, long sourceId, int damage, int curHp, bool critical)
    {
        // Only the first hit on the player shows the health item prompt; damage values are not
        // used.
        if (targetEntityGUID == Player.instance.user.id)
        {
            if (isPlayerFireBeHit)
            {
                isPlayerFireBeHit = false;

                Messenger.Broadcast(GameEvents.EVT_TUTORIAL_USE_ITEM_HEALTH.ToString(),true);
            }

            
        }
    }

    void msgAddBuff(BuffData buff,bool showMsg)
    {
        if (buff.tankid == Player.instance.user.id)
        {
            if (isFirstUpBlood)
            {
                // Only buff_item_4001 advances the step and unlocks the player; other buffs leave
                // the flag set so a later 4001 still counts.
                switch (buff.buffid)
                {
                    case "buff_item_4001":
                        {
                            isFirstUpBlood = false;

                            Messenger.Broadcast(GameEvents.EVT_TUTORIAL_ATTACK_FIRST.ToString(), true);

                            TankAvatar tank = (TankAvatar)Player.instance.avatar;
                            tank.tnkPhysicsState(true);
                            tank.tnkSetFireControl(true);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void takeBigAttackItem(string itemNo, long userId, bool IsShowText)
    {
        if (Player.instance.user.id == userId)
        {
            isFirstTakeSupperWeapon = true;
        }
    }

    public void msgPointWayOnTriggerEnter(Collider other)
    {
        // Ignores colliders with no TankAvatar in their parents and any tank that is not the
        // player's.
        TankAvatar otherTank = other.GetComponentInParent<TankAvatar>();
        if (otherTank == null)
        {
            return;
        }

        if (otherTank.entityId != Player.instance.getPlayerEntityId())
        {
            return;
        }

        if(curTriggerOp == 1)
        {
            // Incremented first, so any later entry into the trigger does nothing.
            curTriggerOp++;

            pointWayObj.SetActive(false);        

            TankAvatar tank = (TankAvatar)Player.instance.avatar;
            tank.tnkPhysicsState(false);
            tank.tnkSetFireControl(false);
            Messenger.Broadcast(GameEvents.EVT_TUTORIAL_ONE_TANK.ToString(), true);
            // Turns tank1's spawn point toward the player's last position before spawning, so the
            // enemy appears facing the player.
            tank1.trans.LookAt(Player.instance.avatar.lastPosition);
            long uid = GameRoom.instance.roombase.offlineOtherTankEnterWorld("pve_tank_2", 1, tank1.trans.position, tank1.trans.eulerAngles, (uid_) => {
                    tank1.tankId = uid_;
                    AvatarSpawn.s_fsmNodes[uid_] = tank1.fsmNode;
            }, false);
        }
    }
}

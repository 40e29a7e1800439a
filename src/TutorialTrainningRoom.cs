/*
 * Scripted offline tutorial room. Init listens for show-super-weapon and show-result events and
 * reads the kill target from room config. Player kills count down and broadcast EVT_TUTORIAL_OP2
 * at zero. Damage to the player is scripted, and tank stats are adjusted for the player and for
 * the other tanks. The result runs after a one-second delay and builds zero rewards except the
 * player's tutorial exp. It marks victory, sends room-over, ends the tutorial battle and requests
 * the next tutorial step.
 */
using UnityEngine;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class TutorialTrainningRoom : LocalRoomBase
{
    /// <summary>
    /// Only the initial count; onInit overwrites it from room config.
    /// </summary>
    private const int KILLNUM = 4;
    private bool isStart = false;
    private int leftEnemyCount = KILLNUM;
    private bool isPlayerBeFirstHit = true;
    private bool isFirstGotTrigger = true;
    private bool isFirstGotSupperWeapon = true;

    protected override string getRoomType()
    {
        return "TUTORIAL_FB";
    }

    protected override void onResult()
    {
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_SHOW_SUPPER_WEAPON.ToString(), msgShowTutorialSupperWeapon);
        // Removing the listener means a later show-result event cannot start a second result.
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_SHOWRESULT.ToString(), onResult);

        // 延迟1秒
        new Timer(1000, _onResult, 1, false);
    }
    private bool _onResult()
    {
        RoomOverBroadcast parameters = new RoomOverBroadcast();
        for (int i = 0; i < this.room.user.Count; i++)
        {
            RoomUser user = this.room.user[i];
            user.reward = new RoomReward();
            user.reward.kexp = 0;
            user.reward.tdollar = 0;
            user.reward.tcrystal = 0;
            user.reward.tpower = 0;
            user.reward.tscore = 0;
            user.reward.hexp = 0;
            user.exp = 0;
            LocalBattleStatistics statistics;
            if (this.battleStatisticsMap.TryGetValue(user.id, out statistics))
            {
                // Hit rate is per mille, capped at 1000. For example, 3 hits from 4 shots gives
                // 750; zero hits gives 0 without dividing.
                user.hitrate = Mathf.Min(1000,
                    (statistics.hitCount == 0) ? 0 : (int)(statistics.hitCount * 1000f / statistics.fireCount));
            }
            else
            {
                user.hitrate = 0;
            }
            user.criticaling = 0;
            user.termscore = 0;
            if (user.id == Player.instance.user.id)
            {
                user.lv = 1;
                user.reward.texp = DataAccessor.instance.configGetData().dtcGetNewFinishExp();
                // Exp shown is finish exp minus the level-1 level-up exp. For example, 150 and 100
                // leave 50 at level 1.
                user.exp = user.reward.texp - DataAccessor.instance.configGetData().dtcGetUserLevelUpExp(1);
                user.maxkilling = 1;
                user.maxkillingSpecified = true;
            }
            else
            {
                user.lv = 1;
                user.reward.texp = 0;
                user.exp = 0;
            }
        }
        parameters.roomid = this.room.id;
        parameters.users.AddRange(this.room.user);
        parameters.mvp = Player.instance.user.id;
        Player.instance.roomHandle.curTmpVictory = RoomCaster.VictoryState.VS_VICTORY;
        offlineRoomOverRequest(parameters);
        base.onResult();    
        TurManger.instance.battleTur = false;
        GameNet.instance.userOfflineSend = false;
        TurManger.instance.DestoryALLHand();    
        // Asks for the tutorial step after the current one.
        Player.instance.roomHandle.sevNewFinishRequest(TurManger.instance.GetCurTutorialID()+1, 1);
        return true;
    }

    protected override void onKill(long killer, long killed)
    {
        if(killer != Player.instance.user.id)
        {
            return;
        }
        // Clamped at 0, so later kills keep it at 0 and broadcast again each time.
        leftEnemyCount = Mathf.Max(0, leftEnemyCount - 1);
        if(leftEnemyCount == 0)
        {
            Messenger.Broadcast(GameEvents.EVT_TUTORIAL_OP2.ToString(), false);
        }
    }

    public override void onInit()
    {
        base.onInit();
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_SHOW_SUPPER_WEAPON.ToString(), msgShowTutorialSupperWeapon);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_SHOWRESULT.ToString(), onResult);
        // The room's over condition is taken as the number of kills required.
        leftEnemyCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.roomGetData().GetRoomInfo(this.room.type).overCondition);
        isStart = true;
    }

    public override bool onUpdate()
    {
        base.onUpdate();
        return true;
    }

    public override void offlineOtherTankCreated(RoomTank tank)
    {
        base.offlineOtherTankCreated(tank);
        // Tank id 1 gets ten times turret rotation and double speed, higher ids get half speed,
        // and ids below 1 are unchanged.
        if(tank.id == 1)
        {
            tank.turretrotation *= 10;
            tank.speed *= 2;
        }
        else if(tank.id > 1)
        {
            tank.speed *= 0.5f;
        }
    }

    protected override void offlineRoomInCreator()
    {
        base.offlineRoomInCreator();
        RoomTank playerTank = this.getRoomTank(Player.instance.user.id);
    }

    protected override int calcLeftHealthDamage(RoomTank targetTank, int srcAttack)
    {
        // The player's first hit stops AI through EVT_AI_STOP and returns 60% of max health, for
        // example 300 of 500. Later player hits ignore srcAttack and return current health below
        // 20, otherwise current health minus 1.
        if(targetTank.id == Player.instance.user.id && isPlayerBeFirstHit)
        {
            isPlayerBeFirstHit = false;
            Messenger.Broadcast<bool>(GameEvents.EVT_AI_STOP.ToString(), true);
            // Non-negative, and truncated toward zero on the cast to int.
            return (int)Mathf.Max((targetTank.healthpoint*(60/100.0f)), 0);
        }
        else if(targetTank.id == Player.instance.user.id)
        {
            if(targetTank.curHealthpoint < 20)
            {
                return targetTank.curHealthpoint;
            }
            return targetTank.curHealthpoint - 1;
        }
        return base.calcLeftHealthDamage(targetTank, srcAttack);
    }

    protected override void offlineRoomGotTrigger(long guid)
    {
        base.offlineRoomGotTrigger(guid);
        // Only the player's first trigger pickup calls the super-weapon tutorial handler.
        if (guid == Player.instance.user.id && isFirstGotTrigger)
        {
            isFirstGotTrigger = false;
            msgShowTutorialSupperWeapon();
        }
    }

    protected override void offlineUseTmpEquip(string itemno, long guid)
    {
        base.offlineUseTmpEquip(itemno, guid);
        // Only the player's first temporary equip use broadcasts the attack-other tutorial with
        // value 1.
        if (guid == Player.instance.user.id && isFirstGotSupperWeapon)
        {
            isFirstGotSupperWeapon = false;
            Messenger.Broadcast<int>(GameEvents.EVT_TUTORIAL_ATTACK_OTHER.ToString(), 1, false);
        }
    }

    protected override void offlineResetTankProperty(RoomTank rmTank)
    {
        if(rmTank.id == Player.instance.user.id)
        {
            // The player's attack is set to 6666 for turret 2601 and doubled otherwise, before the
            // base reset runs.
            if(rmTank.turretEquipno == "2601")
            {
                rmTank.attack = 6666;
            }
            else
            {
                rmTank.attack *= 2;
            }
        }
        base.offlineResetTankProperty(rmTank);
    }

    #region tutorail

    void msgShowTutorialSupperWeapon()
    {
    }
    #endregion

}

/*
 * Collects per-battle statistics in static state and logs them. Callers push scores, KDA, DPS and
 * damage totals through the Record methods, and a Messenger listener added in Start receives each
 * damage event and rebuilds the damage formula inputs for hits by the local player. Start must run
 * first to create a fresh BattleInfo and subscribe; Finished unsubscribes, archives that
 * BattleInfo into battleInfos and prints a summary. Every recording path does nothing unless
 * isRecord is true, and a hit is analysed only if its bullet id was registered with
 * pushBulletInfo.
 */
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;

public class GameInfoRecord
{
    public enum RecordType
    {
        BEFORE_BATTLE_SCORE,
        AFTER_BATTLE_SCORE,
        BATTLE_KDA,
        BATTLE_DPS,
    }

    #region 收集的数据定义
    
    
    /// <summary>
    /// Payload of the damage update event that msgDamage consumes; bulletId must already be
    /// registered through pushBulletInfo or the hit is ignored.
    /// </summary>
    public class HitParams
    {
        public long targetId;
        public long shotId;
        public int damage;
        public int targetcurhp;
        public bool critical;
        public string bulletId;
    }
    
    /// <summary>
    /// Snapshot of one hit's damage formula inputs, rebuilt by msgDamage from room, equipment, buff
    /// and driver data.
    /// </summary>
    public class HitInfo
    {
        public long shotUserId = 0;
        public long targetUserId = 0;
        public int damage = 0;
        public bool critical = false;
        public float playerAttack = 0; //伤害基础值 playerAttack = Attack * ( 1 + Attack luck )
        public float playerAttackBonusValue = 0; //伤害加成固定值
        public float playerAttackBonusPercent = 0; //伤害加成百分比
        public float targetDefineRate = 0; //目标防御率
        public float playerAttackdamp = 0;  //命中距离伤害衰减
        public float playerAttackradiusdamp = 0; //爆炸范围衰减
        public float playerHarmfloat = 0;   //基础伤害浮动系数
        public float playerCritical = 0;    //暴击系数
        public float hitHarmPercent = 0;    //命中伤害百分比
    }
    
    /// <summary>
    /// All statistics for one battle, keyed by user id. The Now dictionaries hold running values
    /// and the others hold final values; every KDA list has three entries in kill, death, assist
    /// order.
    /// </summary>
    public class BattleInfo
    {
        //战斗前后的积分
        public Dictionary<long, int> beforeScore = new Dictionary<long, int>();
        public Dictionary<long, int> afterScore = new Dictionary<long, int>();
        //DPS
        public Dictionary<long, int> dpsScore = new Dictionary<long, int>();
        //Harm
        public Dictionary<long, int> harmScore = new Dictionary<long, int>();
        //KDA
        public Dictionary<long, List<int>> kdaScore = new Dictionary<long, List<int>>();
        //实时KDA
        public Dictionary<long, List<int>> kdaScoreNow = new Dictionary<long, List<int>>();
        //实时DPS
        public Dictionary<long, int> dpsScoreNow = new Dictionary<long, int>();
        //实时Harm
        public Dictionary<long, int> harmScoreNow = new Dictionary<long, int>();
        //攻击伤害统计 后进先出
        public Stack<HitInfo> hitInfos = new Stack<HitInfo>();
        //当前攻击
        public HitInfo curHitInfo = new HitInfo();
    }

    #endregion
    
    /// <summary>
    /// Archive of every BattleInfo handed over by Finished while recording; nothing in this class
    /// clears it.
    /// </summary>
    public static List<BattleInfo> battleInfos = new List<BattleInfo>();
    /// <summary>
    /// The battle currently being filled; Start replaces it, and switching isRecord off sets it to
    /// null.
    /// </summary>
    public static BattleInfo battleInfo = new BattleInfo();
    
    private static bool _isRecord = false;
    /// <summary>
    /// Master switch for every Record method and for msgDamage. Setting it to false discards
    /// battleInfo, so after switching it back on, Start must run again before anything is recorded,
    /// or the writes hit a null battleInfo.
    /// </summary>
    public static bool isRecord
    {
        set
        {
            _isRecord = value;
            if (value == false)
            {
                battleInfo = null;
            }
        }
        get { return _isRecord; }
    }
    
    public static bool lastRefresh = true;
    
    /// <summary>
    /// Maps a bullet id to an index into the tank.hit.percent config array; a repeated id
    /// overwrites the earlier index.
    /// </summary>
    private static Dictionary<string, int> _bulletInfo = new Dictionary<string, int>();
    
    /// <summary>
    /// Creates the BattleInfo before subscribing so the first damage event has a target. The
    /// listener is added whether or not recording is on and should be paired with one Finished
    /// call.
    /// </summary>
    public static void Start()
    {
        battleInfo = new BattleInfo();

        Messenger.AddListener<HitParams>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE_INFO.ToString(), msgDamage);

        if (!_isRecord)
        {
            return;
        }
    }

    /// <summary>
    /// For log text only: the local player's id becomes a fixed label and every other id is printed
    /// as its number.
    /// </summary>
    private static string getUserId(long uId)
    {
        return uId == Player.instance.user.id ? "玩家" : uId.ToString();
    }
    
    public static void pushBulletInfo(string bulletId, int harmIndex)
    {
        _bulletInfo[bulletId] = harmIndex;
    }
    
    /// <summary>
    /// Unsubscribes before the recording check, so the listener is removed even when nothing was
    /// recorded.
    /// </summary>
    public static void Finished()
    {
        Messenger.RemoveListener<HitParams>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE_INFO.ToString(), msgDamage);

        if (!_isRecord)
        {
            return;
        }

        // battleInfo still references the archived instance until Start or isRecord replaces it,
        // so Record calls made in between still change the archived entry.
        battleInfos.Add(battleInfo);
        
        Debug.Log("**************战斗统计************************");
        //本方teamId
        var selfTeamId = Player.instance.roomHandle.getMemberTeamId(Player.instance.user.id);
        
        //战斗前
        string message = "战斗前积分:\n";
        foreach(var kv in battleInfo.beforeScore)
        {
            message += $"\t{getUserId(kv.Key)} 昵称: {Player.instance.roomHandle.getMemberName(kv.Key)}  队伍: {Player.instance.roomHandle.getMemberTeamId(kv.Key)} - 积分: {kv.Value}\n";
        }
        //战斗后
        message += $"\n战斗后积分:\n";
        foreach(var kv in battleInfo.afterScore)
        {
            message += $"\t{getUserId(kv.Key)} 昵称: {Player.instance.roomHandle.getMemberName(kv.Key)}  队伍: {Player.instance.roomHandle.getMemberTeamId(kv.Key)}  - 积分: {kv.Value}\n";
        }
        //战斗中DPS
        message += $"\t当前战斗DPS - Harm:\n";
        // Walks every room user rather than the DPS table, so a user with no recorded DPS or harm
        // is printed with 0, the default TryGetValue leaves.
        foreach (var kv in Player.instance.roomHandle.users)
        {
            long uid = kv.Key;
            var dpsScore = 0;
            var harmScore = 0;
            battleInfo.dpsScore.TryGetValue(uid, out dpsScore);
            battleInfo.harmScore.TryGetValue(uid, out harmScore);
            message += $"\t{getUserId(uid)} " + 
                       $"昵称: {Player.instance.roomHandle.getMemberName(kv.Key)}  " + 
                       $"队伍: {Player.instance.roomHandle.getMemberTeamId(kv.Key)} - DPS = {dpsScore} - Harm = {harmScore}\n";
        }
        //友方DPS
        int allDpsSelf = 0;
        // Sums DPS of users on the local player's team. The enemy loop below resets the same
        // accumulator and takes every other user.
        foreach(var kv in battleInfo.dpsScore)
        {
            if(selfTeamId == Player.instance.roomHandle.getMemberTeamId(kv.Key))
            {
                allDpsSelf += kv.Value;
            }
        }
        message += $"\t当前战斗友方DPS: {allDpsSelf}";
        //敌方DPS
        allDpsSelf = 0;
        foreach (var kv in battleInfo.dpsScore)
        {
            if (selfTeamId != Player.instance.roomHandle.getMemberTeamId(kv.Key))
            {
                allDpsSelf += kv.Value;
            }
        }
        message += $"\t当前战斗敌方DPS: {allDpsSelf}";
        //战斗中KDA
        message += $"\t当前战斗KDA:\n";
        // Each list is read by position 0, 1, 2, as RecordKDA builds it.
        foreach (var kv in battleInfo.kdaScore)
        {
            message += $"\t{getUserId(kv.Key)} " + 
                       $"昵称: {Player.instance.roomHandle.getMemberName(kv.Key)}  " +
                       $"队伍: {Player.instance.roomHandle.getMemberTeamId(kv.Key)} - K = {kv.Value[0]} D = {kv.Value[1]} A = {kv.Value[2]}\n";
        }
        //友方KDA
        message += $"\t当前战斗友方总KDA:\n";
        var k = 0; var d = 0; var a = 0;
        foreach (var kv in battleInfo.kdaScore)
        {
            if (selfTeamId == Player.instance.roomHandle.getMemberTeamId(kv.Key))
            {
                k += kv.Value[0];
                d += kv.Value[1];
                a += kv.Value[2];
            }
        }
        message += $"\tK = {k} D = {d} A = {a}\n";
        //敌方KDA
        k = 0; d = 0; a = 0;
        message += $"\t当前战斗敌方总KDA:\n";
        foreach (var kv in battleInfo.kdaScore)
        {
            if (selfTeamId != Player.instance.roomHandle.getMemberTeamId(kv.Key))
            {
                k += kv.Value[0];
                d += kv.Value[1];
                a += kv.Value[2];
            }
        }
        message += $"\tK = {k} D = {d} A = {a}\n";
        
        Debug.Log(message);
        Debug.Log("********************************************");
    }

    /// <summary>
    /// Besides the score, this creates the live KDA entry as 0, 0, 0 if it is absent (an existing
    /// one is kept) and resets live DPS and harm to 0.
    /// </summary>
    public static void RecordBeforeBattleScore(long uId, int value)
    {
        if (!_isRecord) { return; }

        battleInfo.beforeScore[uId] = value;
        RecordKDANow(uId);
        RecordDPSNow(uId, 0);
        RecordHarmNow(uId, 0);
    }
    
    public static void RecordAfterBattleScore(long uId, int value)
    {
        if (!_isRecord) { return; }
        
        battleInfo.afterScore[uId] = value;
    }
    
    /// <summary>
    /// Replaces the user's whole list, whereas RecordKDANow can change single counts.
    /// </summary>
    public static void RecordKDA(long uId, int k, int d, int a)
    {
        if (!_isRecord) { return; }
        
        battleInfo.kdaScore[uId] = new List<int> { k, d, a };
    }
    
    public static void RecordDPS(long uId, int value)
    {
        if (!_isRecord) { return; }
        
        battleInfo.dpsScore[uId] = value;
    }
    
    public static void RecordHarm(long uId, int value)
    {
        if (!_isRecord) { return; }
        
        battleInfo.harmScore[uId] = value;
    }

    /// <summary>
    /// A value of -1 means leave that count unchanged, so -1 itself can never be stored. Example:
    /// an entry of 2, 1, 3 updated with k = 4 becomes 4, 1, 3, and a user with no entry called with
    /// only d = 2 gets 0, 2, 0.
    /// </summary>
    public static void RecordKDANow(long uId, int k = -1, int d = -1, int a = -1)
    {
        if (!_isRecord) { return; }
        
        List<int> scores = null;
        if (battleInfo.kdaScoreNow.TryGetValue(uId, out scores))
        {
            if(k != -1) { scores[0] = k; }
            if(d != -1) { scores[1] = d; }
            if(a != -1) { scores[2] = a; }
        }
        else
        {
            battleInfo.kdaScoreNow[uId] = new List<int>{k == -1 ? 0 : k,  d == -1 ? 0 : d, a == -1 ? 0 : a};
        }
    }

    public static void RecordDPSNow(long uId, int value)
    {
        if (!_isRecord) { return; }
        
        battleInfo.dpsScoreNow[uId] = value;
    }

    public static void RecordHarmNow(long uId, int value)
    {
        if (!_isRecord) { return; }
        
        battleInfo.harmScoreNow[uId] = value;
    }
    
    /// <summary>
    /// Adds ADD_HARM effects to hitInfo from two sources: the shooting tank's active buffs and the
    /// local player's drivers with that effect key. Mode P values are in thousandths and go into
    /// the percent bonus, so 150 adds 0.15. Mode N values are added unchanged to the fixed bonus,
    /// and other modes are ignored. Results accumulate, so hitInfo must start at zero.
    /// </summary>
    private static void _onCheckPlayerAttackBonus(RoomTank shotTank, HitInfo hitInfo)
    {
        var driver = DataAccessor.instance.driverGetData();
        var buff = DataAccessor.instance.bufGetData();
        foreach (var buffInfo in shotTank.buffs) //坦克BUFF
        {
            var curBuffInof = buff.buffGet(buffInfo.buffid);
            if (curBuffInof.effectKey == "ADD_HARM")
            {
                if (curBuffInof.mode == "P")
                {
                    hitInfo.playerAttackBonusPercent += HelperUtils.hlpObjectToFloat(curBuffInof.value) * 1.0f / 1000f;
                } else if (curBuffInof.mode == "N")
                {
                    hitInfo.playerAttackBonusValue += HelperUtils.hlpObjectToFloat(curBuffInof.value);
                }
            }
        }
        // Driver bonuses come from the local player's driver handle, not from shotTank. Each skill
        // key of every matching driver is looked up as its own buff and checked for ADD_HARM.
        var correspond = Player.instance.drcHandle.drcGetDriversByEffectKey("ADD_HARM");
        foreach (var eachDr in correspond) //车手BUFF
        {
            var driverInfo = driver.driverGet(eachDr.driverno);

            for (int i = 0; i < driverInfo.driverSkillKey.Length; i++)
            {
                var curBuffInof = buff.buffGet(driverInfo.driverSkillKey[i].ToString());
                if (curBuffInof.effectKey == "ADD_HARM")
                {
                    if (curBuffInof.mode == "P")
                    {
                        hitInfo.playerAttackBonusPercent += HelperUtils.hlpObjectToFloat(curBuffInof.value) * 1.0f / 1000f;
                    } else if (curBuffInof.mode == "N")
                    {
                        hitInfo.playerAttackBonusValue += HelperUtils.hlpObjectToFloat(curBuffInof.value);
                    }
                }
            }
        }
    }

    //血量更新 统计伤害信息
    private static void msgDamage(HitParams hitParams)
    {
        // Handles one damage event. For hits worth analysing, it rebuilds the formula inputs,
        // stores them as the current and newest hit, and logs them with the recomputed damage next
        // to the reported damage.
        var targetId = hitParams.targetId;
        var shotId = hitParams.shotId;
        var damage = hitParams.damage;
        var targetcurhp = hitParams.targetcurhp;
        var critical = hitParams.critical;
        var bulletId = hitParams.bulletId;
        
        if (!_isRecord)
        {
            return;
        }
        
        //23.07.03 收集Dps 使用个人统计不算友方
        if (Player.instance.user != null && shotId != Player.instance.user.id)
        {
            // Only shots fired by the local player are analysed; when no user is loaded, this
            // check is skipped.
            return;
        }
        
        int harmIndex = 0;
        // A bullet never passed to pushBulletInfo has no hit-part index, so the hit is dropped.
        if (!_bulletInfo.TryGetValue(bulletId, out harmIndex))
        {
            return;
        }
        
        // The config value is a JSON array indexed by the bullet's harmIndex and holds
        // percentages; for example, an entry of 80 gives a rate of 0.8.
        float curHarmPercentRate = HelperUtils.hlpObjectToFloat(MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("tank.hit.percent").configValue)[harmIndex]) / 100.0f;

        var equip = DataAccessor.instance.eqpGetData();
        var eqp = DataAccessor.instance.eqpPartGetData();
        var driver = DataAccessor.instance.driverGetData();
        var buff = DataAccessor.instance.bufGetData();

        HitInfo hitInfo = new HitInfo();
        hitInfo.shotUserId = shotId;
        hitInfo.targetUserId = targetId;
        
        var roomShotTank = Player.instance.roomHandle.rmGetTank(shotId);
        var roomTargetTank = Player.instance.roomHandle.rmGetTank(targetId);
        
        // Both tanks must be present in the room, or nothing is recorded for the hit.
        if (roomShotTank == null || roomTargetTank == null)
        {
            return;
        }
        
        hitInfo.damage = damage;
        hitInfo.critical = critical;
        
        //基础伤害值
        hitInfo.playerAttack = roomShotTank.attack;
        _onCheckPlayerAttackBonus(roomShotTank, hitInfo); //基础伤害加成

        //防御率
        var critialrate = DataAccessor.instance.configGetData().GetConfigInfo("equip.defense.rate").configValue.ToString();
        
        // Armor is reduced by the turret's breakarmor, given in thousandths, before the defense
        // rate is computed. Armor 200 with breakarmor 250 leaves 200 * 0.75 = 150.
        float armorBreak = roomTargetTank.armor * (1 - HelperUtils.hlpObjectToFloat(equip.eqpGetEquip(roomShotTank.turretEquipno).breakarmor[0]) / 1000);
        // The defense rate comes from a config formula string in which the ARMOR token is replaced
        // by the reduced armor as text, then evaluated.
        hitInfo.targetDefineRate = (float)HelperUtils.hlpObjectToFloat(HelperUtils.hlpGetRresultWithFormula(critialrate.Replace("ARMOR", armorBreak.ToString())));//目标防御率
        
        //命中距离伤害衰减
        EquipInfo equipInfo = equip.eqpGetEquip(roomShotTank.turretEquipno);
        Equip equipEntity = Player.instance.eqcHandle.eqcGetEquip(roomShotTank.turretEquipno);
        // Distance falloff is the turret's base value plus, for each installed part, the part's
        // value at the index of its level; with no equipment entity it is 0. Explosion-radius
        // falloff below follows the same rule.
        if (equipEntity != null)
        {
            hitInfo.playerAttackdamp = HelperUtils.hlpObjectToFloat(equipInfo.attackdamp[0]);
            foreach (var equipPart in equipEntity.part)
            {
                var epi = eqp.eqpGetEquipPart(equipPart.id);
                hitInfo.playerAttackdamp += HelperUtils.hlpObjectToFloat(epi.attackdamp[equipPart.lv]);
            }
        }
        else
        {
            hitInfo.playerAttackdamp = 0;
        }
        //爆炸范围衰减
        if (equipEntity != null)
        {
            hitInfo.playerAttackradiusdamp = HelperUtils.hlpObjectToFloat(equipInfo.attackradiusdamp[0]);
            foreach (var equipPart in equipEntity.part)
            {
                var epi = eqp.eqpGetEquipPart(equipPart.id);
                hitInfo.playerAttackradiusdamp += HelperUtils.hlpObjectToFloat(epi.attackradiusdamp[equipPart.lv]);
            }
        }
        else
        {
            hitInfo.playerAttackradiusdamp = 0;
        }
        //暴击系数
        if (critical && equipEntity != null)
        {
            // The critical bonus is computed only for critical hits, from the turret base plus
            // each part's value by level, all in thousandths: values 500 and 100 give 0.6.
            hitInfo.playerCritical = HelperUtils.hlpObjectToFloat(equipInfo.criticalharm[0]) / 1000;
            foreach (var equipPart in equipEntity.part)
            {
                var epi = eqp.eqpGetEquipPart(equipPart.id);
                hitInfo.playerCritical += HelperUtils.hlpObjectToFloat(epi.criticalharm[equipPart.lv]) / 1000;
            }
        }
        else
        {
            hitInfo.playerCritical = 0;
        }

        hitInfo.hitHarmPercent = curHarmPercentRate;

        // The stack keeps every analysed hit with the newest on top, and curHitInfo refers to the
        // same object for the log below.
        battleInfo.curHitInfo = hitInfo;
        battleInfo.hitInfos.Push(hitInfo);
        
        string message = ($"\t\t＊＊ [伤害统计] ＊＊ \n");
        Logger.Log(message, "blue");

        //伤害 = ( (基础值 * (1 + 基础伤害加成系数) * ( 1- 防御率) * (1 -距离衰减) * (1- 范围衰减) * 伤害浮动系数 * (1+暴击系数) + 基础伤害固定加成值) ) * 命中部位伤害百分比系数
        message += ($"\t基础伤害: {battleInfo.curHitInfo.playerAttack}\n");
        message += ($"\t伤害加成 固定值: {battleInfo.curHitInfo.playerAttackBonusValue}\n");
        message += ($"\t伤害加成 百分比: {battleInfo.curHitInfo.playerAttackBonusPercent}\n");
        message += ($"\t防御率: {battleInfo.curHitInfo.targetDefineRate}\n");
        message += ($"\t距离衰减: {battleInfo.curHitInfo.playerAttackdamp}\n");
        message += ($"\t范围衰减: {battleInfo.curHitInfo.playerAttackradiusdamp}\n");
        message += ($"\t暴击系数: {battleInfo.curHitInfo.playerCritical}\n");
        message += ($"\t命中部位伤害百分比系数: {battleInfo.curHitInfo.hitHarmPercent}\n");
        message += ($"\t>>本次*造成伤害: {battleInfo.curHitInfo.damage}\n");
        message += ($"\t>>本次*是否暴击: {(battleInfo.curHitInfo.critical ? "是" : "否")}\n");
        // The logged result follows the formula comment with a floating factor of 1, truncated to
        // int. Example: attack 100, percent bonus 0.15, defense 0.2, no falloff or critical, fixed
        // bonus 10 and hit rate 0.8 give (100 * 1.15 * 0.8 + 10) * 0.8 = 81.6, logged as 81.
        message += ($"harm = ({battleInfo.curHitInfo.playerAttack} * ( 1 + {battleInfo.curHitInfo.playerAttackBonusPercent} ) * ( 1- {battleInfo.curHitInfo.targetDefineRate} ) * (1-{battleInfo.curHitInfo.playerAttackdamp}) * (1-{battleInfo.curHitInfo.playerAttackradiusdamp}) * 伤害浮动系数{1} * (1+{battleInfo.curHitInfo.playerCritical}) + {battleInfo.curHitInfo.playerAttackBonusValue}) * {battleInfo.curHitInfo.hitHarmPercent} = {(int)((battleInfo.curHitInfo.playerAttack * (1f + battleInfo.curHitInfo.playerAttackBonusPercent) * (1f - battleInfo.curHitInfo.targetDefineRate) * (1f - battleInfo.curHitInfo.playerAttackdamp) * (1f - battleInfo.curHitInfo.playerAttackradiusdamp) * 1f * (1f + battleInfo.curHitInfo.playerCritical) + battleInfo.curHitInfo.playerAttackBonusValue) * battleInfo.curHitInfo.hitHarmPercent)}");
        
        Logger.Log(message, "blue");
    }
}

/*
 * Area-damage bullet that, on hit, gathers every entity within attackradius of its own position
 * that the shooter's tank can lock and sends one hit request listing them. Only the local player's
 * bullets send anything, and hitSent_ allows one request per flight, reset each time Fly runs.
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;
using System.Collections.Generic;

/// <summary>
/// AE弹道该对象上的脚本实际只是效果的脚本
/// <para>目前项目中用到的大黄蜂的AE弹</para>
/// 命中目前打包到了动作的时间点上，需要调整的话，HitFinished接口调整
/// 命中请求只会在玩家本地发送
/// </summary>
//<module>
//<type value="battlefield.bullet"></type>
//<name>AOE 范围型子弹继承类，需要命中的地方调用HitFinished</name>
//<depending>null</depending>
public class BulletAOE : BulletBase
{
    private float lastX_;
    private List<long> hitEntities_ = new List<long>();
    private RoomHitRequest hitRequestParam = new RoomHitRequest();
    private bool hitSent_;

    public override void Fly()
    {
        hitSent_ = false;
        base.Fly();
    }

    public void msgFireAnimationFinished(string paramStr)
    {
        Logger.Log("msgFireAnimationFinished" + paramStr);
        lastX_ = float.Parse(paramStr);
        Logger.Log(transform.InverseTransformDirection(Vector3.zero));
    }

    public override void HitFinished()
    {
        if (!isPlayer)
        {
            return;
        }

        if (hitSent_)
        {
            return;
        }
        hitSent_ = true;

        // The shooter's avatar decides which entities count as targets through canLockByPlayer.
        TankAvatar temp = (TankAvatar)EntityManager.instance.getEntity(shooterId);

        float distance = 0f;

        BulletHitRequire param = new BulletHitRequire();
        param.shooterid = shooterId;
        // hitid is 0 when the local user fired, otherwise the shooter's id.
        param.hitid = Player.instance.user.id == shooterId ? 0 : shooterId;
        param.bulletid = bulletId;
        param.equipno = equipno;
        param.shotpoint = HelperUtils.hlpV3ToRoomV3(mTrans.position);
        param.hittime = Player.instance.roomHandle.rmGetCurSevRmTime();
        param.targetid = new List<long>();

        for (int i = 0; i < EntityManager.instance.entities.Count; i++)
        {
            Entity entity = EntityManager.instance.entities[i];
            if (entity == null)
            {
                continue;
            }
            Avatar avatar = (Avatar)entity;

            if (!temp.canLockByPlayer(avatar, true))
            {
                continue;
            }

            if (avatar.getTransform == null)
            {
                continue;
            }

            // Distance is measured from the bullet's own position, so the area is centred where
            // the bullet is when the hit fires.
            distance = Vector3.Distance(mTrans.position, avatar.getTransform.position);
            if (distance > attackradius)
            {
                continue;
            }

            // Npc entities are reported by the id from the room's building table keyed by entity
            // id; other entities by room user id, and they are skipped when absent from the users
            // table.
            if (avatar.chrGetType() == "npc")
            {
                RoomBuilding building = Player.instance.roomHandle.building[entity.entityId];

                param.targetid.Add(building.id);

                Logger.Log(string.Format("hit npc id = {0}, position = {1}, bulletId = {2}", avatar.entityId, avatar.getTransform.position, param.bulletid));
            }
            else
            {
                RoomUser user;
                Player.instance.roomHandle.users.TryGetValue(entity.entityId, out user);
                if (user == null)
                {
                    continue;
                }

                param.targetid.Add(user.id);

                Logger.Log(string.Format("hit target id = {0}, position = {1}, bulletId = {2}", user.id, avatar.getTransform.position, param.bulletid));
            }
        }

        // An empty target list is sent as a single 0, so the request always carries at least one
        // id.
        if (param.targetid.Count == 0)
        {
            param.targetid.Add(0);
        }

        Player.instance.roomHandle.sevRoomHitRequest(param, 0);
    }
}

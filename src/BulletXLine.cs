/*
 * Drives a continuous ray bullet, drawn as a beam or as lightning, that damages what its ray hits
 * while it lasts. Fire resets the per-shot state, turns off the shooter tank's physics for the
 * player's shots, starts the particle effect, and calls Fly either now or after delayFlyTime; it
 * then schedules cbAutoDestroy after destroyTime. Fly hooks chkRayResult into the spawned effect
 * so the ray passes through the shooter. xHitTarget turns a ray hit into a server hit request, at
 * most once every damageRate seconds. Hit disables and detaches the effect parts, and
 * cbAutoDestroy and OnDestroy give the shooter its physics back.
 */
using System.Collections.Generic;
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class BulletXLine : BulletBase
{
    /// <summary>
    /// Effect components found on the spawned object in Fly and dropped again in Hit.
    /// </summary>
    private F3DBeam beam;
    private F3DLightningEx lightingEx;
    private LineRenderer lineRender;
    public bool isF3DBeam = true;
    /// <summary>
    /// Entity ids hit during this shot, cleared on each Fire; an entity hit on several steps is
    /// added each time.
    /// </summary>
    private List<long> hitEntities_ = new List<long>();

    /// <summary>
    /// Cancels pending Fly and auto-destroy invokes, gives the player's tank its physics back, and
    /// cleans up the particle effect.
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke();
        if (isPlayer == true)
        {
            TankAvatar avatar = EntityManager.instance.getEntity(shooterId) as TankAvatar;
            if (avatar != null)
            {
                avatar.tnkPhysicsState(true);
            }
        }
        particleGem.bpgClean();
    }    

    public override void Fire(long _shooterId, BulletTargetInfo target, Vector3 direction, string _equipno, float flyTime = 0)
    {
        equipno = _equipno;
        // Damage requests from this bullet are spaced at least 0.2 s apart; see xHitTarget.
        damageRate = 0.2f;
        hitEntities_.Clear();
        if (isPlayer == true)
        {
            TankAvatar shooter = EntityManager.instance.getEntity(_shooterId) as TankAvatar;
            if (shooter != null)
            {
                // The player's tank has its physics state off while the ray is active;
                // cbAutoDestroy and OnDestroy switch it back on.
                shooter.tnkPhysicsState(false);
            }
        }
        if (animator != null)
        {
            animator.Play("Ready");
            animator.enabled = false;
        }
        shooterId = _shooterId;
        particleGem.bpgStart();
        if (delayFlyTime > 0)
        {
            Invoke("Fly", delayFlyTime);
        }
        else
        {
            Fly();
        }
        Invoke("cbAutoDestroy", destroyTime);
    }

    /// <summary>
    /// Returning false makes the ray skip the collider; only colliders under the shooter's own
    /// avatar are skipped.
    /// </summary>
    public bool chkRayResult(Transform trans, RaycastHit hitInfo)
    {
        Avatar avatar = hitInfo.collider.gameObject.GetComponentInParent<Avatar>();
        if (avatar != null && avatar.entityId == shooterId)
        {//如果碰到的物体都是自己的话，检查下一个碰到的物体
            return false;
        }
        else
        {
            return true;
        }
    }

    //射线的发射
    public override void Fly()
    {
        // The callback receives the spawned effect object; isF3DBeam decides whether the beam or
        // the lightning component is looked up on it.
        particleGem.bpgFly(delegate(GameObject arg1)
        {
            if (isF3DBeam == true)
            {
                beam = arg1.GetComponentInChildren<F3DBeam>();
                beam.SetCheckHitCallback(new F3DBeam.CheckRayResultCallback(chkRayResult));
            }
            else
            {
                lightingEx = arg1.GetComponentInChildren<F3DLightningEx>();
                lightingEx.SetCheckHitCallback(new F3DLightningEx.CheckRayResultCallback(chkRayResult));
            }
            lineRender = arg1.GetComponentInChildren<LineRenderer>();

            // Beams fired by anyone other than the local user get layer value 512 added to their
            // mask.
            if (beam != null && Player.instance.user != null && shooterId != Player.instance.user.id)
            {
                beam.layerMask.value = beam.layerMask.value | 512;
            }

            lineRender.enabled = true;
            if (beam != null)
                beam.enabled = true;
            if (lightingEx != null)
                lightingEx.enabled = true;
        },
        true);
    }

    public override void Hit(bool isAnchorGroup = true)
    {
        // The base hit runs first, then each effect part is disabled, unhooked and dropped, so a
        // later Hit finds nothing left to disable.
        base.Hit(isAnchorGroup);
        if (beam != null)
        {
            beam.enabled = false;
            beam.SetCheckHitCallback(null);
            beam = null;
        }
        if (lightingEx != null)
        {
            lightingEx.enabled = false;
            lightingEx.SetCheckHitCallback(null);
            lightingEx = null;
        }
        if (lineRender != null)
        {
            lineRender.enabled = false;
            lineRender = null;
        }
        if (isPlayer == true)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), bulletId, false);
        }
    }

    /// <summary>
    /// Scheduled by Fire after destroyTime; restores the shooter's physics before ending the shot.
    /// </summary>
    private void cbAutoDestroy()
    {
        if (isPlayer == true)
        {
            TankAvatar avatar = EntityManager.instance.getEntity(shooterId) as TankAvatar;
            if (avatar != null)
            {
                avatar.tnkPhysicsState(true);
            }
        }
        Hit(false);
    }

    public void xHitTarget(RaycastHit hitInfo)
    {
        if (Player.instance.avatar == null)
        {
            return;
        }
        Avatar avatar = hitInfo.collider.gameObject.GetComponentInParent<Avatar>();
        if (avatar == null)
        {
            return;
        }
        TankAvatar shooter = EntityManager.instance.getEntity(shooterId) as TankAvatar;
        if (shooter == null)
        {
            return;
        }
        if (shooter.canLockByPlayer(avatar) == true)
        {
            hitEntities_.Add(avatar.entityId);
            particleGem.bpgHit(hitInfo.collider.transform);
            if (isPlayer == true)
            {
                // Rate limit: with damageRate 0.2, hits at 1.00 s and 1.10 s send one request and
                // the next can go out at 1.20 s; the visual hit effect above is not limited.
                if (Time.time >= nextHitTime_)
                {
                    nextHitTime_ = Time.time + damageRate;
                    BulletHitRequire param = new BulletHitRequire();
                    param.shooterid = shooterId;
                    param.equipno = equipno;
                    param.hitid = (Player.instance.user.id == shooterId) ? 0 : shooterId;
                    param.bulletid = bulletId;
                    param.targetid = new List<long>();
                    param.shotpoint = HelperUtils.hlpV3ToRoomV3(hitInfo.point);
                    // The part index defaults to the last hit part, is 0 for NPCs, and for users
                    // comes from the shooter tank's getHarmIndex at the hit point.
                    int index = DataAccessor.instance.configGetData().dtcGetTankHitPartCount() - 1;
                    if (avatar.chrGetType() == "npc")
                    {
                        RoomBuilding building = Player.instance.roomHandle.building[avatar.entityId];
                        param.targetid.Add(building.id);
                        index = 0;
                    }
                    else
                    {
                        // The users lookup leaves user null if the id is missing.
                        RoomUser user;
                        Player.instance.roomHandle.users.TryGetValue(avatar.entityId, out user);
                        // nextHitTime_ has already been advanced, so a hit with no matching room
                        // user still uses up this rate-limit slot.
                        if (user == null)
                        {
                            return;
                        }
                        param.targetid.Add(user.id);
                        index = shooter.getHarmIndex(hitInfo.point);
                    }
                    param.hittime = Player.instance.roomHandle.rmGetCurSevRmTime();
                    Logger.Log(string.Format("hit target id = {0}, position = {1}, bulletId = {2}", param.targetid, hitInfo.point, param.bulletid), "white");
                    Player.instance.roomHandle.sevRoomHitRequest(param, index);
                    // With destroyTime 0, the shot also finishes through HitFinished right after
                    // its first request.
                    if (destroyTime == 0)
                    {
                        HitFinished();
                    }
                }
            }
        }
    }
}

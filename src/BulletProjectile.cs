/*
 * Moves a fired projectile toward its target and sends hit requests to the room server. FlyStart
 * picks one of three paths: an immediate hit when the bullet has no range, a hit after one physics
 * step when the target info already carries a hit id, or a coroutine that steers the bullet each
 * fixed update. That coroutine either flies to a fixed point (bulletFlyByTime, which calls the
 * static onBulletFly step) or follows a moving transform (bulletFlyByTarget). Every path ends in
 * moveFinished or Hit, and both clear isBulletFly so the coroutines stop. Trigger callbacks can
 * end a flight early; when isPlayer is set, Hit sends an area request for splash bullets and
 * OnTriggerEnter sends a single-target request for direct ones, and isHitRequest blocks a second
 * request.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class BulletProjectile : BulletBase
{
    /// <summary>
    /// Time.time at FlyStart; both flight coroutines compare against it to cap the flight length,
    /// 1000 s for point flights and 8 s for target flights.
    /// </summary>
    private float flyStartTime = 0.0f;
    /// <summary>
    /// True while a flight is active; the coroutines loop on it, and moveFinished checks it so a
    /// flight is only finished once through that path.
    /// </summary>
    [HideInInspector]
    public bool isBulletFly = false;
    /// <summary>
    /// 弹道-上下偏移角度
    /// </summary>
    public float radianY = 30;
    /// <summary>
    /// 固定的X轴偏移角度
    /// </summary>
    public float fixedAngleX = 0;
    /// <summary>
    /// 弹道是否受子弹大炮的角度影响
    /// </summary>
    public bool parabolicAxisX = false;
    /// <summary>
    /// 弹道是否受其它子弹大炮的角度影响
    /// </summary>
    public bool parabolicAxisY = false;
    /// <summary>
    /// 是否子弹散射效果
    /// </summary>
    public bool coneRandom = false;
    /// <summary>
    /// 散射效果，角度大小
    /// </summary>
    public float coneAngle = 1.5f;
    /// <summary>
    /// 直线和曲线转折点，默认为1/2处转折
    /// </summary>
    public float downPoint = 0.5f;
    private float lastDist_ = 0.0f;
    private int focusHarmIdex = -1;
    /// <summary>
    /// Collider object last passed to OnTriggerEnter; OnTriggerStay skips it so the same object is
    /// not processed again on every physics step, and Hit clears it.
    /// </summary>
    public GameObject triggerGo = null;
    /// <summary>
    /// Destination of the current point flight, set in bulletFlyByTime and drawn as a gizmo while
    /// isFire is set.
    /// </summary>
    [HideInInspector]
    public Vector3 __targetPos = Vector3.zero;

    /// <summary>
    /// 飞行
    /// </summary>
    /// <param name="target"></param>
    /// <param name="direction"></param>
    /// <param name="_shooterId"></param>
    public override void FlyStart(BulletTargetInfo target, Vector3 direction, long _shooterId, float flyTime = 0)
    {
        // The flags are reset before any early return, so DelayHit and the coroutines start out
        // seeing an active flight.
        isBulletFly = true;
        focusHarmIdex = -1;
        shooterId = _shooterId;
        flyStartTime = Time.time;
        // A zero maximum distance means there is no flight: the bullet hits where it stands.
        if (bulletMaxDistance == 0)
        {
            Hit(false);
            return;
        }
        // A nonzero hitId means the hit is already decided, so the bullet only waits one physics
        // step before hitting; otherwise it has to travel.
        if (target.hitId == 0)
        {
            // A point flight is used when there is no target transform, when the bullet is not
            // guided, or when it should land at a random spot around the target position.
            if (target.targetTrans == null || !isGuidance || isTargetPosRange)
            {
                Vector3 dis = target.targetPosition;
                // The distance is shortened by one unit and floored at zero; scatter applies only
                // when the result is above 2.
                float distance = Mathf.Max(0, (mTrans.position - dis).magnitude - 1);
                if (isTargetPosRange && distance > 2)
                {
                    float angle = Vector3.Angle(HelperUtils.hlpVector3IgnoreY(mTrans.forward), HelperUtils.hlpVector3IgnoreY(dis - mTrans.position));
                    // The scatter radius is capped by attackradius and by the forward part of the
                    // distance: 10 units at 60 degrees off the bullet's facing gives cos 60 * 10 =
                    // 5, so with attackradius 3 the radius is 3.
                    float attackRadius = Mathf.Min(attackradius, Mathf.Cos(angle * Mathf.Deg2Rad) * distance);
                    // The scaled random point in the unit circle moves the landing point on the
                    // horizontal x/z plane and leaves its height unchanged.
                    Vector2 circle = UnityEngine.Random.insideUnitCircle;
                    dis.x += circle.x * attackRadius;
                    dis.z += circle.y * attackRadius;
                }
                StartCoroutine(bulletFlyByTime(dis, flyTime));
                return;
            }
            else
            {
                Vector3 dis = target.targetPosition;
                float distance = Mathf.Max(0, (mTrans.position - dis).magnitude - 1);
                if (isTargetPosRange && distance > 2)
                {
                    float angle = Vector3.Angle(HelperUtils.hlpVector3IgnoreY(mTrans.forward), HelperUtils.hlpVector3IgnoreY(dis - mTrans.position));
                    float attackRadius = Mathf.Min(attackradius, Mathf.Cos(angle * Mathf.Deg2Rad) * distance);
                    Vector2 circle = UnityEngine.Random.insideUnitCircle;
                    dis.x += circle.x * attackRadius;
                    dis.z += circle.y * attackRadius;
                    StartCoroutine(bulletFlyByTime(dis, flyTime));
                    return;
                }
            }
            // A guided bullet with a live target transform follows the transform itself, so it
            // tracks a moving target.
            StartCoroutine(bulletFlyByTarget(target.targetTrans, flyTime));
        }
        else
        {
            // DelayHit waits one fixed update before hitting and skips the hit if the flight was
            // ended in the meantime.
            StartCoroutine(DelayHit());
        }
    }

    /// <summary>
    /// Editor aid that marks the current point-flight destination while the bullet is fired.
    /// </summary>
    void OnDrawGizmos()
    {
        if (isFire == true)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawSphere(__targetPos, 0.1f);
        }
    }

    IEnumerator DelayHit()
    {
        yield return new WaitForFixedUpdate();
        // A trigger or moveFinished may have ended the flight during the wait; hitting again would
        // run Hit twice.
        if (isBulletFly == false) 
        {
            yield break;
        }
        Hit(false);
    }

    /// <summary>
    /// 子弹按照目标位置进行飞行
    /// </summary>
    /// <param name="targetPos"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    private IEnumerator bulletFlyByTime(Vector3 targetPos, float time)
    {
        __targetPos = targetPos;
        float currentDist = Vector3.Distance(mTrans.position, targetPos);
        // passTime is the time budget for the whole flight at the configured speed, for example 20
        // units at speed 10 gives 2 s; each step spreads the remaining distance over what is left
        // of it, so the bullet speeds up or slows down to arrive on schedule.
        float passTime = currentDist / speed;
        float curRunningTime = 0;
        bool isFlyFinished = false;
        float leftTime = 0;
        // Curved flights keep their current rotation and let onBulletFly turn them; straight
        // flights are turned once to face the target and flattened to yaw only, so they travel
        // level along that heading.
        bool parabolic = parabolicAxisX || parabolicAxisY;
        if (parabolic == false)
        {
            mTrans.LookAt(targetPos);
            mTrans.eulerAngles = new Vector3(0, mTrans.eulerAngles.y, 0);
        }
        bool lastReTarget = false;
        while (isBulletFly == true)
        {
            currentDist = Vector3.Distance(mTrans.position, targetPos);
            // When a straight bullet comes within 2 units, the local flag is set so this runs
            // once, and a ray is cast along the bullet's facing to just past the target; if it
            // hits something, that point becomes the new destination and the bullet stops at the
            // surface.
            if (lastReTarget == false && parabolic == false && currentDist < 2)
            {
                parabolic = true;
                int maskLayer = 0;
                // The layer mask differs between the local user's own bullets and everyone else's.
                if (Player.instance.user != null && shooterId == Player.instance.user.id)
                    maskLayer = -517;
                else
                    maskLayer = -5;
                RaycastHit hitInfo;
                if (Physics.Raycast(mTrans.position, mTrans.forward, out hitInfo, currentDist + 1, maskLayer))
                {
                    targetPos = hitInfo.point;
                }
            }
            // The flight ends within 0.02 units of the target, after 1000 s, one iteration after
            // the arriving step, or when the transform or rigidbody is gone; moveFinished then
            // calls Hit.
            if (currentDist < 0.02f || Time.time - flyStartTime > 1000.0f || isFlyFinished == true || mTrans == null || mRigidbody == null)
            {
                moveFinished();
                break;
            }
            // passTime - curRunningTime is the time left, which onBulletFly uses to pace this
            // step.
            isFlyFinished = onBulletFly(mRigidbody, mTrans, passTime - curRunningTime, targetPos, parabolicAxisX || parabolicAxisY);
            yield return new WaitForFixedUpdate();
            // After the arriving step the model is hidden and one more fixed update passes; the
            // next loop iteration then sees isFlyFinished and calls moveFinished.
            if (isFlyFinished == true)
            {
                HideModel();
                yield return new WaitForFixedUpdate();
            }
            // After a fixed-update wait, Time.deltaTime is the fixed timestep, so this adds up the
            // physics time spent flying.
            curRunningTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// 计算子弹这次飞行后位置
    /// </summary>
    /// <param name="rigidBody"></param>
    /// <param name="bulletTrans"></param>
    /// <param name="leftTime"></param>
    /// <param name="targetPos"></param>
    /// <param name="affectRotation"></param>
    /// <returns></returns>
    static private bool onBulletFly(Rigidbody rigidBody, Transform bulletTrans, float leftTime, Vector3 targetPos, bool affectRotation)
    {
        Vector3 deltaVec = targetPos - bulletTrans.position;
        // Speed is the remaining distance over the remaining time: 6 units with 0.5 s left gives
        // 12 units/s, which is a 0.24-unit move in a 0.02 s step, taken along the bullet's facing
        // rather than straight at the target.
        float speed = deltaVec.magnitude / leftTime;
        Vector3 speedVec = bulletTrans.forward * speed * Time.deltaTime;
        Vector3 targetVec = targetPos - bulletTrans.position;

        bool isFlyFinished = false;
        Vector3 newPos;
        // If this step would go past the target distance, it is the last step: curved bullets snap
        // onto the target, while straight bullets move the target distance along their facing and
        // can end beside the target.
        if (speedVec.magnitude > targetVec.magnitude)
        {
            if (affectRotation)
            {
                newPos = targetPos;
            }
            else
            {
                newPos = bulletTrans.position + bulletTrans.forward * targetVec.magnitude;
            }
            isFlyFinished = true;
        }
        else
        {
            newPos = bulletTrans.position + speedVec;
            isFlyFinished = false;
        }
        if (isFlyFinished == false)
        {
            Quaternion newQuat = Quaternion.LookRotation(deltaVec);
            if (affectRotation)
            {
                float fDist = Quaternion.Angle(bulletTrans.rotation, newQuat);
                // Curved bullets turn toward the target at 2.3 times the remaining angle per
                // second of time left, so the turn is done before arrival; 46 degrees with 1 s
                // left allows about 106 degrees per second.
                bulletTrans.rotation = Quaternion.RotateTowards(bulletTrans.rotation, newQuat, 2.3f * fDist / leftTime * Time.deltaTime);
            }
            else
            {
                //这里保持刚体的方向，不受子弹方向影响
            }
        }
        rigidBody.MovePosition(newPos);
        return isFlyFinished;
    }

    /// <summary>
    /// Steers the bullet after a moving transform: each fixed update it aims straight at the target
    /// and then adds pitch and yaw offsets that shrink as it closes in, which bends the path into
    /// an arc that straightens out on arrival.
    /// </summary>
    private IEnumerator bulletFlyByTarget(Transform targetTrans, float time)
    {
        yield return new WaitForFixedUpdate();
        if (targetTrans == null)
        {
            moveFinished();
            yield break;
        }
        float currentDist = Vector3.Distance(mTrans.position, targetTrans.position);
        // When a flight time is given, speed is set so the starting distance is covered in that
        // time, for example 30 units over 1.5 s is 20 units/s; when it is 0, the configured speed
        // is used.
        float newSpeed = time == 0 ? speed : currentDist / time;
        float maxDist = currentDist;
        // curAngle is half the starting angle between the facing and the target and bounds the
        // pitch offset; curAngleY is the horizontal angle to the target, positive when the target
        // is to the right.
        float curAngle = Vector3.Angle(mTrans.forward, targetTrans.position - mTrans.position) * 0.5f;
        float crossVal = Vector3.Cross(mTrans.forward, targetTrans.position - mTrans.position).y;
        float curAngleY = Vector3.Angle(HelperUtils.hlpVector3IgnoreY(mTrans.forward), HelperUtils.hlpVector3IgnoreY(targetTrans.position - mTrans.position)) * (crossVal > 0 ? 1 : -1);
        float absFixedAngleX = Mathf.Abs(fixedAngleX);
        // A nonzero fixedAngleX replaces the pitch bound and pitches the bullet by that angle
        // before the flight; below 5 degrees the sideways curve is switched off, and the field
        // stays switched off on this component.
        if (absFixedAngleX > 0)
        {
            curAngle = absFixedAngleX;
            mTrans.Rotate(Vector3.left, fixedAngleX);
            if (curAngle < 5)
            {
                parabolicAxisY = false;
            }
            yield return new WaitForFixedUpdate();
        }
        float startTime = Time.time;
        // Spreads the sideways offset over the last downPoint share of the starting distance: 20
        // degrees, 40 units and downPoint 0.5 give 1 degree per unit, so the offset fades from 20
        // at 20 units left to 0 on arrival.
        float deltaAngleY = curAngleY / (maxDist * downPoint);
        lastDist_ = 0;
        while (isBulletFly == true)
        {
            if (targetTrans == null)
            {
                moveFinished();
                break;
            }
            currentDist = Vector3.Distance(mTrans.position, targetTrans.position);
            // The bullet is re-aimed at the target before the offsets are applied, so the offsets
            // do not add up from step to step.
            mTrans.LookAt(targetTrans.position);
            // The pitch offset scales with the horizontal distance left over the starting
            // distance, capped at 1: with 15 of 30 units left and curAngle 10, it is 5 degrees.
            float angle = Mathf.Min(1.0f, Vector3.Distance(HelperUtils.hlpVector3IgnoreY(mTrans.position), HelperUtils.hlpVector3IgnoreY(targetTrans.position)) / maxDist) * curAngle;
            float angleY = curAngleY;
            if (currentDist < maxDist * downPoint)
            {
                angleY = currentDist * deltaAngleY;
            }
            float axisX = 0, axisY = 0;
            if (parabolicAxisX == true)
            {
                // A negative X rotation pitches the nose up, so the bullet arcs above the direct
                // line.
                axisX = Mathf.Clamp(-angle, -curAngle, curAngle);
            }
            if (parabolicAxisY == true)
            {
                // The yaw offset has the opposite sign to the target's side, so the bullet swings
                // away from the target before curving back to it.
                axisY = -angleY;
            }
            mTrans.rotation = mTrans.rotation * Quaternion.Euler(axisX, axisY, 0);
            // The flight ends within 0.05 units of the target, or 8 s after FlyStart even if the
            // target keeps moving away.
            if (currentDist < 0.05f || Time.time - flyStartTime > 8.0f)
            {
                moveFinished();
                break;
            }
            // Each step is capped at the distance left to the target.
            mTrans.Translate(Vector3.forward * Mathf.Min(newSpeed * Time.deltaTime, currentDist));
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Finishes a flight once: the isBulletFly check makes a later call do nothing, for example
    /// when a trigger and the flight loop both finish in the same step.
    /// </summary>
    override protected void moveFinished(bool isAnchorGroup = true)
    {
        if (isBulletFly == true)
        {
            isBulletFly = false;
            Hit(isAnchorGroup);
        }
    }

    public override void Hit(bool isAnchorGroup = false)
    {
        // Cleared first so any running flight coroutine stops at its next loop check.
        isBulletFly = false;
        // The area request is for the player's splash bullets (attackradius above 0) and is sent
        // once per flight; direct bullets send theirs from OnTriggerEnter.
        if (isPlayer == true && attackradius > 0 && isHitRequest == false)
        {
            isHitRequest = true;
            BulletHitRequire param = new BulletHitRequire();
            Avatar shooter = (Avatar)EntityManager.instance.getEntity(shooterId);
            param.shooterid = shooterId;
            param.equipno = equipno;
            // hitid is 0 when the local user fired the bullet, and the shooter id otherwise.
            param.hitid = shooterId == Player.instance.user.id ? 0 : shooterId;
            param.bulletid = bulletId;
            param.shotpoint = HelperUtils.hlpV3ToRoomV3(mTrans.position);
            param.targetid = new List<long>();
            // A zero-distance sphere cast returns the colliders within attackradius on the masked
            // layers.
            RaycastHit[] hitInfos = Physics.SphereCastAll(mTrans.position, attackradius, mTrans.forward, 0, 57856);
            for (int i = 0; i < hitInfos.Length; ++i)
            {
                Avatar avatar = hitInfos[i].collider.gameObject.GetComponentInParent<Avatar>();
                // Avatars the shooter can't lock on to are skipped, and so is every collider when
                // the shooter entity is gone.
                if (avatar == null || shooter == null || shooter.canLockByPlayer(avatar) == false)
                    continue;

                // NPC avatars are sent as their room building id; other avatars as their room user
                // id, and they are dropped when no room user matches.
                if (avatar.chrGetType() == "npc")
                {
                    RoomBuilding building = Player.instance.roomHandle.building[avatar.entityId];
                    param.targetid.Add(building.id);
                }
                else
                {
                    RoomUser user = null;
                    if (Player.instance.roomHandle.users.TryGetValue(avatar.entityId, out user) == true)
                        param.targetid.Add(user.id);
                }
            }
            // Stamped with the current server room time and sent with index 0.
            param.hittime = Player.instance.roomHandle.rmGetCurSevRmTime();
            Player.instance.roomHandle.sevRoomHitRequest(param, 0);
        }
        // Cleared so the next flight starts with no remembered collider.
        triggerGo = null;
        base.Hit(isAnchorGroup);
    }

    /// <summary>
    /// Runs the enter logic again for a collider that stays inside the trigger, except the one
    /// already handled, so a collider ignored on entry because isFire was off can still cause a hit
    /// later.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (isBulletFly == false) return;
        if (isFire == false) return;
        if (isHitRequest == true)
        {
            return;
        }
        if (triggerGo == other.gameObject)
        {
            return;
        }
        OnTriggerEnter(other);
    }

    /// <summary>
    /// 碰撞到物体
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (isBulletFly == false) return;
        if (isFire == false) return;
        if (isHitRequest == true)
        {
            return;
        }
        if (other.gameObject == null)
        {
            return;
        }
        // The object is remembered before the filters below, so OnTriggerStay skips it afterwards
        // even when it is ignored here.
        triggerGo = other.gameObject;
        string tag = triggerGo.tag;
        if (ignoreHitTagList.Contains(tag) == true)
        {//当碰到不可穿行CD边界物品时，不触碰子弹
            return;
        }
        if (triggerGo.layer == 2)
        {//当just碰撞的物体为被忽略的碰撞物体时，直接返回
            return;
        }

        // Nothing happens when there is no local avatar or isValidSelf fails.
        if (Player.instance.avatar == null || isValidSelf() == false)
        {
            return;
        }
        Avatar avatar = triggerGo.GetComponentInParent<Avatar>();
        RoomUser roomUser = null;
        // A request is only built when the local user is in the room's user table and the collider
        // belongs to an avatar.
        Player.instance.roomHandle.users.TryGetValue(Player.instance.user.id, out roomUser);
        if (roomUser != null && avatar != null)
        {
            // The shooter's own avatar neither stops nor damages the bullet.
            if (avatar.entityId == shooterId)
            {
                return;
            }
            // The player's direct bullets (attackradius 0) send a single-target request here;
            // splash bullets send theirs from Hit.
            if (isPlayer == true && attackradius == 0)
            {
                Avatar shooter = (Avatar)EntityManager.instance.getEntity(shooterId);
                if (shooter != null)
                {
                    if (shooter.canLockByPlayer(avatar) == true)
                    {
                        isHitRequest = true;
                        BulletHitRequire param = new BulletHitRequire();
                        param.shooterid = shooterId;
                        param.hitid = (shooterId == Player.instance.user.id ? 0 : shooterId);
                        param.bulletid = bulletId;
                        param.equipno = equipno;
                        param.targetid = new List<long>();
                        param.shotpoint = HelperUtils.hlpV3ToRoomV3(mTrans.position);
                        // The part index starts at the last hit part, is 0 for NPCs, and is the
                        // tank's hit part at the bullet position for users; no request goes out
                        // when the user is not in the room table.
                        int index = DataAccessor.instance.configGetData().dtcGetTankHitPartCount() - 1;
                        bool requireToServer = false;
                        if (avatar.chrGetType() == "npc")
                        {
                            RoomBuilding building = Player.instance.roomHandle.building[avatar.entityId];
                            param.targetid.Add(building.id);
                            index = 0;
                            requireToServer = true;
                            Logger.Log("hit npc id = " + building.id, "white");
                        }
                        else
                        {
                            RoomUser user = null;
                            if (Player.instance.roomHandle.users.TryGetValue(avatar.entityId, out user) == true)
                            {
                                param.targetid.Add(user.id);
                                index = (avatar as TankAvatar).getHarmIndex(mTrans.position);
                                requireToServer = true;
                            }
                        }
                        if (requireToServer == true)
                        {
                            param.hittime = Player.instance.roomHandle.rmGetCurSevRmTime();
                            Player.instance.roomHandle.sevRoomHitRequest(param, index);
                        }
                    }
                }
            }
        }
        // Any collider that passes the filters above ends the flight, avatar or not, with false
        // passed for isAnchorGroup.
        moveFinished(false);
    }
}

/*
 * Works out, on a half-second timer, which room users the local player's side can detect and see,
 * and, on its own timer, which lock points a caster transform may target.
 * AreaViewHelper.UpdatePlayerView empties two shared static lists, then calls _UpdateView once per
 * room user with a snapshot of all user ids, so each tank not hostile to the local player adds the
 * ids it detects or sees. LockCaster.lkcUpdate gathers lock points from lockable avatars and sorts
 * them by horizontal distance. Cone tests and raycasts then fill lockedEntitys and
 * uilockedEntitys, nearest first, until lockMaxCount is reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.yd.server.app.crazytank.protocol;
public struct LockData
{
    public string lockId;
    public long entityId;
    public Transform target;
    public Vector3 targetPos;
    public bool usePos;
    public string lockPartIdx;
    public LockData(long eId, Transform trans = null, string lockPId = "")
    {
        // The id joins entity id and part index, so entity 42 with part "1" gives "42_1" and each
        // part of one entity gets its own id.
        lockId = string.Format("{0}_{1}", eId, lockPId);
        entityId = eId;
        target = trans;
        lockPartIdx = lockPId;
        targetPos = Vector3.zero;
        // usePos is true exactly when no transform was given; lkcUpdate also sets it after it
        // fills targetPos.
        if (trans == null)
        {
            usePos = true;
        }
        else
        {
            usePos = false;
        }
    }
}
public static class AreaViewHelper
{
    /// <summary>
    /// Both lists are rebuilt from empty on each timed UpdatePlayerView. Some adds skip the
    /// Contains check, so an id can appear more than once.
    /// </summary>
    public static List<long> userInDetection = new List<long>();
    public static List<long> userInViews = new List<long>();
    /// <summary>
    /// Lifts both ray ends 0.15 units above the stored positions before the line-of-sight test.
    /// </summary>
    static Vector3 offsetHeight = new Vector3(0, 0.15f, 0);
    /// <summary>
    /// Adds to the shared lists what the tank of userId reveals, but only when that tank is not an
    /// enemy of the local avatar. The casts assume every entity involved is a TankAvatar.
    /// </summary>
    static void _UpdateView(long userId, long[] userIds)
    {
        if (Player.instance.avatar == null)
        {
            return;
        }
        TankAvatar tanka = (TankAvatar)Player.instance.avatar;
        var selfSeter = EntityManager.instance.getEntity(userId);
        if (selfSeter == null)
        {
            return;
        }
        TankAvatar tankb = (TankAvatar)selfSeter;
        if (tanka.isEnemy(tankb))
        {
            return;
        }
        RoomTank rtank = null;
        float view = 0;
        // With no RoomTank entry, view stays 0, so only an enemy at exactly zero distance counts
        // as in range.
        if (Player.instance.roomHandle.tanks.TryGetValue(userId, out rtank))
        {
            view = rtank.view;
        }
        // The local user lists itself only on its own pass, which is why the loop below skips it.
        if (userId == Player.instance.user.id)
        {
            userInDetection.Add(userId);
            userInViews.Add(userId);
        }
        for (int i = 0; i < userIds.Length; i++)
        {
            var detEntity = EntityManager.instance.getEntity(userIds[i]);
            if (detEntity == null || detEntity.isDead)
            {
                continue;
            }
            if (detEntity.entityId == Player.instance.user.id)
            {
                continue;
            }
            TankAvatar tankc = (TankAvatar)detEntity;
            // Enemies of the viewer need to be not hidden and within view range; detection needs
            // range only, visibility also needs a clear ray.
            if (tankb.isEnemy(tankc))
            {
                if (tankc.isHideModel() )
                {
                    continue;
                }
                float dis = Vector3.Distance(tankb.lastPosition, tankc.lastPosition);
                if (dis <= view)
                {
                    if (!userInDetection.Contains(userIds[i]))
                    {
                        userInDetection.Add(userIds[i]);
                    }
                    if (!userInViews.Contains(userIds[i]))
                    {
                        Vector3 startPos = tankb.lastPosition + offsetHeight;
                        Vector3 endPos = tankc.lastPosition + offsetHeight;
                        // Worked case: viewer at (0,0,0), target at (3,0,4), view 6 gives dis 5,
                        // so the target is detected. It is also seen if a ray of length 5 from
                        // (0,0.15,0) hits nothing on the given layer mask.
                        if (!Physics.Raycast(startPos, endPos - startPos, dis, -57861) )
                        {
                            userInViews.Add(userIds[i]);
                        }
                    }
                }
            }
            else
            {
                // Allies of the viewer are added to both lists without range, hidden or Contains
                // checks.
                userInDetection.Add(userIds[i]);
                userInViews.Add(userIds[i]);
            }
        }
    }

    static float nextUpdateTime = 0;
    static float waitTime = 0.5f;
    /// <summary>
    /// Throttled to one pass per waitTime. The lists are cleared before the null checks, so a
    /// missing user or room leaves both lists empty.
    /// </summary>
    public static void UpdatePlayerView()
    {
        if (Time.time < nextUpdateTime)
        {
            return;
        }
        // A call at time 10.2 sets the next pass to 10.7; calls in between return early and leave
        // the previous results in place.
        nextUpdateTime = Time.time + waitTime;
        userInDetection.Clear();
        userInViews.Clear();
        if(Player.instance.user == null 
            || Player.instance.roomHandle == null 
            || Player.instance.roomHandle.users == null)
        {
            return;
        }
        long User_Team = Player.instance.roomHandle.RumGetPlayerTeamId();
        // Copying the keys gives the outer loop and every _UpdateView call the same fixed id
        // snapshot.
        long[] userids = new long[Player.instance.roomHandle.users.Count];
        Player.instance.roomHandle.users.Keys.CopyTo(userids, 0);
        for (int i = 0; i < userids.Length; i++)
        {
            _UpdateView(userids[i], userids);
        }
    }
}

/// <summary>
/// Holds lock settings and a root transform. lkcUpdate must run each frame for the public result
/// lists to stay current.
/// </summary>
public class LockCaster
{
    private float lockDistance_ = 9;
    private int lockMaxCount = 2;
    private float lockAngle_ = 1.5f;
    private Transform mTrans_ = null;

    public float lockCheckRate = 0.2f;
    /// <summary>
    /// lockedEntitys holds targets that passed the ray checks and are within lock distance.
    /// uilockedEntitys also takes farther candidates, and the loop stops once it reaches
    /// lockMaxCount.
    /// </summary>
    public List<LockData> lockedEntitys = new List<LockData>();
    public List<LockData> uilockedEntitys = new List<LockData>();

    public bool hasLocked = false;
    /// <summary>
    /// Game time before which lkcUpdate returns without recomputing.
    /// </summary>
    float nextLockTime_;
    bool isGuidance_ = false;
    float lockOffset_ = 0.1f;

    List<string> inLockIds_ = new List<string>();

    /// <summary>
    /// Constructor values replace the field defaults; lockAngle_ is in degrees, since isInRect2
    /// compares it with Vector3.Angle.
    /// </summary>
    public LockCaster(Transform rootTrans, float lockDistance, int maxLockCount,bool isGuidance, float lockOffset = 0.1f, float _lockAngle = 4f)
    {
        lockOffset_ = lockOffset;
        lockAngle_ = _lockAngle;

        lockMaxCount = maxLockCount;
        lockDistance_ = lockDistance;
        isGuidance_ = isGuidance;
        lkcSetRoot(rootTrans);
    }
    /// <summary>
    /// Scratch list of candidate lock points, cleared at the start of each pass.
    /// </summary>
    List<LockData> lockDatas = new List<LockData>();
    public Vector3 lkcGetLockPoint()
    {
        return mTrans_.position;
    }

    public void lkcSetRoot(Transform rootTrans)
    {
        mTrans_ = rootTrans;
    }

    /// <summary>
    /// A null target gives 0, the same as a target at the root position.
    /// </summary>
    public float lkcDistance(Transform target)
    {
        if (target == null)
        {
            return 0;
        }
        return Mathf.Max(0, Vector3.Distance(target.position, mTrans_.position));
    }
    /// <summary>
    /// Rebuilds both lock lists at most every lockCheckRate seconds. lookForward steers the forward
    /// rays and the offset point used for distance checks.
    /// </summary>
    public void lkcUpdate(Avatar owner, Vector3 lookForward, bool useLockRoot = false)
    {
        if (useLockRoot && mTrans_ != null)
        {
            lookForward = mTrans_.forward;
        }
        // A missing root or owner clears lockedEntitys but leaves uilockedEntitys as it was.
        if (mTrans_ == null || owner == null)
        {
            lockedEntitys.Clear();
            return;
        }
        if (nextLockTime_ > Time.time)
        {
            return;
        }
        nextLockTime_ = Time.time + lockCheckRate;

        if (!Player.instance.roomHandle.isInRoom())
        {
            lockedEntitys.Clear();
            return;
        }
        hasLocked = false;
        Entity entityT;
        int count = EntityManager.instance.entities.Count;
        inLockIds_.Clear();
        RaycastHit hit;

        lockedEntitys.Clear();
        uilockedEntitys.Clear();
        lockDatas.Clear();
        // Skips null entries, the owner, avatars beyond 999 units and avatars the owner cannot
        // lock. Multi-lock takes every lock point of an avatar; single lock takes only the body
        // point, and only when it has a transform.
        for (int j = count - 1; j >= 0; j--)
        {
            entityT = EntityManager.instance.entities[j];

            if (entityT == null)
            {
                continue;
            }
            if (entityT.entityId == owner.entityId)
            {
                continue;
            }
            var avatarT = (Avatar)entityT;
            if (Vector3.Distance(mTrans_.position, avatarT.getTransform.position) > 999)
                continue;
            if (!owner.canLockByPlayer(avatarT, false) )
                continue;

            if (lockMaxCount > 1)
            {
                lockDatas.AddRange(avatarT.getLockTransform());
            }
            else
            {
                if (avatarT.getLockBody().target != null)
                {
                    lockDatas.Add(avatarT.getLockBody());
                }
            }
        }

        // Nearest first by horizontal distance, so the lockMaxCount cap keeps the closest points:
        // points 7 and 3 units away end up ordered 3, then 7.
        lockDatas.Sort((leftData, rightData) => 
        {
            float left = Vector3.Distance(HelperUtils.hlpVector3IgnoreY(leftData.target.position), HelperUtils.hlpVector3IgnoreY(mTrans_.position));
            float right = Vector3.Distance(HelperUtils.hlpVector3IgnoreY(rightData.target.position), HelperUtils.hlpVector3IgnoreY(mTrans_.position));
            if (left < right) return -1;
            if (left > right) return 1;
            return 0;
        });

        var canControlLock = false;
        var isControlLock = SettingUtil.isControlAutoLock();

        Entity entity;
        for (int m = 0; m < lockDatas.Count; m++)
        {
            var ld = lockDatas[m];
            entity = EntityManager.instance.getEntity(ld.entityId);
            if (entity == null)
            {
                continue;
            }
            // NPC entities must also pass their own canBeLock check.
            if (entity.chrGetType() == "npc")
            {
                if ( !((NPCBuilding)entity).canBeLock())
                    continue;
            } 

            // The ray reaches 3 units past the lock point: a target 6 units away gets a ray length
            // of 9.
            float lockDis = Vector3.Distance(mTrans_.position, ld.target.position) + 3;

            canControlLock = isInRect2(ld.target.position);

            var pdir = HelperUtils.hlpVector3IgnoreY(ld.target.position);
            // Horizontal distance from a point lockOffset_ ahead of the root to the target. Root
            // at origin, forward (0,0,1), offset 0.1, target (0,2,5) gives 4.9; this decides
            // lockedEntitys in most branches.
            float dis12 = Vector3.Distance(HelperUtils.hlpVector3IgnoreY((mTrans_.position + lookForward * lockOffset_)), pdir);
            // Targets inside the isInRect2 area, or any target in single-lock mode, take the first
            // branch; others lock only if the forward ray hits them.
            if (canControlLock || lockMaxCount == 1)
            {
                if (lockMaxCount > 1 || (isGuidance_ &&  canControlLock))
                {
                    // A ray aimed straight at the target must first hit a collider of that same
                    // entity, so anything in between blocks the lock; targetPos becomes the hit
                    // point.
                    if (Physics.Raycast(mTrans_.position, ld.target.position - mTrans_.position, out hit, lockDis, -32773))
                    {
                        Avatar avatar = hit.collider.gameObject.GetComponentInParent<Avatar>();
                        if (avatar != null && avatar.entityId == ld.entityId)
                        {
                            ld.targetPos = hit.point;
                            if (dis12 <= lockDistance_)
                            {
                                lockedEntitys.Add(ld);
                            }
                            uilockedEntitys.Add(ld);
                            if (uilockedEntitys.Count >= lockMaxCount)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Ray along lookForward from the offset point. Here the lock-distance check
                    // uses the hit distance instead of dis12.
                    if (Physics.Raycast(mTrans_.position + lookForward * lockOffset_, lookForward, out hit, lockDis, -32773))
                    {
                        Avatar avatar = hit.collider.gameObject.GetComponentInParent<Avatar>();
                        if (avatar != null && avatar.entityId == ld.entityId)
                        {
                            ld.targetPos = ld.target.position;
                            ld.usePos = true;
                            if (hit.distance <= lockDistance_)
                            {
                                lockedEntitys.Add(ld);
                            }
                            uilockedEntitys.Add(ld);
                        }
                    }
                    else if(canControlLock)
                    {
                        // When the forward ray misses, a target in the area locks only with the
                        // auto-lock setting on and within range. The flattened ray accepts a hit
                        // on any avatar, not just this one.
                        if (isControlLock && dis12 <= lockDistance_)
                        {
                            //射线检测 目标射线方向 不用看
                            var ray_pos = mTrans_.position + lookForward * lockOffset_;
                            var ray_dir = HelperUtils.hlpVector3IgnoreY(pdir - ray_pos);
                            if (Physics.Raycast(ray_pos , ray_dir, out hit, lockDis, -32773))
                            {
                                Avatar avatar = hit.collider.gameObject.GetComponentInParent<Avatar>();
                                if (avatar != null)
                                {
                                    ld.targetPos = ld.target.position;
                                    ld.usePos = true;
                                    lockedEntitys.Add(ld);
                                }
                            }
                        }
                        // The target is shown in the UI even when the checks above did not lock
                        // it.
                        uilockedEntitys.Add(ld);
                    }

                    if (uilockedEntitys.Count >= lockMaxCount)
                    {
                        break;
                    }
                }
            }
            else if (Physics.Raycast(mTrans_.position, lookForward, out hit, lockDis, -32773))
            {
                Avatar avatar = hit.collider.gameObject.GetComponentInParent<Avatar>();
                if (avatar != null && avatar.entityId == ld.entityId)
                {
                    ld.targetPos = hit.point;
                    ld.usePos = true;
                    if (dis12 <= lockDistance_)
                    {
                        lockedEntitys.Add(ld);
                    }
                    uilockedEntitys.Add(ld);
                    if (uilockedEntitys.Count >= lockMaxCount)
                    {
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Tests a point in three tiers, using the flattened angle from the root's forward and the
    /// horizontal distance. Under 1.5 units the angle may reach Max(lockAngle_, 20 or 45), and
    /// under 8 units it must be within Min(lockAngle_, 4 or 30). Beyond that, inside lockAngle_,
    /// the sideways offset distance*sin(angle) must be below a setting value. Example: single lock,
    /// lockAngle_ 4, a point 10 units away at 3° has an offset of about 0.52.
    /// </summary>
    private bool isInRect2(Vector3 point)
    {
        float tangle = Vector3.Angle(HelperUtils.hlpVector3IgnoreY(HelperUtils.hlpVector3IgnoreY(mTrans_.forward)), HelperUtils.hlpVector3IgnoreY(point - mTrans_.position));
        float tdistance = Vector3.Distance(HelperUtils.hlpVector3IgnoreY(mTrans_.position), HelperUtils.hlpVector3IgnoreY(point));
        if (lockMaxCount == 1)
        {
            if (tdistance < 1.5f && tangle <= Mathf.Max(lockAngle_, 20))
            {
                return true;
            }
            else if (tdistance < 8 && tangle <= Mathf.Min(lockAngle_, 4))
            {
                return true;
            }
            else if (tangle < lockAngle_)
            {
                bool isIn = (tdistance * Mathf.Sin(tangle * Mathf.Deg2Rad) < SettingUtil.getLockRectValue());
                return isIn;
            }
            return false;
        }
        else
        {
            if (tdistance < 1.5f && tangle <= Mathf.Max(lockAngle_, 45))
            {
                return true;
            }
            else if (tdistance < 8 && tangle <= Mathf.Min(lockAngle_, 30))
            {
                return true;
            }
            else if (tangle < lockAngle_)
            {
                bool isIn = (tdistance * Mathf.Sin(tangle * Mathf.Deg2Rad) < SettingUtil.getMultiLockRectValue());
                return isIn;
            }
            return false;
        }
    }
    private bool isINRect(Vector3 point)
    {
        // Compares yaw only: the root's Y rotation against the look rotation toward the flattened
        // point.
        var mQ = Quaternion.Euler(0, mTrans_.eulerAngles.y, 0);
        float tangle = Quaternion.Angle(mQ, Quaternion.LookRotation(HelperUtils.hlpVector3IgnoreY(point) - HelperUtils.hlpVector3IgnoreY(mTrans_.position)));
        float tdistance = Vector3.Distance(HelperUtils.hlpVector3IgnoreY(mTrans_.position), HelperUtils.hlpVector3IgnoreY(point));
        bool isIn = false;
        if (tdistance < 1.5f && tangle <= Mathf.Max(lockAngle_, 20))
        {
            isIn = true;
        }
        else
        {
            //判断夹角
            isIn = tangle <= lockAngle_ && tdistance <= 999;
        }
        return isIn;
    }

    /// <summary>
    /// Two-dimensional cross product of (p1-p0) and (p2-p0); its sign tells which side of the line
    /// through p0 and p2 the point p1 lies on.
    /// </summary>
    private float Multiply(float p1x, float p1y, float p2x, float p2y, float p0x, float p0y)
    {
        return ((p1x - p0x) * (p2y - p0y) - (p2x - p0x) * (p1y - p0y));
    }
    /// <summary>  
    /// 判断点point是否在以v0,v1,v2,v3为顶点的矩形内部  
    /// 该方法假设点point与矩形在同一平面  
    /// </summary>  
    /// <param name="point">点point</param>  
    /// <param name="v0">矩形顶点1</param>  
    /// <param name="v1">矩形顶点2</param>  
    /// <param name="v2">矩形顶点3</param>  
    /// <param name="v3">矩形顶点4</param>  
    /// <returns>若点在矩形内部 返回True 否则 False</returns>  
    private bool isINRect(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
    {
        float p0x = point.x;
        float p0y = point.z;

        float p1x = v0.x;
        float p1y = v0.z;

        float p2x = v1.x;
        float p2y = v1.z;

        float p3x = v2.x;
        float p3y = v2.z;
        float p4x = v3.x;
        float p4y = v3.z;

        if (Multiply(p0x, p0y, p1x, p1y, p2x, p2y) * Multiply(p0x, p0y, p4x, p4y, p3x, p3y) <= 0
            && Multiply(p0x, p0y, p4x, p4y, p1x, p1y) * Multiply(p0x, p0y, p3x, p3y, p2x, p2y) <= 0)
        {
            return true;
        }
        return false;
    }
}

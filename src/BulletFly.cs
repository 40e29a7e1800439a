/*
 * Moves a bullet each physics tick along one of several flight paths and reports the impact
 * through a one-shot callback. ptShoot chooses the path: a timed chase when flyTime is set, a
 * homing arc when isGuidance is on, and otherwise a raycast that fixes targetPos, followed by a
 * straight flight or a sideways curve toward a far, off-axis target. Every loop runs while move is
 * true and ends through ptHitTarget, which clears move and then calls and drops hitCallback_.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 追踪弹道
/// </summary>
public class BulletFly : MonoBehaviour {

    /// <summary>
    /// This only takes effect when ptShoot gets no flyTime and a non-null target; the homing arc
    /// then runs instead of the raycast aim.
    /// </summary>
    [HideInInspector]
    public bool isGuidance;//是否追踪

    public Transform target;//目标物体

	public Transform checkFlyStartTrans;//获取瞄准目标用transform

    /// <summary>
    /// Length of the aiming raycast, and how far straight ahead the fallback aim point lies when no
    /// other entity is hit.
    /// </summary>
    public float maxDistance = 100;

    [HideInInspector]
    public float speed = 400;

    [HideInInspector]
    public Vector3 targetPos;

	[HideInInspector]
	public bool isIgnorePlayerLayer;//是否忽略玩家层

    /// <summary>
    /// Straight-line distance at launch; the arc offset is scaled by current distance over this,
    /// capped at 1, so at half the distance the offset is half of curAngle_.
    /// </summary>
    private float maxDistanceToTarget;

    public bool move = false;

    public float curAngle_;

	private Transform mTrans_;

	private Callback hitCallback_;

	private int maskLayer_ = 0;

    public Vector3 changedV;

	private void Awake(){
		
		mTrans_ = this.transform;
	}

    // Use this for initialization
    void Start () {
    }
    /// <summary>
    /// Clearing move ends any flight loop on its next check, and dropping the callback means a
    /// disabled bullet never reports a hit.
    /// </summary>
    private void OnDisable()
    {
        target = null;
        move = false;
        hitCallback_ = null;
    }
    /// <summary>
    /// A non-zero flyTime means a chase timed to arrive in that time; without a target, that case
    /// hits at once and fires the callback before ptShoot returns.
    /// </summary>
    public void ptShoot(Transform target,Vector3 direction,Callback callback, long shooterId, float flyTime = 0)
    {
		mTrans_ = this.transform;

		hitCallback_ = callback;
        move = true;
        this.target = target;

		TankAvatar avatar = (TankAvatar)EntityManager.instance.getEntity(shooterId);

		maskLayer_ = (avatar != null && avatar.isAI()) ? -8197 : -517;

        if (flyTime != 0)
        {
            if (target != null)
            {
                StartCoroutine(ShootProjectileByTime(flyTime));
            }
            else
            {
                ptHitTarget();
            }
        }
        else
        {
            if (isGuidance && target != null)
            {
                StartCoroutine(ShootProjectile());
            }
            else
            {
                RaycastHit[] allHits;
                if(isIgnorePlayerLayer) {
                    allHits = Physics.RaycastAll(checkFlyStartTrans.position, direction, maxDistance, maskLayer_);
                } else {
                    allHits = Physics.RaycastAll(checkFlyStartTrans.position, direction, maxDistance);
                }

                // isSelf turns true only when a hit on an entity other than the shooter was found.
                bool isSelf = false;
                RaycastHit curHit = default(RaycastHit);
                // This takes the first hit in the array that belongs to an entity other than the
                // shooter; RaycastAll results come in no guaranteed order, so it is not always the
                // nearest, and colliders with no Entity are passed over.
                for (int i=0; i<allHits.Length; i++)
                {
                    Entity e = allHits[i].collider.gameObject.GetComponentInParent<Entity>();
                    if(e != null && shooterId != e.entityId)
                    {
                        curHit = allHits[i];
                        isSelf = true;
                        break;
                    }
                }

                if(isSelf)
                {
                    targetPos = curHit.point;
                    Logger.Log("isIgnorePlayerLayer = " + isIgnorePlayerLayer + " fly start hit info: " + curHit.collider.gameObject.name, "white");
                }
                else
                {
                    // With pitch left out of the rotation, the fallback point lies level with the
                    // bullet: a yaw of 90 degrees and maxDistance 100 give a point 100 units along
                    // +x.
                    targetPos = mTrans_.position + 
                                Quaternion.Euler(
									0f, mTrans_.eulerAngles.y, mTrans_.eulerAngles.z
                                ) * Vector3.forward * maxDistance;
                }

                // The raycast point only drives ShootDirection; a target switches to the curved
                // ShootDirection2 when it is more than 1.5 degrees off the heading and over 15
                // units away.
                if (target != null)
                {
                    float dist = Vector3.Distance(mTrans_.position, target.position);
                    float angle = Vector3.Angle(mTrans_.forward, target.position - mTrans_.position);
                    // The sign of the cross product's y gives the side: forward +z and a target at
                    // (-10, 0, 20) give y = -10, so isTurnLeft is true.
                    float side = Vector3.Cross(mTrans_.forward, target.position - mTrans_.position).y;
                    if (Mathf.Abs(angle) > 1.5f && dist > 15)
                    {
                        StartCoroutine(ShootDirection2(side < 0 ? true : false));
                    }
                    else
                    {
                        StartCoroutine(ShootDirection());
                    }
                }
                else
                {
                    StartCoroutine(ShootDirection());
                }
            }
        }
    }
    public void ptInit()
    {
        move = false;
    }

    IEnumerator ShootDirection2(bool isTurnLeft)
    {
        float diffDistance = 0;
        // Vector3.Angle is never negative, so this keeps the offset in 0 to 10 degrees; a
        // 25-degree miss becomes 10.
        curAngle_ = Mathf.Clamp(Vector3.Angle(mTrans_.forward, target.position - mTrans_.position),-10,10);
        while(move)
        {
            if(target == null)
            {
                ptHitTarget();
                break;
            }
            Vector3 targetPos = target.position;
            //获得当前目标与自己的距离
            diffDistance = Vector3.Distance(mTrans_.position, targetPos);
            // The curve is steered all the way in (ptShoot sends only targets over 15 units away
            // here), until the bullet is within the 0.05-unit hit distance.
            if (diffDistance >= 0.05f)
            {
                // Each tick aims at the target's live position and then yaws by a shrinking
                // offset: curAngle_ 10 at half of maxDistanceToTarget gives 5 degrees, positive
                // when isTurnLeft, negative otherwise.
                mTrans_.LookAt(targetPos);
                //根据距离计算差值
                float angleRo = Mathf.Min(1, diffDistance / maxDistanceToTarget) * curAngle_;
                //根据计算的插值进行旋转
                mTrans_.rotation = mTrans_.rotation * Quaternion.Euler(
                    0,
                    Mathf.Clamp(angleRo * (isTurnLeft?1:-1), -curAngle_, curAngle_),
                    0
                );
            }

            //检测下是否能穿透
            RaycastHit hitInfo;
            float hitDistance = 99999;
            // The ray has no mask and no length limit, so any collider less than 0.1 units ahead
            // counts as impact.
            if (Physics.Raycast(mTrans_.position, mTrans_.forward, out hitInfo))
            {
                hitDistance = hitInfo.distance;
            }

            float currentDist = Vector3.Distance(mTrans_.position, target.position);
            if (currentDist < 0.05f || hitDistance < 0.1)
            {
                ptHitTarget();
                break;
            }

            mTrans_.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, currentDist));

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Straight flight to the fixed targetPos; it waits one physics tick before its first step and
    /// ends only by coming within 0.05 units, with no collider check.
    /// </summary>
    IEnumerator ShootDirection()
    {
        yield return new WaitForFixedUpdate();
        while(move)
        {
            mTrans_.LookAt(targetPos);
            float currentDist = Vector3.Distance(mTrans_.position, targetPos);
            if(currentDist < 0.05f)
            {
                ptHitTarget();
                Logger.Log("hit","white");
                break;
            }
            mTrans_.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, currentDist));
            yield return new WaitForFixedUpdate();
        }

    }

    /// <summary>
    /// Speed is set once, so the starting distance takes time seconds: 30 units and 0.5 seconds
    /// give 60 units per second; a moving target makes the real flight longer or shorter.
    /// </summary>
    public IEnumerator ShootProjectileByTime(float time)
    {
        
        float currentDist = 0f;
        float newSpeed = speed;

        currentDist = Vector3.Distance(mTrans_.position, target.position);

        newSpeed = currentDist / time;
        
        while (move)
        {
            if (target == null)
            {
                ptHitTarget();
                break;
            }

            mTrans_.LookAt(target);

            // currentDist is refreshed each step, so the cap stops the bullet at the target and
            // impact comes from the distance check or the 0.6-unit ray check.
            currentDist = Vector3.Distance(mTrans_.position, target.position);
            mTrans_.Translate(Vector3.forward * Mathf.Min(newSpeed * Time.deltaTime, currentDist));

            //检测下是否能穿透
            RaycastHit hitInfo;
            float hitDistance = 99999;
            if (Physics.Raycast(mTrans_.position, mTrans_.forward, out hitInfo))
            {
                hitDistance = hitInfo.distance;
            }

            if (currentDist < 0.05f || hitDistance < 0.6f)
            {
                ptHitTarget();
                break;
            }
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// This is a homing arc in the vertical plane: each tick it looks at the target and pitches up
    /// by the distance-scaled offset, so the bullet starts up to curAngle_ above the direct line
    /// and levels out as it closes.
    /// </summary>
    IEnumerator ShootProjectile()
    {
        float currentDist = 0f;
        float halfMaxDist = maxDistanceToTarget / 4;
        float upPart = 0f;
        float moveDistance = 0f;

        curAngle_ = Vector3.Angle(mTrans_.forward, target.position - mTrans_.position);
        if (target != null)
        {
            // This is fixed once at launch; if the target moves farther away, the ratio caps at 1
            // and the check below aims straight at it.
            maxDistanceToTarget = Vector3.Distance(transform.position, target.position);
            curAngle_ = Vector3.Angle(mTrans_.forward, target.position - mTrans_.position);
            while (move)
            {
                if(target == null)
                {
                    ptHitTarget();
                    break;
                }
                Vector3 targetPos = target.position;
                mTrans_.LookAt(targetPos);
                currentDist = Vector3.Distance(mTrans_.position, targetPos);

                float angle = Mathf.Min(1, Vector3.Distance(mTrans_.position, targetPos) / maxDistanceToTarget) * curAngle_;
                mTrans_.rotation = mTrans_.rotation * Quaternion.Euler(Mathf.Clamp(-angle, -curAngle_, curAngle_), 0, 0);

                if (currentDist > maxDistanceToTarget)
                {
                    mTrans_.LookAt(targetPos);
                }

                if (currentDist < 0.05f)
                {
                    ptHitTarget();
                    break;
                }

                mTrans_.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, currentDist));

                yield return new WaitForFixedUpdate();
            }
        }
        else
        {
            ptHitTarget();
        }

    }

    IEnumerator ShootProjectile2()
    {

        // The integer overload excludes the upper bound, so the arc height is 10 to 19 degrees.
        float randomRange = Random.Range(10,20);
        float curDistance = 0;
        Vector3 startPos = mTrans_.position;
        while (move)
        {
            if (target != null)
            {
                targetPos = target.position;
            }
            else
            {
                if(isGuidance)
                {
                    ptHitTarget();
                }
            }
            curDistance = Vector3.Distance(mTrans_.position, targetPos);
            maxDistanceToTarget = Vector3.Distance(startPos, targetPos);

			Vector3 targetDirection = targetPos - mTrans_.position;
            
		    float angle = Mathf.Min(1, curDistance / maxDistanceToTarget) * randomRange;

			Quaternion curQuaternion = Quaternion.LookRotation (targetDirection) * Quaternion.Euler (Mathf.Clamp (-angle, -randomRange, randomRange), 0, 0);
            
            // The turn limit per tick is 10 × clamp(1 - distance/100, 0.1, 1) degrees: a 40-unit
            // shot turns up to 6 degrees, while 90 units or more allow only 1.
            changedV = Quaternion.RotateTowards(mTrans_.rotation, curQuaternion, 10 * Mathf.Clamp(1 - (maxDistanceToTarget / 100), 0.1f, 1)).eulerAngles;
            mTrans_.eulerAngles = new Vector3(changedV.x, changedV.y, changedV.z);


            // No break follows; ptHitTarget clears move, so the bullet still moves once, by at
            // most the remaining distance, before the loop exits.
            if (curDistance < 0.05f)
            {
                ptHitTarget();
            }

            mTrans_.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, curDistance));

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Nulling the callback after its call makes any later call only clear move, so each ptShoot
    /// reports its hit at most once.
    /// </summary>
    private void ptHitTarget()
    {
        move = false;

		if (hitCallback_ != null) {

			hitCallback_ ();

			hitCallback_ = null;
		}
    }

}

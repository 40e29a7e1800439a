/*
 * Drives a tank turret's yaw and barrel pitch on each physics step according to operateType_. Type
 * 1 turns the turret toward the main camera's heading, while types 2 and 3 aim at target or swing
 * back to centre. Nothing moves until turretInit stores a starting rotation. lastQuaternion_
 * carries the turret rotation between steps and is written back to the transform at the start of
 * each step. turretSync applies outside angles, the angle getters record last values for the
 * change checks, and ShowFireWastegasParticle loads an effect on first use and toggles it
 * afterwards.
 */
using UnityEngine;

public class TurretController: MonoBehaviour
{
	public Transform barrelTrans;

	public Transform target;

	public TankType tankType = TankType.TT_MID_WEIGHT;

	public bool isLightWeapon;

	public float rotateSpeed = 5.0f;

	public bool isUpdate;

	public Animator animator;

	public Transform rotateFollow;

	public Transform mTrans;

	private Vector3 currentVelocity_ = Vector3.forward * 0.01f;

	private Vector3 lastRefrenceShift = Vector3.zero;

	public float rotateBackSpeed = 60.0f;

	private Vector3 targetPos_;

	private Vector3 curPos_;

	private Quaternion curQuaternion_;

	private Vector2 syncInfo_ = Vector2.zero;

	public bool checkBarrel = true;

	private bool isValidControl_ = true;

	private bool isAutoFollow_ = true;

	private float tempRotate_;

	public TankRender tankRender;

	private GameObject ParticleFireWastegas;

	public ParticleHolder ParticleFireWastegasPoint;

	private float lastTurretAngle;

	private float lastBarrelAngle;

	/// <summary>
	/// Turret world rotation kept between physics steps. FixedUpdate resets the transform to it
	/// before computing the next step.
	/// </summary>
	private Quaternion lastQuaternion_;

	private bool isInit_ = false;

	/// <summary>
	/// Control mode: 1 follows the camera, 2 and 3 auto-aim, and any other value leaves the turret
	/// where it is.
	/// </summary>
	private int operateType_;

	public float acTime = 0.01f;

	private float accTime = 0.0f;

	public float speedScaler = 0.05f;

	private float lastSpeed = 0;

	private float rotateTime_ = 0;

	private float curRotateSpeed = 0;

	private float lastHorizontal = 0;

	private int dir;

	private bool loadingParticleFireWastegas;

	private float turretLastSpeed_;

	public Material PaintMaterial
	{
		get
		{
			// Reads the "Detail" entry of tankRender.materialMap, so tankRender must be assigned.
			return tankRender.materialMap["Detail"];
		}
	}

	private void Awake()
	{
		mTrans = transform;
	}

	private void Start()
	{
	}

	public void turretSetOperateType(int opType)
	{
		operateType_ = opType;
	}

	public void turretInit(Quaternion lastQuaternion)
	{
		// Must be called before FixedUpdate will move anything, since it sets both the starting
		// rotation and isInit_.
		lastQuaternion_ = lastQuaternion;
		mTrans.rotation = lastQuaternion_;
		isInit_ = true;
	}

	public void turretSetFollow(Transform follow)
	{
	}

	public Vector3 getForward()
	{
		return mTrans.rotation * Vector3.forward;
	}

	/**
	 * 准备射击状态
	 */
	public void fireReadyAnimation()
	{
	}

	private void OnDestroy()
	{
	}

	/*
	 * 自动跟踪怪物
	 */
	private void FixedUpdate()
	{
		if (null == Camera.main || !isInit_)
		{
			return;
		}
		if (1 == operateType_)
		{
			Vector3 eulerAngles = mTrans.eulerAngles;
			// Keeps the turret's own pitch and roll and takes only the camera's yaw.
			Quaternion targetQ = Quaternion.Euler(new Vector3(eulerAngles.x, Camera.main.transform.eulerAngles.y, eulerAngles.z));
			if (SettingUtil.isSimpleOperate())
			{
				mTrans.rotation = targetQ;
			}
			else
			{
				mTrans.rotation = lastQuaternion_;
				float tempRotate = Quaternion.Angle(mTrans.rotation, targetQ);
				accTime += 2.0f;
				// Turns by at most rotateSpeed degrees per second from the stored rotation. At 5
				// degrees/s with a 0.02 s step, that is 0.1 degrees per step.
				mTrans.rotation = Quaternion.RotateTowards(mTrans.rotation, targetQ, rotateSpeed * Time.deltaTime);
				if (tempRotate < 0.1f)
				{
					accTime = 0.0f;
				}
			}
			/*------------------- camera reset --------------------*/
			mTrans.localEulerAngles = new Vector3(0, mTrans.localEulerAngles.y, 0);
			// The rotation is stored after the local pitch and roll are cleared, so the next step
			// starts from a level turret.
			lastQuaternion_ = mTrans.rotation;
		}
		else if (2 == operateType_ || 3 == operateType_)
		{
			mTrans.rotation = lastQuaternion_;
			autoLockTarget();
		}		
	}

	public void ShowFireWastegasParticle(bool show)
	{
		// Does nothing when the holder names no particle asset.
		if (string.IsNullOrEmpty(ParticleFireWastegasPoint.particle))
		{
			return;
		}
		if (null == ParticleFireWastegas)
		{
			if (loadingParticleFireWastegas)
			{
				return;
			}
			// The flag blocks a second load while one is running. The loaded effect is activated
			// even if show was false at request time; later calls toggle it.
			loadingParticleFireWastegas = true;
			TankLoader.instance.Load<GameObject>(ParticleFireWastegasPoint.particle, ParticleFireWastegasPoint.particle, delegate(bool success, string arg1, GameObject arg2)
			{
				// Unity's overloaded null test on this skips setup when the controller was
				// destroyed before the load finished.
				if (null == this || !success)
				{
					return;
				}
				ParticleFireWastegas = GameObject.Instantiate<GameObject>(arg2);
				Transform trans = ParticleFireWastegas.transform;
				if (null != ParticleFireWastegasPoint.attachPoint)
				{
					trans.SetParent(ParticleFireWastegasPoint.attachPoint.transform, false);
				}
				else
				{
					trans.SetParent(mTrans, false);
				}
				trans.localEulerAngles = Vector3.zero;
				trans.localScale = Vector3.one;
				trans.localPosition = Vector3.zero;
				ParticleFireWastegas.SetActive(true);
				loadingParticleFireWastegas = false;
			}, false);
		}
		else
		{
			if (show)
			{
				ParticleFireWastegas.SetActive(true);
			}
			else
			{
				ParticleFireWastegas.SetActive(false);
			}
		}
	}

	public void setValidControl(bool isValid)
	{
		isValidControl_ = isValid;
	}

	public float getBarrelAngle(bool recordLastAngle = true)
	{
		float angleY = 0f;
		if (null != barrelTrans)
		{
			// Returns the barrel's local x rotation in the 0..360 range, or 0 without a barrel. By
			// default it also records the value for isBarrelAngleChange.
			angleY = barrelTrans.localEulerAngles.x;
		}
		if (recordLastAngle)
		{
			lastBarrelAngle = angleY;
		}
		return angleY;
	}

	public float getTurretAngle(bool recordLastAngle = true, bool isLocal = true)
	{
		float angleY = isLocal ? mTrans.localEulerAngles.y : mTrans.eulerAngles.y;
		if (recordLastAngle)
		{
			lastTurretAngle = angleY;
		}
		return angleY;
	}

    public Quaternion getTurretQuaternion()
    {
        return mTrans.rotation;
    }

	public void turretSync(float turretAngle, float barrelAngle, float syncRotateSpeed, bool isReset)
	{
		syncInfo_.x = turretAngle;
		syncInfo_.y = barrelAngle;
		if (isReset)
		{
			// isReset snaps both the turret yaw and the barrel pitch at once.
			mTrans.localEulerAngles = new Vector3(0, turretAngle, 0);
			if (null != barrelTrans)
            {
                barrelTrans.localEulerAngles = new Vector3(barrelAngle, 0, 0);
            }
        }
		else
		{
			// Otherwise only the turret moves, and a turret angle of exactly 0 is ignored.
			if ((null != mTrans) && turretAngle != 0)
			{                
				curQuaternion_ = Quaternion.Euler(0, turretAngle, 0);
				float rotateValue = Quaternion.Angle(curQuaternion_, mTrans.localRotation);
				if (rotateValue > 0)
				{
					// Gaps of 30 degrees or more snap. Smaller ones slerp by syncRotateSpeed / gap
					// * deltaTime, so speed 60 over a 10 degree gap at 0.02 s moves 0.12 of the
					// way.
					if (rotateValue < 30.0f)
					{
						mTrans.localRotation = Quaternion.Slerp(mTrans.localRotation, curQuaternion_, (syncRotateSpeed / rotateValue) * Time.deltaTime);
					}
					else
					{
						mTrans.localRotation = curQuaternion_;
					}
				}
			}
		}
	}

	private void autoLockTarget()
	{
		// Nothing changes while control is disabled through setValidControl.
		if (!isValidControl_)
		{
			return;
		}
		if (null != target)
		{
			targetPos_ = target.position;
			// Flattens the target to the turret's height so that only yaw is aimed.
			targetPos_.y = mTrans.position.y;
			curQuaternion_ = Quaternion.LookRotation(targetPos_ - mTrans.position);
			// World yaw minus local yaw gives the parent's yaw; subtracting it turns the world
			// look rotation into a local one.
			Vector3 angel_ = new Vector3(0, mTrans.eulerAngles.y - mTrans.localEulerAngles.y);
			curQuaternion_ = Quaternion.Euler(curQuaternion_.eulerAngles - angel_);
			float tempRotate = Quaternion.Angle(mTrans.localRotation, curQuaternion_);
			// The factor rotateSpeed / remaining angle * deltaTime keeps the angular speed roughly
			// constant. At 5 over a 10 degree gap at 0.02 s, it moves 0.01 of the gap, which is
			// 0.1 degrees.
			tempRotate_ = (rotateSpeed / tempRotate) * Time.deltaTime;
			mTrans.localRotation = Quaternion.Lerp(mTrans.localRotation, curQuaternion_, tempRotate_);
		}
		else
		{
			// 自动还原炮塔位置
			mTrans.localEulerAngles = new Vector3(mTrans.localEulerAngles.x, Mathf.MoveTowardsAngle(mTrans.localEulerAngles.y, 0, Time.deltaTime * rotateBackSpeed), mTrans.localEulerAngles.z);
		}
		lastQuaternion_ = mTrans.rotation;

		// 最后计算炮管角度
		if (null != barrelTrans)
		{
			if (null != target)
			{
				// With a target the barrel's current pitch is passed on; without one the barrel is
				// driven toward 0.
				updateBarrel(barrelTrans.localEulerAngles.x);
			}
			else
			{
				updateBarrel(0f);
			}
		}
	}

	private void updateTurret(float turretAngle)
	{
		if ((null != mTrans) && turretAngle != 0)
		{
			curQuaternion_ = Quaternion.Euler(0, turretAngle, 0);                                                               // 转换坐标系到世界
			if (Quaternion.Angle(mTrans.rotation, curQuaternion_) > 0.1f)
			{
				lastQuaternion_ = Quaternion.RotateTowards(mTrans.rotation, curQuaternion_, rotateSpeed * Time.deltaTime);
				mTrans.rotation = lastQuaternion_;
			}
		}
	}


	private void updateBarrel(float barrelAngle)
	{
		float finalAngle = barrelAngle;
		// Clamps a pitch read in the 0..360 range: 30 to 180 becomes 30, and 180 to 300 becomes
		// 300. For example 45 gives 30 and 250 gives 300, and the result then goes through
		// hlpRemedyAngle.
		if (finalAngle > 30 && finalAngle < 180)
		{
			finalAngle = 30;
		}
		else if (finalAngle > 180 && finalAngle < 300)
		{
			finalAngle = 300;
		}

		finalAngle = HelperUtils.hlpRemedyAngle(finalAngle);
        
		// The animator receives the value with 1 s damping, and only when it has more than one
		// parameter.
		if (null != animator && animator.parameters.Length > 1)
		{
			animator.SetFloat("barrelAngle", finalAngle, 1f, Time.fixedDeltaTime);
		}
	}

	
	// 是否炮塔 角度发生变化
	public bool isTurretAngleChange()
	{
		// Compares against the angle last recorded by getTurretAngle without updating that record.
		return lastTurretAngle != getTurretAngle(false);
	}

	// 是否炮管 角度发生变化
	public bool isBarrelAngleChange()
	{
		return lastBarrelAngle != getBarrelAngle(false);
	}

	/**
	 * 获取炮口射击方向
	 */
	public Vector3 turretGetFireForward()
	{
		// 炮塔角度
		Vector3 eulerAngles = new Vector3(0, mTrans.eulerAngles.y, 0);
		// 炮口角度
		if (null != barrelTrans)
		{
			eulerAngles.x = barrelTrans.localEulerAngles.x;
		}
		// Combines the turret's world yaw with the barrel's local pitch into a unit forward
		// vector, so any roll or pitch of the turret itself is left out.
		Vector3 fireAngle = (Quaternion.Euler(eulerAngles) * Vector3.forward).normalized;
		return fireAngle;
	}
}

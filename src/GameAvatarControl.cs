/*
 * Moves an owner transform toward a data-driven target position and rotation. setOwner snaps it to
 * the targets, and each onControlUpdate closes part of the gap, scaled by the time since the
 * previous call.
 */
using UnityEngine;

public class GameAvatarControl
{
	private Vector3 position_ = Vector3.zero;
	private Vector3 direction_ = Vector3.zero;

	//指向的目标位置与朝向，由数据驱动
	public Vector3 destPosition, destDirection;
	
	//上一次的数据更新时间
	private float lastUpdateTime_ = 0; // 使用seconds单位

	private Transform owner_;

	public bool isValid()
	{
		return owner_ != null;
	}

	public void setOwner(Transform owner)
	{
		owner_ = owner;
		gacReset ();
	}

	public Vector3 position()
	{
		return owner_.position;
	}

	public Vector3 direction()
	{
		return owner_.eulerAngles;
	}
	
	public void gacReset()
	{ 
		if (owner_ == null)
			return;
		owner_.position = destPosition;
		owner_.rotation = Quaternion.Euler(destDirection);
	}

	//参数speed是追踪距离时移动的速度
	public void onControlUpdate(float speed)
	{		
		if(owner_ == null) return;

		// Seconds since the last update; the first call measures from time zero.
		float dt = Time.time - lastUpdateTime_;

		//朝向追踪
		if( Vector3.Distance(owner_.eulerAngles,destDirection) > 0.0004f)
		{
			// The blend factor is 8*dt: at dt 0.02 the rotation moves 16% of the way.
			owner_.rotation = Quaternion.Slerp(owner_.rotation,Quaternion.Euler(destDirection),8*dt);
		}

		//距离追踪
		float maxDistance = speed * dt;
		Vector3 pos_ = owner_.position;
		
		float distance = Vector3.Distance(new Vector3(destPosition.x,0,destPosition.z),new Vector3(pos_.x,0,pos_.z));
		Vector3 newDir = destPosition - pos_;
		newDir.y = 0;
		newDir.Normalize();

		newDir = newDir * maxDistance;
		// If the target is farther than one step, move one step and keep the height; otherwise
		// snap to the target, including y. With speed 5 and dt 0.1 the step is 0.5.
		if (distance > maxDistance  || newDir.magnitude > maxDistance )
		{
			pos_ = pos_ + newDir;
		}else
		{
			pos_ = destPosition;
		}
		owner_.position = pos_;
		lastUpdateTime_ = Time.time;
	}
}

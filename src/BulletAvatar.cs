/*
 * Shows one bullet entity. `bltInit` loads the bullet asset by id asynchronously, instantiates it
 * under this object's transform, keeps its `BulletParticleGem` and then runs the callback.
 * `bltShoot` starts flight only once per bullet, and `bltHit` destroys the whole object.
 */
using UnityEngine;
using System;

public class BulletAvatar : Entity
{
	private BulletParticleGem bulletPrtGem_ = null;
	/// <summary>
	/// Cached in Awake; `bltInit` parents the loaded prefab to it, so Awake must run before the
	/// asset callback.
	/// </summary>
	private Transform mTrans_;
	private Transform target_ = null;
	private bool isShoot_ = false;
	
	public string bulletId;
	
	public BulletAvatar()
	{
	}

	// Use this for initialization
	private void Awake()
	{
		mTrans_ = transform;
	}
	
	// Use this for initialization
	private void Start()
	{
	}
	
	// Update is called once per frame
	private void Update()
	{
	}
	
	public void bltInit(string bulletId, Callback callback)
	{
		this.bulletId = bulletId;
		ResourceManager.Instance().GetSignleAsset(bulletId, (string bundleName, UnityEngine.Object arg1) => {
			GameObject go = UnityEngine.Object.Instantiate(arg1) as GameObject;
			bulletPrtGem_ = go.GetComponent<BulletParticleGem>();
			// Passing false keeps the prefab's local position, rotation and scale relative to the
			// bullet.
			go.transform.SetParent(mTrans_, false);
			if(callback != null)
			{
				callback();
			}
		});
	}
	
	/// <summary>
	/// Flight starts only if the asset has loaded, so call this after the `bltInit` callback. A
	/// shot before that sets `isShoot_` anyway, and every later call returns early.
	/// </summary>
	public void bltShoot(Transform target)
	{
		if(isShoot_)
		{
			return;
		}
		
		isShoot_ = true;
		target_ = target;
		
		bltStart();
	}
	
	public void bltHit()
	{
		Destroy(gameObject);
	}
	
	private void bltStart()
	{
		if(bulletPrtGem_ != null)
		{
			BulletFly bltFly = gameObject.AddComponent<BulletFly>();
			bulletPrtGem_.bpgFly();
		}
	}
}

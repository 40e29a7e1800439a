/*
 * Base component for avatars in the scene. It forwards Unity's Awake, Start and OnDestroy to the
 * `chm` lifecycle hooks and reports visibility changes to `EntityManager` under its `entityId`. It
 * answers lock-target queries from its `lockPoints` list and falls back to fresh `LockData` when
 * the list has nothing. Its virtual defaults are not lockable, show a name card, do nothing on
 * init, fini and setters, and return zero vectors; subclasses override these.
 */
using UnityEngine;
using System.Collections.Generic;

public class Avatar : Entity
{
	protected List<LockData> lockPoints = new List<LockData>();
	
	public Avatar()
	{
	}

	private void Awake()
	{
		chmOnAwake();
	}
	
	// Use this for initialization
	private void Start()
	{
		chmOnStart();
	}
	
	// OnDestroy is called when the MonoBehaviour will be destroyed
	private void OnDestroy()
	{
		chmOnDestroy();
	}
	
	// Update is called once per frame
	private void Update()
	{
	}
	
    virtual protected void onDead() 
    {
        isDead = true;
    }
	
	virtual public void onInit<T>(T initData)
	{
	}
	
	virtual public void onFini()
	{
	}
	
	virtual public bool canLockByPlayer(Avatar avatar, bool ignoreSelfData = false)
	{
		return false;
	}

	/// <summary>
	/// Returns a new list on each call that holds only the points whose target is still set, so
	/// callers can change it without touching `lockPoints`.
	/// </summary>
	virtual public List<LockData> getLockTransform()
	{
		List<LockData> ret = new List<LockData>();
		for(int i = 0; i < lockPoints.Count; ++i)
		{
			if(lockPoints[i].target != null)
			{
				ret.Add(lockPoints[i]);
			}
		}
		return ret;
	}

	/// <summary>
	/// The first lock point stands for the body; with no points, a `LockData` that carries only the
	/// entity id is returned.
	/// </summary>
	virtual public LockData getLockBody()
	{
		if(lockPoints.Count == 0)
		{
			return new LockData(entityId);
		}
		return lockPoints[0];
	}

	/// <summary>
	/// Linear search by part id. A miss returns a new `LockData` built from the entity id and its
	/// transform, never null.
	/// </summary>
	public LockData getLockData(string lockPartId)
	{
		for(int i = 0; i < lockPoints.Count; ++i)
		{
			if(lockPoints[i].lockPartIdx == lockPartId)
			{
				return lockPoints[i];
			}
		}
		return new LockData(entityId,getTransform);
	}
	
	public override void chrOnBecameVisible()
	{
		EntityManager.PushVisibleEntity(entityId);
	}
	
	public override void chrOnBecameInvisible()
	{
		EntityManager.PopVisibleEntity(entityId);
	}
	
	virtual public bool hasNameCard()
	{
		return true;
	}

    virtual public void set_position(Vector3 new_pos){}
    virtual public void set_direction(Vector3 new_dir){}
    virtual public Vector3 get_position(){ return Vector3.zero; }
    virtual public Vector3 get_direction(){ return Vector3.zero; }
}

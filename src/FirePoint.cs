/*
 * Keeps one BulletPlayer under this point. Start builds it, and its load callback clears
 * canReady_. frpShoot needs canReady_ cleared to detach and fire the bullet, then sets it again so
 * frpReady can build another.
 */
using UnityEngine;

public class FirePoint : MonoBehaviour {
	
	private GameObject readyBulletObj = null;
	private bool canReady_ = true;
	private Transform mTrans_;	
	void Awake() {
		mTrans_ = transform;
	}
	
	// Use this for initialization
	void Start () {
		frpReady ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void frpReady() {
		if (canReady_) {
			readyBulletObj = new GameObject();
			BulletPlayer bullet = readyBulletObj.AddComponent<BulletPlayer>();
			bullet.bltInit("prt_item_2001", delegate() {
				canReady_ = false;
				Logger.Log("Bullet load finished!","white");
			});
			readyBulletObj.transform.SetParent (mTrans_,false);
		} else {
			Logger.Log(string.Format ("Bullet load failure! canReady_ = {0}",canReady_),"white");
		}
	}

	public void frpShoot(Transform target) {
		if (!canReady_) {
			if(target != null)
			{	
				// Unparenting first lets the bullet move free of the fire point.
				readyBulletObj.transform.SetParent(null);
				readyBulletObj.GetComponent<BulletPlayer>().bltShoot(target);			
				canReady_ = true;
			}else {
				Logger.Log("Fire miss target","white");
			} 
		} else {
			Logger.Log("Wait load bullet!","white");
		}
	}
}

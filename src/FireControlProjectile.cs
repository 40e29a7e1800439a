/*
 * After the base class readies bullets, gives each bullet the radianY at its index in radianYs,
 * which must be at least as long.
 */
using UnityEngine;

public class FireControlProjectile : FireControl {

	public float[] radianYs;

	protected override void bulletReady(){
		base.bulletReady ();
		for (int i = 0; i < readyBullets.Count; ++i ){
			BulletProjectile bullet = readyBullets[i].GetComponent<BulletProjectile>();
			bullet.radianY = radianYs[i];
		}
	}
}

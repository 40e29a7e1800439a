/*
 * Player bullet variant of `BulletAvatar` whose net-definition hook is empty.
 */
using UnityEngine;

public class BulletPlayer : BulletAvatar
{
	private BulletPlayerNet netHandle_;
	
	public BulletPlayer()
	{
	}

	override protected void entInitNetDefine()
	{
	}
}

/// <summary>
/// npc被动开火建筑
/// </summary>
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// NPC building that fires one shot when an enemy tank's chassis collider is passed to
/// onTriggerEnter, and only on the client whose user controls it.
/// </summary>
public class TriggerAttackNPC : NPCControlBase {
	private bool isTrigger;

	/** npc建筑将操作id赋值*/
	public override void npcControlInit(RoomBuilding rmBuilding, TurretController turretControl = null) {
		isTrigger = false;
		base.npcControlInit(rmBuilding);
		if (controlId == Player.instance.user.id && fireControl != null) {
			fireControl.lockActive(lockPoint);
		}
	}

	/** 当这个npc 触发 遇见坦克的行为时，开火*/
	public void onTriggerEnter(Collider collider) {
		if (Player.instance.avatar == null || Player.instance.user == null) {
			return;
		}
		TankAvatar tankAvt = (TankAvatar) Player.instance.avatar;
		// isTrigger makes the shot a one-time event; npcControlInit resets it.
		if (tankAvt == null || controlId == 0 || controlId != Player.instance.user.id || isTrigger) {
			return;
		}
		GameObject enterGO = collider.gameObject;
		int triggerLayer = 14;
		// Colliders outside layer 14 are ignored.
		if (enterGO.layer != triggerLayer) {
			return;
		}
		ChassisController enterCCD = enterGO.GetComponent<ChassisController>();
		// The controller's own chassis is ignored, and the entering owner must be an enemy of the
		// local player's tank.
		if (enterCCD.ownderId == controlId) {
			return;
		}
		Entity avt = EntityManager.instance.getEntity(enterCCD.ownderId);
		if (avt == null || !tankAvt.isEnemy((Avatar)avt)) {
			return;
		}
		if (fireControl != null) {
			isTrigger = true;
			fireControl.fire();
		}
	}

	public override bool canBeLock() { return false; }
}

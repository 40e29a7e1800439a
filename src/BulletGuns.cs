/*
 * Resolves a gun shot at once with damageSplit spread raycasts and reports every struck avatar to
 * the room server in one hit request. It also plays hit effects on those avatars, and after two
 * seconds clears its effects and calls manualDestroy.
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class BulletGuns : BulletBase
{
    /// <summary>
    /// Rays per shot; an avatar struck by several rays is listed once per ray, both in allHits and
    /// in the request's targetid.
    /// </summary>
    public int damageSplit = 1;

    /// <summary>
    /// Negative values start the rays behind the bullet along its forward axis, with -0.5 being
    /// half a unit back.
    /// </summary>
    public float rayStartOffset = -0.5f;

    private System.Collections.Generic.List<long> hitEntities_ = new System.Collections.Generic.List<long>();

    private RoomHitRequest hitRequestParam = new RoomHitRequest();

    public override void Fire(long _shooterId, BulletTargetInfo target, Vector3 direction, string _equipno, float flyTime = 0)
    {
        equipno = _equipno;
        if (animator != null)
        {
            animator.Play("Ready");
            animator.enabled = false;
        }

        isFire = true;
        shooterId = _shooterId;
        // The bullet is detached from its parent so that later parent movement does not carry it.
        mTrans.SetParent(null);
        particleGem.bpgStart();
        particleGem.bpgFly();

		long mySelfPlayerId = Player.instance.user.id;

		TankPlayer player = (TankPlayer)EntityManager.instance.getEntity (mySelfPlayerId);

		RoomUser roomUser = Player.instance.roomHandle.users [mySelfPlayerId];

        float runTimeOfDelay = 0f;


        //3D
        BulletHitRequire serverParam = new BulletHitRequire();
        serverParam.shooterid = shooterId;
        // This is 0 when the local player fired, and the shooter's id otherwise.
        serverParam.hitid = Player.instance.user.id == shooterId ? 0 : shooterId;
        serverParam.bulletid = bulletId;
        serverParam.equipno = equipno;
        serverParam.shotpoint = HelperUtils.hlpV3ToRoomV3(mTrans.position);
        serverParam.hittime = Player.instance.roomHandle.rmGetCurSevRmTime();
        serverParam.targetid = new System.Collections.Generic.List<long>();


        System.Collections.Generic.List<LockData> allHits = new System.Collections.Generic.List<LockData>();
        for (int i = 0; i < damageSplit; i++)
        {
            // x is scaled by attackangle for yaw spread while y goes in unscaled as pitch degrees:
            // attackangle 5 with (0.6, -0.3) gives 3 degrees of yaw and -0.3 of pitch.
            Vector3 randomCircle = Random.insideUnitCircle;

            Vector3 direct = mTrans.rotation * Quaternion.Euler(
                new Vector3(randomCircle.x * attackangle, randomCircle.y, 0)
                ) * Vector3.forward;

            RaycastHit hitInfo_;
            if (Physics.Raycast(mTrans.position + mTrans.forward * rayStartOffset, direct, out hitInfo_,bulletMaxDistance,-5))
            {
                Avatar avatar = hitInfo_.collider.gameObject.GetComponentInParent<Avatar>();

                // Raycast stops at the nearest collider, so a ray that meets the shooter's own
                // collider first is dropped rather than passing through.
                if (avatar != null && avatar.entityId != shooterId)
                {
                    allHits.Add(avatar.getLockBody());
                }
            }
        }
        // Turns each lock into a server id, using the building id for npc avatars and the room
        // user id otherwise; entries that cannot be resolved get neither a request entry nor a hit
        // effect.
        for (int i = 0; i < allHits.Count; i++)
        {
            LockData firstLock = allHits[i];

            Entity entity = EntityManager.instance.getEntity(firstLock.entityId);

            if (entity == null)
            {
                continue;
            }

            Avatar hitEntity = (Avatar)entity;

            if (firstLock.target == null)
            {
                continue;
            }


            // roomUser belongs to the local player, so when it is null every target is skipped.
            if (roomUser == null) {
                continue;
            }
            if (hitEntity.chrGetType() == "npc")
            {
                RoomBuilding roomBuilding = Player.instance.roomHandle.building[entity.entityId];
                serverParam.targetid.Add(roomBuilding.id);
            }
            else
            {
                RoomUser diffUser;
                Player.instance.roomHandle.users.TryGetValue(entity.entityId, out diffUser);
                if (diffUser == null) {
                    continue;
                }
                serverParam.targetid.Add(diffUser.id);
            }


            particleGem.bpgHit(firstLock.target);
        }

        if (serverParam.targetid.Count > 0) {

            Player.instance.roomHandle.sevRoomHitRequest(serverParam);	
        }
        // The hits are reported here, so the HitFinished that Hit sends makes no further request.
        isHitRequest = true;

        //3D
        Invoke("HitAfterDelay", 2f);
    }

    public override void Hit(bool showHitParticle = false)
	{
        fireTime_ = 0;
        particleGem.bpgClean();
		gameObject.SendMessage("HitFinished");

        manualDestroy();
    }

    /// <summary>
    /// Invoke calls this by name, so renaming it silently stops the delayed cleanup.
    /// </summary>
    private void HitAfterDelay()
    {
        Hit();
    }
}

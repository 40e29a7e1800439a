/// <summary>
/// Stores the equipment number and shooter, fires through the base class, then calls manualDestroy
/// after destroyTime seconds.
/// </summary>
public class BulletSkillBall : BulletBase
{
    public override void Fire(long _shooterId, BulletTargetInfo target, UnityEngine.Vector3 direction, string _equipno, float flyTime)
    {
        equipno = _equipno;
        shooterId = _shooterId;
        base.Fire(shooterId, target, direction, _equipno, flyTime);
        Invoke("manualDestroy", destroyTime);
    }
}

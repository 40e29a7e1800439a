using UnityEngine;
//<type value="battlefield.bullet"></type>
//<depending>null</depending>
public class BulletCannon : BulletBase
{
}

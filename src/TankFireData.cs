using UnityEngine;

/// <summary>
/// Per-shot data.
/// </summary>
public class TankFireData
{
    //目标
    public Transform target = null;
    //方向
    public Vector3 direction;
    //子弹ID
    public string bulletId;
    //是否是玩家的坦克
    public bool isPlayer = false;
}

/*
 * A pooled rank row that only exposes its text and image slots. objInit calls objEnable so a newly
 * created row starts at unit scale, and itemRefresh fills nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class RankInItem : ObjectCache
{
    public Text scoreMin;
    public Text scoreMax;
    public Image RankIn;
    public Image RankInLv;
    public Text coinCount;
    public Text ddCount;
    public Image lightBg;
    public Image bottomBg;
    public Text RankName;

    private string[] objName;
    private Rank rankData_;
    private int idx;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objInit(string key)
    {
        base.objInit(key);
        objEnable();
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh()
    {
    }


}

/*
 * A pooled popup that shows the rewards from a kill next to a point in the game world. SetMsg
 * shows one "+N" line for each positive amount. It maps the world point through the main camera to
 * screen space and then through the UI camera back to world space, then starts the animation and
 * the delayed-destroy component. objDisable undoes all of this before the pool takes the object
 * back, so a reused popup starts blank.
 */
using UnityEngine;
using UnityEngine.UI;
public class KillPopMsg : ObjectCache
{
    public GameObject DollorObj;
    public GameObject JeweObj;
    public GameObject ExpObj;
    public GameObject ScoreObj;
    public Text DollorCountT;
    public Text JeweCountT;
    public Text ExpCountT;
    public Text ScoreCountT;
    public GameObject animatObj;
    public DelayDestroy DestroyObj;
    public float Zoffset = 10.0f;
    Vector3 scaleCur;
    #region 生命周期
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    /// <summary>
    /// The null checks let this reset run on prefabs that lack some reward parts, whereas SetMsg
    /// uses every part without checking.
    /// </summary>
    public override void objDisable(Transform poolroot)
    {
        if (this.animatObj != null)
        {
            this.animatObj.SetActive(false);
        }
        if (this.DestroyObj != null)
        {
            this.DestroyObj.enabled = false;
        }
        if (this.DollorObj != null)
        {
            this.DollorObj.SetActive(false);
        }
        if (this.JeweObj != null)
        {
            this.JeweObj.SetActive(false);
        }
        if (this.ExpObj != null)
        {
            this.ExpObj.SetActive(false);
        }
        if (this.ScoreObj != null)
        {
            this.ScoreObj.SetActive(false);
        }
        if (this.DollorCountT != null)
        {
            this.DollorCountT.text = null;
        }
        if (this.JeweCountT != null)
        {
            this.JeweCountT.text = null;
        }
        if (this.ExpCountT != null)
        {
            this.ExpCountT.text = null;
        }
        if (this.ScoreCountT != null)
        {
            this.ScoreCountT.text = null;
        }
        base.objDisable(poolroot);
    }
    #endregion
    #region functions
    #region 初始化显示信息 
    public void SetMsg(Vector3 position, int DollorCount, int JeweCount,int ScoreCount,int ExpCount)
    {
        // All four lines are hidden first, so a reused popup never keeps an entry from an earlier
        // call, and amounts of zero or less stay hidden. Example: amounts 20, 0, 5, 0 show only
        // the dollar "+20" and the score "+5".
        this.DollorObj.SetActive(false);
        this.JeweObj.SetActive(false);
        this.ExpObj.SetActive(false);
        this.ScoreObj.SetActive(false);
        if (DollorCount > 0)
        {
            this.DollorObj.SetActive(true);
            this.DollorCountT.text = string.Format("+{0}", DollorCount);
        }
        if (JeweCount> 0)
        {
            this.JeweObj.SetActive(true);
            this.JeweCountT.text = string.Format("+{0}", JeweCount);
        }
        if (ScoreCount > 0)
        {
            this.ScoreObj.SetActive(true);
            this.ScoreCountT.text = string.Format("+{0}", ScoreCount);
        }
        if (ExpCount > 0)
        {
            this.ExpObj.SetActive(true);
            this.ExpCountT.text = string.Format("+{0}", ExpCount);
        }
        Vector3 posScreen = Camera.main.WorldToScreenPoint(position);

        // The popup's own world z serves as the depth for the UI camera's screen-to-world
        // conversion.
        posScreen.z = this.mTrans.position.z;
        Vector3 posWorld = UIRoot.instance.UICamera.ScreenToWorldPoint(posScreen);
        this.mTrans.position = new Vector3(posWorld.x, posWorld.y, posWorld.z);
        // Only the depth is zeroed in the parent's space, so the popup keeps the computed place and
        // lies flat on the UI layer.
        this.mTrans.localPosition = new Vector3(this.mTrans.localPosition.x, this.mTrans.localPosition.y, 0f);
        // The animation and the delayed destroy start only after the position has been set.
        this.animatObj.SetActive(true);
        this.DestroyObj.enabled = true;

    }
    #endregion 
    #endregion
}

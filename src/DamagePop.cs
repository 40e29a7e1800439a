/*
 * Pooled damage number. dmpSetDamage styles the label, moves it from a world position onto the UI
 * camera's space and starts the pop animation, and finishPlay returns it to the pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamagePop : ObjectCache
{
    public Text damageLabel;
    public Animator animatorObj;
    public DelayDestroy delayObj;

    public Vector3 offset = Vector3.zero;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void dmpSetDamage(Vector3 position, int damage, bool critical)
    {
        // Critical hits are red and 1.5 times normal size; the else branch resets both, because a
        // pooled label keeps its last style.
        if (critical)
        {
            damageLabel.color = Color.red;
            damageLabel.transform.localScale = Vector3.one * 1.5f;
        }
        else
        {
            damageLabel.color = Color.white;
            damageLabel.transform.localScale = Vector3.one ;
        }
        damageLabel.text =string.Format( "-{0}",damage);

        // Projects through the main camera and keeps the pop's own z, so ScreenToWorldPoint lands
        // at its current depth for the UI camera.
        Vector3 screnPoint = Camera.main.WorldToScreenPoint(position);
        screnPoint.z = mTrans.position.z;

        Vector3 worldPos = UIRoot.instance.UICamera.ScreenToWorldPoint(screnPoint);
        mTrans.position = new Vector3(worldPos.x, worldPos.y, worldPos.z);

        // A random local offset of -50 to 50 in x and 0 to 10 in y spreads out hits at the same
        // spot.
        mTrans.localPosition += new Vector3(Random.Range(-50f, 50f), Random.Range(0f, 10), 0);


      

        animatorObj.Play("DamagePop");
    }

    public void finishPlay()
    {
        ObjectCachePool.instance.Store<DamagePop>(this, false);
    }

   

   
}

/*
 * A pooled display row showing an image, a message and an important message from a DownUpMsgInfo.
 * Its scale is reset to one each time it is reused, and ReFreshData fills only the UI fields that
 * are assigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class DownUpShowMod : ObjectCache
{
    public Image img;
    public Text msg;
    public Text importantmsg;
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void ReFreshData(DownUpMsgInfo data)
    {
        if (img != null)
        {
            img.sprite = data.imgSprit;
        }
        if (msg != null)
        {
            msg.text = data.msg;
        }
        if (importantmsg != null)
        {
            importantmsg.text = data.importantmsg;
        }
    }
}

/*
 * ResultData carries a localization key, a count and a suffix; ResultDataItem is a pooled panel
 * row that shows one and plays its entry animation.
 */
using UnityEngine;
using UnityEngine.UI;

public struct ResultData
{
    public string name;
    public string count;
    public string str;
    public ResultData(string name, string count, string str)
    {
        this.name = name;
        this.count = count;
        this.str = str;
    }
}

public class ResultDataItem : ObjectCache, IPanelItem
{

    public Text nameTx;
    public Text countTx;
    public Animator rdAni;
    public Image bg;

    public override void objInit(string key)
    {
        base.objInit(key);
        // objEnable also runs on first initialisation, so the scale is reset to one from the
        // start.
        objEnable();
    }
    public override void objEnable()
    {
        base.objEnable(); 
        mTrans.localScale = Vector3.one; 
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }


    public void itemRefresh(object value)
    {
        ResultData setting = (ResultData)value;
        // An empty name hides the background and leaves the texts as they were, with no sound; the
        // animation plays in both cases.
        if (!string.IsNullOrEmpty(setting.name))
        {
            nameTx.text = Localization.Get(setting.name);
            countTx.text = setting.count.ToString() + setting.str;
            bg.enabled = true;
            HelperUtils.playUISound("ui_message_pop");
        }
        else
        {
            bg.enabled = false;
        }
        rdAni.Play("uiresultquestitem");
    }
}

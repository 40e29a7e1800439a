/*
 * Fills a pooled row with one buff: the string given to itemRefresh is a buff key, and it is used
 * to read the buff's localized name and its value text from the buff data table.
 */
using UnityEngine;
using UnityEngine.UI;



public class EquipPropInfoItem : ObjectCache, IPanelItem
{
    public Text buffname;
    public Text buffcur;

    public override void objEnable(){
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot){
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        string buf = (string)value;

        buffname.text = Localization.Get(DataAccessor.instance.bufGetData().buffGetBuffName(buf), false);
        buffcur.text = DataAccessor.instance.bufGetData().buffGetStrValue(buf);

    }
}

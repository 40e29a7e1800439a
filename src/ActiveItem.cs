/*
 * Row that shows an activity title. Its button plays a sound and then runs the callback that came
 * with the row's activestruct.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveItem : ObjectCache, IPanelItem
{
    public Text QuestName;

    Callback method;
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
        activestruct WillItem = (activestruct)value;

        QuestName.text = WillItem.title;
        method = WillItem.method;
    }

	public void GotoBtn ()
	{
        HelperUtils.hlpPlyButtonSound();
		method();
		 
	}
}

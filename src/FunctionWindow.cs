/*
 * Panel that shows text lines and buttons in either an upper or a lower layout. itemRefresh
 * activates one layout, hides the other, and fills that layout's text and button panels from the
 * FunctionItemInfo lists, using the FunctionTextItem and FunctionBtnItem prefabs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class FunctionWindow : ObjectCache
{
	public struct FunctionItemInfo
	{
		public bool isup;
		public List<string> textkeys;
		/// <summary>
		/// Each pair becomes one FunctionBtnItem: its label text and the callback a click runs.
		/// </summary>
		public List<KeyValuePair<string,Callback>> btnmethods;
	}

	public GameObject upobj;
	public GameObject downobj;
    public ItemPanel uptextitems;
    public ItemPanel upbtnitems;
    public ItemPanel downtextitems;
    public ItemPanel downbtnitems;

	public override void objInit (string key)
	{
		base.objInit (key);
	}
	public override void objEnable()
	{
		base.objEnable();
		mTrans.localScale =Vector3.one;
	}
	protected override void OnDisable()
	{
		base.OnDisable();
	}

	public void itemRefresh(FunctionItemInfo data)
	{

		if (data.isup) {
			upobj.SetActive(true);
			downobj.SetActive(false);
			uptextitems.itpRefreshItem(data.textkeys,"Prefab/UI/Panel/FunctionTextItem");
			upbtnitems.itpRefreshItem(data.btnmethods,"Prefab/UI/Panel/FunctionBtnItem");
		}
        else
        {
			upobj.SetActive(false);
			downobj.SetActive(true);
			downtextitems.itpRefreshItem(data.textkeys,"Prefab/UI/Panel/FunctionTextItem");
			downbtnitems.itpRefreshItem(data.btnmethods,"Prefab/UI/Panel/FunctionBtnItem");
		}

	}

}

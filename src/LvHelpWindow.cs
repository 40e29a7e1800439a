/*
 * Lists one help row per level: on open it builds levels 1 to the config's user.maxlv and hands
 * them to the ItemPanel, which fills it with LvHelpItem prefabs. CloseWindow closes the window
 * only while it is the topmost UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LvHelpWindow : Window
{
	public ItemPanel LvHelpItems;

	public override void open(System.Collections.IDictionary windowParams)
	{
		base.open(windowParams);

		//绑定数据
		refreshUI();

	}

	public override void close(bool playTween)
	{
		base.close(playTween);
	}

	void refreshUI()
	{
		List<int> items = new List<int>();
		// For example maxvalue 5 gives [1, 2, 3, 4, 5]; zero or less gives an empty list.
		int maxvalue = (HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("user.maxlv").configValue));
		for (int i = 1; i <= maxvalue; i++)
		{
			items.Add(i);
		}

		LvHelpItems.itpRefreshItem(items, "Prefab/UI/Panel/LvHelpItem", null, -1, false, false);
	}

	public void CloseWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		GameObject topUI = UIManager.UIMGetCurrentTopUI(true);
		// Names are compared so a close click cannot close another window shown above this one.
		if (topUI != null && topUI.name == name)
		{
			UIManager.UIMCloseWindow(windowName, true, false);
		}
	}
}

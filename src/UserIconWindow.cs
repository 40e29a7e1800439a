/*
 * Lets the player pick a profile icon from the configured icon list and sends the choice to the
 * server. Opening subscribes to the original-picture update event before building the list. When
 * that event arrives, the window closes itself only if it is the current top UI. Closing removes
 * the same handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UserIconWindow : Window
{
	public ItemPanel Items;
	public UserIconWindow()
	{
	}

	public override void open(IDictionary windowParams)
	{
		Messenger.AddListener<string>(GameEvents.EVT_PLY_ORIGINAL_PICTURE_UPDATE.ToString(), new Callback<string>(this.UserPhotoUpdate));
		base.open(windowParams);
		this.refreshUI();
	}

	public override void close(bool playTween)
	{
		Messenger.RemoveListener<string>(GameEvents.EVT_PLY_ORIGINAL_PICTURE_UPDATE.ToString(), new Callback<string>(this.UserPhotoUpdate));
		base.close(playTween);
	}

	private void refreshUI()
	{
		List<string> array = DataAccessor.instance.configGetData().dtcGetUserIcon();
		// Each name in the icon list becomes one item built from the UserIconItem prefab under
		// Items.
		this.Items.itpRefreshItem(array, "Prefab/UI/Panel/UserIconItem", null, -1, false, false);
	}

	private void UserPhotoUpdate(string photo)
	{
		GameObject gameObject = UIManager.UIMGetCurrentTopUI(true);
		if (gameObject != null && gameObject.name == base.name)
		{
			UIManager.UIMCloseWindow(this.windowName, true, false);
		}
	}

	public void CloseWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		GameObject gameObject = UIManager.UIMGetCurrentTopUI(true);
		if (gameObject != null && gameObject.name == base.name)
		{
			UIManager.UIMCloseWindow(this.windowName, true, false);
		}
	}

	public void MakeSureChose()
	{
		HelperUtils.hlpPlyButtonSound();
		// Only the first toggled item is sent. The loop sends one request, closes the window and
		// stops.
		UserIconItem[] componentsInChildren = this.Items.GetComponentsInChildren<UserIconItem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].ItemToggle.isOn)
			{
				Player.instance.socHandle.sevChangePhotoRequest(componentsInChildren[i].ItemIconName);
				UIManager.UIMCloseWindow(this.windowName, true, false);
				break;
			}
		}
	}
}

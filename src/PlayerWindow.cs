/*
 * Fills the friend list panel: each friend-list event rebuilds its rows from the user list using
 * the PlayerItem prefab path.
 */
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class PlayerWindow : MonoBehaviour
{
	public ItemPanel friendListPanel;

	private void Awake()
	{
		// The handler is removed in OnDestroy, so the subscription lasts for the component's
		// lifetime.
		Messenger.AddListener<List<User>>(GameEvents.EVT_FRIEND_LIST.ToString(), friendListRefresh);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<List<User>>(GameEvents.EVT_FRIEND_LIST.ToString(), friendListRefresh);
	}

	public void playerListRefresh()
	{
	}

	public void friendListRefresh(List<User> flData)
	{
		friendListPanel.itpRefreshItem(flData, "Prefab/UI/Panel/PlayerItem");
	}
}

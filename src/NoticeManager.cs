/*
 * Queues broadcast notices and shows them one at a time through pooled NoticeItem objects.
 * AddNotice accepts entries only between ShowNotice and CloseNotice, and adding to an empty list
 * starts the display at once. The list itself is the queue, and index 0 is the notice on screen.
 * Each EVT_NOTICE_CANNEXT message drops that head entry and shows the next one. CloseNotice stops
 * new entries, returns the displayed items to ObjectCachePool and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 广播类型事件类型声明
/// </summary>
public class NoticeInfo
{
	//广播名称
	public readonly String NoticeName;

	//广播显示的内容
	public readonly String NoticeContent;

	public NoticeInfo(String noticeName, String noticecontent)
	{
		this.NoticeName = noticeName;
		this.NoticeContent = noticecontent;
	}
}

/// <summary>
/// 页面广播管理系统
/// </summary>
public class NoticeManager : MonoBehaviour
{
	[HideInInspector]
	public static NoticeManager instance;

	private int CurIndex = 0;

	private bool IsAcceptAdd = false;

	/// <summary>
	///  事件容器
	/// </summary>
	private List<NoticeInfo> DataList = new List<NoticeInfo>();

	/// <summary>
	/// 广播的挂载点
	/// </summary>
	public Transform NoticeParent;

	/// <summary>
	/// 广播启始位置
	/// </summary>
	public Transform StarTrans;

	/// <summary>
	/// 广播结束位置
	/// </summary>
	public Transform EndTrans;

	public GameObject NoticeObj;

	void Awake()
	{
		instance = this;
		Messenger.AddListener(GameEvents.EVT_NOTICE_CANNEXT.ToString(), CanNextMethod);
	}

	void OnDestroy()
	{
		DataList.Clear();
		Messenger.RemoveListener(GameEvents.EVT_NOTICE_CANNEXT.ToString(), CanNextMethod);
	}

	/// <summary>
	/// 外部调用接口，添加一条广播记录
	/// </summary>
	/// <param name="AddInfo">添加的广播</param>
	public void AddNotice(NoticeInfo AddInfo)
	{
		if (IsAcceptAdd)
		{
			// NoticeInfo does not override Equals, so this skips only the same instance added
			// twice; two objects with equal text both queue.
			if (AddInfo != null && !DataList.Contains(AddInfo))
			{
				// The cap is 20 entries. The entry at index 1 is removed, not index 0, so the
				// notice currently on screen stays at the head.
				if (DataList.Count >= 20)
				{
					DataList.RemoveAt(1);
				}
				DataList.Add(AddInfo);
				// A count of 1 means the list was empty and nothing is showing. Otherwise the new
				// entry waits for CanNextMethod.
				if (DataList.Count == 1)
				{
					DoShowNotice(NoticeParent, StarTrans, EndTrans);
				}
			}
		}
	}

	/// <summary>
	/// 外部接口，清空所有广播
	/// </summary>
	public void CleanUpNotice()
	{
		// This walks backwards so a child leaving NoticeParent during Store does not shift the
		// indices still to visit.
		for (int i = NoticeParent.childCount - 1; i >= 0; i--)
		{
			ObjectCache item = NoticeParent.GetChild(i).gameObject.GetComponent<ObjectCache>();

			ObjectCachePool.instance.Store(item);
			
		}

		//清空数据池
		if (DataList.Count > 0)
		{
			DataList.Clear();
		}
	}

	/// <summary>
	/// 获得某个广播
	/// </summary>
	/// <param name="index">数据的下标</param>
	/// <returns>广播内容</returns>
	public string GetNoticeContentByIndex(int index)
	{
		String Notice = null;
		// The index is 1-based: index 1 returns DataList[0], the notice on screen.
		if (index <= DataList.Count)
		{
			Notice = DataList[index - 1].NoticeContent;
		}
		return Notice;
	}

	/// <summary>
	/// 打开广播界面
	/// </summary>
	public void ShowNotice()
	{
		NoticeObj.SetActive(true);
		IsAcceptAdd = true;
	}
	
	/// <summary>
	/// 关闭广播界面
	/// </summary>
	public void CloseNotice()
	{
		// Adds are disabled before cleanup so that a later next-notice message does nothing.
		IsAcceptAdd = false;
		CleanUpNotice();
		NoticeObj.SetActive(false);
	}

	/// <summary>
	/// 执行广播的开始
	/// </summary>
	/// <param name="NoticeParent">广播的挂载点</param>
	/// <param name="StarTrans">开始位置</param>
	/// <param name="EndTrans">结束位置</param>
	private void DoShowNotice(Transform NoticeParent, Transform StarTrans, Transform EndTrans)
	{
		if (DataList.Count > 0)
		{
			string path = HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/NoticeItem");

			// The asset loads asynchronously, so DataList[0] is read when the callback runs, not
			// when the load is requested.
			ResourceManager.Instance().GetSignleAsset(path, (string bundleName, UnityEngine.Object prefabObj) =>
			{

				NoticeItem ni = ObjectCachePool.instance.ocpNew<NoticeItem>(prefabObj.name, prefabObj as GameObject, NoticeParent);
				ni.ParentStarTrans = StarTrans;
				ni.ParentEndTrans = EndTrans;
				ni.ReFreshData(DataList[0]);
			});
		}
	}

	/// <summary>
	/// 进行下一条广播，该广播会调用监听器进行调用
	/// </summary>
	private void CanNextMethod()
	{
		if (IsAcceptAdd)
		{
			if (DataList.Count > 0)
			{
				DataList.Remove(DataList[0]);
			}
			// After the head is removed, this shows the new head, or nothing if the list is now
			// empty.
			DoShowNotice(NoticeParent, StarTrans, EndTrans);
		}
	}
}

using UnityEngine;

using System;
using System.Collections.Generic;
using JPush;

public class NotifyManager : MonoBehaviour
{

	public static NotifyManager instance;
	private int noticeId = 1;

	void Awake()
	{
	}
	// Use this for initialization
	void Start()
	{
		instance = this;

		JPushBinding.initJPush(gameObject.name, string.Empty);
		JPushEventManager.instance.addEventListener(CustomEventObj.EVENT_INIT_JPUSH, gameObject, "initJPush");
		JPushEventManager.instance.addEventListener(CustomEventObj.EVENT_REQUEST_PERMISSION, gameObject, "requestPermission");
		JPushEventManager.instance.addEventListener(CustomEventObj.EVENT_STOP_JPUSH, gameObject, "stopJPush");
		JPushEventManager.instance.addEventListener(CustomEventObj.EVENT_RESUME_JPUSH, gameObject, "resumeJPush");
		JPushEventManager.instance.addEventListener(CustomEventObj.EVENT_SET_TAGS, gameObject, "setTags");
		JPushEventManager.instance.addEventListener(CustomEventObj.EVENT_SET_ALIAS, gameObject, "setAlias");
		JPushEventManager.instance.addEventListener(CustomEventObj.EVENT_ADD_LOCAL_NOTIFICATION, gameObject, "addLocalNotification");

		print("Notify Register ID: " + JPushBinding.getRegistrationId());
		Debug.Log("NotifyManager Start");
	}

	public void resetTag(long userId, bool isClear = false)
	{
		JPushBinding.setTags(string.Format("{0}_{1}_{2}_{3}_{4}", ChannelHelper.instance.ptName, ChannelHelper.instance.chKey,
												#if UNITY_IOS && !UNITY_EDITOR
																   "IOS",
												#else
												"Android",
												#endif
												GameManager.instance.getVersion().Replace('.', '_'), HelperUtils.hlpGetUILanguage().Replace('-', '_')));

		SetAlias(string.Format("user_{0}_{1}", ChannelHelper.instance.publicType, userId));
	}

	void OnDestroy()
	{
		if (gameObject)
			JPushEventManager.instance.removeAllEventListeners(gameObject);
	}

	//点击以后触发的api方法
	void initJPush(CustomEventObj evt)
	{
		Debug.Log("---triggered initjpush----");
		JPushBinding.initJPush(gameObject.name, string.Empty);
	}

	void requestPermission(CustomEventObj evt)
	{
		Debug.Log("---triggered requestPermission----");
		JPushBinding.requestPermission();
	}

	void stopJPush(CustomEventObj evt)
	{
		Debug.Log("--triggered stopJPush----");
		JPushBinding.stopJPush();
	}

	void resumeJPush(CustomEventObj evt)
	{
		Debug.Log("---triggered resumeJPush----");
		JPushBinding.resumeJPush();
	}

	void setTags(CustomEventObj evt)
	{
		Debug.Log("---triggered setTags----");
		string tags = (string)evt.arguments["tags"];
		JPushBinding.setTags(tags);
	}

	void setAlias(CustomEventObj evt)
	{
		Debug.Log("---triggered setAlias----");
		string alias = (string)evt.arguments["alias"];
		JPushBinding.setAlias(alias);
	}

	void setPushTime(CustomEventObj evt)
	{
		Debug.Log("---triggered setPushTime----");
		string days = (string)evt.arguments["days"];
		int start_time = (int)evt.arguments["start_time"];
		int end_time = (int)evt.arguments["end_time"];
		JPushBinding.setPushTime(days, start_time, end_time);
	}

	void addLocalNotification(CustomEventObj evt)
	{
		Debug.Log("---triggered addLocalNotification---");
		int builderId = (int)evt.arguments["builderId"];
		string content = (string)evt.arguments["content"];
		string title = (string)evt.arguments["title"];
		int notificationId = (int)evt.arguments["notificationId"];
		int broadcastTime = (int)evt.arguments["broadcastTime"];
		string extras = (string)evt.arguments["extras"];
		JPushBinding.addLocalNotification(builderId, content, title, notificationId, broadcastTime, extras);
	}

	void removeLocalNotification(CustomEventObj evt)
	{
		Debug.Log("---triggered removeLocalNotification---");
		int notificationId = (int)evt.arguments["notificationId"];
		JPushBinding.removeLocalNotification(notificationId);
	}

	public void recvMessage(string jsonStr)
	{
		Debug.Log("recv----message-----" + jsonStr);
	}

	public void recvNotification(string jsonStr)
	{
		Debug.Log("recv---notification---" + jsonStr);
	}

	public void openNotification(string jsonStr)
	{
		Debug.Log("recv---openNotification---" + jsonStr);
	}

	public static void beforeQuit()
	{
		JPushBinding.setTags(string.Empty);
		JPushBinding.setAlias(string.Empty);
		JPushBinding.isQuit();
	}

	void RegistAllGameNotification()
	{
		ClearAllNotifications();

		Debug.Log("RegistAllGameNotification");
		if (Player.instance.user != null)
		{
			//活动开始通知
			Dictionary<string, int> startPairs = Player.instance.activeHandle.actGetActiveNextStartTimeMaps();
			List<string> startActiveTitles = new List<string>(startPairs.Keys);
			for (int i = 0; i < startActiveTitles.Count; i++)
			{
				onAddLocalNotification(startPairs[startActiveTitles[i]] * 1000, string.Format(Localization.Get("ui_notification_active_start"), Localization.Get(startActiveTitles[i])), Application.productName);
			}

			//活动结束通知
			Dictionary<string, int> endPairs = Player.instance.activeHandle.actGetActiveNextFinishTimeMaps();
			String[] endActiveTiles = new String[endPairs.Count];
			endPairs.Keys.CopyTo(endActiveTiles, 0);
			for (int i = 0; i < endActiveTiles.Length; i++)
			{
				onAddLocalNotification(endPairs[endActiveTiles[i]] * 1000, string.Format(Localization.Get("ui_notification_active_over"), Localization.Get(endActiveTiles[i])), Application.productName);
			}
		}
		//打怪通知
		int year = DateTime.Now.Year;
		int month = DateTime.Now.Month;
		int day = DateTime.Now.Day;
		DateTime dt_12 = new DateTime(year, month, day, 12, 0, 0);
		DateTime dt_18 = new DateTime(year, month, day, 18, 0, 0);
		for (int i = 0; i < 7; i++)
		{
			onAddLocalNotification(dt_12, Localization.Get("ui_notification_fight_tip_12", true), Application.productName);
			onAddLocalNotification(dt_18, Localization.Get("ui_notification_fight_tip_18", true), Application.productName);
			dt_12 = dt_12.AddDays(1);
			dt_18 = dt_18.AddDays(1);
		}
	}

	void onAddLocalNotification(DateTime noticeDate, String content, string title)
	{
		int broadcastTime = (int)noticeDate.Subtract(DateTime.Now).TotalMilliseconds;
		if (broadcastTime <= 0)
		{
			return;
		}
		JPushBinding.addLocalNotification(0, content, title, noticeId++, broadcastTime, null);
	}

	void onAddLocalNotification(int leftmilliseconds, String content, string title)
	{
		int broadcastTime = leftmilliseconds;
		if (broadcastTime <= 0)
		{
			return;
		}
		JPushBinding.addLocalNotification(0, content, title, noticeId++, broadcastTime, null);
	}


	public static void ClearAllNotifications()
	{
		Debug.Log("ClearAllNotifications");
		JPushBinding.clearAllNotifications();
		JPushBinding.clearLocalNotifications();
	}

	public static void SetAlias(string alias)
	{
		JPushBinding.setAlias(alias);
	}

	void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log("OnApplicationPause: " + pauseStatus);
		if (pauseStatus)
		{
			RegistAllGameNotification();
		}
		else
		{
			ClearAllNotifications();
		}
	}
}

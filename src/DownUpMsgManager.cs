/*
 * Shows a pooled popup while a UI element is held down and returns it to the pool on release.
 * ShowDownUpMsg adds pointer-down and pointer-up entries to an EventTrigger. Pointer-down
 * positions an anchor beside the target rect and starts an asynchronous prefab load chosen by the
 * message mode. The load callback builds the popup from the object cache pool, fills it with the
 * message data and hands it to OnPopLoaded. popList, loadsInFlight and earlyReleases are shared by
 * the load callbacks and the pointer-up handler, so a release that arrives before its load
 * completes still removes that popup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class DownUpMsgManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake. Later instances leave it unchanged and are not destroyed.
    /// </summary>
    [HideInInspector]
    public static DownUpMsgManager instance;
    public Transform Point;
    public Transform ParentObj;
    public RectTransform PivotPoint;
    /// <summary>
    /// Popups are pushed when their asset load finishes and popped on pointer up. A release that
    /// comes before its load finishes is counted, and that popup is stored as soon as it loads.
    /// </summary>
    public Stack<DownUpShowMod> popList = new Stack<DownUpShowMod>();
    /// <summary>
    /// Counts loads that have started but not yet reached OnPopLoaded. It goes up before each asset
    /// request and down in the callback.
    /// </summary>
    private int loadsInFlight = 0;
    /// <summary>
    /// Counts releases that found popList empty while a load was pending. Each one sends the next
    /// loaded popup straight back to the pool. It is only incremented while it is below
    /// loadsInFlight.
    /// </summary>
    private int earlyReleases = 0;
    private void OnPopLoaded(DownUpShowMod newGameobj)
    {
        loadsInFlight--;
        // Example: a press followed by a release before the load returns. Pointer-up sees an empty
        // stack and raises earlyReleases to 1, since loadsInFlight is 1. When the load arrives,
        // loadsInFlight and earlyReleases both drop to 0 and the popup is stored instead of
        // pushed, so nothing stays on screen.
        if (earlyReleases > 0)
        {
            earlyReleases--;
            ObjectCachePool.instance.Store(newGameobj, false);
        }
        else
        {
            popList.Push(newGameobj);
        }
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// 设置需要的颜色位置资源信息
    /// </summary>
    /// <param name="showimgSprit"></param>
    /// <param name="msg"></param>
    public DownUpMsgInfo setDownUpMsgInfo(string msg = null, Sprite showimgSprit = null, string importantmsg = null)
    {
        // The struct is declared without new and assigned field by field, which compiles only
        // because every field of the value type is set. The caller receives a copy, and all three
        // fields default to null.
        DownUpMsgInfo info;
        info.msg = msg;
        info.imgSprit = showimgSprit;
        info.importantmsg = importantmsg;
        return info;
    }
    /// <summary>
    /// 缓存池实例化对象
    /// </summary>
    private void ResouseMsgOnlyMod(DownUpMsgInfo curinfo)
    {
        // Counted before the request, so a release that arrives during loading sees a pending load
        // and can mark it for immediate storage.
        loadsInFlight++;
        ResourceManager.Instance().GetSignleAsset("Prefab/UI/Panel/MsgOnlyMod", (string bundleName, UnityEngine.Object prefabObj) =>
        {
            // The push happens inside the load callback. If the pointer is released before loading
            // finishes, the popup is stored here instead of being pushed.
            var newGameobj = ObjectCachePool.instance.ocpNew<DownUpShowMod>(prefabObj.name, prefabObj as GameObject, ParentObj, Vector3.zero);
            newGameobj.ReFreshData(curinfo);
            OnPopLoaded(newGameobj);
        });
    }
    private void ResouseMsgAndImgMod(DownUpMsgInfo curinfo)
    {
        loadsInFlight++;
        ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/MsgAndImgMod", null), (string bundleName, UnityEngine.Object prefabObj) =>
        {
            var newGameobj = ObjectCachePool.instance.ocpNew<DownUpShowMod>(prefabObj.name, prefabObj as GameObject, ParentObj, Vector3.zero);
            newGameobj.ReFreshData(curinfo);
            OnPopLoaded(newGameobj);
        });
    }
    private void ResouseMsgAndImportantMsgMod(DownUpMsgInfo curinfo)
    {
        loadsInFlight++;
        ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/MsgAndImportantMsgMod", null), (string bundleName, UnityEngine.Object prefabObj) =>
        {
            var newGameobj = ObjectCachePool.instance.ocpNew<DownUpShowMod>(prefabObj.name, prefabObj as GameObject, ParentObj, Vector3.zero);
            newGameobj.ReFreshData(curinfo);
            OnPopLoaded(newGameobj);
        });
    }

    /// <summary>
    /// 根据UI类型添加资源
    /// </summary>
    /// <param name="showResMod"></param>
    private void AddModResouse(DownUpMsgMod showResMod, DownUpMsgInfo msgInfo)
    {
        // A mode with no case starts no load and leaves loadsInFlight unchanged, so a later
        // release has no pending load to mark.
        switch (showResMod)
        {
            case DownUpMsgMod.OnlyMsg:
                ResouseMsgOnlyMod(msgInfo);
                break;
            case DownUpMsgMod.MsgAndImage:
                ResouseMsgAndImgMod(msgInfo);
                break;
            case DownUpMsgMod.MsgAndImportant:
                ResouseMsgAndImportantMsgMod(msgInfo);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 初始化显示方向
    /// </summary>
    /// <param name="ShowimgRect"></param>
    /// <param name="showDirection"></param>
    private void InitShowDirection(RectTransform Showrect, DownUpMsgDirection showDirection)
    {
        // The anchor first moves to the target's world position. Each case then sets a pivot and a
        // half-size offset that put the popup against one side of the target. The half-size
        // offsets reach that side only when the target rect's pivot is centered.
        Point.position = Showrect.position;
        switch (showDirection)
        {
            case DownUpMsgDirection.DownLeft:
                // Example: a target 80 units tall gives a local position of (0, -40, 0). Pivot (1,
                // 1) pins the popup's top-right corner there, so the popup hangs below the target
                // and extends to the left.
                PivotPoint.pivot = new Vector2(1, 1);
                PivotPoint.localPosition = new Vector3(0, -Showrect.rect.height / 2, 0);
                break;
            case DownUpMsgDirection.DownMid:
                PivotPoint.pivot = new Vector2(0.5f, 1);
                PivotPoint.localPosition = new Vector3(0, -Showrect.rect.height / 2, 0);
                break;
            case DownUpMsgDirection.DownRight:
                PivotPoint.pivot = new Vector2(0, 1);
                PivotPoint.localPosition = new Vector3(0, -Showrect.rect.height / 2, 0);
                break;
            case DownUpMsgDirection.LeftDown:
                PivotPoint.pivot = new Vector2(1, 1);                           //"downleft"
                PivotPoint.localPosition = new Vector3(-Showrect.rect.width / 2, 0, 0);
                break;
            case DownUpMsgDirection.LeftMid:
                PivotPoint.pivot = new Vector2(1, 0.5f);                         //"midleft"
                PivotPoint.localPosition = new Vector3(-Showrect.rect.width / 2, 0, 0);
                break;
            case DownUpMsgDirection.LeftUp:
                PivotPoint.pivot = new Vector2(1, 0);                        //"upleft"
                PivotPoint.localPosition = new Vector3(-Showrect.rect.width / 2, 0, 0);
                break;
            case DownUpMsgDirection.RightDown:
                PivotPoint.pivot = new Vector2(0, 1);                        //"downright"
                PivotPoint.localPosition = new Vector3(Showrect.rect.width / 2, 0, 0);
                break;
            case DownUpMsgDirection.RightMid:
                PivotPoint.pivot = new Vector2(0, 0.5f);                         //"midright"
                PivotPoint.localPosition = new Vector3(Showrect.rect.width / 2, 0, 0);
                break;
            case DownUpMsgDirection.RightUp:
                PivotPoint.pivot = new Vector2(0, 0);                        //"upright"
                PivotPoint.localPosition = new Vector3(Showrect.rect.width / 2, 0, 0);
                break;
            case DownUpMsgDirection.UpLeft:
                PivotPoint.pivot = new Vector2(1, 0);
                PivotPoint.localPosition = new Vector3(0, Showrect.rect.height / 2, 0);
                break;
            case DownUpMsgDirection.UpMid:
                PivotPoint.pivot = new Vector2(0.5f, 0);
                PivotPoint.localPosition = new Vector3(0, Showrect.rect.height / 2, 0);
                break;
            case DownUpMsgDirection.UpRight:
                PivotPoint.pivot = new Vector2(0, 0);                        //"upright"
                PivotPoint.localPosition = new Vector3(0, Showrect.rect.height / 2, 0);
                break;
            // An unlisted direction keeps whatever pivot and offset the previous show left on
            // PivotPoint.
            default:
                break;
        }
    }
    /// <summary>
    /// 通用图片弹出的
    /// </summary>
    /// <param name="ShowRect"></param>
    /// <param name="MsgShowMod"></param>
    /// <param name="MsgShowDirection"></param>
    /// <param name="MsgInfo"></param>
    public void ShowDownUpMsg(Transform EventTrans, RectTransform ShowRect, DownUpMsgMod MsgShowMod, DownUpMsgDirection MsgShowDirection, DownUpMsgInfo MsgInfo)
    {
        //设置事件触发器
        EventTrigger eg_EventTrigger = EventTrans.GetComponent<EventTrigger>();
        // An existing component is reused. Its trigger list is replaced further down, so calling
        // this again for the same transform swaps out the earlier entries rather than adding to
        // them.
        if (eg_EventTrigger == null)
        {
            eg_EventTrigger = EventTrans.gameObject.AddComponent<EventTrigger>();                    //添加监听触发器
        }
        //两个事件监测按下，还有抬起
        EventTrigger.Entry EntryPointEnter = new EventTrigger.Entry();              //实例化事件触发器
        EntryPointEnter.eventID = EventTriggerType.PointerDown;
        // The target rect, direction, mode and message are captured now, and every press reuses
        // them. Each press starts its own load, so two presses without a release leave two loads
        // in flight.
        EntryPointEnter.callback.AddListener(delegate
        {
            InitShowDirection(ShowRect, MsgShowDirection);      //弹出提示区的位置方向
            //选择提示区行的资源类型
            AddModResouse(MsgShowMod, MsgInfo);

        });

        EventTrigger.Entry EntryPointExit = new EventTrigger.Entry();
        EntryPointExit.eventID = EventTriggerType.PointerUp;
        EntryPointExit.callback.AddListener(delegate
        {
            // Loaded popups are removed newest first. When none is loaded, a release is remembered
            // only if a pending load has no release matched to it yet, so a stray release cannot
            // make a later popup vanish when it arrives.
            if (popList.Count > 0)
                ObjectCachePool.instance.Store(popList.Pop(), false);
            else if (earlyReleases < loadsInFlight)
                earlyReleases++;
        });

        eg_EventTrigger.triggers = new List<EventTrigger.Entry>();               //生成列表
        eg_EventTrigger.triggers.Add(EntryPointEnter);
        eg_EventTrigger.triggers.Add(EntryPointExit);
    }
}

/*
 * While pressed, the button shows BuffInforWindow with the buff's item number and end time. On
 * release it closes the top window, but only if that window is BuffInforWindow. ItemNo and EndTime
 * are filled by UserBuffItem.itemRefresh.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UserBuffButtonMethod : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [HideInInspector]
    public string ItemNo;
    [HideInInspector]
    public int EndTime;

    public void OnPointerDown(PointerEventData eventData)
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("BuffInforWindow", new Dictionary<string, object> { { "ItemNo", ItemNo }, { "Tiem", EndTime } });
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        HelperUtils.hlpPlyButtonSound();
        var obj = UIManager.UIMGetCurrentTopUI(true);
        if (obj != null && obj.name == "BuffInforWindow")
        {
            UIManager.UIMCloseWindow();
        }
    }
}

/*
 * One slot in a visited player's driver lineup. refresh first resets the slot to its empty look.
 * When Curdriver is set, it switches to the lit background and loads the driver's head icon
 * asynchronously. Clicking the slot opens DriverInfoWindow with the driver passed under the key
 * "Driver".
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;
using UnityEngine.UI;
using System.Collections.Generic;

public class VisitDriverItem : MonoBehaviour {

    [HideInInspector]
    public Driver Curdriver;
    public Image BgColor;
    public Image DiverIcon;
    public Image DiverBg;
    public Sprite BgDefault;
    public Sprite BgLightOn;
    public Material BgLightOnMat;

    /// <summary>
    /// The icon stays disabled until the sprite callback arrives. The callback's null check uses
    /// Unity's == on destroyed objects, so a slot destroyed before loading finishes is left alone.
    /// </summary>
    public void refresh ()
    {
        DiverIcon.enabled = false;
        DiverBg.enabled = false;

        BgColor.sprite = BgDefault;
        BgColor.material = null;
        if (Curdriver != null)
        {
            DiverBg.enabled = true;
            BgColor.sprite = BgLightOn;
            BgColor.material = BgLightOnMat;
            DriverInfo drdata = DataAccessor.instance.driverGetData().driverGet(Curdriver.driverno);
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver", drdata.driverHead, (arg1) => {
                if (DiverIcon == null)
                    return;
                DiverIcon.sprite = arg1;
                DiverIcon.enabled = true;
            });
        }
    }

    public void OpenDriverInfoWindow () {
        HelperUtils.hlpPlyButtonSound();
        // An empty slot, or one whose driverno is null, opens nothing.
        if (Curdriver == null || Curdriver.driverno == null)
            return;
        UIManager.UIMShowWindow("DriverInfoWindow", new Dictionary<string, Driver>() { { "Driver", Curdriver } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
    }

}

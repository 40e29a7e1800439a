/*
 * Loading overlay that blocks UI raycasts while enabled and closes itself through UIManager ten
 * seconds after open; disabling it restores raycasts and cancels that pending close.
 */
using UnityEngine;
using System.Collections;

public class ResLoading : Window
{
    private uint delayCloseTimerId_ = 0;
   

    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
        Invoke("onDelayClose", 10.0f);
    }

    void OnEnable()
    {
        UIRoot.instance.graphicRaycaster.enabled = false;
    }

    void OnDisable()
    {
        UIRoot.instance.graphicRaycaster.enabled = true;
        CancelInvoke();
    }

    public override void close(bool playTween)
    {
        // Always closes without a tween, whatever playTween says.
        base.close(false);
    }

    void onDelayClose()
    {
        UIManager.UIMCloseLoading(false);
    }

    void OnDestroy()
    {
    }
}

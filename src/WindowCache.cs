/*
 * A pooled window object that forwards its lifecycle to UnityEvents assigned in the inspector.
 * showmethod runs before the base enable, hidmethod before the base disable, and uiRefresh passes
 * a string and a bool callback to method.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

/// <summary>
/// Concrete UnityEvent subclasses, marked Serializable so these events can be assigned in the
/// inspector.
/// </summary>
[Serializable]
public class CallBackEvent_S_Mb :UnityEvent<string,Callback<bool>>{}

[Serializable]
public class CallBackEvent :UnityEvent{}
public class WindowCache : ObjectCache {
    public CallBackEvent_S_Mb method;
    public CallBackEvent showmethod;
    public CallBackEvent hidmethod;
   
    public override void objEnable()
    {
		if (showmethod != null)
		{
			showmethod.Invoke();
		}
		base.objEnable();
		mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        if (hidmethod != null)
        {
            hidmethod.Invoke();
        }
        base.objDisable(poolroot);
    }
		
    public void uiRefresh(string parameter,Callback<bool> notice)
    {
        if (method != null)
        {
            method.Invoke(parameter,notice);
        }
	}

}

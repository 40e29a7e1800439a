/*
 * Holds a button-description class and InformWindow, a message popup with a confirm button, an
 * optional close button, and an optional elapsed-time countdown. open reads all its settings from
 * windowParams and passes them to UiRefresh. UiRefresh sets the texts, button visibility, an
 * optional canvas sort order and the keyboard navigation. When a countdown is shown, a timer keeps
 * the confirm button hidden until the wait has passed. Closing runs the confirm or close callback
 * after the window is closed. The timer is stopped both when the confirm button is pressed and in
 * close.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

/// <summary>
/// Describes one button: a localization key for its label, a click callback, and a sound key that
/// defaults to AudioManager.AUDIO_NULL.
/// </summary>
public class HintWindowButtonObj
{
    public string labelKey;
    public Callback callback;
    public string soundKey = AudioManager.AUDIO_NULL; 
}

public class InformWindow : Window {
    public Text InformText;
    public Text InformBtnText;
    public Text CloseBtnText;
    public Animator AnimatorObj;
    public GameObject CloseBtn;
    public GameObject defaultBtn;
    public GameObject showtimepart;
    public Text showtime;
    private Callback BtnMethod;
    private Callback btCloseMethod;
    private bool _isuseanimat = true;
    private uint timeid = 0;
    private float OpenWindowTime;
    private bool isNetWindow;
    private long mWaitTime;
    private bool canCancel;
    private bool isNeedPlaySound = true;
    private bool playAnimationInOpen = true;

    public override void open(System.Collections.IDictionary windowParams) {
        // WindowTween is saved so the NONE override below lasts only for the base.open call.
        TweenType tween = WindowTween;

        if (!playAnimationInOpen)
        {
            WindowTween = TweenType.NONE;
        }
        base.open(windowParams);
        if (!playAnimationInOpen)
        {
            WindowTween = tween;
        }
        OpenWindowTime =Time.time;
        // Every key read here must be present with the right type: the bool, long and int casts
        // unbox and cannot take null.
        UiRefresh((string)windowParams["informtext"], (string)windowParams["btntext"], (Callback)windowParams["Method"],
            (bool)windowParams["isUseAnimat"], (bool)windowParams["IsCloseBtn"], (Callback)windowParams["closeMethod"],
            (bool)windowParams["isshowtime"], (long)windowParams["waittime"], (string)windowParams["closeStr"],
            (int) windowParams["uiOrder"]);
        // Only the presence of netWindow matters; its value is never read.
        if (windowParams.Contains("netWindow"))
        {
            isNetWindow = true;
        }
        else
        {
            isNetWindow = false;
        }
        //新手部分
        if (isTur && TurManger.instance.isTuring && TurManger.instance.lastTriggerTutIdx == 8)
        {

            TurManger.instance.MaskBackground(defaultBtn, true, false, true,false,null);
            TurManger.instance.CreateTurNotice(defaultBtn.transform, new Vector3(0, -120, 0), null, false, true, 6, 10, 10, 200);
            TurManger.instance.CreateTurNoticeHand(defaultBtn.transform, new Vector3(0, -65, 0), new Vector3(0, 0, 180),0,0,null);
        }
    }
    public override void close(bool playTween) {
        if (timeid != 0) {
            TimerManager.tmmPopTimer(timeid);
            timeid = 0;
        }
        // The object is destroyed directly, without base.close, after any pending countdown timer
        // is removed.
        Destroy(gameObject);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // After this, later opens skip the open tween. The base call treats the new window as not
        // changing this one.
        playAnimationInOpen = false;
        base.NochangeOpenOther(WillOpenObj);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
    }
    public override void ChangeShowEqual()
    {
        playAnimation(AnimatNameIn);
    }
    public override void ChangeShowHigh()
    {
        playAnimation(AnimatNameIn);
    }
    public override void noChangeShow()
    {
    }
    public override void justHidden(GameObject WillOpenObj = null)
    {
    }
    public override void justShow()
    {
    }
    public void UiRefresh(string informtext, string btntext, Callback method, bool isuseanimat,
        bool iscloseBtn, Callback closeMethod, bool isshowtime, long waittime = 0, string closeBtnStr = null, int uiOrder = -1) {

        // canCancel stays false until the countdown ends, so onCancelTriggerFunc ignores cancel
        // input until then.
        if (isshowtime) {
            canCancel = false;
            // A timer is only created when none is running; a refresh while one exists keeps the
            // old timer and the values it captured.
            if (timeid == 0) {
                timeid = new Timer(500, new CallbackRetBool(() => {
                    // The shown time is the whole seconds since open, from truncated Time.time
                    // values.
                    showtime.text = HelperUtils.hlpGetCountDownTimeStringMS((int)Time.time - (int)OpenWindowTime, true);
                    if (waittime <= 0) {
                        canCancel = true;
                        if (string.IsNullOrEmpty(btntext)) {
                            defaultBtn.SetActive(false);
                            showtimepart.SetActive(true);
                        }
                        else {
                            InformBtnText.text = btntext;
                            defaultBtn.SetActive(true);
                        }
                        return false;
                    }
                    // waittime is in milliseconds and uses integer division, so 2500 waits until 2
                    // whole seconds have passed.
                    if ((int)Time.time - (int)OpenWindowTime >= (waittime/1000)) {
                        canCancel = true;
                        if (string.IsNullOrEmpty(btntext)) {
                            defaultBtn.SetActive(false);
                            showtimepart.SetActive(true);
                        }
                        else {
                            InformBtnText.text = btntext;
                            defaultBtn.SetActive(true);
                        }
                        return false;
                    }
                    return false;
                }), 1, false).timerId;
            }
        }
        else {
            canCancel = true;
            if (timeid != 0) {
                TimerManager.tmmPopTimer(timeid);
                timeid = 0;
            }
        }
        InformText.text = informtext;
        showtimepart.SetActive(isshowtime);



        // The confirm button stays hidden while a positive wait is pending; the timer callback
        // shows it when the wait ends.
        if (string.IsNullOrEmpty(btntext) || (isshowtime && waittime > 0)) {
            defaultBtn.SetActive(false);
        }
        else {
            InformBtnText.text = btntext;
            defaultBtn.SetActive(true);
        }

        if (string.IsNullOrEmpty(closeBtnStr)) {
            CloseBtnText.text = Localization.Get("ui_canel", true);
        }
        else {
            CloseBtnText.text = closeBtnStr;
        }

        Canvas localCanvas = gameObject.GetComponent<Canvas>();

        // A positive uiOrder gives the window its own sorting canvas. The GraphicRaycaster is
        // added with it so clicks still reach controls under the new canvas.
        if (uiOrder > 0)
        {
            if (localCanvas == null)
            {
                localCanvas = gameObject.AddComponent<Canvas>();
                gameObject.AddComponent<GraphicRaycaster>();
            }
            localCanvas.overrideSorting = true;
            localCanvas.sortingLayerName = "UI";
            localCanvas.sortingOrder = uiOrder;
        }
        else
        {
            if (localCanvas != null)
            {
                localCanvas.overrideSorting = false;
            }
        }

        _isuseanimat = isuseanimat;

        BtnMethod = method;
        btCloseMethod = closeMethod;

        UnityEngine.UI.Navigation nav = new UnityEngine.UI.Navigation();
        // Left navigation from the default selectable goes to the close button only when that
        // button is shown.
        if (iscloseBtn) {
            CloseBtn.SetActive(true);
            nav.selectOnLeft = CloseBtn.GetComponent<UnityEngine.UI.Selectable>();
        }
        else {
            CloseBtn.SetActive(false);
            nav.selectOnLeft = null;
        }

        if(defaultSelectableObj != null)defaultSelectableObj.GetComponent<UnityEngine.UI.Selectable>().navigation = nav;
    }
	public void InformBtnDown()
    {
        HelperUtils.hlpPlyButtonSound();
        if (timeid != 0)
        {
            TimerManager.tmmPopTimer(timeid);

            timeid = 0;
        }
        // Clearing this flag makes CloseWindow skip its own button sound, which would otherwise
        // play a second time after the one above.
        isNeedPlaySound = false;//防止播两次音效
        CloseWindow();
    }
    public void closeWindowTween() {
        AnimatorObj.Play(AnimatNameOut);
    }
    /// <summary>
    /// Returns true even when canCancel is false, so a cancel press during the countdown does
    /// nothing.
    /// </summary>
    public override bool onCancelTriggerFunc() {
        if (canCancel) {
            CloseBtnMethod();
        }
        return true;
    }
	public void CloseWindow()
    {
        if (isNeedPlaySound)
        {
            HelperUtils.hlpPlyButtonSound();
        }
        else
        {
            isNeedPlaySound = true;
        }
        // A net window is not closed here; only BtnMethod runs.
        if (!isNetWindow)
        {
            if (!isTur) TurManger.instance.disEnableMask();
            UIManager.UIMCloseWindow("InformWindow");
        }
        // The confirm callback runs after the close request.
        if (BtnMethod != null) BtnMethod();
    }
    public void CloseBtnMethod()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow("InformWindow");
        if (btCloseMethod != null) btCloseMethod();
    }
    /// <summary>
    /// Closes without running either callback.
    /// </summary>
    public void oncanel()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow("InformWindow");
    }
}

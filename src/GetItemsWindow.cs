/*
 * Popup that lists obtained items and runs an optional callback when it is dismissed. Both open
 * paths fill itemDic and title and then call UiRefresh. UiRefresh hands the pairs to the ItemPanel
 * to build rows from the getItems prefab. When the tutorial is active, the open animation's end
 * points at the confirm button. Closing ends tutorial step 8 when that step is the last one
 * triggered; otherwise it closes this window by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetItemsWindow : Window {
    public Animator AnimatorObj;
    private Dictionary<string, int> itemDic = new Dictionary<string, int>();
    public ItemPanel itempanel;
    private Callback cb = null;
    private string title = null;
    private bool canDestroy = true;
    public Text TitleTxt;
    public Transform confirmBtnTrans;
    private void Awake() {
        WindowLevel = 5;
    }
    public override void open(System.Collections.IDictionary windowParams) {
        base.open(windowParams);
        // The itemDic and callback keys are cast directly, so callers must pass a
        // Dictionary<string,int> and a Callback (or null).
        itemDic = (Dictionary<string, int>)windowParams["itemDic"];
        cb = (Callback)windowParams["callback"];
        // A null or missing title falls back to the localized default title.
        if (windowParams["title"] != null) {
            title = (string)windowParams["title"];
        }
        else {
            title = Localization.Get("ui_getitem_title", false);
        }
        UiRefresh();


    }

    /// <summary>
    /// The Lua path sets no callback, so cb keeps its current value. When the Lua itemDic table
    /// converts to null, the list and title are left as they were.
    /// </summary>
    public override void openLua(LuaInterface.LuaTable luaWindowParams) {
        base.open(null);
        LuaInterface.LuaDictTable tb = ((LuaInterface.LuaTable)luaWindowParams["itemDic"]).ToDictTable();
        if (tb != null)
        {
            itemDic = tb.ToDictionary<string, int>();
            if (luaWindowParams["title"] != null)
            {
                title = luaWindowParams["title"].ToString();
            }
            else
            {
                title = Localization.Get("ui_getitem_title", false);
            }

            // The converted table is disposed once its contents have been copied into itemDic.
            tb.Dispose();
            tb = null;
        }
        UiRefresh();

    }

    public override void close(bool playTween) {
        // Closing destroys the object directly, without base.close or a closing tween.
        Destroy(gameObject);
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null) {

        canDestroy = false;
        // While another window at the same level is on top, this window's mask is turned off;
        // ChangeShowEqual and ChangeShowHigh turn it back on.
        WindowMask.enabled = false;
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null) {


    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null) {

    }
    public override void ChangeShowEqual() {

        canDestroy = true;
        WindowMask.enabled = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void ChangeShowHigh() {

        canDestroy = true;
        WindowMask.enabled = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void noChangeShow() {

    }
    public override void justHidden(GameObject WillOpenObj = null) {

    }
    public override void justShow() {

    }
    public void UiRefresh() {
        TitleTxt.text = title;
        // The pairs are copied into a list because the item panel takes a list.
        List<KeyValuePair<string, int>> datakeyList = new List<KeyValuePair<string, int>>();
        foreach (KeyValuePair<string, int> kvp in itemDic) {
            datakeyList.Add(new KeyValuePair<string, int>(kvp.Key, kvp.Value));
        }
        itempanel.itpRefreshItem(datakeyList, "Prefab/UI/Panel/getItems");
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();

        HelperUtils.playUISound("ui_getitemswindow");
        //新手相关
        if (isTur)
        {
            TurManger.instance.disEnableMask();
            TurManger.instance.CreateTurNotice(confirmBtnTrans, new Vector3(0, 230, 0), null, false, true, 0, 0, 0, 200);
            TurManger.instance.CreateTurNoticeHand(confirmBtnTrans, new Vector3(0, 140, 0), null);
            // The socHandle tutorial flag is cleared after the pointers are created, so this
            // guidance is set up once.
            Player.instance.socHandle.isTur = false;
        }
    }

    public void MakeSure() {

        HelperUtils.hlpPlyButtonSound();
        CloseWindow();
    }
    public void CloseWindow()
    {
        // Tutorial step 8 ends here: the index is reset, the return and try-over events are
        // broadcast, tutorial objects are cleared, and windows are closed with the two-flag
        // overload instead of by this window's name.
        if (TurManger.instance.lastTriggerTutIdx == 8)
        {
            TurManger.instance.lastTriggerTutIdx = -1;
            Messenger.Broadcast(GameEvents.EVT_TUTORIAL_RETURN.ToString());

            TurManger.instance.cleanAll(true,true);
            Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString());

            Messenger.Broadcast<string, float>(GameEvents.EVT_FOUCE_TANK_PART_CHANGE.ToString(), null, 0);

            UIManager.UIMCloseWindow(true, true);
        }

        else
        { 
            UIManager.UIMCloseWindow(windowName);
    }
        // The callback runs after either close path.
        if (cb != null) cb();
    }
}

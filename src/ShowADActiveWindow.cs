/*
 * Shows a stack of activity cards, one per entry passed in open, with the chosen activity first
 * and the rest in their original order. open stores the entries, chosen id and card limit, then
 * RefreshCards builds the ordered data list, trims it to the limit, returns surplus card objects
 * to ObjectCachePool and fills the rest from a pooled prefab. ReturnBtn removes the front card on
 * each press until one is left, and then closes the window. When the window comes back to the top
 * with no cards, it closes itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShowADActiveWindow:Window {
    public Transform curcardpanel;
    public GameObject[] needjusthidobjs;
    /// <summary>
    /// Id of the activity whose card goes first; stays null until an open passes ADActiveId.
    /// </summary>
    string curactiveid;
    /// <summary>
    /// Upper bound on the number of cards. It is 0 until RefreshCount is passed, and 0 trims the
    /// card list to nothing.
    /// </summary>
    int refreshcount;
    List<AdActiveStruct.ShowADActiveIconInfo> curAdActiveMaps = new List<AdActiveStruct.ShowADActiveIconInfo>();
    List<AdActiveStruct.RefreshData> Icondatas = new List<AdActiveStruct.RefreshData>();
    void Awake() {
        WindowLevel = 15;
    }
    //called when windowsystem is to open this window
    public override void open(System.Collections.IDictionary windowParams) {			
        base.open(windowParams);
        // Each key is optional; a missing key keeps the value from an earlier open or the field
        // default.
        if (windowParams != null && windowParams["ADActiveinfos"] != null) {
            curAdActiveMaps = (List<AdActiveStruct.ShowADActiveIconInfo>)windowParams["ADActiveinfos"];
        }
        if (windowParams != null && windowParams["ADActiveId"] != null) {
            curactiveid = (string)windowParams["ADActiveId"];
        }
        if (windowParams != null && windowParams["RefreshCount"] != null) {
            refreshcount = (int)windowParams["RefreshCount"];
        }
        UIRefresh();
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null) {
        for (int i = 0; i < needjusthidobjs.Length; i++) {
            needjusthidobjs[i].SetActive(false);
        }
    }
    public override void ChangeShowHigh() {
        // Reaching the top with no cards left closes the window instead of showing an empty panel;
        // the hidden objects are still reactivated afterwards.
        if (curcardpanel.childCount == 0) {
            UIManager.UIMCloseWindow(gameObject.name);
        }
        for (int i = 0; i < needjusthidobjs.Length; i++) {
            needjusthidobjs[i].SetActive(true);
        }
    }
    public override void justShow() {
    }
    public override void justHidden(GameObject WillOpenObj = null) {
    }
    //called when windowsystem is to close this window
    public override void close(bool playTween) {
        // Turns Player.canShowAdActive off every time this window closes.
        Player.canShowAdActive = false;
        base.close(playTween);
    }
    public void UIRefresh() {
        RefreshCards();
    }
    void RefreshCards() {
        Icondatas.Clear();
        AdActiveStruct.RefreshData Icondata = new AdActiveStruct.RefreshData();
        int idx = 0;
        // Finds the chosen entry and adds it first; e.g. [A,B,C,D] with current C gives C, then A,
        // B from the next loop, then D from the last.
        for (idx = 0; idx < curAdActiveMaps.Count; idx++) {
            if (curAdActiveMaps[idx].activeid == curactiveid) {
                Icondata.curadinfo.activeid = curAdActiveMaps[idx].activeid;
                Icondata.curadinfo.order = curAdActiveMaps[idx].order;
                Icondata.curadinfo.method = curAdActiveMaps[idx].method;
                Icondatas.Add(Icondata);
                break;
            }
        }
        // With no match, idx ends equal to the count, so this loop adds every entry in order and
        // the loop after it adds none.
        for (int j = 0; j < idx; j++) {
            Icondata.curadinfo.activeid = curAdActiveMaps[j].activeid;
            Icondata.curadinfo.order = curAdActiveMaps[j].order;
            Icondata.curadinfo.method = curAdActiveMaps[j].method;
            Icondatas.Add(Icondata);
        }
        for (int j = idx + 1; j < curAdActiveMaps.Count; j++) {
            Icondata.curadinfo.activeid = curAdActiveMaps[j].activeid;
            Icondata.curadinfo.order = curAdActiveMaps[j].order;
            Icondata.curadinfo.method = curAdActiveMaps[j].method;
            Icondatas.Add(Icondata);
        }
        // Keeps only the first refreshcount cards; e.g. 4 cards with refreshcount 2 keeps C and A.
        // A larger count removes nothing.
        if (refreshcount <= Icondatas.Count) {
            Icondatas.RemoveRange(refreshcount, Icondatas.Count - refreshcount);
        }
        if (Icondatas.Count > 0) {
            // Child count taken before pruning; in the callback, indices below it reuse child i
            // and higher ones get a new pooled item.
            int curExistChildCount = curcardpanel.childCount;
            // Walks backwards and stores every child whose index is at or beyond the card count,
            // so leftover cards from a longer list go back to the pool.
            for (int i = curExistChildCount - 1; i >= 0; i--) {
                if (Icondatas.Count <= i) {
                    ObjectCachePool.instance.Store(curcardpanel.GetChild(i).GetComponent<ObjectCache>());
                }
            }

            // The loaded prefab is passed to the callback, which makes or reuses one item per
            // card, activates it and hands it that card's data through IPanelItem.itemRefresh.
            ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/ShowADActiveIconItem"), (bundleName, prefabObj) => {
                for (int i = 0; i < Icondatas.Count; i++) {
                    object Icondatatemp = (object)Icondatas[i];
                    ObjectCache tempButtonItem = null;
                    if (i > curExistChildCount - 1) {
                        tempButtonItem = ObjectCachePool.instance.ocpNew<ObjectCache>(prefabObj.name, prefabObj as GameObject, curcardpanel, Vector3.zero);
                        // New items are named by their index, e.g. ShowADActiveIconItem2.
                        tempButtonItem.name = string.Format("{0}{1}", "ShowADActiveIconItem", i);
                    } else {
                        tempButtonItem = curcardpanel.GetChild(i).GetComponent<ObjectCache>();
                    }
                    if (!tempButtonItem.gameObject.activeSelf) {
                        tempButtonItem.gameObject.SetActive(true);
                    }
                    (tempButtonItem as IPanelItem).itemRefresh(Icondatatemp);
                }
            });
        }
    }

    public void ReturnBtn() {
        HelperUtils.playUISound("ui_close_window");
        // Each press stores child 0 in the pool, which drops the front card; with one card or none
        // left the window closes instead.
        if (curcardpanel.childCount > 1) {
            ObjectCachePool.instance.Store(curcardpanel.GetChild(0).GetComponent<ObjectCache>());
        } else {
            UIManager.UIMCloseWindow(gameObject.name);
        }
    }
}

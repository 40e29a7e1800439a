/*
 * Shows the activity cards in one ItemPanel and a row of sign markers for the entries in another.
 * open stores the entries, chosen id and card limit, then RefreshCards orders them with the chosen
 * activity first, trims to the limit and hands the list to the card panel. initsign then rebuilds
 * the markers with the first one selected and, on the first build, keeps references to the marker
 * items. RefreshSign moves the selection, and ReturnBtn closes the window only while it is on top.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;

public class ShowAllADActiveWindow:Window {
    public ItemPanel curcardpanel;
    public ItemPanel cardsignpanel;
    public GameObject[] needjusthidobjs;
    string curactiveid;
    int refreshcount;
    List<AdActiveStruct.ShowADActiveIconInfo> curAdActiveMaps = new List<AdActiveStruct.ShowADActiveIconInfo>();
    List<AdActiveStruct.RefreshData> Icondatas = new List<AdActiveStruct.RefreshData>();
    /// <summary>
    /// Sign items taken from cardsignpanel's children the first time its refresh callback runs;
    /// RefreshSign updates them.
    /// </summary>
    List<ShowADActiveSignItem>signmaps=new List< ShowADActiveSignItem>();

    void Awake() {
        WindowLevel = 15;
    }
    //called when windowsystem is to open this window
    public override void open(System.Collections.IDictionary windowParams) {			
        base.open(windowParams);
        // Each key is optional; a missing key keeps the earlier value or the field default.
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
        for (int i = 0; i < needjusthidobjs.Length; i++) {
            needjusthidobjs[i].SetActive(true);
        }
    }
    public override void justShow() {
    }
    public override void justHidden(GameObject WillOpenObj = null){
    }
    //called when windowsystem is to close this window
    public override void close(bool playTween) {
        // Turns Player.canShowAdActive off on every close.
        Player.canShowAdActive = false;
        base.close(playTween);
    }
    public void UIRefresh() {
        RefreshCards();
    }
    void RefreshCards(){
        Icondatas.Clear();
        AdActiveStruct.RefreshData Icondata = new AdActiveStruct.RefreshData ();
        int idx = 0;
        // Puts the entry matching curactiveid first, then the entries before and after it in list
        // order; e.g. [A,B,C] with current B gives B, A, C. With no match, every entry is added in
        // original order.
        for (idx = 0; idx < curAdActiveMaps.Count; idx++) {
            if (curAdActiveMaps [idx].activeid == curactiveid) {
                Icondata.curadinfo.activeid =curAdActiveMaps [idx].activeid;
                Icondata.curadinfo.order = curAdActiveMaps [idx].order;
                Icondata.curadinfo.method = curAdActiveMaps [idx].method;
                Icondatas.Add (Icondata);
                break;
            }
        }
        for(int j=0;j< idx;j++){
            Icondata.curadinfo.activeid =curAdActiveMaps[j].activeid;
            Icondata.curadinfo.order = curAdActiveMaps [j].order;
            Icondata.curadinfo.method = curAdActiveMaps [j].method;
            Icondatas.Add (Icondata);
        }
        for(int j=idx+1;j< curAdActiveMaps.Count;j++){
            Icondata.curadinfo.activeid =curAdActiveMaps [j].activeid;
            Icondata.curadinfo.order = curAdActiveMaps [j].order;
            Icondata.curadinfo.method = curAdActiveMaps [j].method;
            Icondatas.Add (Icondata);
        }
        // Trims to refreshcount cards; a refreshcount of 0, the value when none was passed, leaves
        // no cards.
        if (refreshcount <= Icondatas.Count) {
            Icondatas.RemoveRange (refreshcount, Icondatas.Count - refreshcount);
        }
        if (Icondatas.Count > 0) {
            // With no cards, the card panel is not refreshed and keeps what it showed before.
            curcardpanel.itpRefreshItem (Icondatas, "Prefab/UI/Panel/ShowADActiveIconItem");
        }
        // Sign markers are rebuilt on every refresh, even when no cards are shown.
        initsign ();
    }

    void initsign()
    {
        // One flag per entry in the full curAdActiveMaps, not in the trimmed card list; only index
        // 0 starts as selected.
        List<bool> selectlist = new List<bool>();
        for (int i = 0; i < curAdActiveMaps.Count; i++)
        {
            if (i == 0)
            {
                selectlist.Add(true);
            }
            else
            {
                selectlist.Add(false);
            }
        }
        cardsignpanel.itpRefreshItem(selectlist, "Prefab/UI/Panel/ShowADActiveSignItem", delegate () {
            // Filled only while empty, so later refreshes keep the items captured on the first
            // build.
            if (signmaps.Count == 0)
            {
                for (int i = 0; i < cardsignpanel.transform.childCount; i++)
                {
                    signmaps.Add(cardsignpanel.transform.GetChild(i).GetComponent<ShowADActiveSignItem>());
                }
            }
        });
     }

    public void RefreshSign(int curselectidx)
    {
        for (int i = 0; i < signmaps.Count; i++)
        {
            // Only the marker at curselectidx shows as selected; an index outside the list clears
            // every marker.
            signmaps[i].itemRefresh( curselectidx == i);
        }
    }

    public void ReturnBtn()
    {
        HelperUtils.playUISound("ui_close_window");
        GameObject go = UIManager.UIMGetCurrentTopUI();
        // Closes only when this window is the top UI, so a press while another window covers it
        // does nothing.
        if (go != null && go.name == gameObject.name)
        {
            UIManager.UIMCloseWindow(windowName);
        }
    }


}

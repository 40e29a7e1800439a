/*
 * Rating prompt window at level 15 that plays its hide or show animation as other windows open or
 * show, and records in PlayerPrefs how often it was dismissed. Closing it with the return button
 * counts one dismissal, while rating sets the count straight to the configured limit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using Object = System.Object;
using String = System.String;
using System.Collections.Generic;

/// <summary>
/// 评价窗口
/// </summary>
public class AssessmentWindow : Window {
    private void Awake() {
        WindowLevel = 15;
    }
    public override void open(IDictionary windowParams) {
        base.open(windowParams);
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null) {
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null) {
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null) {
    }
    public override void ChangeShowEqual() {
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void justShow() {
    }
    public override void ChangeShowHigh() {
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void noChangeShow() {
    }
    /// <summary>
    /// Always closes without the tween, whatever playTween says.
    /// </summary>
    public override void close(bool playTween) {
        base.close(false);
    }
    public void ReturnBtn() {
        HelperUtils.hlpPlyCloseBtnSound();
        // Both PlayerPrefs keys persist across sessions. -1 means no rank has been stored yet, so
        // the scan below starts at index 0.
        int tlastidx = PlayerPrefs.GetInt("valuate_military_lastidx", -1);
        int cunt = PlayerPrefs.GetInt("valuate_count", 0);
        PlayerPrefs.SetInt("valuate_count", cunt + 1);
        // The count read before the increment is compared, so with a limit of 3 the rank
        // bookkeeping runs only on the first three dismissals.
        if (cunt < DataAccessor.instance.configGetData().dtcGetvaluateLimitCount()) {
            var tempmilitarys = DataAccessor.instance.configGetData().dtcGetvaluateLimitMilitarys();
            List<string> temp2 = new List<string>();
            if (tlastidx < tempmilitarys.Count) {
                // Collects the ranks after the stored index; a stored index at or past the end of
                // the list leaves the list empty.
                for (int i = tlastidx + 1; i < tempmilitarys.Count; i++) {
                    temp2.Add(tempmilitarys[i]);
                }
            }
            if (temp2.Contains(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank))) {
                // The stored index is the position within the trimmed list, not within the full
                // config list.
                tlastidx = temp2.IndexOf(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank));
                PlayerPrefs.SetInt("valuate_military_lastidx", tlastidx);
            }
        }
        UIManager.UIMCloseWindow(windowName);
    }
    public void AssessmentMethod(bool isgood) {
        HelperUtils.hlpPlyButtonSound();
        // Setting the count to the limit makes later ReturnBtn calls skip the rank bookkeeping.
        PlayerPrefs.SetInt("valuate_count", DataAccessor.instance.configGetData().dtcGetvaluateLimitCount());
        UIManager.UIMCloseWindow(windowName);
        Debug.LogFormat("点赞了吗你？---{0}", isgood);
    }
}

/*
 * Builds an ad banner from the configuration stored for an ad key. It loads the banner sprite,
 * lays out text labels and buttons under one parent from the ad's component data, builds the
 * action a click should run and can show a countdown. uiRefresh drives all of this and may be
 * called again for another key, because it reuses the children already under InitComponentParent
 * before instantiating new prefabs. clickmethod turns the ad's click info into a Callback kept in
 * curmethod, which ActiveGotoBtn invokes. The timerun coroutine shares _showtime with uiRefresh
 * and hides the countdown once the server clock passes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using SimpleJson;

using Object = System.Object;
using String = System.String;
public class AdIconContent : MonoBehaviour {

    public Image AdActiveIcon;
    /// <summary>
    /// Action for the banner's button, rebuilt on every uiRefresh. It is null when the click type
    /// is not handled or the openwindow data is empty or names no known window, and then
    /// ActiveGotoBtn does nothing.
    /// </summary>
    public Callback curmethod;

    /// <summary>
    /// Its direct children form the reuse pools: a child with a Text goes to the label pool, a
    /// child with an Image goes to the button pool, and a child with both goes to both.
    /// </summary>
    public Transform InitComponentParent;

    public GameObject textprefab;
    public GameObject btnprefab;

    public GameObject Timepart;
    public Text TimeCount;

    public GameObject MaskIcon;

    bool isneedtime;
    /// <summary>
    /// Countdown deadline on the same clock as Player.instance.plyGetCurSeverTime; zero or less
    /// means no countdown.
    /// </summary>
    long _showtime;


    static Dictionary<string, int> languageIndexes;
    /// <summary>
    /// Rebuilds the banner for adKey in a fixed order: hide every pooled child, show and restyle
    /// one child per configured label and button, then rebuild the click action and restart or stop
    /// the countdown.
    /// </summary>
    public void uiRefresh(string adKey, long showtime = 0) {
        var item = DataAccessor.instance.adGetData().adGetAdInfo(adKey);
        var component = item.component;
        var clickinfo = HelperUtils.GetAdClickInfo(adKey);
        curclickinfo = clickinfo;
        _showtime = showtime;
        if (MaskIcon != null)
        {
            MaskIcon.SetActive(false);
        }
        isneedtime = showtime > 0;

        List<GameObject> tempobjsoftext = new List<GameObject>();
        List<GameObject> tempobjsofbtn = new List<GameObject>();

        // Only direct children are scanned, so labels nested inside button objects are not pooled
        // as labels.
        for (int i = 0; i < InitComponentParent.childCount; i++)
        {
            if (InitComponentParent.GetChild(i).GetComponent<Text>()!=null)
            {
                tempobjsoftext.Add(InitComponentParent.GetChild(i).gameObject);
            }
            if (InitComponentParent.GetChild(i).GetComponent<Image>()!=null)
            {
                tempobjsofbtn.Add(InitComponentParent.GetChild(i).gameObject);
            }
        }

        // The sprite arrives through a callback, so the icon stays hidden until it loads. The null
        // check in the callback stops it from touching an icon whose object was destroyed in the
        // meantime.
        AdActiveIcon.enabled = false;
        if (component != null && component.ContainsKey("image")) {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_active", component["image"].ToString(), (Sprite arg1) => {
                if (AdActiveIcon == null) {
                    return;
                }
                AdActiveIcon.sprite = arg1;
                AdActiveIcon.enabled = true;
            });
        }

        // Everything is hidden first, so children left over from an ad with more labels or buttons
        // than this one stay hidden after the loops below.
        for (int i = 0; i < tempobjsoftext.Count; i++)
        {
            tempobjsoftext[i].SetActive(false);
        }
        for (int i = 0; i < tempobjsofbtn.Count; i++)
        {
            tempobjsofbtn[i].SetActive(false);
        }




        List<DataActive.textInfo> infos;
        infos = DataAccessor.instance.activeGetData().getActInitTexts(component);
        for (int i = 0; i < infos.Count; i++)
        {

            GameObject tempobjoftext;
            // The i-th configured label reuses the i-th pooled Text child. Only labels beyond the
            // pool size instantiate textprefab, and those stay under the parent and join the pool
            // on later calls.
            if (i < tempobjsoftext.Count)
            {
                tempobjoftext = tempobjsoftext[i];
            }
            else
            {
                tempobjoftext = GameObject.Instantiate(textprefab);
            }

            // Fresh instances have no parent yet, so parenting is needed for them; passing false
            // keeps local values instead of converting them from world space.
            tempobjoftext.transform.SetParent(InitComponentParent, false);
            tempobjoftext.transform.localScale = Vector3.one;
            tempobjoftext.transform.localPosition = infos[i].localposition;
            Text text = tempobjoftext.GetComponent<Text>();
            text.fontSize = infos[i].textsize;
            text.color = infos[i].color;
            text.text = Localization.Get(infos[i].textkey);
            text.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(infos[i].width, infos[i].high);
            // Any align value other than these three leaves the alignment unchanged, which for a
            // reused label means whatever an earlier call set.
            switch (infos[i].align)
            {
                case "left":
                    {
                        text.alignment = TextAnchor.MiddleLeft;
                        break;
                    }
                case "right":
                    {
                        text.alignment = TextAnchor.MiddleRight;
                        break;
                    }
                case "center":
                    {
                        text.alignment = TextAnchor.MiddleCenter;
                        break;
                    }
            }

            // A Color.clear value skips the effect. Otherwise the existing Shadow is recolored, or
            // one is added on first use, so repeated refreshes do not stack components.
            if (infos[i].shadow != Color.clear)
            {
                Shadow tshadow = tempobjoftext.GetComponent<Shadow>();
                if (tempobjoftext.GetComponent<Shadow>() == null)
                {
                    tshadow = tempobjoftext.AddComponent<Shadow>();
                }
                tshadow.effectColor = infos[i].shadow;
            }
            if (infos[i].outline != Color.clear)
            {
                Outline toutline = tempobjoftext.GetComponent<Outline>();
                if (toutline == null)
                {
                    toutline = tempobjoftext.AddComponent<Outline>();
                }
                toutline.effectColor = infos[i].outline;
            }
            tempobjoftext.SetActive(true);
        }




        List<DataActive.buttonInfo> infos22;
        infos22 = DataAccessor.instance.activeGetData().getActInitButtons(component);

        for (int i = 0; i < infos22.Count; i++)
        {

            GameObject tempbtn;
            if (i < tempobjsofbtn.Count)
            {
                tempbtn = tempobjsofbtn[i];
            }
            else
            {
                tempbtn = GameObject.Instantiate(btnprefab);
            }

            tempbtn.transform.SetParent(InitComponentParent);
            tempbtn.transform.localScale = Vector3.one;
            tempbtn.transform.localPosition = infos22[i].localposition;
            tempbtn.GetComponent<RectTransform>().sizeDelta = new Vector2(infos22[i].buttonwidth, infos22[i].buttonhigh);
            // includeInactive is needed because the button is still inactive at this point; it is
            // activated only at the end of this iteration.
            Text text22 = tempbtn.GetComponentInChildren<Text>(true);
            text22.color = infos22[i].textcolor;
            text22.text = Localization.Get(infos22[i].buttontextkey);
            text22.fontSize = infos22[i].btntextsize;

            if (infos22[i].shadow != Color.clear)
            {
                Shadow btnshadow = tempbtn.GetComponentInChildren<Text>(true).GetComponent<Shadow>();
                if (btnshadow == null)
                {
                    btnshadow = tempbtn.GetComponentInChildren<Text>(true).gameObject.AddComponent<Shadow>();
                }
                btnshadow.effectColor = infos22[i].shadow;
            }
            if (infos22[i].outline != Color.clear)
            {
                Outline btnoutline = tempbtn.GetComponentInChildren<Text>(true).GetComponent<Outline>();

                if (btnoutline == null)
                {
                    btnoutline = tempbtn.GetComponentInChildren<Text>(true).gameObject.AddComponent<Outline>();
                }
                btnoutline.effectColor = infos22[i].outline;
            }
            tempbtn.SetActive(true);
        }


        curmethod = clickmethod(clickinfo);

        if (Timepart != null)
        {
            if (isneedtime)
            {
                Timepart.SetActive(true);
                // Stopping by name before starting keeps a single countdown running when uiRefresh
                // is called repeatedly. The coroutine is started by name so that this
                // StopCoroutine call can find it.
                StopCoroutine("timerun");
                // Unity cannot start a coroutine on an inactive GameObject, so in that case
                // Timepart is shown but the countdown is not started.
                if (gameObject.activeInHierarchy)
                    StartCoroutine("timerun");
            }
            else
            {
                Timepart.SetActive(false);
                StopCoroutine("timerun");
            }
        }
    }


    clickinfo curclickinfo;
    /// <summary>
    /// Maps click info to an action. "recharge" buys the item named by clickextr. "openwindow"
    /// expects clickextr to be a JsonArray whose first entry is a window key and whose optional
    /// second entry is a JsonObject holding one extra tip parameter. Any other click type yields
    /// null.
    /// </summary>
    Callback clickmethod(clickinfo clickinfo) {

        Callback cbk = null;
        if (clickinfo.clicktype == "recharge") {
            cbk = () => {
                ChannelManager.requestBuyItem(clickinfo.clickextr.ToString());
            };
            return cbk;
        }
        if (clickinfo.clicktype == "openwindow") {
            // This is a direct cast, so a non-null clickextr that is not a JsonArray throws here
            // instead of yielding null.
            JsonArray openwinp = (JsonArray)clickinfo.clickextr;
            if (openwinp == null || openwinp.Count == 0) {
                return cbk;
            }
            Logger.Log(openwinp[0].ToString(), "black");


            WindowInfo curmethodwindowinfo = DataAccessor.instance.windowGetData().winGetInfo(openwinp[0].ToString());
            if (curmethodwindowinfo != null) {
                string addTipkey = null;
                string addTipvalue = null;
                if (openwinp.Count > 1) {
                    var tempdt1 = (JsonObject)openwinp[1];
                    string[] keys = new string[tempdt1.Keys.Count];
                    tempdt1.Keys.CopyTo(keys, 0);
                    // Only the first key of the object is used. For example, {"tab": 2} adds the
                    // tip key "tab" with the string value "2".
                    addTipkey = keys[0];
                    addTipvalue = tempdt1[addTipkey].ToString();
                }
                // The battle window is opened only through tkuGoBattleLimitByUseEquip, which
                // receives the opening code as a callback instead of that code running directly.
                if (curmethodwindowinfo.WindowName == "battle") {
                    cbk = () => {
                        TankUtils.tkuGoBattleLimitByUseEquip(() => {
                            var _tip0 = new Dictionary<string, Object>();
                            // The tip dictionary is fetched when the button is clicked, not when
                            // the banner is built, and the extra key then overwrites any tip value
                            // of the same name.
                            bool gettipresult = DataAccessor.instance.windowGetData().GetTip(curmethodwindowinfo.WindowId, out _tip0);

                            if (gettipresult) {
                                if (addTipkey != null) {
                                    _tip0[addTipkey] = addTipvalue;
                                }

                                // Lua windows open by name through the Lua UI manager; C# windows
                                // open through UIManager.
                                if (curmethodwindowinfo.isLuaWindow) {
                                        LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName, _tip0);
                                }
                                else {
                                    UIManager.UIMShowWindow(curmethodwindowinfo.WindowName, _tip0);
                                }
                            } else {
                                if (curmethodwindowinfo.isLuaWindow) {
                                        LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName);
                                }
                                else {
                                    UIManager.UIMShowWindow(curmethodwindowinfo.WindowName);
                                }
                            }
                        });
                    };
                } else {
                    Logger.Log(curmethodwindowinfo.WindowName, "black");
                    cbk = () => {
                            var _tip0 = new Dictionary<string, Object>();
                            bool gettipresult = DataAccessor.instance.windowGetData().GetTip(curmethodwindowinfo.WindowId, out _tip0);

                            if (gettipresult) {
                                if (addTipkey != null) {
                                    _tip0[addTipkey] = addTipvalue;
                                }

                                if (curmethodwindowinfo.isLuaWindow) {
                                        LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName, _tip0);
                                }
                                else {
                                    UIManager.UIMShowWindow(curmethodwindowinfo.WindowName, _tip0);
                                }
                            } else {
                                if (curmethodwindowinfo.isLuaWindow) {
                                        LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName);
                                }
                                else {
                                    UIManager.UIMShowWindow(curmethodwindowinfo.WindowName);
                                }
                            }
                    };
                }
            } else {
                cbk = null;
            }
            
        }

        return cbk;
    }



    IEnumerator timerun() {
        while (_showtime - Player.instance.plyGetCurSeverTime() > 0) {
            // The difference is divided by 1000 and truncated, so it is treated as milliseconds:
            // 90500 left gives 90 seconds.
            int leftsecond = (int)((_showtime - Player.instance.plyGetCurSeverTime()) / 1000);
            TimeCount.text = HelperUtils.hlpGetCountDownTimeStringDHMS(leftsecond);
            // Redraws about once per second. WaitForSeconds follows Time.timeScale, but each pass
            // re-reads the server clock, so the shown time does not drift.
            yield return new WaitForSeconds(1);
        }
        Timepart.SetActive(false);
    }
    /// <summary>
    /// Plays the button sound only when there is an action to run.
    /// </summary>
    public void ActiveGotoBtn() {
        if (curmethod != null) {
            HelperUtils.hlpPlyButtonSound();
            curmethod();
        }
    }


    /// <summary>
    /// The type clickextr must have depends on clicktype: for "recharge" its ToString must name the
    /// item, and for "openwindow" it must be a JsonArray.
    /// </summary>
    public struct clickinfo {
        public string clicktype;
        public Object clickextr;
    }
}

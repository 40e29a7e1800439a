/*
 * Shows a list of tank property rows, such as damage, fire rate, health and speed, with an option
 * to show more. Each row compares the equipment being viewed or previewed with what the tank
 * currently uses. open reads the viewed equipment number and the owned and equipped equipment
 * arrays, then subscribes to messenger events that switch slot type, preview another item, end a
 * preview or reload equipment data. Each handler updates curEquipNo and curEquip_ and then calls
 * refreshEquip, which builds one GaragePropertyLineData per key in propertyCurMaps from
 * configuration lookups and helper formulas, passes the rows to the item panel and resizes the
 * window. CurEquips_ is always read by slot index (0 chassis, 1 turret, 2 coating), so it must
 * hold at least three entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

//---战术属性关联类---//
public class PropertyWindow : Window
{
    #region 变量
    //列表
    public ItemPanel itempanel;
    /// <summary>
    /// Content rect of the scroll view. The layout callback in refreshEquip sets its height to the
    /// row count times the panel's cell height.
    /// </summary>
    public RectTransform scrollcontenttans;
    /// <summary>
    /// Reference size for the window. When the rows are taller than its height, WindowObj is pinned
    /// to this size instead of growing with the content.
    /// </summary>
    public RectTransform WindowSize;
    /// <summary>
    /// Window body whose ContentSizeFitter is switched on or off depending on whether the rows fit.
    /// </summary>
    public RectTransform WindowObj;
    /// <summary>
    /// Expand arrow. Moreproperty rotates it 180 degrees on X while the full list is shown and back
    /// to zero for the short list; slot changes also reset it.
    /// </summary>
    public Image DownIcon;
    //当前装备的ID
    string curEquipNo;
    /// <summary>
    /// Owned equipment matching curEquipNo, or null when that number is not among BaseEquips_. A
    /// null value sends refreshEquip into its unowned branch, which uses level 1 and star 1
    /// figures.
    /// </summary>
    Equip curEquip_;
    /// <summary>
    /// Everything the player owns. It is searched by equipno to resolve curEquip_.
    /// </summary>
    Equip[] BaseEquips_;
    /// <summary>
    /// Equipment currently on the tank, indexed by slot: 0 chassis, 1 turret, 2 coating.
    /// </summary>
    Equip[] CurEquips_;
    /// <summary>
    /// Row count from the last refresh that produced rows.
    /// </summary>
    int itemscount = 0;

    //所有属性
    List<string> propertyMaps = new List<string> { "ui_property_dps", "ui_property_firerate", "ui_property_hp", "ui_property_maxspeed" };
    //基础全部属性
    List<string> propertyAllMaps = new List<string> { "ui_property_dps", "ui_property_arm", "ui_property_firerate", "ui_property_maxspeed", "ui_property_hp", "ui_property_range", "ui_property_chassisrotation", "ui_property_turretrotation", "ui_property_reloadclip" };
    //最后生成的
    List<string> propertyCurMaps = new List<string>();
    /// <summary>
    /// Slot type last chosen through EVT_EQUIP_OPEN. TryEquipOver maps it to a CurEquips_ index;
    /// null or any unlisted type falls through to index 2.
    /// </summary>
    private string curtype;
    /// <summary>
    /// Row count at the last layout. The window size is recomputed only when the new count differs,
    /// for example when toggling between 4 and 9 rows.
    /// </summary>
    int LastCount = 0;
    private static Dictionary<string, int> BaseDic;
    private static Dictionary<string, int> DpsDic;
    private static Dictionary<string, int> HpDic;
    private static Dictionary<string, int> ArmDic;
    private static Dictionary<string, int> ArmPenDic;

    #endregion





    #region Unity回调
    /// <summary>
    /// Sets the window level this window registers with and starts with the expand arrow hidden.
    /// </summary>
    private void Awake()
    {
        WindowLevel = WindowLev.window1;
        DownIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Expects windowParams to hold "EquipNo" as a string and "BaseEquips" and "UseEquips" as Equip
    /// arrays. Every listener added here is removed in close with the same event name and handler,
    /// so any new subscription needs a matching removal there.
    /// </summary>
    public override void open(IDictionary windowParams)
    {
        Messenger.AddListener<string>(GameEvents.EVT_EQUIP_OPEN.ToString(), uiEquipPart);
        Messenger.AddListener(GameEvents.EVT_EQUIP_CLOSE.ToString(), uiEquipAll);
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), equipUpdate);
        Messenger.AddListener<string>(GameEvents.EVT_EQP_TRY.ToString(), TryEquipUpdate);
        Messenger.AddListener(GameEvents.EVT_EQP_TRY_OVER.ToString(), TryEquipOver);
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), _openOtherWindow);
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), _closeOtherWindow);
        base.open(windowParams);

        // The explicit string cast throws InvalidCastException if the stored value is another
        // type. The as casts below yield null instead of throwing.
        curEquipNo = (string)windowParams["EquipNo"];
        BaseEquips_ = windowParams["BaseEquips"] as Equip[];
        CurEquips_ = windowParams["UseEquips"] as Equip[];
        // Always opens on the short four-key list. This assigns the same list object rather than a
        // copy, and Moreproperty relies on that when it compares references.
        propertyCurMaps = propertyMaps;
        // Linear search by equipment number. The else resets curEquip_ to null on each mismatch,
        // so after the loop it holds the match or null. If BaseEquips_ is empty the loop body
        // never runs and curEquip_ keeps its previous value.
        for (int i = 0; i < BaseEquips_.Length; i++)
        {
            if (BaseEquips_[i].equipno == curEquipNo)
            {
                curEquip_ = BaseEquips_[i];
                break;
            }
            else
            {
                curEquip_ = null;
            }
        }
        // Builds the rows for the initial state, before any slot type has been chosen.
        refreshEquip();
    }
    /// <summary>
    /// Removes the seven handlers registered in open, then closes through the base with false for
    /// the tween flag.
    /// </summary>
    public override void close(bool playTween)
    {
        // 解除监听
        Messenger.RemoveListener<string>(GameEvents.EVT_EQUIP_OPEN.ToString(), uiEquipPart);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_CLOSE.ToString(), uiEquipAll);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), equipUpdate);
        Messenger.RemoveListener<string>(GameEvents.EVT_EQP_TRY.ToString(), TryEquipUpdate);
        Messenger.RemoveListener(GameEvents.EVT_EQP_TRY_OVER.ToString(), TryEquipOver);
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), _openOtherWindow);
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), _closeOtherWindow);

        base.close(false);
        // After this window closes, if the top UI is the one named VisitMaxWindow, UIManager is
        // also asked to close the window under this window's name.
        GameObject obj = UIManager.UIMGetCurrentTopUI();
        if (obj != null && obj.name == "VisitMaxWindow")
        {
            UIManager.UIMCloseWindow(windowName);
        }
    }


    /// <summary>
    /// Plays the "WindowHid" clip when another window opens over this one; ChangeShowHigh plays
    /// "WindowOut" to bring it back. Both require an Animator on this object.
    /// </summary>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play("WindowHid");
    }

    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play("WindowOut");
    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
    }

    public override void justShow()
    {
    }
    #endregion


    //选择部件的类型
    void uiEquipPart(string equipType)
    {
        // Only a change of slot type collapses the list to the short keys and resets the arrow.
        // Selecting the same type again keeps the expanded view.
        if (curtype != equipType)
        {
            propertyCurMaps = propertyMaps;
            DownIcon.transform.localEulerAngles = Vector3.zero;
        }
        curtype = equipType;
        // Switches the view to the item equipped in the chosen slot, dropping any preview.
        TryEquipOver();


    }
    /// <summary>
    /// Handles EVT_EQUIP_CLOSE by reverting to the equipped item of the last chosen slot, without
    /// changing curtype.
    /// </summary>
    void uiEquipAll()
    {
        TryEquipOver();
    }
    #region 装备刷新
    /// <summary>
    /// Preview handler. It looks up equipno among owned items; if the item isn't owned, curEquip_
    /// becomes null and refreshEquip shows level 1 figures from configuration.
    /// </summary>
    void TryEquipUpdate(string equipno)
    {
        curEquipNo = equipno;
        for (int i = 0; i < BaseEquips_.Length; i++)
        {
            if (BaseEquips_[i].equipno == curEquipNo)
            {
                curEquip_ = BaseEquips_[i];
                break;
            }
            else
            {
                curEquip_ = null;
            }
        }
        refreshEquip();

    }
    void TryEquipOver()
    {
        // Maps the slot type to the CurEquips_ index used throughout: chassis 0, turret 1, coating
        // 2. The default covers a null curtype and "itm_type_applique", both read from slot 2.
        switch (curtype)
        {
            case "itm_type_pd_chassis":
                curEquipNo = CurEquips_[0].equipno;
                break;
            case "itm_type_pd_turret":
                curEquipNo = CurEquips_[1].equipno;
                break;
            case "itm_type_coating":
                curEquipNo = CurEquips_[2].equipno;
                break;
            default:
                curEquipNo = CurEquips_[2].equipno;
                break;
        }
        for (int i = 0; i < BaseEquips_.Length; i++)
        {
            if (BaseEquips_[i].equipno == curEquipNo)
            {
                curEquip_ = BaseEquips_[i];
                break;
            }
            else
            {
                curEquip_ = null;
            }
        }
        refreshEquip();
    }

    //更新装备显示
    void equipUpdate()
    {
        // Unlike the array searches elsewhere, curEquip_ comes straight from the player's
        // equipment handler. Both arrays are replaced with fresh data before the rows are rebuilt.
        curEquip_ = Player.instance.eqcHandle.eqcGetEquip(curEquipNo);
        CurEquips_ = Player.instance.eqcHandle.eqcGetCurTankEquips(true); //装备
        BaseEquips_ = Player.instance.eqcHandle.eqcGetEquips(); //装备
        refreshEquip();
    }
    /// <summary>
    /// Per key, curProp is the tank's current total from chassis and turret. changeorige,
    /// changeprop and changemax are the viewed item's value at level 1, at its current level and
    /// star, and at maximum, each plus the same mode for the other slots. Fire rate and speed are
    /// then rescaled, coating percentages applied, and a row built.
    /// </summary>
    void refreshEquip()
    {
        List<GaragePropertyLineData> propertyDatas = new List<GaragePropertyLineData>();
        // The slot type of the viewed item decides which slots count as others and whether its own
        // star value is added.
        string curequiptype = HelperUtils.hlpGetItemType(curEquipNo);
        // Configuration entry for the viewed item, which is fetched even when the item isn't
        // owned. It supplies star values, the parts list, oncebullet and, for coatings, the
        // percentage.
        EquipInfo star0mode = DataAccessor.instance.eqpGetData().eqpGetEquip(curEquipNo) as EquipInfo;
        for (int i = 0; i < propertyCurMaps.Count; i++)
        {

            // With isAll true the type argument is ignored, and the result sums only chassis and
            // turret, never the coating slot.
            float curProp = getUseEquipProperty(propertyCurMaps[i], true, curequiptype);
            float changeprop = 0;
            float changeorige = 0;
            float changemax = 0;
            float maxval = 0;
            // Owned branch: parts use their real levels and the item uses its real star.
            if (curEquip_ != null)
            {
                // An item whose first part id is null or empty is treated as having no parts and
                // goes to the star-only branch below.
                if (curEquip_.part.Count > 0 && !string.IsNullOrEmpty(curEquip_.part[0].id))
                {
                    for (int j = 0; j < curEquip_.part.Count; j++)
                    {
                        EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquip_.part[j].id);
                        changeorige += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], parteqp_cur, 1);
                        changeprop += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], parteqp_cur, curEquip_.part[j].lv);
                        // A part's maximum level is read from maxlv at star minus one. A 1-star
                        // item reads maxlv[0]; a 3-star item reads maxlv[2].
                        changemax += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], parteqp_cur, HelperUtils.hlpObjectToInt(parteqp_cur.maxlv[curEquip_.star - 1]));
                    }
                    // Coatings and appliques contribute only through their parts here. Their own
                    // star value is skipped, and a coating's own value is applied later as a
                    // multiplier.
                    if (curequiptype != "itm_type_coating" && curequiptype != "itm_type_applique")
                    {
                        changeorige += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                        changeprop += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, curEquip_.star);
                        changemax += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, HelperUtils.hlpObjectToInt(star0mode.maxstar));
                    }
                }
                else if (curequiptype != "itm_type_coating" && curequiptype != "itm_type_applique")
                {
                    // Plain assignment gives the same result as adding here, because all three
                    // totals are still zero on this path.
                    changeorige = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                    changeprop = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, curEquip_.star);
                    changemax = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, HelperUtils.hlpObjectToInt(star0mode.maxstar));
                }
            }
            else
            {
                // Unowned branch: parts come from configuration and count at level 1 for both the
                // original and current figures, with the maximum taken from each part's maxlv[0].
                if (star0mode.parts.Length > 0 && !string.IsNullOrEmpty(star0mode.parts[0] as string))
                {

                    for (int n = 0; n < star0mode.parts.Length; n++)
                    {
                        EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(star0mode.parts[n] as string);
                        changeorige += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], parteqp_cur, 1);
                        changeprop += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], parteqp_cur, 1);
                        changemax += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], parteqp_cur, HelperUtils.hlpObjectToInt(parteqp_cur.maxlv[0]));
                    }
                    if (curequiptype != "itm_type_coating" && curequiptype != "itm_type_applique")
                    {
                        changeorige += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                        changeprop += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                        // With parts present, this path takes the item's own maximum contribution
                        // at star 1.
                        changemax += HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                    }
                }
                else if (curequiptype != "itm_type_coating" && curequiptype != "itm_type_applique")
                {
                    changeorige = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                    changeprop = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                    // Without parts, the item's own maximum uses the configured maxstar.
                    changemax = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, HelperUtils.hlpObjectToInt(star0mode.maxstar));
                }
            }
            // Adds the other slots' totals in a matching mode: isOrig gives level 1, no flag gives
            // current levels, ismax gives maximums. getPropertyButEquipType checks ismax first, so
            // isOrig only matters when ismax is false.
            changeorige += getPropertyButEquipType(propertyCurMaps[i], curequiptype, false, true);
            changeprop += getPropertyButEquipType(propertyCurMaps[i], curequiptype, false, false);
            changemax += getPropertyButEquipType(propertyCurMaps[i], curequiptype, true, false);

            // Cap used for the row's bar, from the helper's per-key maximum.
            maxval = HelperUtils.hlpGetTankPropertyMax(propertyCurMaps[i]);

            #region 微调
            // Fire rate values are rounded to one decimal and then multiplied by an oncebullet
            // value; non-positive values become 0. ochange is the viewed item's oncebullet[0],
            // falling back to the equipped turret's when zero or less, while curProp always uses
            // the turret's. Example: changeprop 1.26 rounds to 1.3, and with ochange 3 it becomes
            // 3.9.
            if (propertyCurMaps[i] == "ui_property_firerate")
            {
                float ochange = HelperUtils.hlpObjectToFloat(star0mode.oncebullet[0]);
                // Configuration entry of the equipped turret. Its oncebullet scales curProp and
                // serves as the fallback for ochange.
                EquipInfo equip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[1].equipno);
                if (ochange <= 0)
                {
                    ochange = HelperUtils.hlpObjectToFloat(equip_.oncebullet[0]);
                }
                if (curProp > 0)
                {
                    curProp = float.Parse(curProp.ToString("f1")) * HelperUtils.hlpObjectToFloat(equip_.oncebullet[0]);
                }
                else
                {
                    curProp = 0;
                }
                if (changeorige > 0)
                {
                    changeorige = float.Parse(changeorige.ToString("f1")) * ochange;
                }
                else
                {
                    changeorige = 0;
                }
                if (changeprop > 0)
                {
                    changeprop = float.Parse(changeprop.ToString("f1")) * ochange;
                }
                else
                {
                    changeprop = 0;
                }
                if (changemax > 0)
                {
                    changemax = float.Parse(changemax.ToString("f1")) * ochange;
                }
                else
                {
                    changemax = 0;
                }
                // maxval is rounded either way but multiplied only when ochange is positive, so a
                // zero ochange leaves just the rounded cap.
                if (ochange > 0)
                {
                    maxval = float.Parse(maxval.ToString("f1")) * ochange;
                }
                else
                {
                    maxval = float.Parse(maxval.ToString("f1"));
                }
            }
            // Speed values and their cap are all multiplied by 36, so the numbers and the bar stay
            // on the same scale. For example, 2.5 becomes 90.
            if (propertyCurMaps[i] == "ui_property_maxspeed")
            {
                curProp *= 36;
                changeprop *= 36;
                changeorige *= 36;
                maxval *= 36;
                changemax *= 36;
            }
            #endregion

            //这个再增加装备加成
            if (curequiptype == "itm_type_coating")
            {
                // For a viewed coating, the equipped coating's value scales the current total and
                // the viewed coating's value scales the compared figures. Both are read at level 1
                // and divided by 1000, so a value of 50 gives 1 + 50/1000 = 1.05. Only positive
                // values apply.
                EquipInfo equip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[2].equipno);
                float rprorty = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], equip_, 1);
                if (rprorty > 0)
                {
                    curProp *= 1 + rprorty / 1000;
                }
                float eprorty = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], star0mode, 1);
                if (eprorty > 0)
                {
                    changeorige *= 1 + eprorty / 1000;
                    changeprop *= 1 + eprorty / 1000;
                    changemax *= 1 + eprorty / 1000;
                }
            }
            else if (curequiptype != "itm_type_applique")
            {
                // For anything other than a coating or applique, the equipped coating's multiplier
                // applies to all four figures alike. An applique gets no multiplier at all.
                EquipInfo equip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[2].equipno);
                float rprorty = HelperUtils.hlpGetTankProperty(propertyCurMaps[i], equip_, 1);
                if (rprorty > 0)
                {
                    changeorige *= 1 + rprorty / 1000;
                    curProp *= 1 + rprorty / 1000;
                    changeprop *= 1 + rprorty / 1000;
                    changemax *= 1 + rprorty / 1000;
                }
            }

            // originalVal and newVal both hold the rounded current figure, and changeVal is its
            // rounded difference from the tank's total. For example, 120.04 against 100 gives
            // 20.0. LvMaxUpVal is the rounded maximum; maxVal is stored as computed.
            GaragePropertyLineData data = new GaragePropertyLineData();
            data.propertyKey = propertyCurMaps[i];
            data.originalVal = float.Parse(changeprop.ToString("f1"));
            data.newVal = float.Parse(changeprop.ToString("f1"));
            data.changeVal = changeprop - curProp;
            data.changeVal = float.Parse(data.changeVal.ToString("f1"));
            data.LvMaxUpVal = float.Parse(changemax.ToString("f1"));
            data.maxVal = maxval;//由maxval计算而来
            propertyDatas.Add(data);
        }
        // With no keys, nothing is passed to the panel and the previous rows stay on screen.
        if (propertyDatas.Count > 0)
        {
            // 使用滚动条

            this.itemscount = propertyDatas.Count;
            itempanel.itpRefreshItem(propertyDatas, "Prefab/UI/Panel/GarageTankProperty", delegate
            {
                // The scroll content height is the row count times cellHeight; for example, 9 rows
                // at 60 give 540.
                scrollcontenttans.sizeDelta = new Vector2(0, propertyDatas.Count * itempanel.cellHeight);
                if (LastCount != propertyDatas.Count)
                {
                    LastCount = propertyDatas.Count;
                    // If the rows are taller than the window, the fitter is disabled and WindowObj
                    // is pinned to WindowSize so the list scrolls; otherwise the fitter sizes the
                    // window to its content. Abs covers a negative sizeDelta, which stretched
                    // anchors can produce.
                    if (propertyDatas.Count * itempanel.cellHeight > Mathf.Abs(WindowSize.sizeDelta.y))
                    {
                        WindowObj.GetComponent<ContentSizeFitter>().enabled = false;
                        WindowObj.sizeDelta = WindowSize.sizeDelta;
                    }
                    else
                    {
                        WindowObj.GetComponent<ContentSizeFitter>().enabled = true;
                    }
                }
            });
        }
    }

    /// <summary>
    /// 取特殊属性
    /// </summary>
    /// <param name="curequiptype"></param>
    /// <param name="curDatas"></param>
    void SetBuffProperty(string curequiptype, ref List<GaragePropertyLineData> curDatas)
    {
        // Appends buff rows to curDatas: first for the viewed item's parts, then for the other
        // equipped slots. Each row's value is the buff's value plus its add expression evaluated
        // with LV bound, and changeVal is 0. A turret adds chassis and coating buffs, a chassis
        // adds turret and coating buffs, and a coating or applique adds chassis and turret buffs.
        EquipInfo star0mode = DataAccessor.instance.eqpGetData().eqpGetEquip(curEquipNo) as EquipInfo;
        if (curEquip_ != null)
        {
            if (curEquip_.part.Count > 0 && !string.IsNullOrEmpty(curEquip_.part[0].id))
            {
                for (int i = 0; i < curEquip_.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquip_.part[i].id);
                    // A part with no buff id, or whose buff isn't found in buff data, adds no row.
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            // The same add expression is evaluated twice: with LV as "1" for the
                            // original value and with the part's level for the new one.
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", curEquip_.part[i].lv.ToString() } }));
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
        }
        else
        {
            // Unowned item: parts come from configuration at level 1 only, so newVal simply copies
            // originalVal.
            if (star0mode.parts.Length > 0 && !string.IsNullOrEmpty(star0mode.parts[0] as string))
            {
                for (int n = 0; n < star0mode.parts.Length; n++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(star0mode.parts[n] as string);
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = data.originalVal;
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
        }

        // The other slots are always read from the equipped items at their actual part levels,
        // whichever item is being viewed.
        if (curequiptype == "itm_type_pd_turret")//炮管要增加底盘和外观的属性
        {
            Equip equip_chassis = CurEquips_[0] as Equip;
            if (equip_chassis.part.Count > 0 && !string.IsNullOrEmpty(equip_chassis.part[0].id))
            {
                for (int i = 0; i < equip_chassis.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip_chassis.part[i].id);
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", equip_chassis.part[i].lv.ToString() } }));
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
            Equip equip_Coating = CurEquips_[2] as Equip;
            if (equip_Coating.part.Count > 0 && !string.IsNullOrEmpty(equip_Coating.part[0].id))
            {
                for (int i = 0; i < equip_Coating.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip_Coating.part[i].id);
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", equip_Coating.part[i].lv.ToString() } }));
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
        }
        if (curequiptype == "itm_type_pd_chassis")//底盘要增加炮管和外观的属性
        {
            Equip equip_turret = CurEquips_[1] as Equip;
            if (equip_turret.part.Count > 0 && !string.IsNullOrEmpty(equip_turret.part[0].id))
            {
                for (int i = 0; i < equip_turret.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip_turret.part[i].id);
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", equip_turret.part[i].lv.ToString() } }));
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
            Equip equip_Coating = CurEquips_[2] as Equip;
            if (equip_Coating.part.Count > 0 && !string.IsNullOrEmpty(equip_Coating.part[0].id))
            {
                for (int i = 0; i < equip_Coating.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip_Coating.part[i].id);
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", equip_Coating.part[i].lv.ToString() } }));
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
        }
        if (curequiptype == "itm_type_coating" || curequiptype == "itm_type_applique")//外观要增加底盘和炮管的属性
        {
            Equip equip_chassis = CurEquips_[0] as Equip;
            if (equip_chassis.part.Count > 0 && !string.IsNullOrEmpty(equip_chassis.part[0].id))
            {
                for (int i = 0; i < equip_chassis.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip_chassis.part[i].id);
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", equip_chassis.part[i].lv.ToString() } }));
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
            Equip equip_turret = CurEquips_[1] as Equip;
            if (equip_turret.part.Count > 0 && !string.IsNullOrEmpty(equip_turret.part[0].id))
            {
                for (int i = 0; i < equip_turret.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip_turret.part[i].id);
                    if (!string.IsNullOrEmpty(parteqp_cur.buff))
                    {
                        GaragePropertyLineData data = new GaragePropertyLineData();
                        BuffInfo buffinfo_ = DataAccessor.instance.bufGetData().buffGet(parteqp_cur.buff);
                        if (buffinfo_ != null)
                        {
                            data.propertyKey = buffinfo_.buffId;
                            data.originalVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", "1" } }));
                            data.newVal = HelperUtils.hlpObjectToFloat(buffinfo_.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffinfo_.add, new Dictionary<string, string> { { "LV", equip_turret.part[i].lv.ToString() } }));
                            data.changeVal = 0;
                            data.maxVal = HelperUtils.hlpGetTankPropertyMax(buffinfo_.buffId);
                            curDatas.Add(data);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 根据是否最大值计算其他部件的属性
    /// </summary>
    /// <param name="propertyKey">属性值</param>
    /// <param name="EquipType">属性大类</param>
    /// <returns></returns>
    float getPropertyButEquipType(string propertyKey, string EquipType, bool ismax = true, bool isOrig = false)
    {
        // Sums a property over the equipped slots other than EquipType: the turret for a chassis,
        // the chassis for a turret, and both for a coating or applique; any other type returns 0.
        // Each slot adds its parts and its own star value. ismax uses part caps and maxstar,
        // isOrig uses level 1, and otherwise current levels and stars are used.
        float value = 0;
        // Configuration entries for the equipped slots. Their star values are what get added after
        // each parts loop.
        EquipInfo star0mode1 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[0].equipno) as EquipInfo;//0底盘
        EquipInfo star0mode2 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[1].equipno) as EquipInfo;//1炮塔
        EquipInfo star0mode3 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[2].equipno) as EquipInfo;//2配饰
        switch (EquipType)
        {
            case "itm_type_pd_chassis":
                if (CurEquips_[1].part.Count > 0)
                {

                    for (int i = 0; i < CurEquips_[1].part.Count; i++)
                    {
                        EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[1].part[i].id);
                        // The part cap is computed in every mode, though only ismax uses it.
                        // Because it indexes maxlv at star minus one, maxlv needs at least star
                        // entries.
                        int starlv = HelperUtils.hlpObjectToInt(parteqp_cur.maxlv[CurEquips_[1].star - 1]);
                        if (ismax)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, starlv);
                        }
                        else if (isOrig)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
                        }
                        else
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, CurEquips_[1].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    // Maximum mode evaluates the turret at its configured maxstar; for example,
                    // maxstar 5 means star 5.
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, HelperUtils.hlpObjectToInt(star0mode2.maxstar));
                }
                else if (isOrig)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, 1);
                }
                else
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, CurEquips_[1].star);
                }
                break;
            case "itm_type_pd_turret":
                if (CurEquips_[0].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[0].part.Count; i++)
                    {
                        EquipPartInfo parteqp_cur1 = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[0].part[i].id);
                        int starlv = HelperUtils.hlpObjectToInt(parteqp_cur1.maxlv[CurEquips_[0].star - 1]);
                        if (ismax)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur1, starlv);
                        }
                        else if (isOrig)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur1, 1);
                        }
                        else
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur1, CurEquips_[0].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, HelperUtils.hlpObjectToInt(star0mode1.maxstar));
                }
                else if (isOrig)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, 1);
                }
                else
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, CurEquips_[0].star);
                }
                break;
            // Coating and applique slots are not counted themselves; both chassis and turret are
            // summed.
            case "itm_type_coating":
                if (CurEquips_[0].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[0].part.Count; i++)
                    {
                        EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[0].part[i].id);
                        int starlv = HelperUtils.hlpObjectToInt(parteqp_cur.maxlv[CurEquips_[0].star - 1]);
                        if (ismax)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, starlv);
                        }
                        else if (isOrig)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
                        }
                        else
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, CurEquips_[0].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, HelperUtils.hlpObjectToInt(star0mode1.maxstar));
                }
                else if (isOrig)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, 1);
                }
                else
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, CurEquips_[0].star);
                }

                if (CurEquips_[1].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[1].part.Count; i++)
                    {
                        EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[1].part[i].id);
                        int starlv = HelperUtils.hlpObjectToInt(parteqp_cur.maxlv[CurEquips_[1].star - 1]);
                        if (ismax)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, starlv);
                        }
                        else if (isOrig)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
                        }
                        else
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, CurEquips_[1].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, HelperUtils.hlpObjectToInt(star0mode2.maxstar));
                }
                else if (isOrig)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, 1);
                }
                else
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, CurEquips_[1].star);
                }
                break;
            case "itm_type_applique":
                if (CurEquips_[0].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[0].part.Count; i++)
                    {
                        EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[0].part[i].id);
                        int starlv = HelperUtils.hlpObjectToInt(parteqp_cur.maxlv[CurEquips_[0].star - 1]);
                        if (ismax)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, starlv);
                        }
                        else if (isOrig)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
                        }
                        else
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, CurEquips_[0].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, HelperUtils.hlpObjectToInt(star0mode1.maxstar));
                }
                else if (isOrig)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, 1);
                }
                else
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, CurEquips_[0].star);
                }

                if (CurEquips_[1].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[1].part.Count; i++)
                    {
                        EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[1].part[i].id);
                        int starlv = HelperUtils.hlpObjectToInt(parteqp_cur.maxlv[CurEquips_[1].star - 1]);
                        if (ismax)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, starlv);
                        }
                        else if (isOrig)
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
                        }
                        else
                        {
                            value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, CurEquips_[1].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, HelperUtils.hlpObjectToInt(star0mode2.maxstar));
                }
                else if (isOrig)
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, 1);
                }
                else
                {
                    value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, CurEquips_[1].star);
                }
                break;
            default:
                break;
        }
        return value;
    }

    /// <summary>
    /// 获取当前坦克属性
    /// </summary>
    /// <param name="propertyKey"></param>
    /// <param name="isAll"></param>
    /// <param name="Equiptype">需要获得属性的零件</param>
    /// <returns></returns>
    float getUseEquipProperty(string propertyKey, bool isAll = true, string Equiptype = null)
    {
        float value = 0;
        // With isAll true, sums chassis and turret parts at their levels plus each slot's star
        // value; the coating slot is excluded. With isAll false, only the slot matching Equiptype
        // is summed, and a coating contributes only its parts.
        EquipInfo star0mode1 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[0].equipno) as EquipInfo;//0底盘
        EquipInfo star0mode2 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[1].equipno) as EquipInfo;//1炮塔
        EquipInfo star0mode3 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[2].equipno) as EquipInfo;//2配饰
        if (isAll == false)
        {
            Equip equip = null;
            EquipInfo star0mode = null;
            switch (Equiptype)
            {
                case "itm_type_pd_chassis":
                    equip = CurEquips_[0];
                    star0mode = star0mode1;
                    break;
                case "itm_type_pd_turret":
                    equip = CurEquips_[1];
                    star0mode = star0mode2;
                    break;
                case "itm_type_coating":
                    equip = CurEquips_[2];
                    star0mode = star0mode3;
                    break;
                default:
                    break;
            }
            // A slot with no parts adds only its star value below.
            if (equip.part.Count > 0)
            {
                for (int i = 0; i < equip.part.Count; i++)
                {
                    EquipPartInfo parteqp_cur1 = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip.part[i].id);
                    value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur1, equip.part[i].lv);
                }
            }
            // A coating's own star value is skipped, matching refreshEquip's treatment of
            // coatings.
            if (Equiptype != "itm_type_coating" && Equiptype != "itm_type_applique")
            {
                value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode, equip.star);
            }
            return value;
        }
        else
        {
            if (CurEquips_[0].part.Count > 0)
            {

                for (int i = 0; i < CurEquips_[0].part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[0].part[i].id);
                    value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, CurEquips_[0].part[i].lv);
                }
            }
            value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, CurEquips_[0].star);
            if (CurEquips_[1].part.Count > 0)
            {

                for (int i = 0; i < CurEquips_[1].part.Count; i++)
                {
                    EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[1].part[i].id);
                    value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, CurEquips_[1].part[i].lv);
                }
            }
            value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, CurEquips_[1].star);
        }
        return value;
    }
    /// <summary>
    /// Level-1 total over all three slots, including the coating's parts and its own value, which
    /// getUseEquipProperty leaves out.
    /// </summary>
    private float getUseEquipOrigeProperty(string propertyKey)
    {
        float value = 0;
        EquipInfo star0mode1 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[0].equipno) as EquipInfo;//0底盘
        EquipInfo star0mode2 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[1].equipno) as EquipInfo;//1炮塔
        EquipInfo star0mode3 = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[2].equipno) as EquipInfo;//2配饰
        if (CurEquips_[0].part.Count > 0)
        {

            for (int i = 0; i < CurEquips_[0].part.Count; i++)
            {
                EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[0].part[i].id);
                value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
            }
        }
        value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode1, 1);
        if (CurEquips_[1].part.Count > 0)
        {

            for (int i = 0; i < CurEquips_[1].part.Count; i++)
            {
                EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[1].part[i].id);
                value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
            }
        }
        value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode2, 1);
        if (CurEquips_[2].part.Count > 0)
        {

            for (int i = 0; i < CurEquips_[2].part.Count; i++)
            {
                EquipPartInfo parteqp_cur = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[2].part[i].id);
                value += HelperUtils.hlpGetTankProperty(propertyKey, parteqp_cur, 1);
            }
        }
        value += HelperUtils.hlpGetTankProperty(propertyKey, star0mode3, 1);
        return value;
    }
    #endregion
    public void ScrollRectOnValueChange(Vector2 curpoint)
    {
    }

    /// <summary>
    /// Hides this window while StarUpWindow or LevelUpMaxWindow is open and shows it again when
    /// either closes. Any other window name is ignored.
    /// </summary>
    void _openOtherWindow(string windowName)
    {
        switch (windowName)
        {
            case "StarUpWindow":
                GetComponent<Animator>().Play("WindowHid");
                break;
            case "LevelUpMaxWindow":
                GetComponent<Animator>().Play("WindowHid");
                break;
            default:
                break;
        }
    }
    void _closeOtherWindow(string windowName)
    {
        switch (windowName)
        {
            case "StarUpWindow":
                GetComponent<Animator>().Play("WindowOut");
                break;
            case "LevelUpMaxWindow":
                GetComponent<Animator>().Play("WindowOut");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Toggles by reference identity: because the fields share list objects, the comparison tells
    /// which list is shown. It switches between the 4-key and 9-key lists, flips the arrow, and
    /// rebuilds the rows.
    /// </summary>
    public void Moreproperty()
    {
        if (propertyCurMaps == propertyMaps)
        {
            propertyCurMaps = propertyAllMaps;
            DownIcon.transform.localEulerAngles = new Vector3(180, 0, 0);
        }
        else
        {
            propertyCurMaps = propertyMaps;
            DownIcon.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        refreshEquip();
    }
}

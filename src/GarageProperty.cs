/*
 * Drives one garage stat row: itemRefresh takes a GaragePropertyLineData, sets the label, and
 * fills three stacked bars, all scaled against maxVal. The bars are the original value, the
 * level-max-up value and the new value. Small gains over the original are widened before they are
 * drawn, so a slight change still shows as a clear step. ImpUpdate then writes the value texts and
 * the up or down marker for the change. The objEnable and objDisable overrides reset scale and
 * rotation around the base ObjectCache calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class GarageProperty : ObjectCache, IPanelItem{

    public Image flagUp;
    public Image flagDown;
    public Text playerValue;
    public Text changeValue;
    public Text propertyLabel;
    public Image slider;
    public Image origSlider;
    public Image LvMaxUpSlider;
    public string propertyKey;
    public Text maxPlayervalue;
    /// <summary>
    /// Smallest share of a gap that a gain is drawn with: a gain under 20% of its gap is widened to
    /// exactly 20%.
    /// </summary>
    private float Randomlong = 0.2f;
    void Start() {

    }
    void Update() {

    }

    public override void objEnable() {
        base.objEnable();
        // The scale is reset on each enable so a reused row does not keep a scale left over from
        // earlier use.
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot = null) {
        base.objDisable(poolroot);

        // The rotation is cleared as the row is disabled, so its next use starts unrotated.
        mTrans.localEulerAngles = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// The value must be a GaragePropertyLineData, or the cast throws. Example with original 100,
    /// max 200, LvMaxUp 105, new 102: the gain 5/100 = 0.05 is under 0.2, so LvMaxAmount becomes
    /// 100 + 0.2*100 = 120. The gain 2/20 = 0.1 is under 0.2, so newAmount becomes 100 + 0.2*20 =
    /// 104. The fills are then 0.6, 0.52 and 0.5.
    /// </summary>
    public void itemRefresh(System.Object value) {
        GaragePropertyLineData data = (GaragePropertyLineData)value;
        propertyLabel.text = HelperUtils.hlpGetTankPropertyName(data.propertyKey);
        string curunit = HelperUtils.hlpGetTankPropertyUnit(data.propertyKey);
        // If any of these three is zero, only the main slider is cleared; the other two bars keep
        // their previous fill.
        if (data.newVal != 0 && data.maxVal != 0 && data.LvMaxUpVal != 0) {
            float maxAmount = 0;
            float LvMaxAmount = 0;
            float newAmount = 0;
            float playAmount = 0;

            if ((data.LvMaxUpVal - data.originalVal) > 0 &&
                (data.LvMaxUpVal - data.originalVal) / (data.maxVal - data.originalVal) < Randomlong)
            {
                LvMaxAmount = data.originalVal + Randomlong * (data.maxVal - data.originalVal);
            }
            else
            {
                LvMaxAmount = data.LvMaxUpVal;
            }

            // The new value is measured against the widened LvMaxAmount, not the raw LvMaxUpVal,
            // so both bars use the same scale.
            if ((data.newVal - data.originalVal) > 0 &&
              (data.newVal - data.originalVal) / (LvMaxAmount - data.originalVal) < Randomlong)
            {
                newAmount = data.originalVal + Randomlong * (LvMaxAmount - data.originalVal);
            }
            else
            {
                newAmount = data.newVal;
            }

            maxAmount = data.maxVal;
            playAmount = data.originalVal;
            LvMaxUpSlider.fillAmount = 1f * LvMaxAmount / maxAmount;
            slider.fillAmount = 1f * newAmount / maxAmount;
            origSlider.fillAmount = 1f * playAmount / maxAmount;

        }
        else {
            slider.fillAmount = 0;
        }
        // The level-max-up value, not maxVal, is passed as the shown maximum.
        ImpUpdate(data.newVal, curunit, data.changeVal, data.LvMaxUpVal);
    }
    /// <summary>
    /// Absolute values are shown, with up to two decimals, and the unit is added only when one
    /// exists. The sign of changeVal picks which flag is shown and the text color; a zero change
    /// leaves both flags off and the text empty.
    /// </summary>
    public void ImpUpdate(float playerVal, string curunit, float changeVal, float maxVal) {
        string format = "{0:0.##}";
        string maxformat = "/{0:0.##}";
        if (!string.IsNullOrEmpty(curunit)) {
            format = "{0:0.##} {1}";
            maxformat = "/{0:0.##} {1}";
        }

        playerValue.text = string.Format(format, HelperUtils.NumberReset(Mathf.Abs(playerVal)), curunit);
        // This label is optional on the prefab, so it is only written when assigned.
        if (maxPlayervalue != null) {
            maxPlayervalue.text = string.Format(maxformat, HelperUtils.NumberReset(Mathf.Abs(maxVal)), curunit);
        }
        flagUp.gameObject.SetActive(changeVal > 0);
        flagDown.gameObject.SetActive(changeVal < 0);
        if (changeVal == 0) {
            changeValue.text = string.Empty;
        }
        else if (changeVal < 0) {
            changeValue.text = string.Format("{0:0.##}", HelperUtils.NumberReset(Mathf.Abs(changeVal)));
            changeValue.color = new Color32(232, 56, 8, 255);
        }
        else {
            changeValue.text = string.Format("{0:0.##}", HelperUtils.NumberReset(Mathf.Abs(changeVal)));
            changeValue.color = new Color(0, 175.0f / 255.0f, 70.0f / 255.0f, 1);
        }
    }
}

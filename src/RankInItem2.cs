/*
 * A pooled rank row showing a country or legion icon, a name and a whole-number score.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class RankInItem2 : ObjectCache {

    public Image RankInCountryImg;
    public Text RankInNameTx;
    public Text RankInScoreTx;

    private string[] objName;
    private Rank rankData_;
    private int idx;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objInit(string key)
    {
        base.objInit(key);
        objEnable();
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(string country,string name,string value)
    {
        // A first character that is not a digit is taken as a flag code. Digits name a legion
        // icon, with "0" shown as icon "1". An empty string makes Char.IsDigit throw.
        if(!System.Char.IsDigit(country,0))
        {
            TankUtils.tkuLoadFlag(country, delegate(Sprite gen1) {
                // Checking this == null catches a row destroyed before the flag loads.
                if (this == null || RankInCountryImg == null)
                {
                    return;
                }
                RankInCountryImg.sprite = gen1;
                RankInCountryImg.enabled = true;
            });
        }
        else
        {
            if (country == "0")
            {
                country = 1.ToString();
            }
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", country.ToString(), (Sprite arg1) => {
                if (RankInCountryImg != null)
                {
                    RankInCountryImg.sprite = arg1;
                    RankInCountryImg.enabled = true;
                }
            });
        }
        RankInNameTx.text = name;
        // Only the part before the first dot is kept, so "1234.56" shows as 1234.
        RankInScoreTx.text = HelperUtils.hlpObjectToInt((value.Split('.'))[0]).ToString();
    }
}

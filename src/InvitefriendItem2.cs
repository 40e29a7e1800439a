/*
 * A simpler pooled friend row with a portrait, a name and a level. Its invite button looks up the
 * user's social id in SocialManager's map.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InvitefriendItem2 : ObjectCache, IPanelItem
{
    public PortraitIcon icon;
    public Text name;
    public Image lv;
    private string[] objName;
    SocialUserData sudData_;
    public override void objInit(string key)
    {
        base.objInit(key);
        // objEnable is called from init so the first use is set up like a reused one.
        objEnable();
    }
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot = null)
    {
        base.objDisable(poolroot);
    }
    public void itemRefresh(System.Object datas)
    {

    }
    public void InviteButton()
    {
        HelperUtils.hlpPlyButtonSound();

        string UID = null;
        // The lookup runs only when the map has entries and contains this user's id as a string.
        if(SocialManager.instance.gameIdToSocialUIDMap.Count > 0 && SocialManager.instance.gameIdToSocialUIDMap.ContainsKey(sudData_.user.id.ToString()))
        {
             UID = SocialManager.instance.gameIdToSocialUIDMap[sudData_.user.id.ToString()];
        }
    }
}

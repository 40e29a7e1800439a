/*
 * Pooled friend row that changes its status icon to offline, online or in battle when friend
 * online and in-room events arrive for its user. Event listeners are added on enable and removed
 * on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InvitefriendItem : ObjectCache, IPanelItem
{
    public PortraitIcon icon;
    public Text name;
    public Image lv;
    public Image flag;
    public Text score;
    public Image lightBg;
    public Image notice;
    public Sprite offline;
    public Sprite online;
    public Sprite battle;
    private string[] objName;
    SocialUserData sudData_;
    public override void objInit(string key)
    {
        base.objInit(key);
        objEnable();
    }
    public override void objEnable()
    {
        base.objEnable();
        // Both overloads of playerStateReflesh are registered. The two-argument one matches the
        // online event's signature and the three-argument one matches the in-room event's.
        Messenger.AddListener<long, bool>(GameEvents.EVT_FRIEND_ONLINE.ToString(), playerStateReflesh);
        Messenger.AddListener<long, bool, bool>(GameEvents.EVT_FRIEND_INROOM.ToString(),playerStateReflesh);
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot = null)
    {
        base.objDisable(poolroot);
        // The listeners are removed on disable, so a pooled row stops reacting while it is
        // inactive.
        Messenger.RemoveListener<long, bool>(GameEvents.EVT_FRIEND_ONLINE.ToString(), playerStateReflesh);
        Messenger.RemoveListener<long, bool, bool>(GameEvents.EVT_FRIEND_INROOM.ToString(), playerStateReflesh);
    }
    public void itemRefresh(System.Object datas)
    {

    }
    public void InviteButton() {
        HelperUtils.hlpPlyButtonSound();
        string UID =null;
        if (SocialManager.instance.gameIdToSocialUIDMap.Count >0 && SocialManager.instance.gameIdToSocialUIDMap.ContainsKey(sudData_.user.id.ToString())) {
             // The lookup is skipped when this id is not in the map, even when the map is not empty.
             UID = SocialManager.instance.gameIdToSocialUIDMap[sudData_.user.id.ToString()];
        }
    }

    /// <summary>
    /// Forwards online events with isbattle set to false, so an online event shows the online icon.
    /// </summary>
    public void playerStateReflesh(long userId, bool userOnline) { playerStateReflesh(userId, userOnline, false); }

    /// <summary>
    /// Events for other users are ignored. The battle icon needs userOnline as well, so (id, false,
    /// true) still shows offline.
    /// </summary>
    public void playerStateReflesh(long userId,bool userOnline=false, bool isbattle=false) {
        if (sudData_.user.id == userId)
        {
            notice.sprite = offline;
            if (userOnline) {
                notice.sprite = online;
                if (isbattle) {
                    notice.sprite = battle;
                }
            }
        }
    }
}

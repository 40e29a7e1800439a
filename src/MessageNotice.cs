// The game's MessageNotice class, written from its callers (GaragePanel, UITop, BattlePVPPanel, RoomCaster, LuaHelper).
using UnityEngine;

/// <summary>
/// Holder of the cost notice prefab that the top bar and the garage pop over a currency when it changes,
/// and of isOpen, the flag the battle sets while it runs (BattlePVPPanel on entry, RoomCaster at the
/// result, Lua through LuaHelper). One lives for the whole game; it is made on first use if the scene
/// has none. Without a prefab set on it, the cost notice is the UI panel prefab "CostNotice".
/// </summary>
public class MessageNotice : MonoBehaviour
{
    private static MessageNotice instance_;

    public GameObject CostNotice;

    [HideInInspector]
    public bool isOpen = false;

    public static MessageNotice instance
    {
        get
        {
            if (instance_ == null)
            {
                GameObject go = new GameObject("MessageNotice");
                DontDestroyOnLoad(go);
                instance_ = go.AddComponent<MessageNotice>();
            }
            return instance_;
        }
    }

    void Awake()
    {
        if (instance_ == null)
        {
            instance_ = this;
        }
        if (CostNotice == null)
        {
            ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetUIPanelPath("CostNotice"), delegate (string bundleName, Object prefabObj)
            {
                CostNotice = prefabObj as GameObject;
            });
        }
    }
}

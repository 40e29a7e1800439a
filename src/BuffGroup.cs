/*
 * Keeps one pooled BuffSlot per buff id for the single tank whose id is receiveTrankId, driven by
 * Messenger events. An add event refreshes the cooldown of an existing slot, or takes a new slot
 * from ObjectCachePool and parents it under this transform. Remove events, a slot's own finish
 * callback and the tank's battle-leave event return slots to the pool. Awake subscribes and
 * OnDestroy unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffGroup : MonoBehaviour
{
    public long receiveTrankId = 0;
    public GameObject buffSlotPrefab = null;

    private Dictionary<string, BuffSlot> buffMaps_ = new Dictionary<string, BuffSlot>();
    private Transform mTrans_ = null;

    private void Awake()
    {
        mTrans_ = this.transform;
        Messenger.AddListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), msgBuffAdd);
        Messenger.AddListener<long>(GameEvents.EVT_BATTLE_LEAVE.ToString(),msgTankLeave);
        Messenger.AddListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(), msgBuffRemove);

        // Creates one slot with no parent and returns it straight to the pool before any buff
        // arrives.
        var buffSlotPoolItem = ObjectCachePool.instance.ocpNew<BuffSlot>(buffSlotPrefab.name, buffSlotPrefab, null, Vector3.zero);
        ObjectCachePool.instance.Store(buffSlotPoolItem, false);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<BuffData,bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), msgBuffAdd);
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_LEAVE.ToString(), msgTankLeave);
        Messenger.RemoveListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(), msgBuffRemove);
    }

    public void bufClean()
    {
        // The slots are copied out before storing them, so the dictionary is not read while they
        // are pooled; it is cleared afterwards.
        BuffSlot[] _datas = new BuffSlot[buffMaps_.Count];
        buffMaps_.Values.CopyTo(_datas, 0);
        for (int i = 0; i < _datas.Length; ++i)
        {
            ObjectCachePool.instance.Store(_datas[i],false);
        }
        buffMaps_.Clear();
    }

    public void msgBuffAdd(BuffData buff, bool showMsg)
    {
        // Buffs from other tanks, ids with the filtered prefixes and buffs with no icon are all
        // dropped without creating a slot.
        if (buff.tankid != receiveTrankId)
        {
            return;
        }
        //1、过滤无需显示的buff
        if(buff.buffid.Contains("driver_")||buff.buffid.Contains("accessory_"))
        {
            return;
        }
        string iconStr = DataAccessor.instance.bufGetData().buffGetIcon(buff.buffid);
        if (string.IsNullOrEmpty(iconStr))
        {
            return;
        }
        
        BuffSlot _preBuffSlot = null;
        // A repeated id only updates the existing slot's cooldown, so each id has at most one
        // slot.
        if (buffMaps_.TryGetValue(buff.buffid, out _preBuffSlot))
        {
            _preBuffSlot.bufCDUpdate(buff);
            return;
        }

        _preBuffSlot = ObjectCachePool.instance.ocpNew<BuffSlot>(buffSlotPrefab.name, buffSlotPrefab, mTrans_, Vector3.zero);
        // The entry is added before bufRefresh. A buff with no remaining time can fire its finish
        // callback during that call, and msgBuffRemove needs the entry there to pool the slot.
        buffMaps_[buff.buffid] = _preBuffSlot;
        
        _preBuffSlot.bufRefresh(buff, cbBuffFinished);
    }

    private void cbBuffFinished(string buffId)
    {
        // The callback carries only the buff id, so this group's own tank id is passed for the
        // tank check.
        msgBuffRemove(receiveTrankId,buffId);
    }

    public void msgBuffRemove(long tankId, string buffId)
    {
        if (tankId != receiveTrankId)
        {
            return;
        }

        BuffSlot _preBuffSlot = null;
        if (buffMaps_.TryGetValue(buffId, out _preBuffSlot))
        {
            buffMaps_.Remove(buffId);
            ObjectCachePool.instance.Store(_preBuffSlot,false);
        }
    }

    public void msgTankLeave(long tankId)
    {
        if (tankId != receiveTrankId)
        {
            return;
        }

        bufClean();
    }

}

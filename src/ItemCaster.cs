/*
 * Keeps the player's item inventory and the list of items chosen to carry into battle, and
 * exchanges item purchase, prize and limited-buy messages with the server. The carried list is
 * restored at login from PlayerPrefs, or from a string passed in, as "userId_json". It is then
 * checked against the inventory, and itmSetFightItem rewrites it after every change. itmUpdate
 * merges server item lists into items_ by itemno and broadcasts consume, auto-buy and update
 * events. Buy requests store a BuyItemInfo under their request seq in a static dictionary, so the
 * static response handlers can report purchase statistics before applying the response's change
 * block to the Player handlers.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SimpleJson;
using UnityEngine;
using LuaFramework;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 道具补给
/// </summary>
public class ItemCaster : ICaster
{
    /// <summary>
    /// PlayerPrefs key for the carried list; itmSetFightItem stores the value as "&lt;user
    /// id&gt;_&lt;JSON array of TakenItem&gt;", the form itmParserTakeItemConfig splits.
    /// </summary>
    private const string CONF_FIGHT_ITEMS_KEY = "conf_fight_items_key";
    private const string newTakenItemVersion = "2";
    private const string TAKEN_COMMON_KEY = "common_item";
    private const string TAKEN_WEAPON_KEY = "weapon_item";
    /// <summary>
    /// Inventory; the first non-empty update is adopted as this list itself, later updates are
    /// merged into it by itemno.
    /// </summary>
    private List<Item> items_ = new List<Item>();
    /// <summary>
    /// Carried items by shop number in the order added; isWeapon marks a SUPERWEAPON entry, and
    /// itmSetFightItem lets at most one weapon stay.
    /// </summary>
    private List<TakenItem> fightShops = new List<TakenItem>();
    /// <summary>
    /// Item totals captured at battle entry for carried items, keyed by itemno; cleared at login,
    /// logout and battle leave.
    /// </summary>
    private Dictionary<string, int> itemNumInBattle = new Dictionary<string, int>();
    private static Callback uk;

    /// <summary>
    /// One carried entry; the parser reads the JSON keys isWeapon, shopno and idx, and
    /// itmSetFightItem leaves idx at 0.
    /// </summary>
    public struct TakenItem
    {
        public bool isWeapon;
        public int idx;
        public string shopno;
    }

    /// <summary>
    /// Scratch list for itmChkFightItems, so entries are not removed from fightShops while it is
    /// being looped over; emptied after each use.
    /// </summary>
    private List<string> tmpRemoveKeys = new List<string>();
    /// <summary>
    /// 抽奖后,奖励的显示情况
    /// </summary>
    public List<string> Prizerewards = new List<string>();

    private void itmDebug()
    {
    }

    /// <summary>
    /// 加载物品调试数据
    /// </summary>
    public void itmLoginDebug()
    {
        // An empty list makes itmUpdate return at once, so items_ is untouched and itmDebug runs
        // only when no inventory is loaded yet.
        itmUpdate(new List<Item>());
        if (items_.Count == 0)
        {
            itmDebug();
        }
    }

    /// <summary>
    /// Purchase details kept from request to response so StatisticsManager.OnPurchase can be called
    /// once the server confirms.
    /// </summary>
    public struct BuyItemInfo {
        public string shopno;
        public int buyCount;
        public int price;
        public bool isDD;
    }

    /// <summary>
    /// Pending purchases keyed by request seq; Dictionary.Add throws if a seq is already present,
    /// and sevBuyItemResponse removes its entry after a successful reply.
    /// </summary>
    private static Dictionary<int, BuyItemInfo> buyItemInfo = new Dictionary<int, BuyItemInfo>();

    /// <summary>
    /// Appends to result and never clears it on success; an empty or null string leaves result
    /// unchanged. isTmpFocus skips the user id check and the tutorial weapon reset.
    /// </summary>
    public void itmParserTakeItemConfig(string fightItemsStr, List<TakenItem> result, bool isTmpFocus = false)
    {
        if (!string.IsNullOrEmpty(fightItemsStr))
        {
            string[] takenItemStr = fightItemsStr.Split('_');
            // The part before the first '_' must be the current user id, e.g. "1001_[...]" parses
            // only for user 1001; a list saved under another account empties result instead.
            if (takenItemStr[0] == Player.instance.user.id.ToString() || isTmpFocus)
            {
                if (!string.IsNullOrEmpty(takenItemStr[1]))
                {
                    var takenItemList = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(takenItemStr[1]);
                    bool hasWeapon = false;
                    for(int i = 0; i < takenItemList.Count; i++)
                    {
                        var item = (JsonObject)takenItemList[i];
                        TakenItem takenItem = new TakenItem();
                        // Matched as text containing "true", so both a JSON boolean and a "True"
                        // string count as a weapon.
                        takenItem.isWeapon = item["isWeapon"].ToString().ToLower().Contains("true");
                        takenItem.shopno = item["shopno"].ToString();
                        takenItem.idx = HelperUtils.hlpObjectToInt(item["idx"]);

                        result.Add(takenItem);
                        hasWeapon |= takenItem.isWeapon;
                    }
                    if (!isTmpFocus)
                    {
                        // When the restored list carries no weapon, the pending weapon shop number
                        // in SettingUtil is reset to empty.
                        if (!hasWeapon && !String.IsNullOrEmpty(SettingUtil.curShowSWeaponShopno))//新手引导带武器
                        {
                            SettingUtil.curShowSWeaponShopno = string.Empty;
                        }
                    }
                }
            }
            else
            {
                result.Clear();
            }
        }
    }

    /// <summary>
    /// 登入
    /// </summary>
    public void gameLogin(object items, object dataExt = null)
    {
        // Drops any battle snapshot left from a previous session.
        itemNumInBattle.Clear();
        // dataExt must be null or a string; any other type makes this cast throw.
        string tmpFightItemsStr = (string)dataExt;
        // A non-empty dataExt wins; otherwise the list saved in PlayerPrefs is used, or empty when
        // none exists.
        string fightItems = string.IsNullOrEmpty(tmpFightItemsStr) ? PlayerPrefs.GetString(CONF_FIGHT_ITEMS_KEY, string.Empty) : tmpFightItemsStr;

        //自动带上上一次保存在本地的带上的道具
        itmParserTakeItemConfig(fightItems, fightShops, !string.IsNullOrEmpty(tmpFightItemsStr));
        // items must be a List<Item>; the inventory is filled before itmChkFightItems so its
        // totals are current.
        itmUpdate((List<Item>)items);//要先更新道具再带上道具

        // Only a list restored from PlayerPrefs is checked; a list passed through dataExt is kept
        // as given.
        if (string.IsNullOrEmpty(tmpFightItemsStr))
        {
            itmChkFightItems();//尝试验证带上的道具是否存在
        }

        // 加载超级武器后自动带上
        string curSuperEquip = Player.instance.eqcHandle.eqcGetCurSuperEquip();
        if (!string.IsNullOrEmpty(curSuperEquip))
        {
            ShopItemInfo[] arr = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("SUPERWEAPON");
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].itemNo == curSuperEquip)
                {
                    itmSetFightItem(arr[i].shopno, true);
                    break;
                }
            }
        }
    }

    public void gameLogout()
    {
        // The Lua side is told first, then all local state is cleared.
        LuaFramework.Util.CallMethodP("ItemCaster.ItemLogout", null, null, null, null, null, null);

        if (items_ != null)
        {
            items_.Clear();
        }
        fightShops.Clear();
        itemNumInBattle.Clear();
    }

    /// <summary>
    /// With nothing carried, no snapshot is taken and itmBattleGetItemCount returns 0 for every
    /// item.
    /// </summary>
    public void itmBattleEnter()
    {
        if (fightShops.Count == 0)
        {
            return;
        }
        List<string> itemNos = new List<string>();
        for (int i = 0; i < fightShops.Count; i++)
        {
            // Carried shop numbers are mapped to item numbers, since the snapshot and inventory
            // are keyed by itemno.
            itemNos.Add(DataAccessor.instance.shopGetData().datGetItemno(fightShops[i].shopno));
        }
        for (int i = 0; i < items_.Count; i++)
        {
            if (itemNos.Contains(items_[i].itemno))
            {
                // Only carried items present in the inventory get a snapshot entry.
                itemNumInBattle[items_[i].itemno] = items_[i].total;
            }
        }
    }

    public void itmBattleOutLeave()
    {
        itemNumInBattle.Clear();
    }

    /// <summary>
    /// Returns 0 for an item that has no snapshot or is no longer in the inventory.
    /// </summary>
    public int itmBattleGetItemCount(string itemno)
    {
        var item = itmGetItem(itemno);
        int number;
        if (itemNumInBattle.TryGetValue(itemno, out number))
        {
            int MAX_ITEM_COUNT = 999;
            if (item != null)
            {
                // Caps use at 999 per battle: snapshot minus current total is the amount already
                // used. E.g. snapshot 10, total 7 gives min(7, 996) = 7; snapshot 1500, total 600
                // gives min(600, 99) = 99.
                return Mathf.Min(item.total, Mathf.Max(0, MAX_ITEM_COUNT - (number - item.total)));
            }
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// 是否携带道具
    /// </summary>
    public bool itmIsTokenFightItem(string shopno)
    {
        // Linear search by shop number over the carried list.
        bool option = false;
        for (int i = 0; i < fightShops.Count; i++)
        {
            if (fightShops[i].shopno == shopno)
            {
                option = true;
                break;
            }
        }
        return option;
    }

    /// <summary>
    /// Returns the last weapon entry's shop number, or an empty string when no weapon is carried.
    /// </summary>
    public string itmTokenWeaponFightItem()
    {
        var shopno = string.Empty;
        for (int i = 0; i < fightShops.Count; i++)
        {
            if (fightShops[i].isWeapon)
            {
                shopno = fightShops[i].shopno;
            }
        }
        return shopno;
    }

    public string[] itmGetFightItems()
    {
        // Shop numbers in carried order, weapons included.
        List<String> shopList = new List<String>();
        for (int i = 0; i < fightShops.Count; i++)
        {
            shopList.Add(fightShops[i].shopno);
        }
        return shopList.ToArray();
    }

    public string[] itmGetFightItemForServer()
    {
        // Weapons are left out and the rest are sent as item numbers, not shop numbers.
        List<String> itemNoList = new List<String>();
        for (int i = 0; i < fightShops.Count; i++)
        {
            if (fightShops[i].isWeapon)
            {
                continue;
            }
            itemNoList.Add(DataAccessor.instance.shopGetData().datGetItemno(fightShops[i].shopno));
        }
        return itemNoList.ToArray();
    }

    /// <summary>
    /// 是否能带上道具
    /// </summary>
    public bool itmIsFightItemTypeMax(bool isWeaponItem)
    {
        // Counts carried entries of the same kind, weapon or not, against the configured limit for
        // that kind; true means no room left.
        int currentCount = 0;
        for (int i = 0; i < fightShops.Count; i++)
        {
            if (fightShops[i].isWeapon == isWeaponItem)
            {
                currentCount++;
            }
        }
        var total = DataAccessor.instance.configGetData().dtcGetFightItemTypeCount(isWeaponItem);
        return currentCount >= total;
    }

    /// <summary>
    /// 检查带上的道具是否存在并更新物品数据,数量为0的道具去下
    /// </summary>
    public void itmChkFightItems()
    {
        // An entry is removed when its shop number maps to no itemno, when a normal item is
        // missing or its total is 0 or less, or when a weapon has expired.
        for (int i = 0; i < fightShops.Count; i++)
        {
            var itemno = DataAccessor.instance.shopGetData().datGetItemno(fightShops[i].shopno);//根据shopno找到itemno
            if (string.IsNullOrEmpty(itemno))//找不到itemno的道具去下
            {
                tmpRemoveKeys.Add(fightShops[i].shopno);
                continue;
            }
            if (!fightShops[i].isWeapon)
            {
                Item item = itmGetItem(itemno);
                if (item == null || item.total <= 0)//道具如出现使用完,则自动取下道具
                {
                    tmpRemoveKeys.Add(fightShops[i].shopno);
                }
            }
            else
            {
                // lefttime is compared in seconds against server time in milliseconds divided by
                // 1000; e.g. lefttime 1000 at server time 1000500 gives 0 and the weapon is taken
                // off. While TurManger.instance.isTuring is set, no weapon is removed for expiry.
                Equip equip = Player.instance.eqcHandle.eqcGetEquip(itemno);
                //武器过期时间为-1表示无限
                if (equip != null && equip.lefttime != -1 && !TurManger.instance.isTuring
                    && equip.lefttime - Player.instance.plyGetCurSeverTime() / 1000 <= 0)
                {
                    tmpRemoveKeys.Add(fightShops[i].shopno);
                }
            }
        }
        // Each removal goes through itmSetFightItem, so the saved list is rewritten and the update
        // event fires once per removed entry.
        if (tmpRemoveKeys.Count > 0)
        {
            for (int i = 0; i < tmpRemoveKeys.Count; i++)
            {
                itmSetFightItem(tmpRemoveKeys[i], false);
            }
            tmpRemoveKeys.Clear();
        }
    }

    public bool itmCanTakeFightItem(string shopno)
    {
        // The kind is decided by the SUPERWEAPON shop type, so a shop number only counts against
        // the limit of its own kind.
        var isSpWeapon = DataAccessor.instance.shopGetData().datIsShopTypes(shopno, "SUPERWEAPON");
        return !itmIsTokenFightItem(shopno) && !itmIsFightItemTypeMax(isSpWeapon);
    }

    /// <summary>
    /// 设置道具是否携带
    /// </summary>
    public void itmSetFightItem(string shopno, bool isPush = true)
    {
        // changed decides whether the list is saved and the event sent, so a call that alters
        // nothing writes nothing.
        bool changed = false;
        var isSpWeapon = DataAccessor.instance.shopGetData().datIsShopTypes(shopno, "SUPERWEAPON");
        if (isPush)
        {
            bool canTaken = true;
            // A super weapon skips the limit check: the first carried weapon is replaced, or, if
            // it is this same shop number, nothing is added.
            if (isSpWeapon)
            {
                for (int i = 0; i < fightShops.Count; i++)
                {
                    if (fightShops[i].isWeapon)
                    {
                        if (shopno != fightShops[i].shopno)
                        {
                            fightShops.RemoveAt(i);
                            changed = true;
                        }
                        else 
                        {
                            canTaken = false;
                            changed = false;
                        }
                        break;
                    }
                }
            }
            else
            {
                // Normal items are refused when already carried or when their kind is at its
                // limit.
                canTaken = itmCanTakeFightItem(shopno);
            }

            // Also true for a weapon when no weapon was carried before.
            if (canTaken)
            {
                TakenItem item = new TakenItem();
                item.shopno = shopno;
                item.isWeapon = isSpWeapon;
                fightShops.Add(item);
                changed = true;
            }
        }
        else
        {
            // Removes only the first entry with this shop number; an absent shop number changes
            // nothing.
            for (int i = 0; i < fightShops.Count; i++)
            {
                if (fightShops[i].shopno == shopno)
                {
                    fightShops.RemoveAt(i);
                    changed = true;
                    break;
                }
            }
        }

        if (changed)
        {
            // The whole list is saved under the current user id, so the next login only restores
            // it for the same account.
            string fightItemsStr = SimpleJson.SimpleJson.SerializeObject(fightShops);
            Debug.Log(fightItemsStr);
            PlayerPrefs.SetString(CONF_FIGHT_ITEMS_KEY, string.Format("{0}_{1}", Player.instance.user.id, fightItemsStr));
            Messenger.Broadcast(GameEvents.EVT_SET_FIGHT_ITEM_UPDATE.ToString());
        }
    }

    /// <summary>
    /// 物品更新
    /// </summary>
    public void itmUpdate(List<Item> items)
    {
        // A null or empty update returns early, so EVT_ITM_UPDATE and the Lua hook do not fire.
        if (items == null || items.Count == 0)
        {
            return;
        }
        // The Lua side gets the raw server list before it is merged.
        LuaFramework.Util.CallMethodP("ItemCaster.ItemUpdate", items, null, null, null, null, null);
        // First load: the incoming list becomes the inventory itself, zero totals included, and
        // each item fires an auto-buy event.
        if (items_ == null || items_.Count == 0)
        {
            items_ = items;
            for (int i = 0; i < items.Count; ++i)
            {
                Messenger.Broadcast<string>(GameEvents.EVT_ITM_AUTO_BUY.ToString(), items[i].itemno);
            }
        }
        else
        {
            bool haveValue = false;
            for (int i = 0; i < items.Count; ++i)
            {
                haveValue = false;
                // Looks up the existing entry by itemno; the incoming item then replaces it, or
                // removes it when its total is 0.
                for (int j = items_.Count - 1; j >= 0; --j)
                {
                    if(items_[j].itemno == items[i].itemno)
                    {
                        // dif is old total minus new total; e.g. old 5, new 2 gives dif 3, which
                        // is reported as 3 used.
                        int dif = items_[j].total - items[i].total;
                        if (items[i].total == 0)
                        {
                            items_.Remove(items_[j]);
                        }
                        else
                        {
                            items_[j] = items[i];
                        }
                        
                        // A drop is reported as use, and equipment types skip the consume event
                        // but still go to StatisticsManager.OnUse; a rise or equal total fires the
                        // auto-buy event instead.
                        if (dif > 0)
                        {
                            if (!ClientConfig.ITM_TYPE_EQUIPS.Contains(HelperUtils.hlpGetItemType(items[i].itemno)))
                            {
                                Messenger.Broadcast<string, int>(GameEvents.EVT_ITM_CONSUME_ITEM.ToString(), items[i].itemno, dif);
                            }
                            StatisticsManager.OnUse(items[i].itemno, dif);
                        }
                        else
                        {
                            // add
                            Messenger.Broadcast<string>(GameEvents.EVT_ITM_AUTO_BUY.ToString(), items[i].itemno);
                        }
                        haveValue = true;
                        break;
                    }
                }
                // An itemno not yet in the inventory is appended, even with a total of 0.
                if (!haveValue)
                {
                    items_.Add(items[i]);
                    Messenger.Broadcast<string>(GameEvents.EVT_ITM_AUTO_BUY.ToString(), items[i].itemno);
                }
            }
        }
        // One update event after the whole list is merged.
        Messenger.Broadcast(GameEvents.EVT_ITM_UPDATE.ToString());
    }

    /// <summary>
    /// 获取所有物品
    /// </summary>
    public Item[] itmGetItems()
    {
        // Returns a new array, so callers cannot change the inventory list through it.
        return items_.ToArray();
    }

    /// <summary>
    /// 获取指定物品
    /// </summary>
    public Item itmGetItem(string itemno)
    {
        // First entry with this itemno, which may have a total of 0 when it came from the first
        // load or was newly added.
        for (int i = 0; i < items_.Count; ++i)
        {
            if (items_[i].itemno == itemno)
            {
                return items_[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as itmGetItem but passes over entries whose total is 0.
    /// </summary>
    public Item itmGetItemNonzero(string itemno)
    {
        for (int i = 0; i < items_.Count; ++i)
        {
            if (items_[i].itemno == itemno && items_[i].total != 0)
            {
                return items_[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取指定物品
    /// </summary>
    public Item itmGetItemById(string itemId)
    {
        // Matches the per-entry id rather than the itemno.
        for (int i = 0; i < items_.Count; ++i)
        {
            if (items_[i].id == itemId)
            {
                return items_[i];
            }
        }
        return null;
    }
    public List<string> itmGetPrize() { return Prizerewards; }
    /// <summary>
    /// Clears the list in place, so any caller still holding it from itmGetPrize sees it emptied.
    /// </summary>
    public void itmGetPrizeClear()
    {
        Prizerewards.Clear();
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    public void sevBuyItemRequest(string shopno, int number,int unitPrice,bool isDD = false)
    {
        Logger.Log("<---sevBuyItemRequest", "white");
        BuyItemRequest serverData = new BuyItemRequest();
        serverData.requestBase = new RequestBase();
        serverData.requestBase.act = Commands.BUY_ITEM;
        // The seq taken here is the key the response uses to find the stored BuyItemInfo.
        serverData.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        serverData.@params = new BuyItemRequest.Params();
        serverData.@params.productid = shopno;
        serverData.@params.num = number;

        BuyItemInfo buyInfo = new BuyItemInfo();
        buyInfo.shopno = shopno;
        buyInfo.buyCount = number;
        buyInfo.price = unitPrice;
        buyInfo.isDD = isDD;
        // Stored before sending so the reply cannot arrive before its entry exists; unitPrice goes
        // only to statistics, not to the server.
        buyItemInfo.Add(serverData.requestBase.seq, buyInfo);

        GameNet.instance.SvcNetSend(Commands.BUY_ITEM, serverData);
    }

    /// <summary>
    /// 购买物品返回
    /// </summary>
    public static void sevBuyItemResponse(byte[] datas)
    {
        Logger.Log("--->sevBuyItemResponse", "white");
        BuyItemResponse serverData = null;
        ProtocolSerializer z = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            // The using block disposes the stream after the reply has been fully handled.
            serverData = z.Deserialize(ms, null, typeof(BuyItemResponse)) as BuyItemResponse;
            // Server time in the reply is passed on before the result code is checked.
            NetResponseBase.nrbResponseBase(serverData.responseBase.time);
            // Code 1 is success; any other code goes to hlpResponseError and changes no state.
            if (serverData.responseBase.code == 1)
            {
                BuyItemInfo buyInfo;
                if (buyItemInfo.TryGetValue(serverData.responseBase.seq, out buyInfo))
                {
                    // Statistics are reported once and the seq entry is dropped.
                    StatisticsManager.OnPurchase(buyInfo.shopno, buyInfo.buyCount, buyInfo.price, buyInfo.isDD);
                    buyItemInfo.Remove(serverData.responseBase.seq);
                }

                if (serverData.responseBase.change != null)
                {
                    if (serverData.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(serverData.responseBase.change.active);
                    }
                    // While FormTeamWindow is on top, nrbGetItems is skipped; otherwise it gets
                    // the change block and a callback that broadcasts a close for SignInDayWindow.
                    if (UIManager.UIMGetCurrentTopUI() != null && UIManager.UIMGetCurrentTopUI().name == "FormTeamWindow")
                    {
                    }
                    else
                    {
                        NetResponseBase.nrbGetItems(serverData.responseBase.change, ()=>{
                            Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "SignInDayWindow");
                        });
                    }
                    // Each part of the change block is applied only when present.
                    if (serverData.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(serverData.responseBase.change.item);
                    }
                    if (serverData.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(serverData.responseBase.change.user);
                    }
                    if (serverData.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(serverData.responseBase.change.equip);
                    }
                    if (serverData.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(serverData.responseBase.change.skin);
                    }
                    if (serverData.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(serverData.responseBase.change.accessory);
                    }
                    if (serverData.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(serverData.responseBase.change.driver);
                    }
                    if (serverData.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(serverData.responseBase.change.quest);
                    }
                }
                // The success message is shown whether or not a change block came back.
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format("{0}", Localization.Get("ui_shop_successbuy_add1")));
            }
            else
            {
                HelperUtils.hlpResponseError(serverData.responseBase);
            }
        }
    }

    /// <summary>
    /// 抽司机宝箱的请求
    /// </summary>
    public void sevPrizeRequest(int type, int count)
    {
        Logger.Log("<---sevPrizeRequest", "white");
        PrizeRequest serverData = new PrizeRequest();
        serverData.requestBase = new RequestBase();
        serverData.requestBase.act = Commands.BUY_DRIVER_CHEST;
        // Nothing is stored under this seq, so the reply is handled without matching it to the
        // request.
        serverData.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        serverData.@params = new PrizeRequest.Params();
        serverData.@params.type = type;
        serverData.@params.num = count;
        GameNet.instance.SvcNetSend(Commands.BUY_DRIVER_CHEST, serverData);

    }

    /// <summary>
    /// 抽取宝箱的返回
    /// </summary>
    public static void sevPrizeResponse(byte[] datas)
    {
        Logger.Log("--->sevPrizeResponse", "white");
        PrizeResponse serverData = null;
        ProtocolSerializer z = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            serverData = z.Deserialize(ms, null, typeof(PrizeResponse)) as PrizeResponse;
            NetResponseBase.nrbResponseBase(serverData.responseBase.time);
            if (serverData.responseBase.code == 1)
            {
                if (serverData.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(serverData.responseBase.change.user);
                }
                if (serverData.responseBase.change.driver != null)
                {
                    Player.instance.drcHandle.drcUpdate(serverData.responseBase.change.driver);
                }
                if (serverData.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(serverData.responseBase.change.equip);
                }
                if (serverData.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(serverData.responseBase.change.skin);
                }
                if (serverData.responseBase.change.item != null)
                {
                    Player.instance.itmHandle.itmUpdate(serverData.responseBase.change.item);
                }
                if (serverData.responseBase.change != null && serverData.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(serverData.responseBase.change.quest);
                }
                if (serverData.responseBase.change.accessory != null)
                {
                    Player.instance.accHandle.AccessoryUpdate(serverData.responseBase.change.accessory);
                }
                if (serverData.responseBase.change != null && serverData.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(serverData.responseBase.change.active);
                }
                // The old prize list is emptied first, then replaced by the server's result list,
                // and the event tells listeners to read it through itmGetPrize.
                Player.instance.itmHandle.itmGetPrizeClear();
                Player.instance.itmHandle.Prizerewards = serverData.data.result;
                Messenger.Broadcast(GameEvents.EVT_SHOP_DRIVER_REWAEDS.ToString());
            }
            else
            {
                HelperUtils.hlpResponseError(serverData.responseBase);

            }
        }
    }


    /// <summary>
    /// 获取限购数据请求
    /// </summary>
    public void sevBuyLimitRequest(string limitid)
    {
        Logger.Log("<---sevBuyLimitRequest", "white");
        BuyLimitRequest serverData = new BuyLimitRequest();
        serverData.requestBase = new RequestBase();
        serverData.requestBase.act = Commands.BUY_LIMIT_ITEM;
        serverData.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        serverData.@params = new BuyLimitRequest.Params();

        serverData.@params.limitid = limitid;

        BuyItemInfo buyInfo = new BuyItemInfo();
        // The limitid doubles as the shop number for statistics; the count is always 1 and the
        // price and currency come from the limit config, with isDD true only for the "crystal"
        // cost type.
        LimitItemInfo limitInfo = DataAccessor.instance.limititemGetData().datGetLimitInfo(limitid);
        buyInfo.shopno = limitid;
        buyInfo.buyCount = 1;
        buyInfo.price = limitInfo.cost;
        buyInfo.isDD = (limitInfo.costtype == "crystal");
        buyItemInfo.Add(serverData.requestBase.seq, buyInfo);

        GameNet.instance.SvcNetSend(Commands.BUY_LIMIT_ITEM, serverData);

    }

    /// <summary>
    /// 获取限购数据返回
    /// </summary>
    public static void sevBuyLimitResponse(byte[] datas)
    {
        Logger.Log("--->sevBuyLimitResponse", "white");
        BuyLimitResponse serverData = null;
        ProtocolSerializer z = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            serverData = z.Deserialize(ms, null, typeof(BuyLimitResponse)) as BuyLimitResponse;
            NetResponseBase.nrbResponseBase(serverData.responseBase.time);
            if (serverData.responseBase.code == 1)
            {
                // A successful limited buy closes the shop bag window if it is open.
                if (UIManager.UIMIsOpened("luaui_ShopBagContent"))
                {
                    UIManager.UIMCloseWindow("luaui_ShopBagContent");
                }

                BuyItemInfo buyInfo;
                if (buyItemInfo.TryGetValue(serverData.responseBase.seq, out buyInfo))
                {
                    StatisticsManager.OnPurchase(buyInfo.shopno, buyInfo.buyCount, buyInfo.price, buyInfo.isDD);
                }

                if (serverData.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(serverData.responseBase.change.user);
                }
                if (serverData.responseBase.change != null && serverData.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(serverData.responseBase.change.quest);
                }
                if (serverData.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(serverData.responseBase.change.equip);
                }
                if (serverData.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(serverData.responseBase.change.skin);
                }
                if (serverData.responseBase.change.accessory != null)
                {
                    Player.instance.accHandle.AccessoryUpdate(serverData.responseBase.change.accessory);
                }
                if (serverData.responseBase.change.active != null)
                {
                    // The active update also receives the limitid that was bought.
                    Player.instance.activeHandle.ActiveUpdate(serverData.responseBase.change.active,serverData.data.limitid);
                }
                // Called even without an item change, since itmUpdate returns early on null.
                Player.instance.itmHandle.itmUpdate(serverData.responseBase.change.item);
                // Looks up the reward list through the limitid, its itemNo and that item's
                // rewardKey.
                string itemNo = DataAccessor.instance.limititemGetData().datGetItemNo(serverData.data.limitid);
                string rewardKey = DataAccessor.instance.itmGetData().datGetItem(itemNo).rewardKey;
                List<RewardBaseData> baseData = DataAccessor.instance.rwdGetData().drbGetReward(rewardKey);
                if (baseData != null)
                {
                    Dictionary<string, int> datas_ = new Dictionary<string, int>();
                    // Equipment and skins are listed with their lift value and other rewards with
                    // their count; Dictionary.Add throws if two rewards share a type.
                    for (int i = 0; i < baseData.Count; i++)
                    {
                        if (DataAccessor.instance.eqpGetData().eqpGetEquip(baseData[i].type) != null)
                        {
                            datas_.Add(baseData[i].type, baseData[i].lift);
                        }
                        else if (DataAccessor.instance.skinGetData().skinGet(baseData[i].type) != null)
                        {
                            datas_.Add(baseData[i].type, baseData[i].lift);
                        }
                        else
                        {
                            datas_.Add(baseData[i].type, baseData[i].count);
                        }
                        
                    }
                    
                    // The reward window opens only when a reward list exists; the success message
                    // below is shown either way.
                    UIManager.UIMShowWindow("GetItemWindow", new Dictionary<string, object>() { { "itemDic", datas_ }, { "callback", null }, { "title", Localization.Get("ui_getitem_title") } }, WindowType.WT_TIP, TweenType.ZOOM);
                }
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_shop_successbuy_add1"));
            }
            else
            {
                HelperUtils.hlpResponseError(serverData.responseBase);
            }
        }
    }


    /// <summary>
    /// 数据刷新
    /// </summary>
    public void sevBuyLimitRefreshRequest()
    {
        Logger.Log("<---sevBuyLimitRefreshRequest", "white");
        BuyLimitRefreshRequest serverData = new BuyLimitRefreshRequest();
        serverData.requestBase = new RequestBase();
        serverData.requestBase.act = Commands.BUY_LIMIT_ITEM_REFRESH;
        // The refresh request carries no params, only the request base.
        serverData.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        GameNet.instance.SvcNetSend(Commands.BUY_LIMIT_ITEM_REFRESH, serverData);

    }

    public static void sevBuyLimitRefreshResponse(byte[] datas)
    {
        Logger.Log("--->sevBuyLimitRefreshResponse", "white");
        BuyLimitRefreshResponse serverData = null;
        ProtocolSerializer z = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            serverData = z.Deserialize(ms, null, typeof(BuyLimitRefreshResponse)) as BuyLimitRefreshResponse;
            NetResponseBase.nrbResponseBase(serverData.responseBase.time);
            // A successful refresh applies only the user and active parts of the change block.
            if (serverData.responseBase.code == 1)
            {
                if (serverData.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(serverData.responseBase.change.user);
                }
                if (serverData.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(serverData.responseBase.change.active);
                }
            }
            else
            {
                HelperUtils.hlpResponseError(serverData.responseBase);
            }
        }
    }
}

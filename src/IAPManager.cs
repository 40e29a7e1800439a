/*
 * Connects OpenIAB billing to the game's product data and to the server. Init maps every channel
 * product id to the Google store and starts OpenIAB. The OpenIAB events are wired to the instance
 * handlers in OnEnable. A supported-billing result queries the inventory. The inventory result
 * fills each IapInfo with store prices, or with local dollar prices when no store data comes back.
 * It also resends each completed purchase to the server. Successful purchases are cached by
 * signature in a JSON file under persistent data. ConsumePurchase later consumes a purchase only
 * when its order id matches the cached inventory.
 */
using UnityEngine;
using System.Collections;
using OnePF;
using System.Collections.Generic;
using System;
using System.IO;

public class IAPManager : MonoBehaviour
{    
    /// <summary>
    /// Set in Awake. BuyItem reads instance.isSuppurt, so it must not be called before this
    /// component has woken.
    /// </summary>
    public static IAPManager instance;

    public string appIOSId = string.Empty;
    public string appAndroidPublicKey = string.Empty;

	/// <summary>
	/// BuyItem shows the not-supported window instead of purchasing when this is false. A
	/// successful inventory query sets it back to true.
	/// </summary>
	public bool isSuppurt = true;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // Receipts are loaded before the handlers are attached, so the table is filled before any
        // billing event can arrive.
        LoadReceipts();

        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    /// <summary>
    /// The OpenIAB events are static. Detaching here stops them from holding and calling a disabled
    /// or destroyed component.
    /// </summary>
    void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Assigned by queryInventorySucceededEvent. Until then, ConsumePurchase only logs, and the
    /// purchase handlers skip their inventory updates.
    /// </summary>
    public static Inventory inventory = null;

    /// <summary>
    /// Maps a purchase signature to that purchase's original JSON. It is replaced wholesale by
    /// LoadReceipts and written back by SaveReceipts.
    /// </summary>
    public static Hashtable Receipts = new Hashtable();

    /// <summary>
    /// 本地订单存储
    /// </summary>
    /// <returns></returns>
    public static string GetReceiptFile()
    {
        return Path.Combine(Application.persistentDataPath, ClientConfig.MSC_RECEIPTS_FILE_NAME);
    }

	/// <summary>
	/// 从文件中读取订单列表
	/// </summary>
	public static void LoadReceipts()
	{
		string receipstFile = IAPManager.GetReceiptFile();

        // A missing file leaves the current table untouched.
        if (File.Exists(receipstFile))
        {
            string jsonString = File.ReadAllText(receipstFile);
            // The cast throws InvalidCastException if the file holds JSON that is not an object. A
            // null decode keeps the previous table.
            Hashtable retDict = (Hashtable)MiniJSON.jsonDecode(jsonString);
            if (null != retDict)
            {
                Receipts = retDict;
            }
        }

        Logger.Log("load receipts count:" + Receipts.Count, "white");
    }

	/// <summary>
    /// 将订单列表存储到文件中
    /// </summary>
    public static void SaveReceipts()
    {
        string receipstFile = IAPManager.GetReceiptFile();
        // An empty table deletes the file instead of writing an empty object. File.Delete does not
        // throw when the file is already absent.
        if (Receipts.Count > 0)
        {
            string jsonString = MiniJSON.jsonEncode(Receipts);
            File.WriteAllText(receipstFile, jsonString);
        }
        else
        {
            File.Delete(receipstFile);
        }
    }

    /// <summary>
    /// 新支付订单添加进缓存
    /// </summary>
    /// <param name="transactionId"></param>
    /// <param name="recept"></param>
    public static void addRecept(string transactionId, string recept)
    {
        Logger.Log(string.Format("addRecept -> transactionId = {0}", transactionId), "white");
        // Both values must be non-empty. A repeated transaction id overwrites the earlier receipt.
        // Each call rewrites the whole file.
        if (!string.IsNullOrEmpty(transactionId) && !string.IsNullOrEmpty(recept))
        {
            Receipts[transactionId] = recept;
            SaveReceipts();
        }

    }

    /// <summary>
    /// 移除订单支付记录
    /// </summary>
    /// <param name="transactionId"></param>
    public static void removeRecept(string transactionId)
    {
        Logger.Log(string.Format("removeRecept -> transactionId = {0}", transactionId), "white");
        // Removing an id that is not present leaves the table unchanged, but the file is still
        // rewritten.
        if (!string.IsNullOrEmpty(transactionId))
        {
            Receipts.Remove(transactionId);
            SaveReceipts();
        }
    }

    /// <summary>
    /// 验证缓存中的漏掉验证的支付信息
    /// </summary>
    public static void verifyNextReceipt()
    {
        if (Receipts.Count > 0)
        {
            foreach (DictionaryEntry de in Receipts)
            {
                //只取一个验证就行
                break;
            }
        }
    }


    // IAP Initialization
    public static void Init()
    {
        Logger.Log("** IAP Init", "white");

        Options options = new Options();
        string[] productIds = ChannelHelper.instance.productIds;
        // Each sku maps to itself, so the game uses the same id for the Google store.
        for (int i = 0; i < productIds.Length ;i ++)
        {
            OnePF.OpenIAB.mapSku(productIds[i], OnePF.OpenIAB_Android.STORE_GOOGLE, productIds[i]);
        }

        options.prefferedStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE};
        options.availableStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE};
        options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
        // The channel app id is passed as the Google store key.
        options.storeKeys = new Dictionary<string, string>
        {
            { OpenIAB_Android.STORE_GOOGLE, ChannelHelper.instance.channelAppId}
        };
        // Its outcome arrives later through billingSupportedEvent or billingNotSupportedEvent.
        OpenIAB.init(options);
    }

    //购买
    public static void BuyItem(string productId)
    {
        if (instance.isSuppurt)
        {
            // The result comes back asynchronously through purchaseSucceededEvent or
            // purchaseFailedEvent.
            OpenIAB.purchaseProduct(productId, string.Empty);
        }
        else
        {
            UIManager.UIMShowInformWindow(Localization.Get("ui_dev_not_support_pay"), Localization.Get("ui_makesure"), null);
        }
    }

    //确定消耗订单
    public static void ConsumePurchase(string productId, string orderId)
    {
        Debug.Log("ConsumePurchase --> productId = " + productId + " orderId = " + orderId);
        // Consuming needs three things: the inventory from a query, a purchase for this sku in it,
        // and that purchase's order id equal to orderId. Any mismatch only logs. On success,
        // consumePurchaseSucceededEvent removes the purchase from the inventory.
        if (inventory != null)
        {
            Purchase purchase = inventory.GetPurchase(productId);
            if (purchase != null)
            {
                Debug.Log("purchase.OrderId.Equals(orderId) ----> " + purchase.OrderId.Equals(orderId));
                if (purchase.OrderId.Equals(orderId))
                {
                    OpenIAB.consumeProduct(purchase);
                }
                else
                {
                    Debug.Log("IAP Miss purchase OrderId = " + orderId);
                }
            }
            else
            {
                Debug.Log("IAP Miss purchase productId = " + productId);
            }


        }
        else
        {
            Debug.Log("Miss purchase");
        }

    }

    //恢复交易  暂时先这样用
    public static void RestoreItems()
    {
        List<IapInfo> iapInfos = DataAccessor.instance.iapGetData().getAllDatas();

        // The inventory comes back through queryInventorySucceededEvent, which also resends
        // completed purchases.
        OpenIAB.queryInventory(DataAccessor.instance.iapGetData().getCurProductIds());
    }

    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
        // Queries every configured product. The answer fills prices in
        // queryInventorySucceededEvent, or falls back locally on failure.
        OpenIAB.queryInventory(ChannelHelper.instance.productIds);
    }
    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);

        //不支持主动取本地保存的侦产品数据
        initBillNotSupport();
    }

    /// <summary>
    /// 初始化收费产品列表через本地侦
    /// </summary>
    void initBillNotSupport()
    {
        Debug.Log("initBillNotSupport");

        DataIap dataIap = DataAccessor.instance.iapGetData();
        string productName = string.Empty;
        for (int i = 0;i < ChannelHelper.instance.productIds.Length; i++)
        {
            string sku = ChannelHelper.instance.productIds[i];
            // The part after the last dot is the local product name. For example,
            // "com.game.gold100" gives "gold100". Split always returns at least one element, so a
            // sku without dots is used whole.
            string[] productids = sku.Split('.');

            if (productids.Length > 0)
            {
                productName = productids[productids.Length - 1];
                IapInfo Iapitem = dataIap.IapGetInfo(productName);
                if (Iapitem != null)
                {
                    Iapitem.sku = sku;
                    // The local fallback always prices in USD from Iapdollar. For example, an
                    // Iapdollar of 4.99 gives "$ 4.99".
                    Iapitem.currencyCode = "USD";
                    Iapitem.iapPriceDesc = "$ " + Iapitem.Iapdollar;
                    Iapitem.currencyValue = Iapitem.Iapdollar;
                    Iapitem.skuDesc = Localization.Get(Iapitem.IapName);

                }
            }
        }
    }


    void queryInventorySucceededEvent(Inventory inventory)
    {
        Debug.Log("queryInventorySucceededEvent");
        isSuppurt = true;
        IAPManager.inventory = inventory;
        DataIap dataIap = DataAccessor.instance.iapGetData();
        
        List<IapInfo> iapInfos = dataIap.getAllDatas();

        List<SkuDetails> skuDetails = inventory.GetAllAvailableSkus();
        Debug.Log("iap skuDetails.Count = " + skuDetails.Count);

        // An empty store answer uses the same local fallback as unsupported billing.
        if (skuDetails.Count > 0)
        {
            for (int i = 0; i < skuDetails.Count; i++)
            {
                SkuDetails detail = skuDetails[i];

                string[] productids = detail.Sku.Split('.');

                if (productids.Length > 0)
                {
                    //获取简易格式
                    string productName = productids[productids.Length - 1];

                    //取得专业注册的数据IapInfo
                    IapInfo Iapitem = dataIap.IapGetInfo(productName);

                    if (Iapitem != null)
                    {
                        Iapitem.currencyCode = detail.CurrencyCode;
                        Iapitem.iapPriceDesc = detail.Price;
                        Iapitem.skuDesc = detail.Description;
                        // PriceValue is converted with the project helper before it is stored as a
                        // float.
                        Iapitem.currencyValue = HelperUtils.hlpObjectToFloat(detail.PriceValue);
                        Iapitem.sku = detail.Sku;
                    }
                }
            }
        }
        else {
            //本地缓存的适配(不支持在线支付的情况下)
            initBillNotSupport();
        }


		// Resending needs a logged-in user. Each purchase with state 0 is sent to the server again
		// with the same receipt format as a fresh purchase.
		if(Player.instance.user != null)
		{
			List<OnePF.Purchase> purchases = inventory.GetAllPurchases();
            for (int i = 0; i < purchases.Count; i++)
            {
                OnePF.Purchase purchase = purchases[i];
                if (purchase.PurchaseState == 0)//PurchaseState == 0 表示交易完成
                {
                    ReceiptGoogleJson googleReceipt;
                    googleReceipt = new ReceiptGoogleJson();
                    googleReceipt.receipt = purchase.OriginalJson;
                    googleReceipt.sign = purchase.Signature;
                    Player.instance.eccHandle.eccRechargeRequest(purchase.Sku, JsonUtility.ToJson(googleReceipt), "googleplay");
                }
            }
		}
    }

    /// <summary>
    /// JsonUtility serializes the public fields, giving {"receipt":...,"sign":...} for the server
    /// request.
    /// </summary>
    struct ReceiptGoogleJson
    {
        public string receipt;
        public string sign;
    }
    struct ReceiptJson
    {
        public string receipt;
    }

    void queryInventoryFailedEvent(string error)
    {
        Logger.Log("queryInventoryFailedEvent: " + error, "white");
        initBillNotSupport();
    }
    void purchaseSucceededEvent(Purchase purchase)
    {

		// The purchase is added only if the inventory holds none for this sku. ConsumePurchase can
		// then find it, and an existing entry is kept as it is.
		if(inventory != null)
		{
			if(!inventory.HasPurchase(purchase.Sku))
			{
                Debug.Log("push inventory------> " + purchase.Sku);
				inventory.AddPurchase(purchase);
			}
			else
			{
				Debug.Log("exist inventory------> " + purchase.Sku);
			}
		}

        //订单缓存
        addRecept(purchase.Signature, purchase.OriginalJson);

        ReceiptGoogleJson googleReceipt;
        googleReceipt = new ReceiptGoogleJson();
        googleReceipt.receipt = purchase.OriginalJson;
        googleReceipt.sign = purchase.Signature;
        Player.instance.eccHandle.eccRechargeRequest(purchase.Sku, JsonUtility.ToJson(googleReceipt), "googleplay");
    }

    void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        Logger.Log("purchaseFailedEvent: " + errorMessage, "white");
        UIManager.UIMShowInformWindow(errorMessage, Localization.Get("ui_makesure"), null);
    }

    void consumePurchaseSucceededEvent(Purchase purchase)
    {
		// Erasing the sku lets a later purchase of the same product be added by
		// purchaseSucceededEvent.
		if(inventory != null)
		{
			inventory.ErasePurchase(purchase.Sku);
		}
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
}

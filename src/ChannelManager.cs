/*
 * Connects the active SDK from SDKLoader with in-game purchase and login data. requestIAPData
 * copies per-country SKU and price rows from the iap_channel table into the IapInfo entries held
 * by DataAccessor, requestBuyItem starts a purchase only for items that have a SKU, and
 * onRechargeResult reports a finished purchase to the SDK, consumes store receipts and records
 * statistics. Most methods check SDKLoader.instance.curActive before calling into the SDK.
 */
using UnityEngine;
using System;
using LorbeTro;
using System.Collections.Generic;

public class ChannelManager
{
    private static string lastIAPCountry = string.Empty;

    public static void requestIAPData(string country)
    {
        string sdkMarketPlace = string.Empty;
        // Without an active SDK nothing is looked up or changed; with one, a non-empty marketplace
        // reported by the SDK replaces the country argument.
        if (SDKLoader.instance.curActive != null)
        {
            string tempStr = SDKLoader.instance.curActive.getSDKMarketPlace();
            if (!string.IsNullOrEmpty(tempStr))
            {
                country = tempStr;
            }

            lastIAPCountry = country;
            Debug.Log("requestIAPData: " + country);
            DataIap iapData = DataAccessor.instance.iapGetData();
            DataIapChannel dIapChannel = DataAccessor.instance.getData<DataIapChannel>("iap_channel");
            List<DataIapChannel.IAP_Map> curIapCountryList = dIapChannel.GetIapMap(ChannelHelper.instance.ptName);
            DataIapChannel.IAP_Map defaultMap = null;
            DataIapChannel.IAP_Map curIapCountry = null;
            // An exact country match wins and stops the scan; a row with an empty country is kept
            // as fallback. Example: rows "", "US", "JP" with country "JP" pick "JP"; with "FR"
            // they pick the "" row, and with no empty row nothing changes.
            for (int i = 0; i < curIapCountryList.Count; i++)
            {
                Debug.Log("cur iap country: " + curIapCountryList[i].country);
                if (string.IsNullOrEmpty(curIapCountryList[i].country))
                {
                    defaultMap = curIapCountryList[i];
                }
                if (curIapCountryList[i].country == country)
                {
                    curIapCountry = curIapCountryList[i];
                    break;
                }
            }

            if (curIapCountry == null)
            {
                curIapCountry = defaultMap;
            }

            if (curIapCountry == null)
            {
                return;
            }

            string currencySign = string.Empty;
            // Each row is applied to the IapInfo with the same iap id, and rows without one are
            // logged and skipped; currencySign ends as the country's sign if any row matched, else
            // empty, and goes to resetIapMap.
            for (int j = 0; j < curIapCountry.item.Count; j++)
            {
                IapInfo iapItem = iapData.IapGetInfo(curIapCountry.item[j].iapid);
                if (iapItem != null)
                {
                    Debug.LogFormat("sku: " + curIapCountry.item[j].sku);
                    iapItem.sku = curIapCountry.item[j].sku;
                    iapItem.skuDesc = Localization.Get(iapItem.IapName, false);
                    iapItem.currencyCode = curIapCountry.currencySign;
                    currencySign = iapItem.currencyCode;
                    iapItem.iapPriceDesc = curIapCountry.item[j].price;
                    iapItem.currencyValue = HelperUtils.hlpObjectToFloat(curIapCountry.item[j].pricevalue);
                }
                else
                {
                    Debug.LogWarning("Miss iapItem[j].sku = " + curIapCountry.item[j].sku);
                }
            }
            iapData.resetIapMap(currencySign);
        }
    }

    public static void requestIAPUpdate()
    {
        if (SDKLoader.instance.curActive != null)
        {
            SDKLoader.instance.curActive.requestIAPUpdate();
        }
    }

    public static bool requestLoginData(out string uName, out string loginPt, out string accesstoken, out string email)
    {
        uName = string.Empty;
        loginPt = string.Empty;
        accesstoken = string.Empty;
        email = string.Empty;
        // Login data counts as present only with an active SDK and a non-empty login token; on
        // false every out value is an empty string, and a null email becomes empty.
        bool pt = SDKLoader.instance.curActive != null && !string.IsNullOrEmpty(SDKLoader.instance.curActive.curLoginData.loginToken);
        if (pt)
        {
            loginPt = SDKLoader.instance.curActive.curLoginData.loginPtName;
            uName = SDKLoader.instance.curActive.curLoginData.userId;
            accesstoken = SDKLoader.instance.curActive.curLoginData.loginToken;
            email = SDKLoader.instance.curActive.curLoginData.email;
            if (string.IsNullOrEmpty(email))
            {
                email = string.Empty;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void requestBuyItem(string productId)
    {
        Logger.Log("buy item --> " + productId , "white");

        IapInfo iapInfo = DataAccessor.instance.iapGetData().IapGetInfo(productId);
        // Support comes from the Lua function GameSetting.IsSupportIAP; the notice appears when
        // the item is unknown, has no SKU set by requestIAPData, or IAP is unsupported, and with
        // all valid but no active SDK nothing happens.
        bool isSupportIAP = LuaFramework.Util.CallMethodPRet<bool>("GameSetting.IsSupportIAP", null, null);
        if (iapInfo == null || string.IsNullOrEmpty(iapInfo.sku) || !isSupportIAP)
        {
            UIManager.UIMShowInformWindow(Localization.Get("ui_dev_not_support_pay"), Localization.Get("ui_makesure"));
        }
        else
        {
            if (SDKLoader.instance.curActive != null)
            {
                SDKLoader.instance.curActive.purchaseProductRequest(productId);
                StatisticsManager.OnChargeRequest( productId );
            }
        }
    }

    public static void onRechargeResult(string productId, string transactionId, string platform)
    {
        if(SDKLoader.instance.curActive != null)
        {
            SDKLoader.instance.curActive.purchaseProductResult(productId, transactionId, platform);
        }

        // Only these two platform strings have their purchase consumed and their receipt removed.
        if(platform == "googleplay" || platform == "apple")
        {
            IAPManager.ConsumePurchase(productId, transactionId);
            IAPManager.removeRecept(transactionId);
        }
     
        // The iap id is the last dot-separated part, e.g. "com.game.gem100" gives "gem100"; the
        // last statistics argument is "crystal" when the item has no IapItemno, otherwise
        // "dollar".
        string[] s = productId.Split('.');
        if (s.Length > 0)
        {
            string postfix = s[s.Length - 1];
            IapInfo info = DataAccessor.instance.iapGetData().IapGetInfo(postfix);
            if (info != null)
            {
                StatisticsManager.OnChargeSucess(transactionId, productId, info.currencyValue, info.currencyCode , info.IapDDCount , string.IsNullOrEmpty( info.IapItemno ) ? "crystal" : "dollar");
            }
            else
            {
                Logger.Log(string.Format("eccRechargeResult: productId = {0} Miss postfix ", productId), "white");
            }
        }
    }
}

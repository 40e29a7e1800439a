/*
 * Routes requests to show or remove full-screen, top-banner and bottom-banner ads to a provider
 * chosen by the client configuration. Each public call first records the requested visibility in a
 * static flag. It then rereads and trims the provider key through CheckAD, so a configuration
 * change takes effect on the next call. Show and availability calls also require
 * ClientConfig.ShowAd() to be true. Remove calls skip that check, so an ad can still be taken down
 * after ads are switched off.
 */
using UnityEngine;
using System;

public class AdManager : MonoBehaviour {
    static bool AdInited = false;
    static bool topBannerAdShow = false;
    static bool bottomBannerAdShow = false;
    static bool fullScreenAdShow = false;

    /// <summary>
    /// Provider key written by CheckAD. It holds null, empty or trimmed text, and is refreshed at
    /// the start of every public call rather than read once.
    /// </summary>
    static string AD = null;
    public static void ShowFullScreenAd() {
        fullScreenAdShow = true;
        CheckAD();
        if (ClientConfig.ShowAd() && !string.IsNullOrEmpty(AD) && AD.Equals("flurry")) {
            ShowFlurryFullScreenAd();
        }
    }

    /// <summary>
    /// Returns false unless ads are enabled and the configured key matches the provider.
    /// fetchIfNotAvailable is passed through unchanged to that provider's check.
    /// </summary>
    public static bool CheckFullScreenAdAvailable(bool fetchIfNotAvailable = false) {
        bool avaliable = false;
        CheckAD();
        if (ClientConfig.ShowAd() && !string.IsNullOrEmpty(AD) && AD.Equals("flurry")) {
            avaliable = CheckFlurryFullScreenAdAvailable(fetchIfNotAvailable);
        }
        return avaliable;
    }

    public static void RemoveFullScreenAd() {
        fullScreenAdShow = false;
        CheckAD();
        if (!string.IsNullOrEmpty(AD) && AD.Equals("flurry")) {
            RemoveFlurryFullScreenAd();
        }
    }

    public static void ShowTopBannerAd() {
        topBannerAdShow = true;
        CheckAD();
        if (ClientConfig.ShowAd() && !string.IsNullOrEmpty(AD)) {
            if (AD.Equals("iad")) {
            } else if (AD.Equals("flurry")) {
                ShowFlurryTopBannerAd();
            }
        }
    }

    public static void RemoveTopBannerAd() {
        topBannerAdShow = false;
        CheckAD();
        if (!string.IsNullOrEmpty(AD)) {
            if (AD.Equals("iad")) {
            } else if (AD.Equals("flurry")) {
                RemoveFlurryTopBannerAd();
            }
        }
    }

    public static void ShowBottomBannerAd() {
        bottomBannerAdShow = true;
        CheckAD();
        if (ClientConfig.ShowAd() && !string.IsNullOrEmpty(AD)) {
            if (AD.Equals("iad")) {
            } else if (AD.Equals("flurry")) {
                ShowFlurryBottomBannerAd();
            }
        }
    }

    public static void RemoveBottomBannerAd() {
        bottomBannerAdShow = false;
        CheckAD();
        if (!string.IsNullOrEmpty(AD)) {
            if (AD.Equals("iad")) {
            } else if (AD.Equals("flurry")) {
                RemoveFlurryBottomBannerAd();
            }
        }
    }

    /// <summary>
    /// Trims surrounding whitespace so a padded configuration value still equals its literal. A
    /// null or empty value is left as is, and every caller treats it as no provider.
    /// </summary>
    static void CheckAD() {
        AD = ClientConfig.GetAd();
        if (!string.IsNullOrEmpty(AD)) {
            AD = AD.Trim();
        }
    }

    static void ShowFlurryFullScreenAd() {
    }

    static bool CheckFlurryFullScreenAdAvailable(bool fetchIfNotAvailable = false) {
        return false;
    }

    static void RemoveFlurryFullScreenAd() {
    }

    static void ShowFlurryTopBannerAd() {
    }

    static void RemoveFlurryTopBannerAd() {
    }

    static void ShowFlurryBottomBannerAd() {
    }

    static void RemoveFlurryBottomBannerAd() {
    }
}

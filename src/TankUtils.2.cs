/*
 * Static helpers for the tank game. They load bullets, flags and bundle assets, paint tank
 * materials, sum equipment stats, set layers and canvas culling, preload bundles with progress,
 * check battle entry and shop visibility, and switch fonts by UI language. Asset access funnels
 * through tkuGetObjectHolderRes, which returns an asset already in a loaded bundle directly,
 * otherwise asks TankLoader for it, and answers through the callback either way; the flag loader
 * and both preloaders build on it. The stat getters share one pattern: the equipment's value at
 * its level plus each attached part's value at that part's level. tkuResetUIFont keeps
 * lastLangFontKey between calls so it can later restore the cached fonts.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using com.yd.server.app.crazytank.protocol;
using static ActiveCaster;
using UnityEngine.UI;

public class TankUtils
{
	static Callback<Texture> zq;

	static Callback<UnityEngine.Object> zr;

	static Dictionary<string, int> zs;

	/// <summary>
	/// Maps a country code that has a replacement to the code used in flag asset names, so "uk"
	/// loads the "gb" flag. Codes not listed are used as given.
	/// </summary>
	static Dictionary<string, string> OldCountryToNewCode = new Dictionary<string, string>{ {"uk","gb"} };

	/// <summary>
	/// Name of the font most recently installed as the "font" redirect by tkuResetUIFont. It stays
	/// empty until such a redirect is made, and is then used to restore cached fonts.
	/// </summary>
	static string lastLangFontKey = string.Empty;

	/// <summary>
	/// Gets an instance from ObjectCachePool under bulletKey, passing the prefab and fire point. It
	/// then parents the instance to fireTag while keeping its local values, so it sits in the fire
	/// point's space.
	/// </summary>
	public static GameObject tkuLoadBullet (Transform fireTag, string bulletKey, GameObject prefab)
	{
		GameObject bullet = ObjectCachePool.instance.ocpNew(bulletKey, prefab, fireTag, Vector3.zero);
		bullet.transform.SetParent(fireTag, false);
		return bullet;
	}

	public static void tkuLoadFlag (string country, Callback<Sprite> callback)
	{
		// A null country becomes empty. tkuGetObjectHolderRes answers empty names with null, so
		// the fallback sprite is used without sending a failure event.
		if (country == null)
		{
			country = string.Empty;
		}

		string loadCountry = string.Empty;
		if (!OldCountryToNewCode.TryGetValue (country, out loadCountry))
		{
			loadCountry = country;
		}
			
		tkuGetObjectHolderRes<Sprite>("flags", loadCountry, delegate(Sprite arg1) {
			// When the bundle yields no sprite, the local "UI/UnKnow" sprite is used instead. A
			// statistics event is sent only when a country code was actually requested.
			if (null == arg1)
			{
				arg1 = tkuGetLocalObjectHolderRes<Sprite>("UI/", "UnKnow");
				if (!string.IsNullOrEmpty(loadCountry))
				{
					StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOADER_FLAG_FAILED.ToString(), new Dictionary<string, string>{
						{"country", loadCountry}
					});
				}
			}
			callback(arg1);
		});
	}

	/// <summary>
	/// bundleKey里需要带上资源的后缀,比如fonts/fusion_heavy.bundle, 需要加上这个后缀, 因为依赖可能为需要加载的bundle
	/// </summary>
	public static void tkuGetObjectHolderRes<T>(string bundleKey, string resName, Callback<T> callback, bool unload = false) where T : UnityEngine.Object
	{
		// A null or empty bundle key or resource name answers at once with null. The bundle key is
		// lowercased before lookup, so callers may pass any case.
		T item = default(T);
		if ((string.IsNullOrEmpty(bundleKey)) || (string.IsNullOrEmpty(resName)))
		{
			callback(item);
			return;
		}
		bundleKey = bundleKey.ToLower();

		string url;
		bool isDownloadSkip;
		var loadedAssetBundle = AssetBundleManager.GetLoadedAssetBundle(bundleKey, out url, out isDownloadSkip);

		// A loaded bundle is read directly only when the manager reports no URL and a skipped
		// download. If that does not apply, or the asset is not in the bundle, the request goes to
		// TankLoader, which answers with the asset on success and null on failure.
		if (string.IsNullOrEmpty(url) && isDownloadSkip && loadedAssetBundle != null)
		{
			item = loadedAssetBundle.getAsset<T>(resName);
		}
		if (null == item)
		{
			TankLoader.instance.Load<T>(bundleKey, resName, delegate(bool success, string arg1, T arg2) {
				if (success)
				{
					callback(arg2);
				}
				else
				{
					callback(null);
				}
			}, unload, false);
		}
		else
		{
			callback(item);
		}
	}

	public static T tkuGetLocalObjectHolderRes<T>(string bundleKey,string resName) where T : UnityEngine.Object
	{
		// The two parts are joined with no separator, so bundleKey must end with '/'; "UI/" plus
		// "UnKnow" gives "UI/UnKnow". Resources.Load returns null when no such asset exists.
		var loadPath = bundleKey + resName;
		T t = Resources.Load<T>(loadPath);
		return t;
	}

	public static void tkuSetPaintTexture (Material chassisPaintMaterial, Material turretPaintMaterial, Texture paintTexture)
	{
		// Each material is optional. One that is null, or whose shader lacks _Detail, is skipped,
		// so a tank with only one paintable part still works.
		if ((null != chassisPaintMaterial) && chassisPaintMaterial.HasProperty("_Detail"))
		{
			chassisPaintMaterial.SetTexture("_Detail", paintTexture);
		}
		if ((null != turretPaintMaterial) && turretPaintMaterial.HasProperty("_Detail"))
		{
			turretPaintMaterial.SetTexture("_Detail", paintTexture);
		}
	}

	public static void tkuSetPaintColor (Material chassisPaintMaterial, Material turretPaintMaterial, Color color)
	{
		// Sets _Color only on materials that pass the same null and _Detail test used by
		// tkuSetPaintTexture.
		if ((null != chassisPaintMaterial) && chassisPaintMaterial.HasProperty("_Detail"))
		{
			chassisPaintMaterial.SetColor("_Color", color);
		}
		if ((null != turretPaintMaterial) && turretPaintMaterial.HasProperty("_Detail"))
		{
			turretPaintMaterial.SetColor("_Color", color);
		}
	}

	public static int tkuGetfirerange(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		// Sums firerange for the equipment at eqLv and for every attached part at its own lv, so a
		// base of 100 with parts of 5 and 10 gives 115. Each table entry goes through
		// hlpObjectToInt, and eqLv and each part lv are used directly as indexes. The getters
		// below follow the same steps for other columns.
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).firerange[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).firerange[equipPart[i].lv]);
		}
		return valueTotal;
	}


	public static int tkuGetfireinterval(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).fireinterval[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).fireinterval[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static int tkuGetattack (string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).attack[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).attack[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static int tkuGethit(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).hit[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).hit[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static int tkuGetturretrotation(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).turretrotation[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).turretrotation[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static int tkuGetarmor(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).armor[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).armor[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static int tkuGethealthpoint(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).healthpoint[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).healthpoint[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static int tkuGetspeed(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).speed[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).speed[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static int tkuGetchassisrotation(string equipno, int eqLv, List<EquipPart> equipPart)
	{
		int valueTotal = 0;
		valueTotal += HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).chassisrotation[eqLv]);
		DataEquipPart partData = DataAccessor.instance.eqpPartGetData();
		for (int i = 0; i < equipPart.Count; ++i)
		{
			valueTotal += HelperUtils.hlpObjectToInt(partData.eqpGetEquipPart(equipPart[i].id).chassisrotation[equipPart[i].lv]);
		}
		return valueTotal;
	}

	public static void tkuDestroy(UnityEngine.Object go, bool isAssets = false)
	{
		// isAssets selects DestroyImmediate with asset destruction allowed, which removes the
		// object at once. Otherwise Destroy removes it after the current frame's update.
		if (isAssets)
		{
			UnityEngine.Object.DestroyImmediate(go, true);
		}
		else
		{
			 UnityEngine.Object.Destroy(go);
		}
	}

	public static void tkuSetLayer(GameObject go, bool isDeep, int layer)
	{
		// The root's layer is set directly. GetComponentsInChildren without includeInactive then
		// covers active descendants only, so inactive children keep their layer.
		go.layer = layer;
		Transform[] trsMap = go.GetComponentsInChildren<Transform>();
		for (int i = 0; i < trsMap.Length; ++i)
		{
			trsMap[i].gameObject.layer = layer;
		}
	}

    public static void tkuSetCanvasRenderCull(GameObject go, bool isCull)
    {
        CanvasRenderer[] crMap = go.GetComponentsInChildren<CanvasRenderer>();
        tkuSetCanvasRenderCull(crMap, isCull);
    }


    public static void tkuSetCanvasRenderCull(CanvasRenderer[] crMap,bool isCull)
    {
		// Writes cull only where it differs, so renderers already in the requested state are not
		// touched.
		for (int i = 0; i < crMap.Length; ++i)
		{
			if (crMap[i].cull != isCull)
			{
				crMap[i].cull = isCull;
			}
		}
    }

	public static Vector3 tkuGetCurrentGroupPoint(Vector3 position)
	{
		Vector3 targetPos = position;
		RaycastHit hit;
		// Casts straight down for up to 8 units. On a hit it returns the hit point raised by 0.001
		// so objects sit just above the surface; with no hit the input position is returned
		// unchanged.
		if (Physics.Raycast(position, Vector3.down, out hit, 8.0f))
		{
			targetPos = hit.point;
			targetPos.y += 0.001f;
		}
		return targetPos;
	}

	public static void tkuPreloadObjects(Callback<float> callback)
	{
		// Two fixed loads start first with empty callbacks and do not count toward progress.
		tkuGetObjectHolderRes<Texture>("tankhidematerial", "tankhidematerial", delegate(Texture arg1) {
		}, false);
		tkuGetObjectHolderRes<UnityEngine.Object>("change_turret", "change_turret", delegate(UnityEngine.Object arg1) {
		}, false);

        // Each battle preload entry is "bundle" or "bundle,asset". Only an entry with exactly two
        // parts uses the second part as the asset name; any other entry uses the bundle name for
        // both.
        ArrayList bundlemap = DataAccessor.instance.configGetData().dtcGetPreloadMap("battle");
        int mapLen = bundlemap.Count;
        string bundleStr = string.Empty;
        float finishCount = 0;
        for (int i = 0; i < mapLen; i++)
        {
            bundleStr = bundlemap[i].ToString();
            string[] nameRes = bundleStr.Split(',');
            tkuGetObjectHolderRes<UnityEngine.Object>(nameRes[0], nameRes.Length == 2 ? nameRes[1] : nameRes[0], delegate (UnityEngine.Object arg1)
            {
                // Every closure shares finishCount, so each completion, successful or not, reports
                // finishCount / mapLen. With 4 entries progress goes 0.25, 0.5, 0.75, 1, whatever
                // order loads finish in. An empty list never calls the callback.
                finishCount++;
                callback(finishCount / mapLen);
            }, true);
        }
     }

	public static void tkuPreloadGarageObjects(Callback<float> callback)
	{
		// Uses the same progress scheme as tkuPreloadObjects for the garage list, but loads
		// entries as sprites and passes false for unload.
		ArrayList bundlemap = DataAccessor.instance.configGetData().dtcGetPreloadMap("garage");
		int mapLen = bundlemap.Count;
		string bundleStr = string.Empty;
		float finishCount = 0;
		for (int i = 0; i < mapLen; i++)
		{
			bundleStr = bundlemap[i].ToString();
			string[] nameRes = bundleStr.Split(',');
			tkuGetObjectHolderRes<Sprite>(nameRes[0], nameRes.Length == 2 ? nameRes[1] : nameRes[0], delegate (Sprite arg1)
			{
				finishCount++;
				callback(finishCount / mapLen);
			}, false);
		}
	}

	/// <summary>
	/// 进入战斗前的限时检查
	/// </summary>
	public static void tkuGoBattleLimitByUseEquip(Callback NoLimitMethod = null)
	{
		Equip[] useEquips = Player.instance.eqcHandle.eqcGetCurTankEquips(true);
		// Goes on only when the current tank has exactly three non-null equipment slots. Otherwise
		// it returns without calling NoLimitMethod.
		bool canGo = (3 == useEquips.Length) && (null != useEquips[0]) && (null != useEquips[1]) && (null != useEquips[2]);
		if (!canGo)
		{
			return;
		}
		bool isTimeOver = false;
		for (int i = 0; i < useEquips.Length; ++i)
		{
			// A left time of 0 blocks entry for the whole tank after the first such item is found.
			if (0 == Player.instance.eqcHandle.eqcGetLeftTime(useEquips[i].equipno))
			{
				isTimeOver = true;
				break;
			}
		}
		if (isTimeOver)
		{
			// When blocked, EquipOverTimeWindow is shown unless TurManger.instance.isTuring is
			// set. In both blocked cases NoLimitMethod is not called.
			if (!TurManger.instance.isTuring)
			{
				UIManager.UIMShowWindow("EquipOverTimeWindow");
			}
		}
		else if(null != NoLimitMethod)
		{
			NoLimitMethod();
		}
	}

	public static bool tkuCanShowShopEquip(string shopno)
	{
		bool canShow = false;
		// Returns false when the player has no equipment handle.
		if (null != Player.instance.eqcHandle)
		{
			ShopItemInfo itemInfo = DataAccessor.instance.shopGetData().datGetShopInfo(shopno);
			int leftTime = Player.instance.eqcHandle.eqcGetLeftTime(itemInfo.itemNo);
			// A left time of -1 or above 0 shows the item. Any other value, such as 0, defers to
			// the festival-buy check for that shop entry.
			if (-1 == leftTime || leftTime > 0)
			{
				canShow = true;
			}
			else
			{
				canShow = ActiveLuaWrapper.actCanBuyFestivalbuyTime(shopno);
			}
		}
		return canShow;
	}

	public static bool tkuCanShowShopSkin(string shopno)
	{
		// Applies the same rule as tkuCanShowShopEquip, using the skin handle's left time.
		bool canShow = false;
		if (null != Player.instance.skinHandle)
		{
			ShopItemInfo itemInfo = DataAccessor.instance.shopGetData().datGetShopInfo(shopno);
			int leftTime = Player.instance.skinHandle.skinGetLeftTime(itemInfo.itemNo);
			if (-1 == leftTime || leftTime > 0)
			{
				canShow = true;
			}
			else
			{
				canShow = ActiveLuaWrapper.actCanBuyFestivalbuyTime(shopno);
			}
		}
		return canShow;
	}

	public static string tkuGetTmpFolder()
	{
		// Creates the folder under persistentDataPath when it is missing, so callers always
		// receive an existing directory.
		string tmpDir = System.IO.Path.Combine(Application.persistentDataPath, "temp");
		if(!Directory.Exists(tmpDir))
		{
			Directory.CreateDirectory(tmpDir);
		}
		return tmpDir;
	}

	public static void tkuResetUIFont()
	{
		var lang = HelperUtils.hlpGetUILanguage();
            
		// Arabic turns on right-to-left text, and every other language turns it off.
		if ("ar" == lang)
		{
			//加载阿拉伯国家的功能
			FontUpdateTracker.useRTL = true;
		}
		else
		{
			FontUpdateTracker.useRTL = false;
		}

		switch (lang)
		{
			case "en":
			case "ru":
			case "zh-Hans":
                case "zh-Hant":
                    // These languages use the original cached fonts; if a redirect was installed
                    // earlier, its name is used to restore them. lastLangFontKey is not cleared,
                    // so later calls repeat the restore.
                    if (!string.IsNullOrEmpty(lastLangFontKey))
			        {
				        FontUpdateTracker.ResetAllCacheFonts(lastLangFontKey, "font");
					}
				break;

                case "th":
                {
                    FontUpdateTracker.YD_FONT_DATA fontData;

                    fontData = new FontUpdateTracker.YD_FONT_DATA();
                    // Thai redirects the "font" key to a local Thai font at 0.92 size, records the
                    // font name for a later restore, then applies the redirect to all cached text.
                    fontData.font = Resources.Load<Font>("Font/thaibgs");
                    fontData.sizeAdapter = 0.92f;
                    FontUpdateTracker.s_RedirectFontMap["font"] = fontData;
                    lastLangFontKey = fontData.font.name;
                    FontUpdateTracker.RedirectAllTextFontFromCache("font");
                                                       
                }
					break;
			default:
                {
                    FontUpdateTracker.YD_FONT_DATA fontData;
                    fontData = new FontUpdateTracker.YD_FONT_DATA();
                    // Any other language gets the built-in Arial at full size through the same
                    // redirect steps.
                    fontData.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
                    fontData.sizeAdapter = 1.0f;
                    FontUpdateTracker.s_RedirectFontMap["font"] = fontData;
                    lastLangFontKey = fontData.font.name;
                    FontUpdateTracker.RedirectAllTextFontFromCache("font");
                }
                break;
		}
	}
}

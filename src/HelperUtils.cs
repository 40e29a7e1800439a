/*
 * Static helpers for a Unity tank game client that turn server protocol data, config values and
 * the player's state into display strings, costs and UI actions. Most methods read
 * DataAccessor.instance for static tables and config entries and Player.instance for the user,
 * inventories and server clock, so they can only run once both singletons hold data. Countdown
 * formatters split a second count into units and fill templates from Localization.Get, or plain
 * colon patterns when useOriginal is set. Cost helpers combine config formulas with discount
 * percentages from the Lua activity wrapper and round up. Other groups parse JSON arrays, map
 * numeric id ranges to item type keys, keep read-notice ids in PlayerPrefs and build callbacks
 * that open windows or purchase flows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using ExpressionEvaluation;
using com.yd.server.app.crazytank.protocol;
using com.yd.server.app.crazytank;
public static class HelperUtils
{
    //  用户得到时间的格式
    public const string TimeFormat_Day = "%d";
    /// <summary>
    /// The four unit tokens are tested with string.Contains inside hlpGetCountDownTimeFormatString.
    /// Each unit is enabled only by its token appearing somewhere in the format string, and the
    /// order of the tokens has no effect. The default format argument concatenates all four, so
    /// every unit is enabled unless a caller passes a narrower string.
    /// </summary>
    public const string TimeFormat_Hour = "%h";
    public const string TimeFormat_Min = "%m";
    public const string TimeFormat_Sec = "%s";

    /// <summary>
    /// Only direct children are checked, not grandchildren, and they are visited in sibling order.
    /// An empty or null tag returns null, while a valid tag with no matching child returns an empty
    /// list, so callers must tell these two results apart.
    /// </summary>
    public static List<GameObject> hlpGameObjectFindChildrenFromTag(GameObject rootObject, string childTag)
    {
        if(string.IsNullOrEmpty(childTag))
        {
            return null;
        }

        List<GameObject> childrenObjects = new List<GameObject>();
        int childCount = rootObject.transform.childCount;
        for(int i=0; i<childCount; ++i)
        {
            GameObject childobject = rootObject.transform.GetChild(i).gameObject;
            if(childobject.CompareTag(childTag))
            {
                childrenObjects.Add(childobject);
            }
        }

       return childrenObjects;
    }
    /// <summary>
    /// 计算 字符串表达式
    /// </summary>
    /// <returns>The expression.</returns>
    /// <param name="formulaString">Formula string.</param>
    /// <param name="formulaParams">Formula parameters Key 是 表达式中对应的键 value 是对应的值.</param>
    public static double hlpExpression(string formulaString, System.Collections.IDictionary formulaParams = null)
    {
        // Two input shapes are handled. A formula containing "{" is read as a JSON lookup table
        // rather than evaluated. Any other formula has each parameter key replaced textually by
        // its value and is then evaluated. For example, "TIME*2" with {TIME:"30"} becomes "30*2"
        // and yields 60. In the lookup mode, a missing key or field leaves the result at 0.
        double result = 0F;


        // The brace test decides the mode by a single character anywhere in the string, so a plain
        // arithmetic formula must never contain "{".
        if (formulaString.Contains("{"))
        {
            string key = null;
            string type = null;

            // Only the first parameter entry is read: its key names the outer JSON member and its
            // value names the field inside it. The break makes any further entries irrelevant in
            // this mode.
            foreach (DictionaryEntry entry in formulaParams)
            {
                key = entry.Key.ToString();
                type = entry.Value.ToString();
                break;
            }

            // Worked case: formula {"a":{"b":"5"}} with parameter a→b finds member "a", then field
            // "b", and parses "5" to 5.0. The inner member must itself be a JSON object, because
            // the cast below assumes it.
            JsonObject formulaObject = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(formulaString);
            if (formulaObject != null && key != null && formulaObject.ContainsKey(key))
            {
                object resultObject = null;
                formulaObject.TryGetValue(key, out resultObject);
                if (resultObject != null)
                {
                    JsonObject parameterObject = (JsonObject)resultObject;
                    object paramResult = null;
                    parameterObject.TryGetValue(type, out paramResult);
                    if (paramResult != null)
                    {
                        // double.Parse runs on the field's text, so the field must hold a number
                        // in a form the current culture accepts.
                        result = double.Parse(paramResult.ToString());
                    }
                }                
            }
        }
        else
        {
            // Parameters
            foreach (DictionaryEntry entry in formulaParams)
            {
                // Replacement is plain substring replacement in dictionary enumeration order, so a
                // key that is a substring of another key, or that occurs inside a function name in
                // the formula, is replaced there too.
                formulaString = formulaString.Replace(entry.Key.ToString(), entry.Value.ToString());
            }

            // The parameter-substituted text is handed to the expression evaluator as-is; unboxing
            // the returned object to double only succeeds when the boxed value is exactly a
            // double.
            ExpressionEval expr = new ExpressionEval();
            expr.Expression = formulaString;
            // Ambiguously overloaded - return value typar is cast, not inferred
            result = (double)expr.Evaluate();
        }
        return result;
    }

    /// <summary>
    /// Evaluates the formula text directly, with no parameter substitution, and returns whatever
    /// boxed value the evaluator produces, leaving the unboxing to the caller.
    /// </summary>
    public static object hlpGetRresultWithFormula(string formulaString)
    {
        ExpressionEval expr = new ExpressionEval();
        expr.Expression = formulaString;
        return expr.Evaluate();
    }

    /// <summary>
    /// Produces a path relative to a Resources folder, without extension, for loading by key.
    /// Worked example: "Assets/Resources/UI/icon.png" finds "Resources", moves past the next '/',
    /// and cuts at the last '.', giving "UI/icon". Without a Resources folder, "foo/bar.png"
    /// becomes "foo/bar". With neither a folder nor a dot, the input is returned unchanged.
    /// </summary>
    public static string hlpPathFormatResourcesFromAssertFull(string fullAssertPath)
    {
        // Convert From Full Path of unity To A Relaive Path on Resources
        int posSuffix = fullAssertPath.LastIndexOf('.');
        // IndexOf matches the first occurrence of the text "Resources" anywhere in the path,
        // including inside a longer folder name.
        int posStartFolder = fullAssertPath.IndexOf("Resources");
        if (posStartFolder != -1)
        {
            int index = fullAssertPath.IndexOf('/', posStartFolder);
            if (index != -1)
            {
                // When no '/' follows the folder name, posStartFolder stays at the start of the
                // word itself, and the word is kept in the result.
                posStartFolder = index + 1;
            }
        }
        if (posSuffix != -1 && posStartFolder != -1)
        {
            return fullAssertPath.Substring(posStartFolder, posSuffix - posStartFolder);
        }
        else if (posSuffix != -1)
        {
            return fullAssertPath.Substring(0, posSuffix);
        }
        else if (posStartFolder != -1)
        {
            return fullAssertPath.Substring(posStartFolder);
        }
        return fullAssertPath;
    }

    public static bool hlpIsValidItem(string itemno)
    {
        // An item number is rejected if it begins with the invalid prefix or equals the invalid
        // marker exactly; both tests are case-sensitive.
        return !itemno.StartsWith("ITM_INVALID_PREFIX") && itemno != "INVALID_ITM";
    }

    public static ItemSpace.ItemTypes hlpItmCreateItem(string itemId, string itemno, int stack)
    {
        // Builds a fresh protocol item record from the three given fields only; the stack count
        // goes into total.
        ItemSpace.ItemTypes item = new ItemSpace.ItemTypes();
        item.id = itemId;
        item.itemno = itemno;
        item.total = stack;
        return item;
    }

    /// <summary>
    /// 获取资源全路径
    /// </summary>
    /// <returns>The get resources path.</returns>
    /// <param name="resouceKey">Resouce key.</param>
    /// <param name="resourceType">Resource type. GameObject默认为Prefab</param>
    /// 
    public static string hlpGetResourcesPath(string resouceKey, System.Type resourceType = null)
    {
        // The lookup is delegated wholly to the resource table on DataAccessor, keyed by
        // resouceKey.
        return DataAccessor.instance.resGetResPath(resouceKey);
    }


    /// <summary>
    /// 获取界面面板的路径
    /// </summary>
    /// <returns>The UI panel path.</returns>
    /// <param name="panelKey">Panel key.</param>
    public static string hlpGetUIPanelPath(string panelKey)
    {
        // Panel prefabs are expected under this fixed folder, so "Shop" maps to
        // "Prefab/UI/Panel/Shop".
        return string.Format("Prefab/UI/Panel/{0}", panelKey);
    }

    /// <summary>
    /// 把 string 转 json 数组 转成 string[]
    /// </summary>
    /// <returns>The array by json data.</returns>
    /// <param name="jsonString">Json string.</param>
    public static string[] hlpGetArrayByJsonData(string jsonString)
    {
        // 如果 没有 list 的话 就 返回 空的 数组吧
        if(string.IsNullOrEmpty(jsonString))
        {
            // Null or empty input returns an empty array rather than null, which differs from
            // hlpGetStringArrayFromJson returning null for the same input.
            return new string[0];
        }

        // The text must be a JSON array; each element is turned into text with ToString, so
        // numbers keep their printed form and nested objects become their serialized text.
        JsonArray returnArray = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(jsonString);


        string[] stringArray = new string[returnArray.Count];
        
        for (int i = 0; i < returnArray.Count; i++)
        {
            stringArray[i] = returnArray[i].ToString();
        }

        return stringArray;

    }

    /// <summary>
    /// 获取当前语言
    /// </summary>
    public static string hlpGetUILanguage()
    {
        // The choice falls back in stages: a "Lang" value saved in PlayerPrefs wins, then the
        // device language. When TankLoader holds a non-empty list of supported languages and the
        // choice is not in it, "en" is used. An empty list, or no TankLoader, accepts any
        // language.
        string lang = PlayerPrefs.GetString("Lang", null);
        if (string.IsNullOrEmpty(lang))
        {
            lang = DeviceInterface.DevGetLanguage();
        }

        if (TankLoader.instance != null && TankLoader.instance.ptConfig.langs.Count > 0 && !TankLoader.instance.ptConfig.langs.Contains(lang))
            lang = "en";

        return lang;
    }

    public static string hlpGetTranslateLanguage(string lang)
    {
        // Maps a few in-game language codes to the codes the translation side expects, for example
        // "jp" → "ja" and "kr" → "ko". Any other code passes through unchanged.
        string ln = lang;

        switch (lang)
        {
            case "gr":
                ln = "el";
                break;
            case "jp":
                ln = "ja";
                break;
            case "kr":
                ln = "ko";
                break;
            case "se":
                ln = "sv";
                break;
        }

        return ln;
    }

    /// <summary>
    /// Returns the first direct child whose name starts with "Bip", taken as the skeleton root.
    /// Deeper descendants are not searched, and null comes back when none matches.
    /// </summary>
    public static GameObject hlpGetRootBoneObj(Transform targetTrans)
    {

        GameObject retObj = null;
        for (int i = 0; i < targetTrans.childCount; ++i)
        {
            Transform childTrans = targetTrans.GetChild(i);
            if (childTrans.gameObject.name.StartsWith("Bip"))
            {
                retObj = childTrans.gameObject;
                break;
            }

        }

        return retObj;
    }

    public static string hlpGetPersistentPath(string extString)
    {
        // Joins with "/", so "save.dat" becomes "<persistentDataPath>/save.dat"; extString should
        // not start with a slash.
        return string.Format("{0}/{1}", Application.persistentDataPath, extString);
    }
    /// <summary>
    /// Searches every transform under the root bone, the root itself included, because
    /// GetComponentsInChildren also returns the component on the object it is called on.
    /// </summary>
    public static GameObject hlpGetBoneObj(string boneName, Transform targetTrans)
    {
        GameObject rootBoneObj = hlpGetRootBoneObj(targetTrans);
        
        if (rootBoneObj != null)
        {
            Transform[] trans = rootBoneObj.transform.GetComponentsInChildren<Transform>();
            foreach (Transform tran in trans)
            {
                // There is no break, so when several transforms share the name the last one in
                // hierarchy order is returned. When none matches, the root bone itself is
                // returned, and null comes back only when there is no root bone.
                if (boneName == tran.name)
                {
                    rootBoneObj = tran.gameObject;
                }
            }
        }
        return rootBoneObj;
    }

    public static string hlpGetPassTimeFormat(int seconds)
    {
        // Only the largest non-zero unit is shown, each zero-padded to two digits. Worked example:
        // 90000 s gives mins 1500, hours 25 and days 1, so the day template gets "01". 3000 s
        // gives 50 mins and no hours, so the minute template gets "50". Anything under 60 s shows
        // "00" minutes. Years use 365-day blocks.
        int mins = seconds / 60;
        int hours = mins / 60;
        int days = hours / 24;
        int years = days / 365;
        if (years > 0)
        {
            return string.Format(Localization.Get("ui_year_pass"), HelperUtils.hlpFillZero(2, years));
        }
        else if (days > 0)
        {
            return string.Format(Localization.Get("ui_day_pass"),HelperUtils.hlpFillZero(2,days%365));
        }
        else if (hours > 0)
        {
            return string.Format(Localization.Get("ui_hour_pass"), HelperUtils.hlpFillZero(2, hours % 24));
        }
        
   
        return string.Format(Localization.Get("ui_min_pass"), HelperUtils.hlpFillZero(2, mins % 60));
    }

    public static long hlpGetCostByTime(long Mseconds)
    {
        // Ceiling division: the cost is the number of started blocks of the configured second
        // count. With a config value of 60, 90000 ms is 1 full block of 60000 ms plus a 30000 ms
        // remainder, so the cost is 2. The config value must parse as a long and must not be 0.
        long cout = Mseconds / (1000 * long.Parse(DataAccessor.instance.configGetData().GetConfigInfo("time.buy.cost").configValue));
        if (Mseconds % (1000 * long.Parse(DataAccessor.instance.configGetData().GetConfigInfo("time.buy.cost").configValue)) > 0)
        {
            ++cout;
        }
        return cout;
    }
    /// <summary>
    /// The cost comes from piecewise formulas in config "time.acceler.formula", a JSON object whose
    /// keys are interval strings and whose values are formulas in TIME. The first interval
    /// containing seconds, in key order, supplies the formula. Its result is capped by
    /// "time.acceler.upside". Negative input costs 0.
    /// </summary>
    public static double hlpGetCostByTime(int seconds)
    {
        if (seconds < 0)
        {
            return 0;
        }

        string resultFormatula = null;

        JsonObject accelerFormulaDictMap = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(DataAccessor.instance.configGetData().GetConfigInfo("time.acceler.formula").configValue);


        // Keys are copied to an array so they can be walked by index, with the last index used as
        // the fallback below.
        string[] keyContions = new string[accelerFormulaDictMap.Keys.Count];
        accelerFormulaDictMap.Keys.CopyTo(keyContions, 0);

        for (int index = 0; index < keyContions.Length; ++index)
        {
            int startTime = 0, endTime = 0;

            // Interval grammar: the key is split on ','; the first character of the left part is
            // the opening bracket and the last character of the right part is the closing bracket.
            // For example "[0,3600)" gives startFlag '[', endFlag ')', start 0 and end 3600. Keys
            // without a comma would fail on contions[1].
            string[] contions = keyContions[index].Split(new char[] { ',' });
            char[] Letters = contions[0].ToCharArray();
            char[] lLetters = contions[1].ToCharArray();

            char startFlag = Letters[0];
            char endFlag = lLetters[lLetters.Length - 1];

            // Splitting "[0" on '[' gives {"", "0"}, so element 1 is the start text; splitting
            // "3600)" on ')' gives {"3600", ""}, so element 0 is the end text.
            string[] ContList = contions[0].Split(startFlag);
            string[] lContList = contions[1].Split(endFlag);

            startTime = ContList[1].hlpObjectToInt();
            endTime = lContList[0].hlpObjectToInt();
            // Both ends are inclusive by default. '(' excludes the start value and ')' excludes
            // the end value, so with "[0,3600)" the value 3600 falls through to a later key while
            // 0 matches.
            if (seconds >= startTime && seconds <= endTime
                && !(startFlag == '(' && seconds == startTime)
                && !(endFlag == ')' && seconds == endTime))
            {
                resultFormatula = accelerFormulaDictMap[keyContions[index]].ToString();
                break;
            }


            // When no interval matched by the final key, that final key's formula is used, so
            // values past every range still get a price. A match on the final key has already
            // broken out before this line.
            if (index == keyContions.Length - 1)
            {
                resultFormatula = accelerFormulaDictMap[keyContions[index]].ToString();
            }
        }
        // The cap is read as an integer; a config value that does not parse becomes 0 through
        // hlpObjectToInt, which would cap every cost at 0.
        int maxCost = hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("time.acceler.upside").configValue);

        // TIME is substituted textually, so a formula such as "TIME/60+1" with 120 s becomes
        // "120/60+1" and yields 3 before the cap is applied.
        double result = HelperUtils.hlpExpression(resultFormatula, new Dictionary<string, string>() { { "TIME", seconds.ToString() } });
        return Math.Min(result, maxCost);
	}

    /// <summary>
    /// 返回 距离时间
    /// "0天00小时00分钟";
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeStringDHM(int seconds)
    {
        // The day, hour and minute template takes three zero-padded values: the whole days and the
        // hours and minutes left over. Worked example: 90061 s gives mins 1501, hours 25 and days
        // 1, so the arguments are "01", "01" and "01". Input under 60 s uses the day template with
        // "00" for days and hours.
        string dateFormat = Localization.Get("ui_time_format_dhm");

        int mins = seconds / 60;
        int hours = mins / 60;
        int days = hours / 24;
        if (mins > 0)
        {
            return string.Format(dateFormat, HelperUtils.hlpFillZero(2, days), HelperUtils.hlpFillZero(2, hours % 24), HelperUtils.hlpFillZero(2, mins % 60));
        }
        else if (hours > 0)
        {
            return string.Format(Localization.Get("ui_time_format_dh"), HelperUtils.hlpFillZero(2, days), HelperUtils.hlpFillZero(2, hours % 24));
        }

        return string.Format(Localization.Get("ui_time_format_d"), HelperUtils.hlpFillZero(2, days), HelperUtils.hlpFillZero(2, hours % 24));
    }

    /// <summary>
    /// 返回 距离时间
    /// "0天00小时";
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeStringDH(int seconds, bool useOriginal = false)
    {
        // Hours are rounded up, so 3601 s counts as 2 hours and any partial hour counts as a whole
        // one. Worked example: 90000 s is exactly 25 hours, giving days "01" and hours "01". Zero
        // seconds leaves hours at 0 and falls to the day-only branch with "00". With useOriginal
        // the pattern is "{0}:{1}", or just the day count when hours are 0.
        string dateFormat = Localization.Get("ui_time_format_dh");
        if (useOriginal)
        {
            dateFormat = "{0}:{1}";
        }
        int hours = seconds / 3600;
        if (seconds % 3600 > 0)
        {
            hours++;
        }
        int days = hours / 24;
        if (hours > 0)
        {
            return string.Format(dateFormat, HelperUtils.hlpFillZero(2, days), HelperUtils.hlpFillZero(2, hours % 24));
        }
        else
        {
            if (useOriginal)
            {
                return string.Format("{0}", HelperUtils.hlpFillZero(2, days));
            }
            else
                return string.Format(Localization.Get("ui_time_format_d"), HelperUtils.hlpFillZero(2, days));
        }
    }
    /// <summary>
    /// 根据 规则 返回 距离时间
    /// "00天 00小时 或 00:00";
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeStringD(int seconds, bool useOriginal = false)
    {
        // Hours are rounded up as in the DH variant. When seconds are not a whole number of days,
        // the day and hour template is used. An exact day count shows days alone and unpadded, so
        // 172800 s gives "2". Worked example: 86401 s rounds to 25 hours, giving "01" and "01".
        // useOriginal only changes the mixed branch; 0 s shows "0" days.
        string dateFormat = Localization.Get("ui_time_format_dh");
        int hours = seconds / 3600;
        if (seconds % 3600 > 0)
        {
            hours++;
        }
        int days = hours / 24;
        string formatString = null;
        if (seconds % 86400 > 0)
        {
            if (useOriginal)
            {
                dateFormat = "{0}:{1}";
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(2, days), HelperUtils.hlpFillZero(2, hours % 24));
        }
        else
        {
            dateFormat = Localization.Get("ui_time_format_d");
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, days));
        }
        return formatString;
    }

    /// <summary>
    /// 根据 规则 返回 距离时间
    /// "00小时 00分 或 00:00";
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeStringHM(int seconds, bool useOriginal = false)
    {
        // Minutes are rounded up and hours are not wrapped at 24. Worked example: 3601 s rounds to
        // 61 minutes, giving hours "01" and minutes "01". 90000 s gives 1500 minutes, so hours
        // "25" and minutes "00".
        string dateFormat = Localization.Get("ui_time_format_hm");
        if (useOriginal)
        {
            dateFormat = "{0}:{1}";
        }
        int minute = seconds / 60;
        if (seconds % 60 > 0)
        {
            minute++;
        }
        int hours = minute / 60;

        return string.Format(dateFormat, HelperUtils.hlpFillZero(2, hours), HelperUtils.hlpFillZero(2, minute % 60));
    }

    /// <summary>
    /// 根据 规则 返回 距离时间
    /// "00小时 00分00秒 或 00:00:00";
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeStringHMS(int seconds, bool useOriginal = false)
    {
        // Exact split with no rounding, and hours are not wrapped at 24. Worked example: 3725 s
        // gives "01", "02", "05"; 90000 s gives "25", "00", "00".
        string dateFormat = Localization.Get("ui_time_format_hms");
        if (useOriginal)
        {
            dateFormat = "{0}:{1}:{2}";
        }
        int mins = seconds / 60;
        int hours = mins / 60;

        return string.Format(dateFormat, HelperUtils.hlpFillZero(2, hours), HelperUtils.hlpFillZero(2, mins % 60), HelperUtils.hlpFillZero(2, seconds % 60));
    }

    /// <summary>
    /// 根据 规则 返回 距离时间
    /// "00分00秒 或 00:00";
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeStringMS(int seconds, bool useOriginal = false)
    {
        // Minutes are not wrapped at 60, so 3725 s gives "62" and "05".
        string dateFormat = Localization.Get("ui_time_format_ms");
        if (useOriginal)
        {
            dateFormat = "{0}:{1}";
        }
        int mins = seconds / 60;

        return string.Format(dateFormat, HelperUtils.hlpFillZero(2, mins), HelperUtils.hlpFillZero(2, seconds % 60));
    }

    /// <summary>
    /// 根据 规则 返回 距离时间
    /// "00天00小时00分00秒";
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeStringDHMS(int totalSeconds, bool useOriginal = false)
    {
        // At most two units are shown: the largest one present and the next one down, and the
        // smaller is dropped when it is 0. Values are not zero-padded. Worked example: 90061 s
        // gives days 1 and hours 1, so the day and hour template gets "1" and "1". 86400 s shows
        // only "1" day, 3600 s only "1" hour, 125 s gives "2" and "5".
        string dateFormat = string.Empty;
        int seconds = totalSeconds % 60;
        int minLeft = totalSeconds / 60;
        int mins = minLeft % 60;
        int hoursLeft = minLeft / 60;
        int hours = hoursLeft % 24;
        int days = hoursLeft / 24;
        string formatString = null;
        if (days >= 1)
        {
            if (hours > 0)
            {
                if (useOriginal)
                {
                    dateFormat = "{0}:{1}";
                }
                else
                {
                    dateFormat = Localization.Get("ui_time_mod_format_dh");
                }
                formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, days),HelperUtils.hlpFillZero(1,hours));
            }
            else
            {
                if (useOriginal)
                {
                    dateFormat = "{0}";
                }
                else
                {
                    dateFormat = Localization.Get("ui_time_mod_format_d");
                }
                formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, days));
            }
        }
        else if(hoursLeft >= 1)
        {
            if (mins > 0)
            {
                if (useOriginal)
                {
                    dateFormat = "{0}:{1}";
                }
                else
                {
                    dateFormat = Localization.Get("ui_time_mod_format_hm");
                }
                // Since days is 0 on this branch, hoursLeft is below 24 and equals hours, so the
                // total can be shown as is.
                formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, hoursLeft), HelperUtils.hlpFillZero(1, mins));

            }
            else
            {
                if (useOriginal)
                {
                    dateFormat = "{0}";
                }
                else
                {
                    dateFormat = Localization.Get("ui_time_mod_format_h");
                }
                // The single-hour template is given a second argument; string.Format ignores
                // arguments the template does not reference.
                formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, hoursLeft), HelperUtils.hlpFillZero(1, mins));

            }
        }
        else if(minLeft >= 1)
        {
            if (seconds > 0)
            {
                if (useOriginal)
                {
                    dateFormat = "{0}:{1}";
                }
                else
                {
                    dateFormat = Localization.Get("ui_time_mod_format_ms");
                }
                formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, minLeft), HelperUtils.hlpFillZero(1, seconds));
            }
            else
            {
                if (useOriginal)
                {
                    dateFormat = "{0}";
                }
                else
                {
                    dateFormat = Localization.Get("ui_time_mod_format_m");
                }
                formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, minLeft));
            }
        }
        else
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_s");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, seconds));
        }
        return formatString;
    }

    /// <summary>
    /// 根据 规则 返回 距离时间
    /// "00天00小时00分00秒"或 "00天00小时00分" 或00天");
    /// </summary>
    /// <returns>The count down time string HM.</returns>
    public static string hlpGetCountDownTimeFormatString(int totalSeconds, bool useOriginal = false, string timeFormat = TimeFormat_Day + TimeFormat_Hour + TimeFormat_Min + TimeFormat_Sec, bool zeroValid = false, int validFormatMaxCount = 4)
    {
        // The total is split into seconds, minutes, hours and days, each kept both as a total
        // (left*) and as a remainder within the next unit. Pieces are appended in day, hour,
        // minute-and-second order. Each unit is written only when its token appears in timeFormat,
        // and a unit that is left out is folded into the next smaller one. validCount counts
        // written pieces; minutes and seconds count as 2. validFormatMaxCount limits only the
        // zero-filled pieces that zeroValid adds.
        int Seconds = totalSeconds % 60;
        int leftMins = totalSeconds / 60;
        int Mins = leftMins % 60;
        int leftHours = leftMins / 60;
        int Hours = leftHours % 24;
        int leftDays = leftHours / 24;
        int Days = leftDays % 30;
        int leftMonths = leftDays / 30;

        string formatString = string.Empty;
        // rmFlag is the separator for useOriginal mode. It starts empty and becomes ":" once a
        // piece is written, so the first piece has no leading colon.
        string rmFlag = string.Empty;
        int validCount = 0 ;
        
        if (leftDays > 0)
        {
            if (timeFormat.Contains(TimeFormat_Day))
            {
                if(useOriginal)
                {
                    // Total days are written without any 30-day month split.
                    formatString += string.Format("{0}", leftDays);
                    rmFlag = ":";
                }
                else
                {
                    formatString += string.Format(Localization.Get("ui_time_format_d"), leftDays);
                }
                validCount += 1;
            }
            else
            {
                // Without a day token, the days are added back into the hour total so the hour
                // piece carries them.
                leftHours = leftDays * 24 + Hours;
            }
        }
        else if (timeFormat.Contains(TimeFormat_Day) && leftDays == 0 && zeroValid && timeFormat.Contains(TimeFormat_Day))
        {
            if(useOriginal)
            {
                formatString += "00";
                rmFlag = ":";
            }
            else
            {
                formatString += string.Format(Localization.Get("ui_time_format_d"), 0);
            }
            validCount += 1;
        }

        if (leftHours > 0)
        {
            if (timeFormat.Contains(TimeFormat_Hour))
            {
                if(useOriginal)
                {

                    // The hour value depends on what came before it. After a day piece it shows
                    // the hour remainder (Hours); without one it shows total hours. Worked
                    // example: 90061 s with days shown writes "1" then ":1" for the hour.
                    formatString += rmFlag + string.Format("{0}", validCount > 0 ? Hours : leftHours);
                    rmFlag = ":";
                }
                else
                {
                    formatString += string.Format(Localization.Get("ui_time_format_h"), validCount > 0 ? Hours : leftHours);
                }
                validCount += 1;
                // After the hours are written, only the minutes left within the hour remain for
                // the minute piece.
                leftMins = Mins;
            }
            else
            {
                // Without an hour token, the hours are folded into the minutes so the minute piece
                // carries them.
                leftMins = leftHours * 60 + Mins;
            }
        }
        else if (validCount < validFormatMaxCount && leftHours == 0 && zeroValid && timeFormat.Contains(TimeFormat_Hour))
        {
            if(useOriginal)
            {

                formatString += rmFlag + "00";
                rmFlag = ":";
            }
            else
            {
                formatString += string.Format(Localization.Get("ui_time_format_h"), 0);
            }
            validCount += 1;
        }
        

        // Minutes and seconds are written as one "mm:ss" piece whenever either one is non-zero.
        // Worked example, default format with useOriginal: 90061 s ends as "1:1:01:01"; 125 s has
        // no day or hour piece and gives "02:05".
        if (leftMins > 0 || Seconds > 0)
        {
            if (timeFormat.Contains(TimeFormat_Min))
            {
                if(useOriginal)
                {

                    formatString += rmFlag + string.Format("{0}:{1}", HelperUtils.hlpFillZero(2, leftMins), HelperUtils.hlpFillZero(2, Seconds));
                }
                else
                {
                    formatString += string.Format(Localization.Get("ui_time_mod_format_ms"), HelperUtils.hlpFillZero(2, leftMins), HelperUtils.hlpFillZero(2, Seconds));
                }
                validCount += 2;
            }
            else
            {
                // Without a minute token, the whole remainder becomes seconds; 2 minutes 5 seconds
                // becomes "125".
                Seconds = leftMins * 60 + Seconds;
                if(useOriginal)
                {

                    formatString += rmFlag + HelperUtils.hlpFillZero(2, Seconds);
                }
                else
                {
                    formatString += string.Format(Localization.Get("ui_time_mod_format_s"), HelperUtils.hlpFillZero(1, Seconds));
                }
            }
        }
        else if (zeroValid && validCount < validFormatMaxCount && timeFormat.Contains(TimeFormat_Min))
        {
            if(useOriginal)
            {

                formatString += rmFlag + string.Format("{0}:{1}", HelperUtils.hlpFillZero(2, 0), HelperUtils.hlpFillZero(2, 0));
            }
            else
            {
                formatString += string.Format(Localization.Get("ui_time_mod_format_ms"), HelperUtils.hlpFillZero(2, 0), HelperUtils.hlpFillZero(2, 0));
            }
            validCount += 2;
        }

        // These two late checks append further zero pieces after the minute piece when zeroValid
        // is set and the count of written pieces is still below validFormatMaxCount.
        if (validCount < validFormatMaxCount && leftHours == 0 && zeroValid && timeFormat.Contains(TimeFormat_Hour))
        {
            if(useOriginal)
            {

                formatString += rmFlag + "00";
                rmFlag = ":";
            }
            else
            {
                formatString += string.Format(Localization.Get("ui_time_format_h"), 0);
            }
            validCount += 1;

        }

        if(validCount < validFormatMaxCount && leftDays == 0 && zeroValid && timeFormat.Contains(TimeFormat_Day))
        {
            if(useOriginal)
            {

                formatString += "00";
                rmFlag = ":";
            }
            else
            {
                formatString += string.Format(Localization.Get("ui_time_format_d"), 0);
            }
            validCount += 1;
        }

        return formatString;
    }

    /// <summary>
    /// 根据 规则 返回 距离时间
    /// 大于1天，返回 00天
    /// 大于1小时 返回00小时
    /// 大于1分钟 返回00分
    /// 小于1分钟 返回00秒
    /// </summary>
    /// <returns>The count down time string.</returns>
    public static string hlpGetCountDownTimeStringBig(int totalSeconds, bool useOriginal = false)
    {
        // Only the single largest unit is shown, as a total in that unit, unpadded. Worked
        // example: 7200 s gives "2" hours, 90000 s gives "1" day, 59 s gives "59". The seconds
        // branch reads the "ui_time_mod_format_s" key while the others read "ui_time_format_*"
        // keys.
        string dateFormat = string.Empty;
        int seconds = totalSeconds % 60;
        int minLeft = totalSeconds / 60;
        int mins = minLeft % 60;
        int hoursLeft = minLeft / 60;
        int hours = hoursLeft % 24;
        int daysLeft = hoursLeft / 24;
        int days = daysLeft % 30;
        int monthLeft = daysLeft / 30;
        string formatString = null;
        if (daysLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_format_d");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, daysLeft));
        }
        else if (hoursLeft >= 1)
        {
           
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_format_h");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, hoursLeft));
        }
        else if (minLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_format_m");
            }
            // The seconds count is passed as an extra argument that a single-placeholder template
            // does not use.
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, minLeft), HelperUtils.hlpFillZero(1, seconds));
        
        }
        else
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_s");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, seconds));
        }
        return formatString;
    }


    /// <summary>
    /// 根据 规则 返回 距离时间
    /// 大于1天，返回 0d
    /// 大于1小时 返回 0h
    /// 大于1分钟 返回 0m
    /// 小于1分钟 返回 0s
    /// </summary>
    /// <returns>The count down time string.</returns>
    public static string hlpGetCountDownTimeStringBigE(int totalSeconds, bool useOriginal = false)
    {
        // Same unit choice as hlpGetCountDownTimeStringBig, but with fixed letter suffixes instead
        // of localized templates. Worked example: 90000 s gives "1d" and 150 s gives "2m".
        // useOriginal drops the suffix.
        string dateFormat = string.Empty;
        int seconds = totalSeconds % 60;
        int minLeft = totalSeconds / 60;
        int mins = minLeft % 60;
        int hoursLeft = minLeft / 60;
        int hours = hoursLeft % 24;
        int daysLeft = hoursLeft / 24;
        int days = daysLeft % 30;
        int monthLeft = daysLeft / 30;
        string formatString = null;
        if (daysLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = "{0}d";
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, daysLeft));
        }
        else if (hoursLeft >= 1)
        {

            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = "{0}h";
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, hoursLeft));
        }
        else if (minLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = "{0}m";
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, minLeft), HelperUtils.hlpFillZero(1, seconds));

        }
        else
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = "{0}s";
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, seconds));
        }
        return formatString;
    }

    /// <summary>
    /// 根据 规则 返回 距离时间
    /// 大于30天，返回 00月00天
    /// 大于1天，返回 00天00小时
    /// 大于1小时 返回00小时00分
    /// 大于1分钟 返回00分00秒
    /// 小于1分钟 返回00秒
    /// </summary>
    /// <returns>The count down time string.</returns>
    public static string hlpGetCountDownTimeStringMDHMS(int totalSeconds, bool useOriginal = false)
    {
        // Shows two units picked by size: months and days at 30 days or more, using 30-day months;
        // otherwise days and hours, hours and minutes, minutes and seconds, or seconds alone.
        // Values are unpadded. Worked example: 31 days (2678400 s) gives monthLeft 1 and days 1.
        string dateFormat = string.Empty;
        int seconds = totalSeconds % 60;
        int minLeft = totalSeconds / 60;
        int mins = minLeft % 60;
        int hoursLeft = minLeft / 60;
        int hours = hoursLeft % 24;
        int daysLeft = hoursLeft / 24;
        int days = daysLeft % 30;
        int monthLeft = daysLeft / 30;
        string formatString = null;
        if (daysLeft >= 30)
        {
            // In useOriginal mode the month branch uses "{0}", so only the month count is printed
            // and the day remainder is dropped.
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_md");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, monthLeft), HelperUtils.hlpFillZero(1, days));
        }
        else if (daysLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}:{1}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_dh");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, daysLeft), HelperUtils.hlpFillZero(1, hours));
        }
        else if (hoursLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}:{1}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_hm");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, hoursLeft), HelperUtils.hlpFillZero(1, mins));
        }
        else if (minLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}:{1}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_ms");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, minLeft), HelperUtils.hlpFillZero(1, seconds));
        }
        else
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_s");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, seconds));
        }
        return formatString;
    }


    /// <summary>
    /// 用 0 进行 补位
    /// </summary>
    /// <returns>The fill zero.</returns>
    /// <param name="digit">Digit.</param>
    /// <param name="number">Number.</param>
    public static string hlpFillZero(int digit, int number)
    {
        // Pads on the left only, never truncates: hlpFillZero(2, 5) gives "05", hlpFillZero(2,
        // 123) gives "123", and a digit of 1 leaves any number unchanged. A negative number keeps
        // its sign inside the width, so -5 with width 2 stays "-5".
        return number.ToString().PadLeft(digit, '0');
    }
    public static long hlpGetMilliseconds()
    {
        // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. Subtracting the tick
        // count of the Unix epoch makes the result milliseconds since that epoch, in UTC.
        return (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000L;
    }
    public static long hlpGetSeconds()
    {
        // Same epoch offset; dividing by ten million ticks gives whole seconds, truncated rather
        // than rounded.
        return (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / (10000L * 1000);
    }

    public static int hlpGetNextNotificationDelayFromDateTime(DateTime startDateTime)
    {
        // Computes the delay in seconds until the next 10:00 local time. A start at or after 10:00
        // moves to the next day first.
        if (startDateTime.Hour >= 10)
        {
            //如果当前已经超过10点
            startDateTime = startDateTime.AddDays(1);
        }
        // Adding (10 - Hour) hours and subtracting the minutes lands on 10:MM → 10:00, but seconds
        // and milliseconds are kept. Worked example: 14:25:30 becomes the next day, then 10:25:30,
        // then 10:00:30.
        startDateTime = startDateTime.AddHours(10 - startDateTime.Hour);
        startDateTime = startDateTime.AddMinutes(0 - startDateTime.Minute);

        // The difference is taken against DateTime.Now, not against startDateTime, so passing a
        // start other than now shifts the result by that gap.
        return(int)(startDateTime - DateTime.Now).TotalSeconds;
    }

    public static void setBoxCollider(GameObject obj,bool active,bool isOnlyTrigger = false)
    {
        // GetComponentsInChildren without includeInactive skips colliders on inactive objects, so
        // they keep their current enabled state.
        BoxCollider[] list = obj.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < list.Length; i++)
        {
            // With isOnlyTrigger false every collider is switched; with it true only trigger
            // colliders are, and solid colliders stay as they were.
            if (!isOnlyTrigger || (isOnlyTrigger && list[i].isTrigger))
            {
                list[i].enabled = active;
            }
        }
    }


    /// <summary>
    /// 弹出的错误的 Response 的 提示信息
    /// </summary>
    /// <returns>初始化 提示信息框.</returns>
    /// <param name="responseBase">Response base.</param>
    public static void hlpResponseError(com.yd.server.app.crazytank.protocol.ResponseBase responseBase)
    {
        // The function-specific key combines the request's action number and error code. Worked
        // example: action 12 with code 3 looks up "function_12_3", while the generic text comes
        // from the key "3".
        string lanKey = string.Format( "function_{0}_{1}", ( int )responseBase.act, responseBase.code );

        Logger.Log( string.Format( "[ Server Got Failure] code id = {0}, msgKey = {1}", responseBase.code, lanKey ) ,"white");
        
        string errorMsg = null;
        errorMsg = Localization.Get(responseBase.code.ToString());

        // The function-key text replaces the code-key text only when it is not empty; otherwise
        // the else branch below formats the code-key text.
        string functionMsg = Localization.Get(lanKey);
        if (!string.IsNullOrEmpty(functionMsg))
        {
            // The response's params are passed as the format arguments, so the localized text's
            // placeholders must match the number of server-sent params.
            errorMsg = string.Format( functionMsg, responseBase.@params.ToArray() );
        }
        else if (!string.IsNullOrEmpty(errorMsg))
        {
            errorMsg = string.Format( errorMsg, responseBase.@params.ToArray() );
        }

        // When both lookups yield empty text, no window is shown; the failure is only logged
        // above.
        if (!string.IsNullOrEmpty(errorMsg))
        {
            UIManager.UIMShowInformWindow(errorMsg, Localization.Get("ui_makesure"),null,true,false,null,false,false,0,null,-1);
        }
    }

    /// <summary>
    /// 是否是临时皮肤
    /// </summary>
    /// <param name="equipno"></param>
    /// <returns></returns>
    public static bool hlpIsTempEquip(int equipno)
    {
        // Equipment numbers 2500 to 2999 inclusive count as temporary; any other number does not.
        if(equipno >= 2500 && equipno < 3000)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// 道具类型
    /// </summary>
    /// <param name="itemId">Item identifier.</param>
    public static string hlpGetItemType(string itemId)
    {
        // The text is converted with hlpObjectToInt, so a non-numeric id becomes 0 and ends up in
        // the fallback type of the integer overload.
        return hlpGetItemType( hlpObjectToInt(itemId) );
    }
    /// <summary>
    /// Maps numeric id ranges to type keys, each range with an inclusive lower and exclusive upper
    /// bound. Worked example: 2050 is a turret and 4150 a user consumable. Ids outside every range,
    /// such as 9500 or 0, fall back to "itm_type_uiskin". The collect range covers 10001 to 19998.
    /// </summary>
    public static string hlpGetItemType(int itemId)
    {
        if(1000 <= itemId && itemId < 2000)
        {
            return "itm_type_pd_chassis";
        }
        if (2000 <= itemId && itemId < 3000)
        {
            return "itm_type_pd_turret";
        }
        if (3000 <= itemId && itemId < 4000)
        {
            return "itm_type_coating";
        }
        if (4000 <= itemId && itemId < 4100)
        {
            return "itm_type_in_consume";
        }
        if (4100 <= itemId && itemId < 4200)
        {
            return "itm_type_user_consume";
        }
        if (4200 <= itemId && itemId < 5000)
        {
            return "itm_type_out_consume";
        }
        if (5000 <= itemId && itemId < 6000)
        {
            return "itm_type_pd_driver";
        }
        if (6000 <= itemId && itemId < 7000)
        {
            return "itm_type_pd_accessory";
        }
        if (7000 <= itemId && itemId < 8000)
        {
            return "itm_type_applique";
        }
        if (8000 <= itemId && itemId < 9000)
        {
            return "itm_type_uiskin";
        }
        if ( 10001 <= itemId && itemId < 19999 ) {
            return "itm_type_collect";
        }
		return "itm_type_uiskin";
    }
    public static string hlpGetShopItemType(string itemId)
    {
        // int.Parse throws on text that is not an integer, unlike the lenient conversion in
        // hlpGetItemType.
        return hlpGetShopItemType(int.Parse(itemId));
    }
    /// <summary>
    /// The shop ranges differ from hlpGetItemType: 4200 to 4699 are "other", 4700 to 4799 are gift
    /// bags, drivers and accessories have no entry, and unmatched ids return null instead of a
    /// fallback type.
    /// </summary>
    public static string hlpGetShopItemType(int itemId)
    {
        if (1000 <= itemId && itemId < 2000)
        {
            return "itm_type_pd_chassis";
        }
        if (2000 <= itemId && itemId < 3000)
        {
            return "itm_type_pd_turret";
        }
        if (3000 <= itemId && itemId < 4000)
        {
            return "itm_type_coating";
        }
        // 4401 lies inside the "other" range but is tested first, so it is classed as an in-game
        // consumable.
        if ((4000 <= itemId && itemId < 4100)|| itemId == 4401)
        {
            return "itm_type_in_consume";
        }
        if (4100 <= itemId && itemId < 4200)
        {
            return "itm_type_user_consume";
        }
        if (4200 <= itemId && itemId < 4700)
        {
            return "itm_type_other";
        }
        if (4700 <= itemId && itemId < 4800)
        {
            return "itm_type_pd_giftbag";
        }
        if (7000 <= itemId && itemId < 8000)
        {
            return "itm_type_applique";
        }

        return null;
    }


    /// <summary>
    /// 计算 坦克属性的基础属性
    /// </summary>
    /// <returns>The tank property default.</returns>
    /// <param name="propertyKey">Property key.</param>
    /// <param name="equipno">Equipno.</param>
    public static float hlpGetTankPropertyDefault(string propertyKey, string equipno)
    {
        // Sums the property over the equipment itself and each of its listed parts, all at level
        // 1, giving the base value before upgrades. A part id that is not found adds 0, because
        // the part overload returns 0 for null.
        EquipInfo equip = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno);
        float result = 0F;
        result += hlpGetTankProperty(propertyKey, equip, 1);

        EquipPartInfo equipPart = null;
        for (int i = 0; i < equip.parts.Length; ++i)
        {
            equipPart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip.parts[i].ToString());
            result += hlpGetTankProperty(propertyKey, equipPart, 1);
        }
        return result;
    }

    /// <summary>
    /// 计算 坦克属性的基础属性
    /// </summary>
    /// <returns>The tank property default.</returns>
    /// <param name="propertyKey">Property key.</param>
    /// <param name="equip">Equip.</param>
    public static float hlpGetTankPropertyDefault(string propertyKey, com.yd.server.app.crazytank.protocol.Equip equip)
    {
        // Same sum for an owned equipment: the equipment is read at its star level and each part
        // at that part's own level.
        EquipInfo equipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(equip.equipno);
        float result = 0F;
        result += hlpGetTankProperty(propertyKey, equipInfo, equip.star);

        EquipPartInfo equipPart = null;
        for (int i = 0; i < equip.part.Count; ++i)
        {
            equipPart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equip.part[i].id.ToString());
            result += hlpGetTankProperty(propertyKey, equipPart, equip.part[i].lv);
        }
        return result;
    }



    /// <summary>
    /// 获取坦克的属性
    /// </summary>
    /// <returns>The tank property.</returns>
    /// <param name="propertyKey">Property key.</param>
    /// <param name="equip">Equip.</param>
    public static float hlpGetTankProperty(string propertyKey, EquipInfo equip, int equipLv)
    {
        // Each property is a per-level array read at index equipLv - 1, without clamping, so
        // equipLv must be between 1 and the array length. Worked example: equipLv 3 reads element
        // 2. A property key not in the switch yields 0.
        if(equip == null)
        {
            return 0;
        }
        float result = 0F;
        switch (propertyKey)
        {
            case "ui_property_arm":
                result = hlpObjectToFloat(equip.armor[equipLv-1]);
                break;
            case "ui_property_hp":
                result = hlpObjectToFloat(equip.healthpoint[equipLv - 1]);
                break;
            case "ui_property_atk":
                result = hlpObjectToFloat(equip.attack[equipLv - 1]);
                break;
            case "ui_property_firerate":
                result = hlpObjectToFloat(equip.fireinterval[equipLv - 1]);
                break;
            case "ui_property_range":
                result = hlpObjectToFloat(equip.firerange[equipLv - 1]);
                break;
            case "ui_property_maxspeed":
                result = hlpObjectToFloat(equip.speed[equipLv - 1]);
                break;
            case "ui_property_turretrotation":
                result = hlpObjectToFloat(equip.turretrotation[equipLv - 1]);
                break;
            case "ui_property_chassisrotation":
                result = hlpObjectToFloat(equip.chassisrotation[equipLv - 1]);
                break;
            case "ui_property_onebullet":
                result = hlpObjectToFloat(equip.oncebullet[equipLv - 1]);
                break;
            case "ui_property_reloadclip":
                result = hlpObjectToFloat(equip.reloadclip[equipLv - 1]);
                break;
            case "ui_property_clipcount":
                result = hlpObjectToFloat(equip.clipCount[equipLv - 1]);
                break;
            case "ui_property_maxbulletcount":
                result = hlpObjectToFloat(equip.initbullet[equipLv - 1]);
                break;

			case "ui_property_attackradius":
				result = hlpObjectToFloat(equip.attackradius[equipLv - 1]);
				break;
			case "ui_property_criticalharm":
				result = hlpObjectToFloat(equip.criticalharm[equipLv - 1]);
				break;
			case "ui_property_attackangle":
				result = hlpObjectToFloat(equip.attackangle[equipLv - 1]);
				break;
			case "ui_property_lockoptime":
				result = hlpObjectToFloat(equip.lockoptime[equipLv - 1]);	
				break;
			case "ui_property_flyvelocity":
				result = hlpObjectToFloat(equip.flyvelocity[equipLv - 1]);	
				break;
			case "ui_property_fight":
				result = hlpObjectToFloat(equip.fight[equipLv - 1]);
				break;
			case "ui_property_attackdamp":
				result = hlpObjectToFloat(equip.attackdamp[equipLv - 1]);	
				break;               // 伤害衰减
			case "ui_property_attackradiusdamp":
				result = hlpObjectToFloat(equip.attackradiusdamp[equipLv - 1]); 	 // 半径衰减
				break;
            case "ui_property_breakarmor":
                result = hlpObjectToFloat(equip.breakarmor[equipLv - 1]);
                break;
            case "ui_property_view":
                result = hlpObjectToFloat(equip.view[equipLv - 1]);
                break;
        }
        return result;
    }


    /// <summary>
    /// 计算 坦克的属性
    /// </summary>
    /// <returns>The tank property.</returns>
    /// <param name="propertyKey">Property key.</param>
    /// <param name="equipPart">Equip part.</param>
    /// <param name="equipLv">Equip lv.</param>
    public static float hlpGetTankProperty(string propertyKey, EquipPartInfo equipPart, int equipLv)
    {
        // Unlike the EquipInfo overload, the level index is clamped to the array. Worked example
        // with a 5-entry array: equipLv 9 gives min(8, 4) = 4, the last entry, and equipLv 0 gives
        // max(0, -1) = 0, the first. Keys handled only by the EquipInfo overload, such as attack
        // radius, attack angle and lock time, yield 0 here.
        if(equipPart == null)
        {
            return 0;
        }
        float result = 0F;
        int lv = 0;
        switch (propertyKey)
        {
            case "ui_property_arm":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.armor.Length - 1));
                result = hlpObjectToFloat(equipPart.armor[lv]);
                break;
            case "ui_property_hp":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.healthpoint.Length - 1));
                result = hlpObjectToFloat(equipPart.healthpoint[lv]);
                break;
            case "ui_property_atk":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.attack.Length - 1));
                result = hlpObjectToFloat(equipPart.attack[ lv]);
                break;
            case "ui_property_firerate":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.fireinterval.Length - 1));
                result = hlpObjectToFloat(equipPart.fireinterval[ lv]);
                break;
            case "ui_property_range":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.firerange.Length - 1));
                result = hlpObjectToFloat(equipPart.firerange[ lv]);
                break;
            case "ui_property_maxspeed":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.speed.Length - 1));
                result = hlpObjectToFloat(equipPart.speed[ lv]);
                break;
            case "ui_property_turretrotation":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.turretrotation.Length - 1));
                result = hlpObjectToFloat(equipPart.turretrotation[ lv]);
                break;
            case "ui_property_chassisrotation":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.chassisrotation.Length - 1));
                result = hlpObjectToFloat(equipPart.chassisrotation[ lv]);
                break;
			case "ui_property_criticalharm":
				lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.criticalharm.Length - 1));
				result = hlpObjectToFloat(equipPart.criticalharm[ lv]);
				break;
            case "ui_property_reloadclip":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.reloadclip.Length - 1));
                result = hlpObjectToFloat(equipPart.reloadclip[ lv]);
                break;
            case "ui_property_onebullet":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.oncebullet.Length - 1));
                result = hlpObjectToFloat(equipPart.oncebullet[ lv]);
                break;
            case "ui_property_clipcount":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.clipCount.Length - 1));
                result = hlpObjectToFloat(equipPart.clipCount[ lv]);
                break;
            case "ui_property_maxbulletcount":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.initbullet.Length - 1));
                result = hlpObjectToFloat(equipPart.initbullet[ lv]);
                break;
			case "ui_property_flyvelocity":
				lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.flyvelocity.Length - 1));
				result = hlpObjectToFloat(equipPart.flyvelocity[ lv]);	
				break;
			case "ui_property_fight":
				lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.fight.Length - 1));
				result = hlpObjectToFloat(equipPart.fight[ lv]);
				break;
			case "ui_property_attackdamp":
				lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.attackdamp.Length - 1));
				result = hlpObjectToFloat(equipPart.attackdamp[ lv]);	
				break;               // 伤害衰减
			case "ui_property_attackradiusdamp":
				lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.attackradiusdamp.Length - 1));
				result = hlpObjectToFloat(equipPart.attackradiusdamp[ lv]); 	 // 半径衰减
				break;
            case "ui_property_breakarmor":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.breakarmor.Length - 1));
                result = hlpObjectToFloat(equipPart.breakarmor[ lv]);
                break;
            case "ui_property_view":
                lv = Mathf.Max(0, Mathf.Min(equipLv - 1, equipPart.view.Length - 1));
                result = hlpObjectToFloat(equipPart.view[ lv]);
                break;
        }
        return result;
    }




    /// <summary>
    /// 计算 坦克属性的满值（上限值）
    /// </summary>
    /// <returns>The tank property max.</returns>
    /// <param name="propertyKey">Property key.</param>
    public static float hlpGetTankPropertyMax(string propertyKey)
    {
        // UI property keys are translated to the field names of the max table; any other key is
        // looked up under its own name. The result is 0 only when the key is null or empty, since
        // the lookup is skipped then.
        float propertyMax = 0F;
        string key = null;
        switch (propertyKey)
        {
            case "ui_property_arm":
                key = ("armor");
                break;
            case "ui_property_hp":
                key = ("healthpoint");
                break;
            case "ui_property_dps":
                key = ("dps");
                break;
            case "ui_property_firerate":
                key = ("fireinterval");
                break;
            case "ui_property_range":
                key = ("firerange");
                break;
            case "ui_property_maxspeed":
                key = ("speed");
                break;
            case "ui_property_turretrotation":
                key = ("turretrotation");
                break;
            case "ui_property_chassisrotation":
                key = ("chassisrotation");
                break;
            case "ui_property_reloadclip":
                key = ("reloadclip");
                break;
            case "ui_property_atk":
                key = ("attack");
                break;
            case "ui_property_breakarmor":
                key = ("breakarmor");
                break;
            case "ui_property_view":
                key = ("view");
                break;
            default:
                key = propertyKey;
                break;
        }

        if (!string.IsNullOrEmpty(key))
        {
            propertyMax = DataAccessor.instance.maxGetData().MaxGetValue(key);
        }

        return propertyMax;
    }

    /// <summary>
    /// 计算 坦克属性的单位
    /// </summary>
    /// <returns>The tank property max.</returns>
    /// <param name="propertyKey">Property key.</param>
    public static string hlpGetTankPropertyUnit(string propertyKey)
    {
        // Uses the same key translation as hlpGetTankPropertyMax but asks the max table for the
        // unit text; null comes back for a null or empty key.
        string unit = null;
        string key = null;
        switch (propertyKey)
        {
            case "ui_property_arm":
                key = ("armor");
                break;
            case "ui_property_hp":
                key = ("healthpoint");
                break;
            case "ui_property_atk":
                key = ("attack");
                break;
            case "ui_property_firerate":
                key = ("fireinterval");
                break;
            case "ui_property_range":
                key = ("firerange");
                break;
            case "ui_property_maxspeed":
                key = ("speed");
                break;
            case "ui_property_turretrotation":
                key = ("turretrotation");
                break;
            case "ui_property_chassisrotation":
                key = ("chassisrotation");
                break;
            case "ui_property_reloadclip":
                key = ("reloadclip");
                break;
            case "ui_property_dps":
                key = ("dps");
                break;
            case "ui_property_breakarmor":
                key = ("breakarmor");
                break;
            case "ui_property_view":
                key = ("view");
                break;
            default:
                key = propertyKey;
                break;
        }

        if (!string.IsNullOrEmpty(key))
        {
            unit = DataAccessor.instance.maxGetData().MaxGetUnit(key);
        }

        return unit;
    }

    /// <summary>
    /// 计算 坦克属性名字
    /// </summary>
    /// <returns>The tank property max.</returns>
    /// <param name="propertyKey">Property key.</param>
    public static string hlpGetTankPropertyName(string propertyKey)
    {
        // The known tank property keys double as their own localization keys. Any other key is
        // treated as a buff id whose name key comes from the buff table. The result is null when
        // no name key is found.
        string propertyName = null;
        string nameKey = null;
        switch (propertyKey)
        {
            case "ui_property_arm":
                nameKey = propertyKey;
                break;
            case "ui_property_hp":
                nameKey = propertyKey;
                break;
            case "ui_property_atk":
                nameKey = propertyKey;
                break;
            case "ui_property_dps":
                nameKey = propertyKey;
                break;
            case "ui_property_firerate":
                nameKey = propertyKey;
                break;
            case "ui_property_range":
                nameKey = propertyKey;
                break;
            case "ui_property_maxspeed":
                nameKey = propertyKey;
                break;
            case "ui_property_turretrotation":
                nameKey = propertyKey;
                break;
            case "ui_property_chassisrotation":
                nameKey = propertyKey;
                break;
            case "ui_property_reloadclip":
                nameKey = propertyKey;
                break;
            case "ui_property_breakarmor":
                nameKey = propertyKey;
                break;
            case "ui_property_view":
                nameKey = propertyKey;
                break;
			default:
				nameKey = DataAccessor.instance.bufGetData().buffGetBuffName(propertyKey);
				break;
        }

        if (!string.IsNullOrEmpty(nameKey))
        {
            propertyName = Localization.Get(nameKey);
        }

        return propertyName;
    }

    /// <summary>
    /// 计费点金币不足弹出界面
    /// </summary>
	public static void hlpBuyCoinLimit(long needcoincount, Callback buttonMethod, bool isTur = false, LuaInterface.LuaFunction luacallback = null, Callback closebtn = null)
    {
        // Compares the required amount with the player's "dollar" balance. When short, it plays a
        // click sound and shows a confirm window whose confirm button opens the Lua recharge
        // window on the dollar tab; closebtn runs on close. When enough, it plays the level-up
        // sound and runs the Lua callback if given, otherwise buttonMethod, which must then be
        // non-null.
        long _coinCount = Player.instance.eccHandle.eccGetValue("dollar");
       
        if (needcoincount > _coinCount)
        {
            playUISound("ui_button_click");

            UIManager.UIMShowInformWindow(Localization.Get("ui_coin_less"), Localization.Get("ui_limit_makesure"),
                delegate 
                {
                    LuaFramework.Util.CallMethodP("LuaUIManager.Open", "RechargeWindow", new Dictionary<object, object> { { "tabKey", "dollar" } }, null, null,1, null);
                },
                true, true, closebtn, isTur, false, 0, Localization.Get("ui_limit_canel"));
        }

        else
        {
            playUISound("ui_levelup_btn");
            if (luacallback != null)
            {
                LuaFramework.Util.CallMethodP(luacallback, null, null, null, null, null);
            }
            else
            {
                buttonMethod();
            }
        }
    }

    /// <summary>
    /// 计费点砻石不足弹出界面
    /// </summary>
	public static void hlpBuyDDLimit(long needDDCount, Callback buyMethod, bool isTur = false, LuaInterface.LuaFunction luacallback = null)
    {
        // Same flow as hlpBuyCoinLimit for the "crystal" balance, opening the recharge window on
        // the "dd" tab; this variant passes no close callback.
        long _ddCount = Player.instance.eccHandle.eccGetValue("crystal");
        
        if (needDDCount > _ddCount)
        {
            playUISound("ui_button_click");
            string canelShow = Localization.Get("ui_limit_canel");
            UIManager.UIMShowInformWindow(Localization.Get("ui_dd_less"),Localization.Get("ui_limit_makesure"),
                delegate
                {
                    LuaFramework.Util.CallMethodP("LuaUIManager.Open", "RechargeWindow", new Dictionary<object, object> { { "tabKey", "dd" } }, null,null, 1, null);
                },
            true,true,null, isTur,false,0,canelShow);
        }
        else
        {
            playUISound("ui_levelup_btn");
            if (luacallback != null)
            {
                LuaFramework.Util.CallMethodP(luacallback, null, null, null, null, null);
            }
            else
            {
                buyMethod();
            }
        }
    }


    /// <summary>
    /// 物品不足 上限 比如 背包已满
    /// </summary>
    public static void hlpItemLimitMsg(string itemname, Callback gotomettod)
    {
        // The item name fills the localized limit message, and the confirm button runs gotomettod.
        UIManager.UIMShowInformWindow(string.Format(Localization.Get("ui_item_limit_des"), itemname), Localization.Get("ui_makesure"), gotomettod ,true, true, null, false, false ,0 ,null,-1);
    }

    /// <summary>
    /// 获取 折扣  
    /// </summary>
    /// <returns>The dis count.</returns>
    /// <param name="shopno">Shopno.</param>
    public static int hlpGetDisCount(string shopno)
    {
        // The result starts at 100 and is overwritten by each matching entry while every discount
        // group is walked in dictionary order, so the last group with a match wins. A group with
        // an "all" entry applies to every shop item. Otherwise the group's entry for the item's
        // category applies, and an entry keyed by the shop number itself overrides that.
        int disCountResult = 100;
        int disCountInt = 0;
        Dictionary<string, Dictionary<string,int>> disCountDict = ActiveCaster.ActiveLuaWrapper.actGetDisCountDic();
        string[] disCountKeyList = new string[disCountDict.Count];
        disCountDict.Keys.CopyTo(disCountKeyList, 0);

        for (int i = 0; i < disCountKeyList.Length; ++i)
        {
            if (disCountDict[disCountKeyList[i]].TryGetValue("all", out disCountInt))
            {
                disCountResult = disCountInt;
            }
            else
            {
                // The shop number is resolved to an item number, and its category comes from
                // hlpGetItemType's id ranges.
                string itemNo = DataAccessor.instance.shopGetData().datGetItemno(shopno);
                String itemType = hlpGetItemType(itemNo);
                
                switch (itemType)
                {
                    case "itm_type_pd_chassis":
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("classis", out disCountInt))
                            {

                                disCountResult = disCountInt;
                               
                            }
                        }
                        break;
                    case "itm_type_pd_turret":
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("turret", out disCountInt))
                            {
                               
                                disCountResult = disCountInt;
                                
                            }
                        }
                        break;
                    case "itm_type_coating":
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("paint", out disCountInt))
                            {
                               
                                disCountResult = disCountInt;
                                
                            }
                        }
                        break;
                    case "itm_type_in_consume":
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("item", out disCountInt))
                            {
                               
                                disCountResult = disCountInt;
                                
                            }
                        }
                        break;
                    case "itm_type_user_consume":
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("item", out disCountInt))
                            {
                                
                                disCountResult = disCountInt;

                            }
                        }
                        break;
                    case "itm_type_out_consume":
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("item", out disCountInt))
                            {
                               
                                disCountResult = disCountInt;

                            }
                        }
                        break;
                    case "itm_type_pd_driver":
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("drvier", out disCountInt))
                            {
                               
                                disCountResult = disCountInt;

                            }
                        }
                        break;
                    // Every category without its own case, including accessories, appliques, UI
                    // skins and collectibles, reads the accessory entry.
                    default:
                        {
                            if (disCountDict[disCountKeyList[i]].TryGetValue("accessory", out disCountInt))
                            {
                              
                                disCountResult = disCountInt;

                            }
                        }
                        break;
                }
                if (disCountDict[disCountKeyList[i]].TryGetValue(shopno, out disCountInt))
                {

                    disCountResult = disCountInt;

                }

            }
        }
        return disCountResult;
    }


    /// <summary>
    /// 钱转换到K
    /// </summary>
    public static string hlpGetMoneyStr( long money )
    {
        // Amounts of 1000 or more are shown in thousands. Worked example: 5000 gives "5K", 1500
        // gives 1 + 500/1000f = 1.5, so "1.5K", and 999 gives "999". The float addition can show
        // several decimals, such as 1234 → "1.234K".
        string moneyStr = null;
        
        long integer = money / 1000;
        long decimals = money % 1000;
        if ( integer > 0 )
        {
			if ( decimals > 0 )
            {
                moneyStr = string.Format("{0}K", (integer + decimals / 1000f));

            }
            else
            {
                moneyStr = string.Format("{0}K", integer);

            }
        }
        else
            moneyStr = string.Format("{0}" , decimals);

        return moneyStr;        
    }

    /// <summary>
    /// 等级提升 忘各项开放的提示
    /// （动态提示，现在没有再开放解锁了）
    /// </summary>
    public static void hlpDriverUpNotice(GameObject[] DirverNotieByOrders =null, GameObject[] buttons = null)
    {
        // Looks for the first driver whose used value is 0 or less and stops the outer loop after
        // it. For that driver it scans slot indexes up to the "driver.up.limit" config for the
        // first slot that GetPlaceSignByIndex reports as null, meaning unlocked and empty. It then
        // shows that slot's notice and every given button. Nothing is ever hidden here.
        for (int i = 0; i < Player.instance.drcHandle.drcGetDrivers().Length; ++i)
        {
            if (Player.instance.drcHandle.drcGetDrivers()[i].used <= 0)
            {
                for (int j = 0; j < hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue); ++j)
                {
                    if (GetPlaceSignByIndex(j) == null)
                    {
                        if (DirverNotieByOrders != null)
                        {
                            if (!DirverNotieByOrders[j].activeSelf)
                            {
                                DirverNotieByOrders[j].SetActive(true);
                            }
                        }
                        if (buttons != null)
                        {
                            for (int BtnIndex = 0; BtnIndex < buttons.Length; ++BtnIndex)
                            {
                                if (!buttons[BtnIndex].activeSelf)
                                {
                                    buttons[BtnIndex].SetActive(true);            
                                }
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
    }

	/// <summary>
	/// Counts the slots, numbered from 1 up to the config limit, whose driver has a positive
	/// lvtime; hlpDriverLvUpNotice treats this as the number of drivers currently levelling up.
	/// </summary>
	public static int hlpGetDrvierLvUpingcount()
	{
		int upindex = 0;
		for (int driverIndex = 0; driverIndex < hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue); ++driverIndex)
		{

			com.yd.server.app.crazytank.protocol.Driver mDriver = Player.instance.drcHandle.drcGetDriverByPlace(driverIndex + 1);
			if (mDriver != null)
			{
				if (mDriver.lvtime > 0)
				{
					upindex++;
				}
			}
		}
		return upindex;
	}

    /// <summary>
    /// 驾驶员等级的提示
    /// </summary>
    public static void hlpDriverLvUpNotice(GameObject[] DirverNotieByOrders = null, GameObject[] buttons = null,
        GameObject[] DriverLvUpingNoticeByOrders = null, GameObject[] DriverLvUpedNoticeByOrders = null)
    {
		// For each slot it sets at most one of three notices, in priority order: can level up,
		// levelling, and finished levelling. lvtime below 0 means idle; a positive lvtime is an
		// end time in seconds, compared with server milliseconds divided by 1000; a driver with
		// lvtime 0 gets no notice. Notices are only activated, never deactivated, and each array
		// must have an entry for every slot index.
		int upindex = hlpGetDrvierLvUpingcount();
		for (int driverIndex = 0; driverIndex < hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue); ++driverIndex)
        {
            bool isShowDriverUp = false;
            bool isShowDriverLvUping = false;
            bool isShowDriverLvUped = false;
			com.yd.server.app.crazytank.protocol.Driver mDriver = Player.instance.drcHandle.drcGetDriverByPlace(driverIndex + 1);
            if (mDriver != null)
            {
                DriverInfo driverInfo = DataAccessor.instance.driverGetData().driverGet(mDriver.driverno);
				//驾驶员可以升级，并且升级个数小于1，那么闪光提示可以升级
				if (mDriver.lv < driverInfo.driverLvtime.Length + 1)
                {
					if (mDriver.lvtime < 0 || (mDriver.lvtime > 0 && mDriver.lvtime <= (int)(Player.instance.plyGetCurSeverTime() / 1000)))
					{
						if (mDriver.lvtime > 0 && mDriver.lvtime <= (int)(Player.instance.plyGetCurSeverTime() / 1000))
						{
							isShowDriverLvUped = true;
						}
						else
						{
							int needCoinCount = 0;
							string costType = "dollar";
							// The need list is indexed by lv - 1, so level 1 reads entry 0.
							Dictionary<string, int> costs = DataAccessor.instance.driverGetData().driverGetLvUpNeeds(mDriver.driverno)[mDriver.lv - 1];
							List<DriverNeedStruct> needs = new List<DriverNeedStruct>();
							foreach (KeyValuePair<string, int> item in costs)
							{
								// Each key overwrites costType, so with several keys the last one
								// enumerated decides the balance checked; "dd" maps to the crystal
								// balance. The amount is taken from hlpGetDrvierUpCost, which
								// already applies the discount.
								switch (item.Key)
								{
									case "dollar":
										costType = "dollar";
										break;
									case "dd":
										costType = "crystal";
										break;
									case "score":
										costType = "score";
										break;
									default:
										costType = "dollar";
										break;
								}
                                needCoinCount = hlpGetDrvierUpCost(mDriver.driverno, (mDriver.lv - 1));
							}
							if (Player.instance.eccHandle.eccGetValue(costType) >= hlpObjectToLong(needCoinCount))
							{
								// The can-upgrade notice is shown only while fewer drivers are
								// levelling than Getdriverlvuplimitcount allows; with the limit of
								// 1, one active level-up hides the notice for every other slot.
								if (Getdriverlvuplimitcount() > upindex || (mDriver.lvtime > 0 && mDriver.lvtime <= (int)(Player.instance.plyGetCurSeverTime() / 1000)))
									isShowDriverUp = true;
							}
						}
					}
					else if (mDriver.lvtime > 0)
					{
						isShowDriverLvUping = true;
					}
                }

            }

            if (isShowDriverUp && DirverNotieByOrders[driverIndex] != null)
            {
                if (!DirverNotieByOrders[driverIndex].activeSelf)
                {
                    DirverNotieByOrders[driverIndex].SetActive(true);
                }
            }
            else if (isShowDriverLvUping && DriverLvUpingNoticeByOrders[driverIndex] != null)
            {
                if (!DriverLvUpingNoticeByOrders[driverIndex].activeSelf)
                {
                    DriverLvUpingNoticeByOrders[driverIndex].SetActive(true);
                }
            }
            else if(isShowDriverLvUped && DriverLvUpedNoticeByOrders[driverIndex] != null)
            {
                if (!DriverLvUpedNoticeByOrders[driverIndex].activeSelf)
                {
                    DriverLvUpedNoticeByOrders[driverIndex].SetActive(true);
                }
            }
        }
    }

	public static int Getdriverlvuplimitcount()
	{
		// Fixed at one concurrent driver level-up for the notice logic above.
		return 1;
	}

    /// <summary>
    /// 获取驾驶员配置信息
    /// </summary>
    public static string GetPlaceSignByIndex(int usedriverIndex)
    {
        // Slot indexes 0 to 3 read their unlock rule from two config JSON arrays at the same
        // position: a player level threshold and a VIP threshold. A VIP threshold of 0 means only
        // the level counts; otherwise the slot opens when the VIP level strictly exceeds it or the
        // level reaches the level threshold. An open slot returns the driver number at place index
        // + 1, or null if empty; a closed one returns "Lock"; other indexes return null.
        string usedriverid = null;
        ArrayList placeArray = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.userlv.limit").configValue);
        ArrayList vipArray = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.viplv.limit").configValue);
        int mPlyLv = Player.instance.user.lv;
        // The VIP level counts only while VIP is active per hlpGetPlyVipIsOn; an expired VIP is
        // treated as level 0.
        int mPlyVip = hlpGetPlyVipIsOn() ? Player.instance.user.vip : 0;
        switch (usedriverIndex)
        {
            case 0:
                if (hlpObjectToInt(vipArray[0]) == 0)
                {
                    if (mPlyLv >= hlpObjectToInt(placeArray[0]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(1) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(1).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }
                }
                else
                {
                    if (mPlyVip > hlpObjectToInt(vipArray[0]) || mPlyLv >= hlpObjectToInt(placeArray[0]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(1) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(1).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }

                }
                break;
            case 1:
                if (hlpObjectToInt(vipArray[1]) == 0)
                {
                    if (mPlyLv >= hlpObjectToInt(placeArray[1]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(2) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(2).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }
                }
                else
                {
                    if (mPlyVip > hlpObjectToInt(vipArray[1]) || mPlyLv >= hlpObjectToInt(placeArray[1]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(2) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(2).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }

                }
                break;
            case 2:
                if (hlpObjectToInt(vipArray[2]) == 0)
                {
                    if (mPlyLv >= hlpObjectToInt(placeArray[2]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(3) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(3).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }
                }
                else
                {
                    if (mPlyVip > hlpObjectToInt(vipArray[2]) || mPlyLv >= hlpObjectToInt(placeArray[2]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(3) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(3).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }

                }
                break;
            case 3:
                if (hlpObjectToInt(vipArray[3]) == 0)
                {
                    if (mPlyLv >= hlpObjectToInt(placeArray[3]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(4) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(4).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }
                }
                else
                {
                    if (mPlyVip > hlpObjectToInt(vipArray[3]) || mPlyLv >= hlpObjectToInt(placeArray[3]))
                    {
                        if (Player.instance.drcHandle.drcGetDriverByPlace(4) != null)
                        {
                            usedriverid = Player.instance.drcHandle.drcGetDriverByPlace(4).driverno;
                        }
                    }
                    else
                    {
                        usedriverid = "Lock";
                    }

                }
                break;
            default:
                break;
        }


        return usedriverid;
    }

    /// <summary>
    /// 获得道具提示
    /// </summary>
    public static void hlpShowGetItem(GetItemsType gits, Callback method = null, bool isTur = false, string title = null)
    {
        // Works out what was gained by comparing the new totals in gits with the player's current
        // state, so it must run before the player data is updated with those totals. Only positive
        // differences are recorded, keyed by resource name, item number, equipment number or skin
        // number, and the window opens only if at least one gain was found.
        if (Player.instance.user == null || Player.instance.itmHandle == null || Player.instance.eqcHandle == null)
            return;
        Dictionary<string, int> getitemdic = new Dictionary<string, int>();
        long ddcount = Player.instance.eccHandle.eccGetValue("dollar");
        long gcount = Player.instance.eccHandle.eccGetValue("crystal");
        int oilcount = Player.instance.powerHandle.PorGetPower();
        int scorecount = Player.instance.user.termscore;
        int viptime = Player.instance.user.viptime;
        int vippoint = Player.instance.user.vipexp;
        int goldcup = Player.instance.user.goldcup;
        int lgoldcup = Player.instance.user.lgoldcup;
        long medal = Player.instance.user.medal;
        int chestkey = Player.instance.user.chestkey;

        string title_ = string.IsNullOrEmpty(title) ? Localization.Get("ui_getitem_title") : title;
        bool needShowTips = false;

        if (gits.medal > medal)
        {
            // The long difference goes through hlpObjectToInt, which parses its text, so a gain
            // beyond the int range comes out as 0.
            getitemdic["medal"] = hlpObjectToInt(gits.medal - medal);
            needShowTips = true;
        }

        if (gits.chestkey > chestkey)
        {
            getitemdic["chestkey"] = hlpObjectToInt(gits.chestkey - chestkey);
            needShowTips = true;
        }

        if (gits.dollar > ddcount)
        {
            getitemdic["dollar"] = hlpObjectToInt(gits.dollar - ddcount);
            needShowTips = true;
        }
        if (gits.crystal > gcount)
        {
            getitemdic["crystal"] = hlpObjectToInt(gits.crystal - gcount);
            needShowTips = true;
        }

        if (gits.power > oilcount)
        {
            getitemdic["power"] = gits.power - oilcount;
            needShowTips = true;
        }
        if (gits.termscore > scorecount)
        {
            // Some dictionary keys differ from the field names: term score is stored under "score"
            // and VIP time under "vip".
            getitemdic["score"] = gits.termscore - scorecount;
            needShowTips = true;
        }
        if (gits.viptime > viptime)
        {
            getitemdic["vip"] = gits.viptime - viptime;
            needShowTips = true;
        }
        if (gits.vipexp > vippoint)
        {
            getitemdic["vipexp"] = gits.vipexp - vippoint;
            needShowTips = true;
        }
        if (gits.goldcup > goldcup)
        {
            getitemdic["goldcup"] = gits.goldcup - goldcup;
            needShowTips = true;
        }
        if (gits.lgoldcup > lgoldcup)
        {
            getitemdic["lgoldcup"] = gits.lgoldcup - lgoldcup;
            needShowTips = true;
        }

        for (int i = 0; i < gits.items.Count; i++)
        {
            if (gits.items[i] != null)
            {
                // An item id the player does not yet own counts its full total; for an owned one
                // only the increase counts.
                if (Player.instance.itmHandle.itmGetItemById(gits.items[i].id) == null)
                {
                    getitemdic[gits.items[i].itemno] = gits.items[i].total;
                }
                else
                {
                    int count = gits.items[i].total - Player.instance.itmHandle.itmGetItemById(gits.items[i].id).total;
                    if (count > 0)
                    {
                        getitemdic[gits.items[i].itemno] = gits.items[i].total - Player.instance.itmHandle.itmGetItemById(gits.items[i].id).total;
                    }
                }
                if (getitemdic.ContainsKey(gits.items[i].itemno) && getitemdic[gits.items[i].itemno] > 0)
                {
                    needShowTips = true;
                }
            }
        }
        if (gits.equips != null)
        {
            for (int i = 0; i < gits.equips.Count; ++i)
            {
                if (gits.equips[i] != null )
                {
                    // Chassis equipment, by id range, is skipped and never appears in the gain
                    // list.
                    if (hlpGetItemType(gits.equips[i].equipno) == "itm_type_pd_chassis")
                    {
                        continue;
                    }

                    // A negative lefttime marks a permanent equipment. It is listed, with that
                    // negative value, only when the player does not already own it.
                    if (gits.equips[i].lefttime < 0)
                    {
                        if (Player.instance.eqcHandle.eqcGetEquip(gits.equips[i].equipno) == null)
                        {
                            getitemdic[gits.equips[i].equipno] = gits.equips[i].lefttime;
                           
                            needShowTips = true;
                            
                        }
                    }
                    else if (!string.IsNullOrEmpty(gits.equips[i].equipno) && gits.equips[i].lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000) > 0)
                    {
                        if (Player.instance.eqcHandle.eqcGetEquip(gits.equips[i].equipno) != null && Player.instance.eqcHandle.eqcGetLeftTime(gits.equips[i].equipno) > 0)
                        {
                            if (gits.equips[i].lefttime > Player.instance.eqcHandle.eqcGetEquip(gits.equips[i].equipno).lefttime)
                            {
                                getitemdic[gits.equips[i].equipno] = gits.equips[i].lefttime - Player.instance.eqcHandle.eqcGetEquip(gits.equips[i].equipno).lefttime;
                            }
                           
                        }
                        else
                        {
                            getitemdic[gits.equips[i].equipno] = gits.equips[i].lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);

                        }
                        needShowTips = true;
                    }
                }
            }
        }//end of check equip
        if (gits.skins != null)
        {
            for (int i = 0; i < gits.skins.Count; ++i)
            {
                if (gits.skins[i] != null )
                {
                    // Skins follow the same permanent, extended or new rules as equipment, using
                    // the skin handle for ownership and left time.
                    if (gits.skins[i].lefttime < 0)
                    {
                        if (Player.instance.skinHandle.getSkin(gits.skins[i].skinno) == null)
                        {
                            getitemdic[gits.skins[i].skinno] = gits.skins[i].lefttime;

                            needShowTips = true;
                            
                        }
                    }
                    else if (!string.IsNullOrEmpty(gits.skins[i].skinno) &&(gits.skins[i].lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000)) > 0)
                    {
                        if (Player.instance.skinHandle.getSkin(gits.skins[i].skinno) != null && Player.instance.skinHandle.skinGetLeftTime(gits.skins[i].skinno) > 0)
                        {
                            if (gits.skins[i].lefttime > Player.instance.skinHandle.getSkin(gits.skins[i].skinno).lefttime)
                            {
                                getitemdic[gits.skins[i].skinno] = gits.skins[i].lefttime - Player.instance.skinHandle.getSkin(gits.skins[i].skinno).lefttime;
                            }
                        }
                        else
                        {
                            getitemdic[gits.skins[i].skinno] = gits.skins[i].lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);

                        }
                        needShowTips = true;
                    }
                }
            }
        }//end of check skin

        if (needShowTips)
        {
            bool Tur = isTur;
            UIManager.UIMShowWindow("GetItemWindow", new Dictionary<string,object>() { { "itemDic", getitemdic }, { "callback", method }, { "title", title_ } }, WindowType.WT_TIP, TweenType.ZOOM, false, true, true, 0,null,null,true,Tur);
        }
    }

    /// <summary>
    /// 获得物品的颜色
    /// </summary>
    /// <returns></returns>
    public static Color hlpGetItemColor(string itemno)
    {
        // Quality index 2 maps to green, 3 to blue and 4 to magenta (1, 0, 1); 0, 1 and any
        // unknown index map to white.
        Color itemQualityColor = Color.white;
        int itemQuality = DataAccessor.instance.itmGetData().datGetitemColoridx( itemno);
        switch (itemQuality)
        {
            case 0:
                itemQualityColor = Color.white;
                break;
            case 1:
                itemQualityColor = Color.white;
                break;
            case 2:
                itemQualityColor = Color.green;
                break;
            case 3:
                itemQualityColor = Color.blue;
                break;
            case 4:
                itemQualityColor = new Color(1f, 0f, 1f);
                break;
            default:
                itemQualityColor = Color.white;
                break;
        }

        return itemQualityColor;
    }
    /// <summary>
    /// 烽火连城界面
    /// </summary>
    public static string SwitchJoinTypeKey(int typeValue)
    {
        // Join setting values 0, 1 and 2 map to label keys; any other value returns null.
        string typekey = null;
        switch (typeValue)
        {
            case 0:
                typekey = "ui_label_not_allow";
                break;
            case 1:
                typekey = "ui_label_allow_anyone";
                break;
            case 2:
                typekey = "ui_label_allow_exam";
                break;
            default:
                break;
        }
        return typekey;
    }       
    public static string SwitchJobTypeKey(int typeValue)
    {
        // Only the rank values 0, 5, 8, 10 and 100 have label keys; any other value returns null.
        string jobkey = null;
        switch (typeValue)
        {
            case 0:
                jobkey = "ui_legion_label_job_member";
                break;
            case 5:
                jobkey = "ui_legion_label_job_goodmember"; 
                break;
            case 8:
                jobkey = "ui_legion_label_job_secretary"; 
                break;
            case 10:
                jobkey = "ui_legion_label_job_badhost";
                break;
            case 100:
                jobkey = "ui_legion_label_job_host";
                break;
            default:
                break;
        }
        return jobkey;
    }
    /// <summary>
    /// 获取VIP等级对应的vip上限
    /// </summary>
    /// <param name="ConfigKey"></param>
    /// <param name="VIPCount"></param>
    /// <returns></returns>
    public static long hlpGetVipMaxValue(string ConfigKey,int VIPCount)
    {
        // Worked example: a config of "[5,10,20]" with VIP 5 reads index min(2, 4) = 2, giving 20;
        // VIP 2 reads index 1, giving 10. A missing config entry also gives 0. The JSON text is
        // parsed twice, once for the length and once for the value.
        long maxCount=0;
        if(DataAccessor.instance.configGetData().GetConfigInfo(ConfigKey)!=null && VIPCount > 0)
        {
            int vipCount;
            // VIP level n reads element n − 1, clamped to the last entry. VIP 0 reads no entry
            // and gets 0.
            vipCount = Mathf.Min(MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo(ConfigKey).configValue).Count - 1, VIPCount - 1);
            maxCount = hlpObjectToLong(MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo(ConfigKey).configValue)[vipCount]);
        }
        return maxCount;
    }
    /// <summary>
    /// VIP是否开启
    /// </summary>
    public static bool hlpGetPlyVipIsOn()
    {
        // VIP counts as active when the VIP expiry, stored in seconds and scaled to milliseconds,
        // is after the server time, or when the VIP level is above 0 regardless of expiry. No user
        // means not active.
        bool viptimeschange = false;
        if (Player.instance.user != null)
        {
            if ((Player.instance.user.viptime * 1000L - Player.instance.plyGetCurSeverTime()) > 0 || Player.instance.user.vip > 0)
            {
                viptimeschange = true;
            }
        }
        return viptimeschange;
    }

    /// <summary>
    /// 获得玩家按钮点击声音
    /// </summary>
    /// <returns></returns>
    public static void hlpPlyButtonSound()
    {
        // Loads the click clip from the "sound_ui" holder and broadcasts an audio-play event on
        // the "UI" channel with it; a loaded object that is not an AudioClip is passed as null by
        // the as cast.
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_ui", "ui_button_click", delegate( UnityEngine.Object arg1 ) 
		{
			Messenger.Broadcast(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false,false);
		}, false);
    }

    public static void hlpPlyCloseBtnSound()
    {
        playUISound("ui_return");
    }


    /// <summary>
    /// A general form of the button sound: a null path falls back to the "sound_ui" holder, and the
    /// clip is named by uiAudioKey.
    /// </summary>
    public static void playUISound(string uiAudioKey,string path = null)
    {
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>(path == null ? "sound_ui" : path, uiAudioKey, delegate( UnityEngine.Object arg1 )
        {
            Messenger.Broadcast(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false,false);
        }, false);
    }



    /// <summary>
    /// 服务器协议类型vector工具
    /// </summary>
    /// <param name="v3"></param>
    /// <returns></returns>
	public static Vector3 hlpRoomV3ToV3(RoomVector3f v3)
	{
        
		// Copies the three components of the protocol vector into a Unity Vector3.
		return new Vector3(v3.x, v3.y, v3.z); 
	}
	
	public static RoomVector3f hlpV3ToRoomV3(Vector3 v3)
	{
		RoomVector3f result = new RoomVector3f ();
		result.x = v3.x;
		result.y = v3.y;
		result.z = v3.z;
        
        return result; 
	}

    /// <summary>
    /// 验证用
    /// </summary>
    /// <returns>The to float1.</returns>
    /// <param name="floatStr">Float string.</param>
    public static float hlpObjectToFloat1(object floatStr)
    {
        // float.Parse throws on text it cannot read, unlike hlpObjectToFloat, which turns such
        // text into 0.
        return float.Parse(floatStr.ToString());
    }

    /// <summary>
    /// Maps an angle in (180, 360] to (-180, 0] by one subtraction, so Euler angles read from Unity
    /// become signed. Worked example: 270 becomes -90. Values of 180 or less, negatives included,
    /// are unchanged, and 540 becomes only 180.
    /// </summary>
    public static float hlpRemedyAngle(float angle)
    {
        if (angle > 180f)
        {
            angle -= 360f;
        }
        return angle;
    }

    /// <summary>
    /// Applies the single-step wrap to each axis independently; the parameter is a struct copy, so
    /// the caller's vector is not changed.
    /// </summary>
    public static Vector3 hlpRemedyAngle(Vector3 rotation)
    {
        if (rotation.x > 180f)
        {
            rotation.x -= 360f;
        }
        if (rotation.y > 180f)
        {
            rotation.y -= 360f;
        }
        if (rotation.z > 180f)
        {
            rotation.z -= 360f;
        }
        return rotation;
    }

    /// <summary>
    /// 获得 2D 点的 距离
    /// </summary>
    /// <param name="x1">坐标 1 x</param>
    /// <param name="y1">坐标 1 y</param>
    /// <param name="x2">坐标 2 x</param>
    /// <param name="y2">坐标 2 y</param>
    /// <returns>The 2 d point distance.</returns>
    public static float hlpGet2DPointDistance(float x1, float y1, float x2, float y2)
    {
        // Euclidean distance: points (0,0) and (3,4) give sqrt(9 + 16) = 5.
        return Mathf.Sqrt(Mathf.Pow(x1 - x2, 2) + Mathf.Pow(y1 - y2, 2));
    }



    public static void hlpUILayoutGroupEnable(GameObject go, bool isEnable = true)
    {

        // Only layout groups on this object itself are switched, not those on its children.
        LayoutGroup[] layoutGroups = go.GetComponents<LayoutGroup>();
        for (int i = 0; i < layoutGroups.Length; ++i)
        {
            layoutGroups[i].enabled = isEnable;
        }
    }


    /// <summary>
    /// Json转object[]
    /// </summary>
    /// <returns>Array from json.</returns>
    /// <param name="json">Json.</param>
    public static object[] hlpGetArrayFromJson(this object json)
    {
        // The object is turned into text and must be a JSON array; surrounding whitespace is
        // trimmed before parsing. Empty text returns null, and a null argument fails at ToString.
        string jsonValue = json.ToString();
        if (!string.IsNullOrEmpty(jsonValue))
        {
            JsonArray arrayContent = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(jsonValue.Trim());
            object[] arrayValue = new object[arrayContent.Count];
            arrayContent.CopyTo(arrayValue, 0);
            return arrayValue;
        }
        return null;
    }


    /// <summary>
    /// Exactly three elements are needed; any other count, or empty text, gives Vector3.zero.
    /// Elements that do not parse become 0 through hlpObjectToFloat.
    /// </summary>
    public static Vector3 hlpGetVector3ArrayFromJson(this object json)
    {
        string jsonValue = json.ToString();
        if ( !string.IsNullOrEmpty( jsonValue ) )
        {
            JsonArray arrayContent = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(jsonValue.Trim());
            if (arrayContent.Count == 3)
            {
                Vector3 vector3 = new Vector3(hlpObjectToFloat(arrayContent[0]),hlpObjectToFloat(arrayContent[1]) , hlpObjectToFloat(arrayContent[2]));
                return vector3; 
            }
            return Vector3.zero;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// 把 json string 转成 float[]
    /// </summary>
    /// <returns>The array from json.</returns>
    /// <param name="json">Json.</param>
    public static float[] hlpGetFloatArrayFromJson(this object json)
    {
        // Each element goes through hlpObjectToFloat, so non-numeric entries become 0 and the
        // array length always equals the JSON element count.
        string jsonValue = json.ToString();
        if (!string.IsNullOrEmpty(jsonValue))
        {
            JsonArray arrayContent = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(jsonValue.Trim());
            float[] arryValue = new float[arrayContent.Count];

            for (int i = 0; i < arrayContent.Count; ++i)
            {
                arryValue[i] = hlpObjectToFloat(arrayContent[i]);
            }
            return arryValue;
        }
        return null;
    }

    /// <summary>
    /// 把 json string 转成 int[]
    /// </summary>
    /// <returns>The array from json.</returns>
    /// <param name="json">Json.</param>
    public static int[] hlpGetIntArrayFromJson(this object json)
    {
        // Each element goes through hlpObjectToInt, so "1.5" or "abc" becomes 0 rather than
        // throwing.
        string jsonValue = json.ToString();
        if (!string.IsNullOrEmpty(jsonValue))
        {
            JsonArray arrayContent = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(jsonValue.Trim());
            int[] arryValue = new int[arrayContent.Count];

            for (int i = 0; i < arrayContent.Count; ++i)
            {
                arryValue[i] = hlpObjectToInt(arrayContent[i]);
            }
            return arryValue;
        }
        return null;
    }

    /// <summary>
    /// 把 json string 转成 string[]
    /// </summary>
    /// <returns>The array from json.</returns>
    /// <param name="json">Json.</param>
    public static string[] hlpGetStringArrayFromJson(this object json)
    {
        // Elements are converted with ToString; empty text returns null, unlike
        // hlpGetArrayByJsonData which returns an empty array.
        string jsonValue = json.ToString();
        if (!string.IsNullOrEmpty(jsonValue))
        {
            JsonArray arrayContent = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(jsonValue.Trim());
            string[] arryValue = new string[arrayContent.Count];

            for (int i = 0; i < arrayContent.Count; ++i)
            {
                arryValue[i] = arrayContent[i].ToString();
            }
            return arryValue;
        }
        return null;
    }

    /// <summary>
    /// 转float 封装  ，小写类似JAVA。
    /// </summary>
    /// <returns>The to float.</returns>
    /// <param name="str">String.</param>
    public static float hlpObjectToFloat(this object str)
    {
        // TryParse leaves 0 on failure, so bad input never throws here, though null input fails at
        // ToString. The one-argument TryParse follows the current culture, so in a culture with a
        // decimal comma "1.5" does not parse as one and a half.
        float value = 0.0F;
        float.TryParse(str.ToString(), out value);

        return value;
    }
    /// <summary>
    /// 转int 封装  ，小写类似JAVA。
    /// </summary>
    /// <returns>The to int.</returns>
    /// <param name="str">String.</param>
    public static int hlpObjectToInt(this object str)
    {
        // Text that is not a whole integer, such as "3.7" or an out-of-range number, becomes 0.
        int value = 0;
        int.TryParse(str.ToString(), out value);

        return value;
    }
    public static long hlpObjectToLong(this object lng)
    {
        // Same lenient parse as hlpObjectToInt but for long values.
        long value = 0;
        long.TryParse(lng.ToString(), out value);

        return value;
    }
    public static Vector3 hlpVector3IgnoreY(this Vector3 v3)
    {
        // Vector3 is a struct, so this changes and returns a copy; the caller's vector keeps its
        // Y.
        v3.y = 0;
        return v3;
    }

    public static Vector3 hlpVector3IgnoreX(this Vector3 v3)
    {
        v3.x = 0;
        return v3;
    }

    public static int IsHanZi(string ch)
    {
        // Returns a display width of 2 when the text's UTF-8 encoding is exactly 3 bytes, as for a
        // single CJK character such as "中", and 1 otherwise, as for "a". The test is on total byte
        // count, so a three-letter ASCII string also yields 2.
        byte[] byteArray = System.Text.Encoding.GetEncoding("utf-8").GetBytes(ch);

        return byteArray.Length == 3 ? 2 : 1;
    }
    /// <summary>
    /// 返回推送奖励物品 转化key值列表
    /// </summary>
    /// <param name="ExtrJson"></param>
    public static Dictionary<string, AsMailExtrRewardCountInfo> GetAsMailExtrRewards(string ExtrJson)
    {
        // Each JSON value is an underscore-separated triple of count, star and seconds. Worked
        // example: "5_2_3600" gives Count 5, Star 2, SecondTime 3600. A value with fewer than
        // three parts throws IndexOutOfRangeException; empty text gives an empty dictionary.
        Dictionary<string, AsMailExtrRewardCountInfo> RewardLetterDic = new Dictionary<string, AsMailExtrRewardCountInfo>();
        if (!string.IsNullOrEmpty(ExtrJson))
        {
            AsMailExtrRewardCountInfo GetRewardInfo;
            JsonObject ExtrJsonobj = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(ExtrJson);
            foreach (KeyValuePair<string, object> Keyresult in ExtrJsonobj)
            {
                string[] content = Keyresult.Value.ToString().Split('_');
                GetRewardInfo.Count = hlpObjectToInt(content[0]);
                GetRewardInfo.Star = hlpObjectToInt(content[1]);
                GetRewardInfo.SecondTime = hlpObjectToInt(content[2]);
                // The struct is copied on assignment, so reusing GetRewardInfo for the next entry
                // does not change entries already stored.
                RewardLetterDic[Keyresult.Key] = GetRewardInfo;
            }
        }

        return RewardLetterDic;
    }
    /// <summary>
    /// Holds one parsed reward triple from GetAsMailExtrRewards.
    /// </summary>
    public struct AsMailExtrRewardCountInfo
    {
        public int Count;
        public int Star;
        public int SecondTime;
    }
    public static void StrSplit(string str, out string s1, out string s2, out string s3)
    {
        // Needs at least three underscore-separated parts; extra parts are ignored, so "a_b_c_d"
        // gives "a", "b" and "c".
        string[] s = str.Split('_');
        s1 = s[0];
        s2 = s[1];
        s3 = s[2];

    }
    public static string Md5Sum(string input)
    {
        // Use input string to calculate MD5 hash
        MD5 md5 = System.Security.Cryptography.MD5.Create();
        // Encoding.ASCII replaces every character outside ASCII with '?', so different non-ASCII
        // inputs can hash alike.
        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hash = md5.ComputeHash(inputBytes);

        // Convert the byte array to hexadecimal string
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // "x2" writes each byte as two lowercase hex digits, giving a 32-character string.
            sb.Append(hash[i].ToString("x2"));
        }
        return sb.ToString();
    }

    public static string getUniqueIdentifer()
    {
        // Combines the raw device identifier with an MD5 of that identifier plus the graphics
        // device and vendor ids, separated by "_".
        return string.Format("{0}_{1}", SystemInfo.deviceUniqueIdentifier, Md5Sum(SystemInfo.deviceUniqueIdentifier + SystemInfo.graphicsDeviceID + SystemInfo.graphicsDeviceVendorID));
    }
    public static string GetTimeStamp()
    {
        // Convert.ToInt64 rounds the fractional seconds to the nearest integer rather than
        // truncating, so this can be one second ahead of hlpGetSeconds.
        return System.Convert.ToInt64(
                (System.DateTime.UtcNow -
                  new System.DateTime(1970, 1, 1, 0, 0, 0, 0)
                  ).TotalSeconds
              ).ToString();
    }

    public static long GetTimeStampLong()
    {
        // Same rounding as GetTimeStamp, returned as a number instead of text.
        return System.Convert.ToInt64(
                (System.DateTime.UtcNow -
                  new System.DateTime(1970, 1, 1, 0, 0, 0, 0)
                  ).TotalSeconds
              );
    }

    public static int GetPowerBetweenTime()
    {
        // Starts from the configured "power.get.auto" interval and, while VIP is active, shortens
        // it by the VIP percentage at index vip - 1, clamped at 0. Worked example: 300 with 20
        // percent gives 300 - 60 = 240; the cast truncates, so 10.5 percent of 100 removes 10.
        int get = int.Parse(DataAccessor.instance.configGetData().GetConfigInfo("power.get.auto").configValue);

            if (hlpGetPlyVipIsOn())
            {
                float plus = float.Parse(hlpGetStringArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.power.reget").configValue)[Mathf.Max(Player.instance.user.vip - 1, 0)]);
                get -= (int)(get * plus / 100.0f);

            }
        

        return get;
    }

    public static float GetLevelUpBetweenTimeReducePercent()
    {
        float percent = 0f ;
        
            if (hlpGetPlyVipIsOn())
            {
                // Returns the VIP reduction as a fraction: a config entry of "15" gives 0.15, and
                // 0 is returned while VIP is inactive.
                percent = float.Parse(hlpGetStringArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.part.lvup").configValue)[Mathf.Max(Player.instance.user.vip - 1,0)]) / 100.0f;
            }
        

        return percent;
    }


    /// <summary>
    /// 获得 Vip 的小图片标识图片
    /// </summary>
    /// <returns>The vip small icon sprite.</returns>
    /// <param name="VipCount">Vip count.</param>
    public static Sprite GetVipSmallIconSprite(int VipCount)
    {
        Sprite resultSprite = null;
        // The sprite name includes the level, so VIP 3 loads "vip_small_3" from the VIP icon
        // folder.
        resultSprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_vip/", string.Format("vip_small_{0}", VipCount));
        return resultSprite;
    }
    /// <summary>
    /// 获得 Vip 的标识图片
    /// </summary>
    /// <returns>The vip icon sprite.</returns>
    /// <param name="VipCount">Vip count</param>
    public static Sprite GetVipIconSprite(int VipCount)
    {
        Sprite resultSprite = null;
        // VIP 3 loads "vip_3" from the same folder.
        resultSprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_vip/", string.Format("vip_{0}",VipCount));
        return resultSprite;
    }


    public static string GetScoreIdType(string scoreId)
    {
        // Groups ids in blocks of four and returns the top id of each block. Worked example: 10006
        // lies in 10005 to 10008, so it returns "10008". Ids outside 10001 to 10024 return null,
        // and non-numeric text throws in int.Parse.
        int id = int.Parse(scoreId);
        if (id >= 10001 && id < 10005)
        {
            return "10004";
        }
        else if (id >= 10005 && id < 10009)
        {
            return "10008";
        }
        else if(id >= 10009 && id < 10013)
        {
            return "10012";
        }
        else if (id >= 10013 && id < 10017)
        {
            return "10016";
        }
        else if (id >= 10017 && id < 10021)
        {
            return "10020";
        }
        else if (id >= 10021 && id < 10025)
        {
            return "10024";
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 返回积分给到玩家的等级的ID
    /// </summary>
    /// <param name="teamLv"></param>
    /// <returns></returns>
    public static string scoreIdGet(int teamLv)
    {
        // Level 0 is treated as level 1, so 0 and 1 both give "10001" and level 3 gives "10003".
        return (10000 + ((teamLv == 0) ? 1 : teamLv)).ToString();
    }

    /// <summary>
    /// 返回积分给到玩家的等级的ID(当前领地等级)
    /// </summary>
    /// <returns></returns>
    public static string scoreIdGet()
    {
        // Same mapping for the player's current term level.
        return (10000 + ((Player.instance.user.termlv == 0) ? 1 : Player.instance.user.termlv)).ToString();
    }
    public static string scoreIdMaxGet()
    {
        // Same mapping for the player's highest term level.
        return (10000 + ((Player.instance.user.nmaxtermlv == 0) ? 1 : Player.instance.user.nmaxtermlv)).ToString();
    }
    public static string militaryIdGet(int militaryLv)
    {
        // Military ids use a 20000 base, so rank 0 or 1 gives "20001".
        return (20000 + ((militaryLv == 0) ? 1 : militaryLv)).ToString();
    }

    public static bool GoldCupIsOn()
    {
        // Active only while the count is positive and the expiry, in seconds scaled to
        // milliseconds, is not before the server time; an equal time still counts as active.
        bool isOn = false;

        if (Player.instance.user.goldcup > 0  &&   Player.instance.user.goldcuptime * 1000L >= Player.instance.plyGetCurSeverTime() )
        {
            isOn = true;
        }

        return isOn;
    }

    public static bool LGoldCupIsOn()
    {
        // Same rule as GoldCupIsOn for the team gold cup fields.
        bool isOn = false;

        if (Player.instance.user.lgoldcup > 0 &&  Player.instance.user.lgoldcuptime * 1000L >=  Player.instance.plyGetCurSeverTime() )
        {
            isOn = true;
        }

        return isOn;
    }




    /// <summary>
    /// 用以黄金晶币购买
    /// 获取对应的坦克原胚最大战队数量
    /// </summary>
    /// <param name="roomid"></param>
    /// <param name="roomtype"></param>
    /// <returns></returns>
    public static int GetMaxTeamPeople(string roomid, string roomtype)
    {
        // The result is the largest player count among the candidate scenes, or 0 when there are
        // none. "random" considers every scene of every room of the given type; any other room id
        // considers only that room's scenes.
        int tankMaxPeople = 0;
        if(roomid.Equals("random"))
        {
            string[] tankModeInfo = DataAccessor.instance.roomGetData().dtrGetRoomIdsByType(roomtype);
            for (int i = 0; i < tankModeInfo.Length; ++i)
            {
                List<string> tankScenesId = new List<string>();
                DataAccessor.instance.roomGetData().dtrGetRoomScene(tankModeInfo[i] , out tankScenesId);
                for (int j = 0; j < tankScenesId.Count; ++j)
                {
                    if (tankMaxPeople < DataAccessor.instance.sceGetData().dtsGetPeople(tankScenesId[j]))
                    {
                        tankMaxPeople = DataAccessor.instance.sceGetData().dtsGetPeople(tankScenesId[j]);
                    }
                }

            }
        }
        else
        {
            List<string> tankScenesId = new List<string>();
            DataAccessor.instance.roomGetData().dtrGetRoomScene(roomid, out tankScenesId);
            for (int j = 0; j < tankScenesId.Count; ++j)
            {
                if (tankMaxPeople < DataAccessor.instance.sceGetData().dtsGetPeople(tankScenesId[j]))
                {
                    tankMaxPeople = DataAccessor.instance.sceGetData().dtsGetPeople(tankScenesId[j]);
                }
            }
        }
        return tankMaxPeople;
    }
    
    /// <summary>
    /// 判断商品是否购买达到上限  
    /// 0无
    /// 1玩家等级
    /// 2vip等级
    /// 3拥有领地的等级
    /// 4军衔
    /// 包含三种货币(true 超过上限了不能购买)
    /// </summary>
    /// <param name="shopno"></param>
    /// <returns></returns>
	/// <param name="limitkey">超过的上限的key</param>
	/// <param name="value">value</param>
    public static bool isshopbuylimit(string shopno,out string limitkey, out object value)
    {
        // Returns true when the item cannot be bought. Checks run in a fixed order, and a later
        // failing check overwrites limitkey, so the last failure is reported. Worked example:
        // level and VIP both too low gives "vip" with the VIP requirement. The military and
        // gold-cup checks leave value as an earlier check set it, or null.
        bool iscanbuy = false;
		limitkey = null;
		value = null;
        ShopItemInfo info = DataAccessor.instance.shopGetData().datGetShopInfo(shopno);
        
        if (info.userLvlimit > Player.instance.user.lv)
        {
            //  玩家等级不够
            iscanbuy = true;
			limitkey = "lv";
			value = info.userLvlimit;
        }
        
        if (info.viplimit > Player.instance.user.vip)
        {
            //  vip等级不够
            iscanbuy = true;
			limitkey = "vip";
			value = info.viplimit;
        }
        
        if (info.usertermlv > Player.instance.user.termlv)
        {
            //  拥有领地的等级不够
            iscanbuy = true;
			limitkey = "termlv";
			value = info.usertermlv;
        }

        // A military id of "0" or empty means no rank requirement.
        if (!string.IsNullOrEmpty(info.militaryid) && info.militaryid != "0")
        {
            //  军衔等级  判断区间
			MilitaryInfo militaryinfo = DataAccessor.instance.mltGetData().MilitaryGet(info.militaryid);
			if(militaryinfo.militaryMin > Player.instance.user.militaryrank)
			{
				iscanbuy = true;
				limitkey = "military";
			}
        }

        if (info.goldcuplimit > 0 && !GoldCupIsOn())
        {
            //  购买条件是黄金宝箱达到最大的时候
            iscanbuy = true;
			limitkey = "goldcup";
        }

        if (info.lgoldcuplimit > 0 )
        {
            //  购买条件是黄金晶币达到最大的时候
            if (Player.instance.user.lgoldcup <= 0 || Player.instance.user.lgoldcuptime * 1000L < Player.instance.plyGetCurSeverTime() )
            {
                iscanbuy = true;
				limitkey = "lgoldcup";
            }
        }

		if(info.legionlimit > 0)
		{
            //烽火连城
			if(Player.instance.legionHandle.GetCurLegin() == null || info.legionlimit > Player.instance.legionHandle.GetCurLegin().lv)
			{
				iscanbuy = true;
				limitkey = "legionlv";
				value = info.legionlimit;
			}
		}

		if (!string.IsNullOrEmpty(info.achievement) && !Player.instance.questHandle.IsFinishQuest(info.achievement))
		{
			iscanbuy = true;
			limitkey = "achieve";
			value = info.achievement;
		}


        return iscanbuy;
    }

    /// <summary>
    /// 顶部对时间特殊处理
    /// </summary>
    public static string hlpGetCountDownTimeStringTop(int totalSeconds, bool useOriginal)
    {
        // Shows only the largest unit as a total, like hlpGetCountDownTimeStringBig, but reads the
        // "ui_time_mod_format_*" keys for every unit. Worked example: 5400 s gives "1" hour.
        string dateFormat = string.Empty;
        int seconds = totalSeconds % 60;
        int minLeft = totalSeconds / 60;
        int mins = minLeft % 60;
        int hoursLeft = minLeft / 60;
        int hours = hoursLeft % 24;
        int daysLeft = hoursLeft / 24;
        string formatString = null;
        if (daysLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_d");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, daysLeft));
        }
        else if (hoursLeft >= 1)
        {

            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_h");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, hoursLeft));
        }
        else if (minLeft >= 1)
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_m");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, minLeft));
        }
        else
        {
            if (useOriginal)
            {
                dateFormat = "{0}";
            }
            else
            {
                dateFormat = Localization.Get("ui_time_mod_format_s");
            }
            formatString = string.Format(dateFormat, HelperUtils.hlpFillZero(1, seconds));
        
        }
        return formatString;
    }

    /// <summary>
    /// 得到强化等级提升的皮肤
    /// </summary>
    public static List<string> hlpGetLvupedEquip(int abovelv)
    {
        // An equipment with parts qualifies when any part's level is above abovelv; one without
        // parts is judged by its own level. Qualifying equipment numbers are returned in inventory
        // order.
        List<string> equips = new List<string>();
        com.yd.server.app.crazytank.protocol.Equip[] totalequips = Player.instance.eqcHandle.eqcGetEquips();
        for (int i = 0; i < totalequips.Length; i++)
        {
            bool canadd = false;
            if (totalequips[i].part.Count > 0)
            {
                for (int j = 0; j < totalequips[i].part.Count; j++)
                {
                    if (totalequips[i].part[j].lv > abovelv)
                    {
                        canadd = true;
                        break;
                    }
                }
            }
            else
            {
                if (totalequips[i].lv > abovelv)
                {
                    canadd = true;
                }
            }
            if (canadd)
            {
                equips.Add(totalequips[i].equipno);
            }
        }
        return equips;
    }

    /// <summary>
    /// 是否有皮肤开启isup
    /// </summary>
    /// <returns></returns>
    public static bool isequiplvuped()
    {
        // Fixed threshold: true when any owned equipment or part is above level 4.
        if (hlpGetLvupedEquip(4).Count > 0)
            return true;
        else
            return false;
    }

    public static void GetUnKnowIdResourceAndDes(string id, int count, int lefttime, out string sourcekey, out string iconname, out string des)
    {
        // Known resource ids map to fixed icon names with an "x{count}" label. VIP shows a
        // duration instead: the day format from one day up, hours and minutes below. Other ids are
        // searched in driver, equipment, skin, item and collect tables, and the first hit decides.
        // When nothing matches, sourcekey stays "icon_item" and both icon name and text stay null.
        sourcekey = "icon_item";
        iconname = null;
        des = null; 
        switch (id)
        {
            case "collect":
                //宝箱
                iconname = "ui_chest";
                des = string.Format("x{0}", count);
                break;
            case "goldcup":
                //黄金宝箱
                iconname = "ui_goldcup";
                des = string.Format("x{0}", count);
                break;
            case "lgoldcup":
                //团队黄金宝箱
                iconname = "ui_team_goldcup";
                des = string.Format("x{0}", count);
                break;
            case "crystal":
                //砻石
                iconname = "ui_jewe";
                des = string.Format("x{0}", count);
                break;
            case "exp":
                //经验
                iconname = "icon_exp";
                des = string.Format("x{0}", count);
                break;
            case "power":
                //石油
                iconname = "ui_oil";
                des = string.Format("x{0}", count);
                break;
            case "dollar":
                //钱
                iconname = "ui_coin_more";
                des = string.Format("x{0}", count);
                break;
            case "score":
                //积分
                iconname = "ui_score";
                des = string.Format("x{0}", count);
                break;
            case "medal":
                //勋章
                iconname = "icon_4734";
                des = string.Format("x{0}", count);
                break;
            case "chestkey":
                //宝箱钥匙
                iconname = "ui_chest_key";
                des = string.Format("x{0}", count);
                break;
            case "vip":
                //VIP
                iconname = "ui_viptime";
                if (lefttime >= 24 * 60 * 60)
                {
                    des = hlpGetCountDownTimeStringD(lefttime);
                }
                else
                    des = hlpGetCountDownTimeStringHM(lefttime);
                break;
            case "vipexp":
                //VIP经验
                iconname = "ui_vippt";
                des =string.Format("+{0}",count);
                break;
            default:
                
                
                if (DataAccessor.instance.driverGetData().driverGet(id) != null)
                {//驾驶员
                    sourcekey = "icon_driver";
                    iconname = DataAccessor.instance.driverGetData().driverHeadIconGet(id);
                    des = string.Format("×{0}", count);
                    
                }
                else if (DataAccessor.instance.eqpGetData().eqpGetEquip(id) != null)
                {//坦克
                    sourcekey = "icon_item";
                    iconname = DataAccessor.instance.eqpGetData().eqpGetEquip(id).icon;
                    // A positive lefttime is a remaining duration shown with the two-unit DHMS
                    // format; zero or negative shows the permanent label.
                    if (lefttime > 0)
                    {
                        des = string.Format("{0}", hlpGetCountDownTimeStringDHMS(lefttime));
                    }
                    else
                    {
                        des = Localization.Get("ui_item_right_forever");
                    }
                }
                else if (DataAccessor.instance.skinGetData().skinGet(id) != null)
                {//皮肤
                    sourcekey = "icon_skin";
                    iconname = DataAccessor.instance.skinGetData().skinGet(id).iconName;
                    if (lefttime > 0)
                    {
                        des = string.Format("{0}", hlpGetCountDownTimeStringDHMS(lefttime));
                    }
                    else
                    {
                        des = Localization.Get("ui_item_right_forever");
                    }
                }
                else if (DataAccessor.instance.itmGetData().datGetItem(id) != null)
                {//物品
                    sourcekey = "icon_item";
                    iconname = DataAccessor.instance.itmGetData().datGetItem(id).itemIcon;
                    des = string.Format("×{0}", count);
                }
                else if (DataAccessor.instance.collectGetData().lettersGet(id) != null)
                {//邮件
                    sourcekey = "icon_collect";
                    iconname = DataAccessor.instance.collectGetData().lettersGet(id).show;
                    des = string.Format("×{0}", count);
                }
                break;
        }
        
    }

    public static void GetTypeName(string typeId, out string name)
    {
        // Only some resource ids have fixed name keys; the rest go through the driver, equipment,
        // skin and item tables in that order, and name stays null when none of them knows the id.
        name = null;
        switch (typeId)
        {
            case "lgoldcup":
                //团队黄金宝箱
                name = "ui_ddreward_item_des_lgoldcup";
                break;
            case "crystal":
                //砻石
                name = "ui_ddreward_item_des_crystal";
                break;
            case "exp":
                //经验
                name = "ui_ddreward_item_des_exp";
                break;
            case "power":
                //石油
                name = "ui_ddreward_item_des_power";
                break;
            case "dollar":
                //钱
                name = "ui_ddreward_item_des_dollar";
                break;
            case "score":
                //积分
                name = "ui_ddreward_item_des_score";
                break;
            case "medal":
                //勋章
                name = "item_name_4734";
                break;
            default:


                if (DataAccessor.instance.driverGetData().driverGet(typeId) != null)
                {//驾驶员
                    
                    name = DataAccessor.instance.driverGetData().driverGet(typeId).driverName;

                }
                else if (DataAccessor.instance.eqpGetData().eqpGetEquip(typeId) != null)
                {//坦克
                    name = DataAccessor.instance.eqpGetData().eqpGetEquip(typeId).name;
                }
                else if (DataAccessor.instance.skinGetData().skinGet(typeId) != null)
                {//皮肤
                    name = DataAccessor.instance.skinGetData().skinGet(typeId).skinName;
                }
                else if (DataAccessor.instance.itmGetData().datGetItem(typeId) != null)
                {//物品
                    name = DataAccessor.instance.itmGetData().datGetItem(typeId).itemNameKey;
                }
                break;
        }
    }

    public static void TriggerCanvasEvent(Callback cb = null)
    {


        // Each call adds a new EventTrigger to the UI root's child canvas object and gives it a
        // single click entry that calls cb, then activates the object. cb is invoked only at click
        // time, so a null cb fails then rather than here.
        GameObject tempObject = UIRoot.instance.childCanvasObj;
        
        EventTrigger trigger = tempObject.AddComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((eventData) => { cb(); });
        trigger.triggers = new List<EventTrigger.Entry>();
        trigger.triggers.Add(entry);
        tempObject.SetActive( true );



    }

    public static void DestoryCanvasEvent()
    {
        // GetComponent finds one EventTrigger, so after several TriggerCanvasEvent calls one call
        // here removes only one of them. Destroy takes effect at the end of the frame; the object
        // is hidden at once.
        GameObject tempObject = UIRoot.instance.childCanvasObj;
        if (tempObject != null)
        {

            EventTrigger et = tempObject.GetComponent<EventTrigger>();
            if (et != null)
            {
                GameObject.Destroy(et);
            }

            tempObject.SetActive(false);
        }
    }

    public static Dictionary<int, List<RewardBaseData>> GetFriendFacebookInviteMap()
    {
        // Uses the extr text of the first activity whose type is "facebook" and target type
        // "invite". Its JSON keys are converted to ints and each value is looked up as a reward
        // id. A key that is not an integer maps to 0, so several such keys overwrite each other.
        Dictionary<int, List<RewardBaseData>> newmap = new Dictionary<int, List<RewardBaseData>>();
        List<ActiveInfo> actives = DataAccessor.instance.activeGetData().actGetAllActiveInfo();
        string extr = null;
        for (int i = 0; i < actives.Count; i++)
        {
            if (actives[i].type.Equals("facebook") && actives[i].targettype.Equals("invite"))
            {
                extr = actives[i].extr;
                break;
            }
        }
        if (!string.IsNullOrEmpty(extr))
        {
            JsonObject jobj = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(extr);

            string[] keyResult = new string[jobj.Count];
            jobj.Keys.CopyTo(keyResult, 0);
            for (int i = 0; i < keyResult.Length; i++)
            {
				newmap[hlpObjectToInt(keyResult[i])] = DataAccessor.instance.rwdGetData().drbGetReward(jobj[keyResult[i]].ToString());
            }
        }

        return newmap;
    }
    /// <summary>
    /// 推送奖励 道具 是否显示倒计时
    /// </summary>
    public static bool IsShowLiftTime(string str)
    {
        // Returns true for "vip", for numeric ids in the coating range 3000 to 3999, and for
        // numeric temporary equipment ids 2500 to 2999. Worked example: "3005" and "2600" give
        // true, "1500" and "abc" give false.
        if (!string.IsNullOrEmpty(str))
        {
            int normalKey;

			if (str.Equals("vip") || (int.TryParse(str, out normalKey) && (HelperUtils.hlpGetItemType(str).Equals("itm_type_coating")) || (int.TryParse(str, out normalKey) && HelperUtils.hlpIsTempEquip(hlpObjectToInt (str)))))
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 获得隐藏的任务
    /// </summary>
    /// <returns></returns>
    public static List<string> hlpGetHidQuest()
    {
        // Collects achievement quests of type "userlv" and every quest of type "dailyfinish"; a
        // quest matching both conditions is added twice.
        List<string> List = new List<string>();

        List<QuestInfo> val = DataAccessor.instance.questGetData().datGetAllQuest();

        int count = val.Count;
        for (int i = 0; i < count; i++)
        {
            if (val[i].questShowtype == "achievement" && val[i].questType == "userlv")
            {
                List.Add(val[i].questNo);
            }

            if (val[i].questType == "dailyfinish")
            {
                List.Add(val[i].questNo);
            }
        }

        return List;
    }
    /// <summary>
    /// 获得当前平台来源
    /// </summary>
    /// <returns></returns>
    public static string hlpGetCurPtfrom()
    {

        // Joins the platform name and channel key with "_", for example "ios_main" from "ios" and
        // "main".
        string ptfrom = string.Format( "{0}_{1}", ChannelHelper.instance.ptName, ChannelHelper.instance.chKey );
        return ptfrom;
    }

    /// <summary>
    /// 判断当前赛事是否开启
    /// </summary>
    /// <param name="roomno"></param>
    /// <returns></returns>
    public static bool hlpIsMatchActiveOverTime(string roomno)
    {
        // Returns true when the room type exists and the server time is before its start or after
        // its end, that is, outside its window; a missing room or a time inside the window gives
        // false.
        bool isactive = false;
        List<RoomType> rtList = Player.instance.roomHandle.rtList_;
        for (int i = 0; i < rtList.Count; i++)
        {
            if (roomno == rtList[i].id)
            {
                if (rtList[i].start > Player.instance.plyGetCurSeverTime() || rtList[i].end < Player.instance.plyGetCurSeverTime())
                {
                    isactive = true;
                    break;
                }
            }
        }
        return isactive;
    }

    /// <summary>
    ///初始化公告状态
    /// </summary>
    /// <param name="allgmnoticeid"></param>
    public static void hlpInitReadGMNotce(List<string> allgmnoticeid)
    {
        // Rewrites the stored '_'-separated read list to keep only ids still present in
        // allgmnoticeid, in their stored order. Notice ids must not contain '_' because it is the
        // separator.
        string[] valuearr = PlayerPrefs.GetString("ReadGMNotice", string.Empty).Split('_');
        string resuseagmnoticeid = string.Empty;
        
        for (int i = 0; i < valuearr.Length; i++)
        {
            if (allgmnoticeid.Contains(valuearr[i]) && !string.IsNullOrEmpty(valuearr[i]))
            {
                if (string.IsNullOrEmpty(resuseagmnoticeid))
                {
                    resuseagmnoticeid = valuearr[i];
                }
                else
                {
                    resuseagmnoticeid = string.Format("{0}_{1}", resuseagmnoticeid, valuearr[i]);
                }
            }
        }
        PlayerPrefs.SetString("ReadGMNotice", resuseagmnoticeid);
    }


    /// <summary>
    /// 获取玩家阅读记录
    /// </summary>
    /// <returns></returns>
    public static List<string> hlpGetReadGMNotce()
    {
        // Splitting an empty saved value yields one empty element, which the check below drops, so
        // no history gives an empty list.
        List<string> newadgmlist = new List<string>();
        string[] valuearr = PlayerPrefs.GetString("ReadGMNotice", string.Empty).Split('_');
        for (int i = 0; i < valuearr.Length; i++)
        {
            if (!string.IsNullOrEmpty(valuearr[i]))
            {
                newadgmlist.Add(valuearr[i]);
            }
        }
        return newadgmlist;
    }

    /// <summary>
    /// 判断玩家是否已经阅读了该公告
    /// </summary>
    /// <param name="GMNoticeId"></param>
    /// <returns></returns>
    public static bool hlpIsGMNoticeRead(string GMNoticeId)
    {
        // Matches whole elements after splitting, so id "1" is not found inside a stored "12".
        string[] valuearr = PlayerPrefs.GetString("ReadGMNotice", string.Empty).Split('_');
        if (!string.IsNullOrEmpty(GMNoticeId))
            if (valuearr.Contains(GMNoticeId))
            {
                return true;
            }

        return false;
    }
    /// <summary>
    /// 添加已读公告
    /// </summary>
    /// <param name="GMNoticeId"></param>
    public static void hlpAddReadGMNotice(string GMNoticeId)
    {
        
        // Empty ids and ids already stored are ignored, so the list never gains duplicates from
        // this method.
        if (string.IsNullOrEmpty(GMNoticeId))
            return;

        if (hlpIsGMNoticeRead(GMNoticeId))
            return;

        string[] valuearr = PlayerPrefs.GetString("ReadGMNotice", string.Empty).Split('_');
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ReadGMNotice", string.Empty)))
        {
            PlayerPrefs.SetString("ReadGMNotice", GMNoticeId);
        }
        else
        {
            PlayerPrefs.SetString("ReadGMNotice", string.Format("{0}_{1}", PlayerPrefs.GetString("ReadGMNotice", string.Empty), GMNoticeId));
        }
    }
    /// <summary>
    /// 判断是否都已经阅读公告
    /// </summary>
    /// <returns></returns>
    public static bool hlpIsAllReadGMNotice()
    {
        // Each notice id is checked with hlpIsGMNoticeRead; an empty notice list counts as all
        // read.
        string[] valuearr = PlayerPrefs.GetString("ReadGMNotice", string.Empty).Split('_');
        List<GmNotice> gmlist = Player.instance.socHandle.sysnoticeList;
        bool allread = true;
        for (int i = 0; i < gmlist.Count; i++)
        {
            if (!hlpIsGMNoticeRead(gmlist[i].id.ToString()))
            {
                allread = false;
                break;
            }
        }
        return allread;
    }


    /// <summary>
    /// 某个活动是否到达时间
    /// </summary>
    /// <param name="activeno"></param>
    /// <returns></returns>
    public static bool hlpGetIsADActiveOver(string activeno)
    {
		// An unknown activity counts as over. A client-only ad is never over. Otherwise it is over
		// when a positive end time is recorded and that time is before the server time.
		if(DataAccessor.instance.activeGetData().actGetActiveInfo(activeno) == null)
		{
			return true;
		}
        bool isOk = false;
        long time = 0;
        if (DataAccessor.instance.activeGetData().actGetActiveInfo(activeno).isonlyclientad > 0)
        {
            isOk = false;
        }
        else if (Player.instance.activeHandle.curADEndTimeMap.TryGetValue(activeno, out time) && time > 0 && time < Player.instance.plyGetCurSeverTime())
        {
            isOk = true;
        }
        return isOk;
    }

    /// <summary>
    /// 得到零件升级花费
    /// </summary>
    /// <param name="key"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static long hlpGetEquipUpCost(string key, int lv)
	{
        // lv indexes the part's lvup array directly, clamped to its last entry, so lv 0 reads the
        // first cost. The discount is a percentage. Worked example: a cost of 1000 at 85 percent
        // gives ceil(850) = 850, and 999 at 85 percent gives ceil(849.15) = 850. An unknown part
        // costs 0.
        long cost = 0;
        EquipPartInfo info = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(key);
		if (info != null)
		{
			int index=Mathf.Min(lv,info.lvup.Length-1);
			long tempcost = hlpObjectToLong(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(key).lvup[index]);

            cost = (long)System.Math.Ceiling(System.Convert.ToDecimal(tempcost * (ActiveCaster.ActiveLuaWrapper.actGetEquipLvUpDisCount(key) / 100f)));
		}
		return cost;
	}

    /// <summary>
    /// 得到零件加速花费
    /// </summary>
    /// <param name="key"></param>
    /// <param name="time_"></param>
    /// <returns></returns>
    public static int hlpGetEquipSpeedCost(string key, int time_)
	{
        // The base cost comes from the time-based formula in hlpGetCostByTime for the remaining
        // seconds, then the part's speed-up discount percentage is applied and rounded up. The
        // part only has to exist; its data does not enter the price.
        int cost = 0;
        EquipPartInfo info = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(key);
		if (info != null)
		{
			double tempcost = hlpGetCostByTime(time_);
			//折扣后cost=
            cost = (int)System.Math.Ceiling(System.Convert.ToDecimal(tempcost * (ActiveCaster.ActiveLuaWrapper.actGetEquipSpeedDisCount(key) / 100f)));
		}
		return cost;
	}

    /// <summary>
    /// 车手升级花费
    /// </summary>
    /// <param name="key"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static int hlpGetDrvierUpCost(string key, int lv)
	{
        // Reads the need dictionary for level index lv and takes the amount of its first key in
        // enumeration order, then applies the driver level-up discount percentage and rounds up.
        // An unknown driver costs 0.
        int cost = 0;
        DriverInfo info = DataAccessor.instance.driverGetData().driverGet(key);
		if(info != null)
		{
			int index=Mathf.Min(lv,info.driverLvcost.Length-1);
            Dictionary<string,int> content = DataAccessor.instance.driverGetData().driverGetLvUpNeeds(key)[lv];
            string[] cons = new string[content.Count];
            content.Keys.CopyTo(cons,0);
            int tempcost = content[cons[0]];
			//折扣后cost=
            cost = (int)System.Math.Ceiling(System.Convert.ToDecimal(tempcost * (ActiveCaster.ActiveLuaWrapper.actGetDriverLvUpDisCount(key) / 100f)));
		}
		return cost;
	}

    /// <summary>
    /// 车手升级加速花费
    /// </summary>
    /// <param name="key"></param>
    /// <param name="time_"></param>
    /// <returns></returns>
    public static int hlpGetDriverSpeedCost(string key, int time_)
	{
        // Same time-based pricing as hlpGetEquipSpeedCost, using the driver speed-up discount.
        int cost = 0;
        DriverInfo info = DataAccessor.instance.driverGetData().driverGet(key);
		if (info != null)
		{
			double tempcost = hlpGetCostByTime(time_);
			//折扣后cost=
            cost = (int)System.Math.Ceiling(System.Convert.ToDecimal(tempcost * (ActiveCaster.ActiveLuaWrapper.actGetDriverSpeedDisCount(key) / 100f)));
		}

		
		return cost;
	}

    /// <summary>
    /// 获取皮肤的配件
    /// </summary>
    /// <param name="equipno"></param>
    /// <param name="equipturret"></param>
    /// <param name="equipchassis"></param>
    public static void hlpGetTankUpDownPart(string equipno, out string equipturret, out string equipchassis)
    {
        // Equipment numbers below 2500 come in chassis/turret pairs 1000 apart. Worked example:
        // "1005" starts with '1', so the chassis is "1005" and the turret "2005"; "2005" gives the
        // same pair. Numbers of 2500 or more, or other leading digits, leave both outputs null.
        equipturret = null;
        equipchassis = null;
        int equipnoint = hlpObjectToInt(equipno);
        if (equipnoint < 2500)
        {
            if (equipno.ToCharArray()[0] == '1')
            {
                equipturret = string.Format("{0}", equipnoint + 1000);
                equipchassis = equipno;
            }
            else if (equipno.ToCharArray()[0] == '2')
            {
                equipturret = equipno;
                equipchassis = string.Format("{0}", equipnoint - 1000);
            }
        }
    }

    /// <summary>
    /// 取小数点前的整数部分
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
	public static int GetValue(string value)
	{
		// Takes the text before the first '.' without rounding, so "12.7" gives 12, "-3.2" gives
		// -3, and non-numeric text gives 0.
		return hlpObjectToInt(value.Split(new char[] { '.' })[0]);
	}

    /// <summary>
    /// 判断排行榜类型是否是战队的
    /// </summary>
    /// <param name="rankType"></param>
    /// <returns></returns>
    public static bool IsLegionRank(string rankType)
    {
        // Only the "termactive" and "legionweek" rank types count as legion rankings.
        if (rankType == "termactive") // 活跃
        {
            return true;
        }
        else if (rankType == "legionweek") // 贡献
        {
            return true;
        }

        return false;
    }

    public static float NumberReset(float number)
    {
        // Values at or above the "number.reset.count" threshold are floored to whole numbers;
        // smaller values keep their fraction. Worked example with 100: 123.7 gives 123 and 99.5
        // stays 99.5.
        int maxresetnum = hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("number.reset.count").configValue);
        if (number >= maxresetnum)
        {
            return (float)Math.Floor(System.Convert.ToDecimal(number));
        }
        else
        {
            return number;
        }
    }

	public static int GetItemCount(string itemno)
	{
		// Returns the owned total for the item number, or 0 when the player does not have it.
		int havefindexcount = 0;
		if (Player.instance.itmHandle.itmGetItem(itemno) != null)
		{
			havefindexcount = Player.instance.itmHandle.itmGetItem(itemno).total;
		}
		return havefindexcount;
	}

	public static AdIconContent.clickinfo GetAdClickInfo(string adid)
	{
		// The click type always comes from the ad entry, while the click payload comes from the
		// linked activity's target when that activity exists and from the ad's own extr otherwise.
		// An unknown ad id gives null for both.
		AdIconContent.clickinfo clickinfo;
        AdInfo info = DataAccessor.instance.adGetData().adGetAdInfo(adid);
        if (info != null)
        {
            ActiveInfo active = DataAccessor.instance.activeGetData().actGetActiveInfo(info.activeid);
            if (active != null)
            {
                clickinfo.clickextr = active.target;
            }
            else
            {
                clickinfo.clickextr = info.extr;
            }
            clickinfo.clicktype = info.clicktype;
        }
        else
        {
            clickinfo.clickextr = null;
            clickinfo.clicktype = null;
        }
		return clickinfo;
	}

	public static List<string> AdGetScoreRankReward()
	{
		List<string> redwards = new List<string>();


		// Only the first ad of type "rankscore" is used; its activity's extrJson must be a JSON
		// array, and each element becomes one reward entry.
		if (DataAccessor.instance.adGetData().adGetAdInfoByType("rankscore").Count > 0)
		{
            AdInfo info = DataAccessor.instance.adGetData().adGetAdInfoByType("rankscore")[0];
			if (info != null)
			{
                ActiveInfo active = DataAccessor.instance.activeGetData().actGetActiveInfo(info.activeid);
                if (active != null)
				{
                    JsonArray json = (JsonArray)active.extrJson;
                    for (int i = 0; i < json.Count; i++)
                    {
                        redwards.Add(json[i].ToString());
                    }

				}
			}
		}
		return redwards;
	}

    /// <summary>
    /// 获取活动页面是否有官方赛事开启
    /// </summary>
    /// <returns></returns>
    public static bool GetMatchIsOpen()
    {
        // Walks a copy of the room type list and reports open as soon as a PVE room whose match
        // has an ad entry has started. The end time is not checked. The pk1, pk2 and pk3 rooms
        // share the "pkmatchbattle" ad id.
        bool isopen = false;
        List<RoomType> rtlist = new List<RoomType>(Player.instance.roomHandle.rtList_);
        for (int i = 0; i < rtlist.Count; i++)
        {
            RoomInfo info = DataAccessor.instance.roomGetData().GetRoomInfo(rtlist[i].id);
            if (info != null)
            {
                if (info.RoomType.Contains("PVE"))
                {
                    string matchmode = rtlist[i].id;
                    if (rtlist[i].id == "pk1" || rtlist[i].id == "pk2" || rtlist[i].id == "pk3")
                    {
                        matchmode = "pkmatchbattle";
                    }
                    AdInfo curinfo = DataAccessor.instance.adGetData().adGetAdInfoBymatchId(matchmode);
                    if (curinfo != null)
                    {
                        if (rtlist[i].start <= Player.instance.plyGetCurSeverTime())
                        {
                            isopen = true;
                            break;
                        }
                    }
                }
            }
        }
        return isopen;
    }
    /// <summary>
    /// 得到坦克的DPS
    /// </summary>
    /// <param name="equipno"></param>
    /// <returns></returns>
	public static long hlpGetTankAttackCount(string equipno)
    {
        long count = 0;
        // The attack value comes from the Lua function GetTankAttackCount and is floored to a
        // whole number.
        double value = LuaFramework.Util.CallMethodPRet<double>("GetTankAttackCount", equipno);
        count = (long)Math.Floor(System.Convert.ToDecimal(value));

        return count;
    }

    public static string [] GetEquipNoByOrder( string equipno )
    {
        // Returns {chassis, turret}. Worked example: "2003" gives {"1003", "2003"}. Null, or a
        // number starting with another digit, falls back to the first two equipment numbers of the
        // player's current tank.
        string[] equipnos = new string[2]; 

        string secondequipno = string.Empty;
        if ( equipno != null && equipno.ToCharArray()[0] == '1' )
        {
            equipnos[0] = equipno;
            secondequipno = string.Format("{0}", hlpObjectToInt(equipno) + 1000);
            equipnos[1] = secondequipno;

        }
        else if (equipno != null && equipno.ToCharArray()[0] == '2')
        {
            secondequipno = string.Format("{0}", hlpObjectToInt(equipno) - 1000);
            equipnos[0] = secondequipno;
            equipnos[1] = equipno;
        }
        else
        {
            equipnos[0] = Player.instance.eqcHandle.eqcGetCurTankEquips(true)[0].equipno;
            equipnos[1] = Player.instance.eqcHandle.eqcGetCurTankEquips(true)[1].equipno;
        }

        return equipnos;
    }

    public static void changetankbywatchuser()
    {
        // Applies the watched user's equipment to the garage avatar only when the current avatar
        // is a GarageAvatar; the equipment array must hold at least three entries.
        Equip[] equips = Player.instance.socHandle.socGetWatchUserUsingEquip();

        if (Player.instance.avatar != null && Player.instance.avatar is GarageAvatar)
        {
            ((GarageAvatar)Player.instance.avatar).TryAllEquip(equips[0].equipno, equips[1].equipno, equips[2].equipno);
        }
    }

	public static Callback hlpGetActiveGoToMethod(string activeno , int adtype = 0)
	{

		// Finds the first ad of the given type linked to activeno and builds a callback for its
		// click type; unknown activities, and click types other than "recharge" and "openwindow",
		// give null.
		List<AdInfo> newwaysinfos = DataAccessor.instance.adGetData().adGetAllAdInfos(adtype);

		AdInfo curadinfo = null;
		for (int i = 0; i < newwaysinfos.Count; i++)
		{
			if (newwaysinfos[i].activeid == activeno)
			{
				curadinfo = newwaysinfos[i];
				break;
			}
		}

		if (curadinfo == null)
		{
			return null;
		}

		Callback ret = null;

		if (curadinfo.clicktype == "recharge")
		{
			ret = delegate
			{
                // The purchase request uses the text of the ad's extr as the product key.
                ChannelManager.requestBuyItem(curadinfo.extr.ToString());
			};

			
		}
		else
		{
			if (curadinfo.clicktype == "openwindow")
			{
				// For "openwindow", extr is a JSON array: element 0 is the window key, and an
				// optional element 1 is an object whose first key and value are added to the
				// window's tip parameters.
				JsonArray onJson = (JsonArray)curadinfo.extr;

                if (onJson == null || onJson.Count == 0)
                {
                    return ret;
                }

                Logger.Log( onJson[0].ToString() , "black" );

				WindowInfo curmethodwindowinfo = DataAccessor.instance.windowGetData().winGetInfo(onJson[0].ToString());

				if (curmethodwindowinfo != null)
				{
					string addTipkey = null;
					string addTipvalue = null;
					if (onJson.Count > 1)
					{
						JsonObject jobj = (JsonObject)onJson[1];

						string[] keyResult = new string[jobj.Keys.Count];
						jobj.Keys.CopyTo(keyResult, 0);
						// Only the first key of that object is used; any further keys are ignored.
						addTipkey = keyResult[0];
						addTipvalue = jobj[addTipkey].ToString();
					}

                    if (curmethodwindowinfo.WindowName == "battle")
					{

						// Battle windows are opened through the battle gate, which calls the inner
						// callback. The tip dictionary is fetched anew on every invocation, so
						// repeated clicks do not keep earlier changes.
						ret = delegate
						{
							TankUtils.tkuGoBattleLimitByUseEquip( delegate
							{
								Dictionary<string, object> tip = new Dictionary<string, object>();
								if (DataAccessor.instance.windowGetData().GetTip(curmethodwindowinfo.WindowId, out tip))
								{
									if (addTipkey != null)
									{
										tip[addTipkey] = addTipvalue;
									}
                                    if (curmethodwindowinfo.isLuaWindow)
                                    {
                                        LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName, tip);
                                    }
                                    else
                                    {
                                        UIManager.UIMShowWindow(curmethodwindowinfo.WindowName, tip);
                                    }
								}
								else
								{
                                    if (curmethodwindowinfo.isLuaWindow)
                                    {
                                        LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName);
                                    }
                                    else
                                    {
                                        UIManager.UIMShowWindow(curmethodwindowinfo.WindowName);
                                    }
								}
							});
						};
						
					} else {
						Logger.Log( curmethodwindowinfo.WindowName , "black" );

						// Other windows open directly. Lua windows go through LuaUIManager.Open
						// and the rest through UIManager; the added tip key is merged only when
						// the window has tip data.
						ret = delegate
						{
							Dictionary<string, object> tip = new Dictionary<string, object>();
							if (DataAccessor.instance.windowGetData().GetTip(curmethodwindowinfo.WindowId, out tip))
							{
								if (addTipkey != null)
								{
									tip[addTipkey] = addTipvalue;
								}
                                
                                if (curmethodwindowinfo.isLuaWindow)
                                {
                                   
                                    LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName, tip);
                                   
                                }
                                else
                                {
                                    UIManager.UIMShowWindow(curmethodwindowinfo.WindowName, tip);
                                }
							}
							else
							{
                                
                                if (curmethodwindowinfo.isLuaWindow)
                                {
                                    LuaFramework.Util.CallMethodP("LuaUIManager.Open", curmethodwindowinfo.WindowName);
                                    
                                }
                                else
                                {
                                   UIManager.UIMShowWindow(curmethodwindowinfo.WindowName);
                                   
                                }

							}
						};
					}

				}
				else
				{
					ret = null;
				}
			}
		}
		return ret;
	}


}

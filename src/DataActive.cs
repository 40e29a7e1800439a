/*
 * Turns the activity configuration JSON into ActiveInfo records keyed by entry key, then serves
 * them either field by field or through derived views. Most views parse an entry's extr text again
 * on each call. Several views look up fixed entry keys such as goldfactory, dayonline and
 * collectletters, and they return an empty result when that entry is absent. The button and text
 * helpers take a component dictionary, for example ActiveInfo.component, and turn its layout
 * arrays into Unity positions and colors. jsdInit must run first; until then the table is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SimpleJson;

/// <summary>
/// Read-only record of one activity entry, filled entirely by the constructor from a JSON object.
/// </summary>
public class ActiveInfo
{
    public readonly string id;                     //key值为 资讯 充值 签到的id(type为letters为 字母某一天的id)
    public readonly string name;                   //界面主标题
    public readonly string desp;                   
    public readonly string type;                   //活动类型 sign(签到) charge(充值) battle(对战) letters(集字母) uni(时限合集)   other(其它)
    public readonly string targettype;              //活动目标类型 signday(连续签到) accumulateco(累计) winco(胜利奖励)
    public readonly string target;                  //活动目标 sign(签到：天数：0：连续签到 数值毕连续签到天数或累计签到天数) battle(对战和系统开启条件相同 卷1-1    卷1-(1-1))
    public readonly string reward;                  //活动奖励(勋章(prz_itm_f007)、钻石(special0001)、技能点(special0002)、金币(special0007))
    public readonly int num;                        //活动目标任务数量
    public readonly string extr;                    //活动额外
    public readonly int showsad;                    //是否显示广告(活动进行中点击再次入口(都是ui界面弹出) 是否显示广告 1显示 0 不显示)
    public readonly string window;                  //是否显示广告 为1时 显否天天返利界面弹出
    public readonly long starttime;                 //活动开始时间
    public readonly long endtime;                   //活动结束时间
    public readonly string smallicon;               //界面最小图片
    public readonly string bigicon;                 //界面纹理大图片
    public readonly string bigiconad;               //bigicon打开时的大广告图片
    public readonly string changeicon;              //可变ICON
    public readonly JsonObject component;           //不同活动自身不同 按钮 文字 规则
    public readonly string componentad;             //不同广告自身不同 按钮
    public readonly int isonlyclientad;             //是否有客户端专用的广告
    public readonly string onlyclientadtargetmap;   //客户端广告对应的mapid
    public readonly int isshowinadwindow;           //客户端可点击广告是否显示文字
    public readonly int order;                      //广告顺序
    public readonly int index;                      //标签显示数字
    public readonly string uitype;
    public readonly int showtime;                   //显示限时标签

    /// <summary>
    /// Holds the raw JSON value of extr only when the trimmed text of extr is non-empty; otherwise
    /// it stays null.
    /// </summary>
    public readonly object extrJson;

    /// <summary>
    /// Expects itmJsData to be a JsonObject that holds every key read below, because a missing key
    /// makes the indexer throw. Integer fields go through int.Parse, so their values must be
    /// integer text after trimming.
    /// </summary>
    public ActiveInfo(object itmJsData)
    {
        SimpleJson.JsonObject itmJsonRoot = itmJsData as SimpleJson.JsonObject;
        id = itmJsonRoot["id"].ToString().Trim();
        name = itmJsonRoot["name"].ToString().Trim();
        desp = itmJsonRoot["desp"].ToString().Trim();
        type = itmJsonRoot["type"].ToString().Trim();
        // The JSON keys start and last fill starttime and endtime, and hlpObjectToLong converts
        // them.
        starttime = HelperUtils.hlpObjectToLong(itmJsonRoot["start"]);
        endtime = HelperUtils.hlpObjectToLong(itmJsonRoot["last"]);
        targettype = itmJsonRoot["targettype"].ToString().Trim();
        target = itmJsonRoot["target"].ToString().Trim();
        reward = itmJsonRoot["reward"].ToString().Trim();
        num = int.Parse(itmJsonRoot["num"].ToString().Trim());
        extr = itmJsonRoot["extr"].ToString().Trim();
        if (!string.IsNullOrEmpty(extr))
        {
            extrJson = itmJsonRoot["extr"];
        }
        showsad = int.Parse(itmJsonRoot["showsad"].ToString().Trim());
        window = itmJsonRoot["window"].ToString().Trim();
        smallicon = itmJsonRoot["smallicon"].ToString().Trim();
        bigicon = itmJsonRoot["bigicon"].ToString().Trim();
        bigiconad = itmJsonRoot["bigiconad"].ToString().Trim();
        changeicon = itmJsonRoot["changeicon"].ToString().Trim();
        // A string value, such as an empty placeholder, yields a null component; any other value
        // is cast to JsonObject.
        component = itmJsonRoot["component"].GetType() != typeof(string) ? (JsonObject)itmJsonRoot["component"] : null;
        componentad = itmJsonRoot["componentad"].ToString().Trim();
        // JSON keys differ from the field names here: onlyclintad, onlyclintadtargetmap and
        // isshowbigad fill isonlyclientad, onlyclientadtargetmap and isshowinadwindow.
        isonlyclientad = int.Parse(itmJsonRoot["onlyclintad"].ToString().Trim());
        onlyclientadtargetmap = itmJsonRoot["onlyclintadtargetmap"].ToString().Trim();
        isshowinadwindow = int.Parse(itmJsonRoot["isshowbigad"].ToString().Trim());
        order = int.Parse(itmJsonRoot["order"].ToString().Trim());
        index = int.Parse(itmJsonRoot["index"].ToString().Trim());
        uitype = itmJsonRoot["uitype"].ToString().Trim();
        showtime = int.Parse(itmJsonRoot["showtime"].ToString().Trim());
    }
}

/// <summary>
/// The lookups below go by the JSON entry key; ActiveInfo.id is a separate field read from inside
/// each entry.
/// </summary>
public class DataActive : JsonDataObjBase
{
    Dictionary<string, ActiveInfo> dataActives = new Dictionary<string, ActiveInfo>();
    
    public DataActive() { }

    /// <summary>
    /// Adds or replaces one ActiveInfo per top-level key of jsd, so a second call updates the
    /// matching keys and keeps the others.
    /// </summary>
    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (var itmJsData in jsd)
        {
            dataActives[itmJsData.Key] = new ActiveInfo(itmJsData.Value);
        }
    }

    /// <summary>
    /// Returns null for an unknown key, unlike the get accessors below, which use the indexer and
    /// throw KeyNotFoundException.
    /// </summary>
    public ActiveInfo actGetActiveInfo(string Activeno)
    {
        if (!dataActives.ContainsKey(Activeno))
            return null;

        return dataActives[Activeno];
    }

    /// <summary>
    /// Returns all entries sorted by ascending order, so orders 3, 1, 2 come back as 1, 2, 3.
    /// List.Sort is not stable, so entries that share an order value may come back in any relative
    /// order.
    /// </summary>
    public List<ActiveInfo> actGetAllActiveInfo()
    {
        List<ActiveInfo> actives = new List<ActiveInfo>();
        string[] keyList = new string[dataActives.Count];
        dataActives.Keys.CopyTo(keyList, 0);
        for (int i = 0; i < keyList.Length; i++)
        {
            actives.Add(dataActives[keyList[i]]);
        }
        actives.Sort((x, y) =>
        {
            if (x.order > y.order)
                return 1;
            else if (x.order < y.order)
                return -1;
            else
                return 0;
        });
        return actives;
    }

    public string getActName(string ActNo)
    {
        return dataActives[ActNo].name;
    }
    public string getActDesp(string ActNo)
    {
        return dataActives[ActNo].desp;
    }
    public long getActStart(string ActNo)
    {
        return dataActives[ActNo].starttime;
    }
    public long getActLast(string ActNo)
    {
        return dataActives[ActNo].endtime;
    }
    public string getActType(string ActNo)
    {
        return dataActives[ActNo].type;
    }
    public string getActTargetType(string ActNo)
    {
        return dataActives[ActNo].targettype;
    }
    public string getActTarget(string ActNo)
    {
        return dataActives[ActNo].target;
    }
    public int getActNum(string ActNo)
    {
        return dataActives[ActNo].num;
    }
    public string getActExtr(string ActNo)
    {
        return dataActives[ActNo].extr;
    }
    /// <summary>
    /// True only when showsad is exactly 1; 0 or any other value gives false.
    /// </summary>
    public bool getActshowsad(string ActNo)
    {
        return dataActives[ActNo].showsad==1;
    }
    public string getActWindowId(string ActNo)
    {
        return dataActives[ActNo].window;
    }
    /// <summary>
    /// isbig selects bigicon, otherwise smallicon; the key must exist.
    /// </summary>
    public string getActIcon(string ActNo,bool isbig=false)
    {
        string icon = null;
        icon = isbig ? dataActives[ActNo].bigicon : dataActives[ActNo].smallicon;
        return icon;
    }
    /// <summary>
    /// changeicon holds a JSON array as text, and each element's string form becomes one entry, so
    /// ["a","b"] gives a two-item list. An empty changeicon gives an empty list without parsing.
    /// </summary>
    public List<string> getActChangeIcon(string ActNo)
    {
        List<string> icons = new List<string>();
        if (!string.IsNullOrEmpty(dataActives[ActNo].changeicon))
        {
            JsonArray fJsonRoot1 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(dataActives[ActNo].changeicon);
            for (int i = 0; i < fJsonRoot1.Count; i++)
            {
                icons.Add(fJsonRoot1[i].ToString());
            }
        }
        return icons;
    }

    /// <summary>
    /// Scans every entry whose type is recharge and whose reward is non-empty, then expands that
    /// reward through the reward table from DataAccessor. It keeps an item's reward type only when
    /// hlpGetItemType, given that type converted to int, returns one of the four categories below.
    /// Other entry types and categories add nothing. The same type appears once for each entry that
    /// grants it.
    /// </summary>
    public List<string> getActRechargeRewardEquipNos()
    {
        List<string> equips = new List<string>();
        string[] keyList = new string[dataActives.Count];
        dataActives.Keys.CopyTo(keyList, 0);
        for (int i = 0; i < keyList.Length; i++)
        {
            switch (dataActives[keyList[i]].type)
            {
                case "recharge":
                    if (!string.IsNullOrEmpty(dataActives[keyList[i]].reward))
                    {
                        // The type of each RewardBaseData serves both as the source of its
                        // category and as the value added to the list.
                        List<RewardBaseData> rewards = DataAccessor.instance.rwdGetData().drbGetReward(dataActives[keyList[i]].reward);
                        for (int j = 0; j < rewards.Count; j++)
                        {
                            switch (HelperUtils.hlpGetItemType(HelperUtils.hlpObjectToInt(rewards[j].type)))
                            {
                                case "itm_type_pd_chassis":
                                case "itm_type_pd_turret":
                                case "itm_type_coating":
                                case "itm_type_applique":
                                    equips.Add(rewards[j].type);
                                    break;
                            }
                        }
                    }
                    break;
            }
        }
        return equips;
    }

    /// <summary>
    /// Collects the target of each entry with num above zero and a non-empty target. It skips the
    /// entry whose id field, not its dictionary key, is newbag. Targets are not de-duplicated, and
    /// they follow the dictionary's key order.
    /// </summary>
    public List<string> getActLimitIds()
    {
        List<string> equips = new List<string>();
        string[] keyList = new string[dataActives.Count];
        dataActives.Keys.CopyTo(keyList, 0);
        for (int i = 0; i < keyList.Length; i++)
        {
            if (dataActives[keyList[i]].num>0 && !string.IsNullOrEmpty(dataActives[keyList[i]].target) && dataActives[keyList[i]].id != "newbag")
            {
                equips.Add(dataActives[keyList[i]].target);
            }
        }
        return equips;
    }

    /// <summary>
    /// For each entry of type battle with targettype rewardadd, parses extr as a JSON object and
    /// adds its keys. For example, extr {"m1":2,"m2":3} adds m1 and m2. For such entries extr must
    /// be valid object JSON, or the parse fails.
    /// </summary>
    public List<string> getActScenceIds()
    {
        List<string> equips = new List<string>();
        string[] keyList = new string[dataActives.Count];
        dataActives.Keys.CopyTo(keyList, 0);
        for (int i = 0; i < keyList.Length; i++)
        {
            if (dataActives[keyList[i]].type=="battle" && dataActives[keyList[i]].targettype == "rewardadd")
            {
                JsonObject tmpGO = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(dataActives[keyList[i]].extr);
                string[] keys = new string[tmpGO.Keys.Count];
                tmpGO.Keys.CopyTo(keys, 0);
                for (int j = 0; j < keys.Length; j++)
                {
                    equips.Add(keys[j]);
                }
            }
        }
        return equips;
    }
    
    /// <summary>
    /// Layout of one button parsed from a component's button array; outline and shadow are
    /// Color.clear when the JSON gives none.
    /// </summary>
    public struct buttonInfo
    {
        public string buttontextkey;
        public Vector3 localposition;
        public int btntextsize;
        public float buttonwidth;
        public float buttonhigh;
        public string textfont;
        public Color textcolor;
        public Color outline;
        public Color shadow;
    }
    /// <summary>
    /// Returns an empty list for a null component or for one without a button key. Otherwise each
    /// array element must be an object with key, point (three numbers x, y, z), textsize, width,
    /// high, font and color (four numbers r, g, b, a). A missing key or a short array throws. The
    /// loop stops at button because a dictionary holds that key at most once.
    /// </summary>
    public List<buttonInfo> getActInitButtons(IDictionary<string, object> component)
    {
        List<buttonInfo> buttons = new List<buttonInfo>();
        if (component != null)
        {
            string[] keyList = new string[component.Keys.Count];
            component.Keys.CopyTo(keyList, 0);

            for (int i = 0; i < keyList.Length; i++)
            {
                if (keyList[i] == "button")
                {
                    JsonArray buttonsJsonRoot = (JsonArray)component[keyList[i]];
                    for (int j = 0; j < buttonsJsonRoot.Count; j++)
                    {
                        JsonObject buttonJsonRoot = (JsonObject)buttonsJsonRoot[j];
                        // Every field of this struct local must be assigned on each path before
                        // Add, so a field added to buttonInfo needs an assignment here or the code
                        // will not compile.
                        buttonInfo tmpButton;
                        tmpButton.buttontextkey = buttonJsonRoot["key"].ToString();
                        JsonArray tmpPoint = (JsonArray)buttonJsonRoot["point"];
                        tmpButton.localposition = new Vector3(HelperUtils.hlpObjectToFloat(tmpPoint[0]), HelperUtils.hlpObjectToFloat(tmpPoint[1]), HelperUtils.hlpObjectToFloat(tmpPoint[2]));
                        tmpButton.btntextsize = HelperUtils.hlpObjectToInt(buttonJsonRoot["textsize"]);
                        tmpButton.buttonwidth = HelperUtils.hlpObjectToFloat(buttonJsonRoot["width"]);
                        tmpButton.buttonhigh = HelperUtils.hlpObjectToFloat(buttonJsonRoot["high"]);
                        tmpButton.textfont = buttonJsonRoot["font"].ToString();
                        JsonArray tmpColor = (JsonArray)buttonJsonRoot["color"];
                        tmpButton.textcolor = new Color(HelperUtils.hlpObjectToFloat(tmpColor[0]), HelperUtils.hlpObjectToFloat(tmpColor[1]), HelperUtils.hlpObjectToFloat(tmpColor[2]), HelperUtils.hlpObjectToFloat(tmpColor[3]));
                        // An absent outline or shadow falls back to Color.clear, which is fully
                        // transparent.
                        if (buttonJsonRoot.ContainsKey("outline"))
                        {
                            JsonArray tmpoutlinecolor = (JsonArray)buttonJsonRoot["outline"];
                            tmpButton.outline = new Color(HelperUtils.hlpObjectToFloat(tmpoutlinecolor[0]), HelperUtils.hlpObjectToFloat(tmpoutlinecolor[1]), HelperUtils.hlpObjectToFloat(tmpoutlinecolor[2]), HelperUtils.hlpObjectToFloat(tmpoutlinecolor[3]));
                        }
                        else
                        {
                            tmpButton.outline = Color.clear;
                        }
                        if (buttonJsonRoot.ContainsKey("shadow"))
                        {
                            JsonArray tmpshadowcolor = (JsonArray)buttonJsonRoot["shadow"];
                            tmpButton.shadow = new Color(HelperUtils.hlpObjectToFloat(tmpshadowcolor[0]), HelperUtils.hlpObjectToFloat(tmpshadowcolor[1]), HelperUtils.hlpObjectToFloat(tmpshadowcolor[2]), HelperUtils.hlpObjectToFloat(tmpshadowcolor[3]));
                        }
                        else
                        {
                            tmpButton.shadow = Color.clear;
                        }
                        buttons.Add(tmpButton);
                    }
                    break;
                }
            }
        }
        return buttons;
    }

    /// <summary>
    /// Layout of one text label from a component's text array: the same shape as buttonInfo plus
    /// align, with outline and shadow defaulting to Color.clear.
    /// </summary>
    public struct textInfo
    {
        public string textkey;
        public Vector3 localposition;
        public int textsize;
        public float width;
        public float high;
        public string align;
        public string font;
        public Color color;
        public Color outline;
        public Color shadow;
    }

    /// <summary>
    /// Mirrors getActInitButtons for the text key. It returns an empty list for a null component or
    /// when there is no text key. Each element needs key, point, textsize, width, high, align, font
    /// and color.
    /// </summary>
    public List<textInfo> getActInitTexts(IDictionary<string, object> component)
    {
        List<textInfo> texts = new List<textInfo>();
        if (component != null)
        {
            string[] keyList = new string[component.Keys.Count];
            component.Keys.CopyTo(keyList, 0);
            for (int i = 0; i < keyList.Length; i++)
            {
                if (keyList[i] == "text")
                {
                    JsonArray textJsonRoot = (JsonArray)component[keyList[i]];
                    for (int j = 0; j < textJsonRoot.Count; j++)
                    {
                        JsonObject textDetailJsonRoot = (JsonObject)textJsonRoot[j];
                        string[] keys = new string[textDetailJsonRoot.Keys.Count];
                        textDetailJsonRoot.Keys.CopyTo(keys, 0);
                        // As with buttonInfo, every field must be assigned before Add so the
                        // struct counts as fully assigned.
                        textInfo tmpText;
                        tmpText.textkey = textDetailJsonRoot["key"].ToString();
                        JsonArray tmpPoint = (JsonArray)textDetailJsonRoot["point"];
                        tmpText.localposition = new Vector3(HelperUtils.hlpObjectToFloat(tmpPoint[0]), HelperUtils.hlpObjectToFloat(tmpPoint[1]), HelperUtils.hlpObjectToFloat(tmpPoint[2]));
                        tmpText.textsize = HelperUtils.hlpObjectToInt(textDetailJsonRoot["textsize"]);
                        tmpText.width = HelperUtils.hlpObjectToFloat(textDetailJsonRoot["width"]);
                        tmpText.high = HelperUtils.hlpObjectToFloat(textDetailJsonRoot["high"]);
                        tmpText.align = textDetailJsonRoot["align"].ToString();
                        tmpText.font = textDetailJsonRoot["font"].ToString();
                        JsonArray tmpColor = (JsonArray)textDetailJsonRoot["color"];
                        tmpText.color = new Color(HelperUtils.hlpObjectToFloat(tmpColor[0]), HelperUtils.hlpObjectToFloat(tmpColor[1]), HelperUtils.hlpObjectToFloat(tmpColor[2]), HelperUtils.hlpObjectToFloat(tmpColor[3]));
                        if (textDetailJsonRoot.ContainsKey("outline"))
                        {
                            JsonArray tmpoutlinecolor = (JsonArray)textDetailJsonRoot["outline"];
                            tmpText.outline = new Color(HelperUtils.hlpObjectToFloat(tmpoutlinecolor[0]), HelperUtils.hlpObjectToFloat(tmpoutlinecolor[1]), HelperUtils.hlpObjectToFloat(tmpoutlinecolor[2]), HelperUtils.hlpObjectToFloat(tmpoutlinecolor[3]));
                        }
                        else
                        {
                            tmpText.outline = Color.clear;
                        }
                        if (textDetailJsonRoot.ContainsKey("shadow"))
                        {
                            JsonArray tmpshadowcolor = (JsonArray)textDetailJsonRoot["shadow"];
                            tmpText.shadow = new Color(HelperUtils.hlpObjectToFloat(tmpshadowcolor[0]), HelperUtils.hlpObjectToFloat(tmpshadowcolor[1]), HelperUtils.hlpObjectToFloat(tmpshadowcolor[2]), HelperUtils.hlpObjectToFloat(tmpshadowcolor[3]));
                        }
                        else
                        {
                            tmpText.shadow = Color.clear;
                        }

                        texts.Add(tmpText);
                    }
                    break;
                }
            }
        }
        return texts;
    }

    /// <summary>
    /// Reads the goldfactory entry and numbers the elements of its extr array from 1, so ["a","b"]
    /// gives {1:"a", 2:"b"}. Returns an empty dictionary when that entry is absent.
    /// </summary>
    public Dictionary<int, string> getGoldActiveRewards()
    {
        Dictionary<int, string> ret = new Dictionary<int, string>();
        ActiveInfo val = null;
        if (dataActives.TryGetValue("goldfactory", out val))
        {
            // For this entry, extr must hold array JSON; object JSON would not parse as a
            // JsonArray.
            JsonArray arr = (SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(val.extr));
            for (int i = 0; i < arr.Count; i++)
            {
                ret[i + 1] = arr[i].ToString();
            }
        }
        return ret;
    }

    /// <summary>
    /// Reads the time array inside the dayonline entry's extr object and returns its values as ints
    /// in ascending order, so [300, 60, 120] gives [60, 120, 300]. Returns an empty list when the
    /// entry is absent.
    /// </summary>
    public List<int> getDayOnlineRewardtime()
    {
        List<int> ret = new List<int>();
        ActiveInfo val = null;
        if (dataActives.TryGetValue("dayonline", out val))
        {
            JsonObject fJsonRoot1 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(val.extr);
            // The time value is turned back into JSON text and parsed again, so in extr it must be
            // an array.
            JsonArray fJsonRoot = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(fJsonRoot1["time"].ToString());
            for (int i = 0; i < fJsonRoot.Count; i++)
            {
                ret.Add(HelperUtils.hlpObjectToInt(fJsonRoot[i]));
            }
        }
        ret.Sort((x, y) =>
        {
            if (x < y)
                return -1;
            else if (x > y)
                return 1;
            else
                return 0;
        });
        return ret;
    }

    /// <summary>
    /// Flattens extr.target of the collectletters entry, an array of objects, into one map from
    /// each letter key to its number list. For example, target [{"A":[2,0.5]},{"B":[1]}] gives
    /// {A:[2,0.5], B:[1]}. Keys must be unique across all groups, because Add throws on a repeat.
    /// </summary>
    public Dictionary<string, List<float>> getLettersActive()
    {
        Dictionary<string, List<float>> ret = new Dictionary<string, List<float>>();
        ActiveInfo val = null;
        if (dataActives.TryGetValue("collectletters", out val))
        {
            JsonObject fJsonRoot1 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(val.extr);
            JsonArray fJsonRoot = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(fJsonRoot1["target"].ToString());
            for (int i = 0; i < fJsonRoot.Count; i++)
            {
                JsonObject fJsonRoot2 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(fJsonRoot[i].ToString());
                foreach (var ff in fJsonRoot2)
                {
                    List<float> tmp = new List<float>();
                    JsonArray fJsonRoot3 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(ff.Value.ToString());
                    for (int j = 0; j < fJsonRoot3.Count; j++)
                    {
                        tmp.Add(HelperUtils.hlpObjectToFloat(fJsonRoot3[j]));
                    }
                    ret.Add(ff.Key.ToString(), tmp);
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// For each group index of extr.target, counted from 0, builds a list in which each letter key
    /// repeats as many times as the first number in its list from getLettersActive, converted with
    /// hlpObjectToInt. With the target [{"A":[2,0.5]},{"B":[1]}] this gives {0:[A,A], 1:[B]}.
    /// </summary>
    public Dictionary<int,List<string>> getLettersActiveGroup()
    {
        Dictionary<int, List<string>> ret = new Dictionary<int, List<string>>();
        Dictionary<string, List<float>> letters = getLettersActive();
        ActiveInfo val = null;
        if (dataActives.TryGetValue("collectletters", out val))
        {
            JsonObject fJsonRoot1 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(val.extr);
            JsonArray fJsonRoot = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(fJsonRoot1["target"].ToString());
            for (int i = 0; i < fJsonRoot.Count; i++)
            {
                // Each group index gets a list even when its object is empty, so the numbering
                // matches the positions in target.
                ret.Add(i, new List<string>());
                JsonObject fJsonRoot2 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(fJsonRoot[i].ToString());
                foreach (var ff in fJsonRoot2)
                {
                    string token = ff.Key.ToString();
                    // Each token is present in letters because both read the same target array; an
                    // empty number list would make the [0] access throw.
                    int f3num = HelperUtils.hlpObjectToInt(letters[token][0]);
                    for (int j = 0; j < f3num; j++)
                        ret[i].Add(token);
                }
            }
        }
        return ret;
    }
    /// <summary>
    /// Pairs extr.cost and extr.rewards by index. For each cost element i it builds one
    /// DDRewardItemData from activeId, i, that cost's key and number, and the string form of
    /// rewards[i]. rewards must have at least as many elements as cost, or indexing throws. An
    /// unknown activeId gives an empty list.
    /// </summary>
    public List<DDRewardItemData> getConditionReward(string activeId)
    {
        List<DDRewardItemData> ret = new List<DDRewardItemData>();

        List<string> cardNoCost = new List<string>();
        List<string> itemNoCost = new List<string>();
        ActiveInfo val = null;
        if (dataActives.TryGetValue(activeId, out val))
        {
            JsonObject fJsonRoot1 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(val.extr);
            JsonArray fJsonRoot = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(fJsonRoot1["cost"].ToString());
            JsonArray fJsonRoot2 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(fJsonRoot1["rewards"].ToString());
            for (int i = 0; i < fJsonRoot.Count; i++)
            {
                string typeno = string.Empty;
                int num = 0;
                JsonObject fJsonRoot3 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(fJsonRoot[i].ToString());
                // Only the last pair read from the cost object is kept; an empty object leaves
                // typeno empty and num 0.
                foreach (var ff in fJsonRoot3)
                {
                    typeno = ff.Key.ToString();
                    num = HelperUtils.hlpObjectToInt(ff.Value);
                }
                ret.Add(new DDRewardItemData(activeId,i,typeno,num, fJsonRoot2[i].ToString(),null));
            }
        }

        return ret;
    }
    
}

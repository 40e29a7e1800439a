/*
 * Builds a lookup table of scene records from JSON and answers per-scene queries by id.
 * DataScene.jsdInit turns each entry of the supplied object into a SceneInfo, whose constructor
 * reads the plain fields and then parses a second JSON text holding flag, spawn and capture
 * positions. Every getter reads the one dataScenes_ dictionary, so jsdInit has to run before any
 * of them. Unknown ids are handled differently per getter: some return a fallback value, others
 * throw KeyNotFoundException from the dictionary indexer, and three treat the id "random"
 * specially.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 场景属性
/// </summary>
public class SceneInfo
{
    /// <summary>
    /// One spawn entry: position comes from the first three numbers of a six-number array and
    /// rotation from the last three.
    /// </summary>
    public struct PositionInfo
    {
        public Vector3 position;
        public Vector3 rotation;
    }

	public readonly string id;
	public readonly string name;
	public readonly string desp;
	public readonly string thumb;
	public readonly string loadingicon;
    public readonly string asset;
    public readonly int mapnum;
    public readonly int userlv;
    //人数
    public readonly int people;
    /// <summary>
    /// Both flags stay Vector3.zero when the positions JSON lacks their key, and the spawn arrays
    /// and capturepoints stay null when theirs is absent.
    /// </summary>
    public readonly Vector3 redflag;
    public readonly Vector3 blueflag;
    /// <summary>
    /// 出生点
    /// </summary>
    public readonly PositionInfo[] freepoint;
    /// <summary>
    /// 红队出生点
    /// </summary>
    public readonly PositionInfo[] redpoint;
    /// <summary>
    /// 蓝队出生点
    /// </summary>
    public readonly PositionInfo[] bluepoint;

    /// <summary>
    /// 据点存储
    /// </summary>
    public readonly KeyValuePair<string, Vector3>[] capturepoints;

	/// <summary>
	/// Expects jsd to be a JsonObject with every plain key present; a missing key throws
	/// KeyNotFoundException, and a non-integer people, userlv or mapnum makes int.Parse throw
	/// FormatException.
	/// </summary>
	public SceneInfo(object jsd)
	{
		SimpleJson.JsonObject itmdata = jsd as SimpleJson.JsonObject;
		id = itmdata["id"].ToString().Trim();
		name = itmdata["name"].ToString().Trim();
		asset = itmdata["asset"].ToString().Trim();
		desp = itmdata["desp"].ToString().Trim();
		people = int.Parse(itmdata["people"].ToString().Trim());
		thumb = itmdata["thumb"].ToString().Trim();
		loadingicon = itmdata["loadingicon"].ToString().Trim();
        userlv = int.Parse(itmdata["userlv"].ToString().Trim());
        mapnum = int.Parse(itmdata["mapnum"].ToString().Trim());

        // The positions value is turned into text and parsed again as its own JsonObject, and each
        // key read from it below is optional.
        string strPosition = itmdata["positions"].ToString().Trim();
        SimpleJson.JsonObject positions = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(strPosition);

        if (positions.ContainsKey("redflag"))
        {
            // Flag arrays are read as [x, y, z]; an array shorter than three throws
            // ArgumentOutOfRangeException from the indexer.
            SimpleJson.JsonArray tempPositions = (SimpleJson.JsonArray)positions["redflag"];

            redflag = new Vector3(HelperUtils.hlpObjectToFloat1(tempPositions[0]),
                                  HelperUtils.hlpObjectToFloat1(tempPositions[1]),
                                  HelperUtils.hlpObjectToFloat1(tempPositions[2]));
        }

        if (positions.ContainsKey("blueflag"))
        {
            SimpleJson.JsonArray tempPositions = (SimpleJson.JsonArray)positions["blueflag"];

            blueflag = new Vector3(HelperUtils.hlpObjectToFloat1(tempPositions[0]),
                                  HelperUtils.hlpObjectToFloat1(tempPositions[1]),
                                  HelperUtils.hlpObjectToFloat1(tempPositions[2]));
        }

        if (positions.ContainsKey("redpoints"))
        {
            SimpleJson.JsonArray tempPositions = (SimpleJson.JsonArray)positions["redpoints"];

            // Each element must itself be an array of at least six numbers, e.g. [10, 0, 5, 0, 90,
            // 0] gives position (10, 0, 5) and rotation (0, 90, 0). freepoints and bluepoints
            // below use the same layout, and an empty array gives a zero-length PositionInfo
            // array, not null.
            redpoint = new PositionInfo[tempPositions.Count];
            for (int i = 0; i < tempPositions.Count; i++)
            {
                PositionInfo tempInfo = new PositionInfo();
                tempInfo.position = new Vector3(HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[0]),
                                                     HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[1]),
                                                     HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[2]));
                tempInfo.rotation = new Vector3(HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[3]),
                                                    HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[4]),
                                                    HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[5]));
                redpoint[i] = tempInfo;
            }
        }

        if (positions.ContainsKey("freepoints"))
        {
            SimpleJson.JsonArray tempPositions = (SimpleJson.JsonArray)positions["freepoints"];

            freepoint = new PositionInfo[tempPositions.Count];
            for (int i = 0; i < tempPositions.Count; i++)
            {
                PositionInfo tempInfo = new PositionInfo();
                tempInfo.position = new Vector3(HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[0]),
                                                     HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[1]),
                                                     HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[2]));
                tempInfo.rotation = new Vector3(HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[3]),
                                                    HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[4]),
                                                    HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[5]));
                freepoint[i] = tempInfo;
            }
        }

        if (positions.ContainsKey("bluepoints"))
        {
            SimpleJson.JsonArray tempPositions = (SimpleJson.JsonArray)positions["bluepoints"];

            bluepoint = new PositionInfo[tempPositions.Count];
            for (int i = 0; i < tempPositions.Count; i++)
            {
                PositionInfo tempInfo = new PositionInfo();
                tempInfo.position = new Vector3(HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[0]),
                                                     HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[1]),
                                                     HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[2]));
                tempInfo.rotation = new Vector3(HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[3]),
                                                    HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[4]),
                                                    HelperUtils.hlpObjectToFloat1(((SimpleJson.JsonArray)tempPositions[i])[5]));
                bluepoint[i] = tempInfo;
            }
        }

        if (positions.ContainsKey("capturepoints"))
        {
            SimpleJson.JsonArray tempPositions = (SimpleJson.JsonArray)positions["capturepoints"];

            // Each capture point is an object with id and point keys; pairs keep the JSON array
            // order, repeated ids included, and point is passed to
            // HelperUtils.hlpGetVector3ArrayFromJson for the vector.
            capturepoints = new KeyValuePair<string, Vector3>[tempPositions.Count];
            for (int i = 0; i < tempPositions.Count; i++)
            {
                SimpleJson.JsonObject temp = (SimpleJson.JsonObject)tempPositions[i];
                string tempId = temp["id"].ToString();
                Vector3 tempPos = HelperUtils.hlpGetVector3ArrayFromJson(temp["point"]);
                capturepoints[i] = new KeyValuePair<string, Vector3>(tempId, tempPos);
            }
        }
	}
}

/// <summary>
/// 场景Data
/// </summary>
public class DataScene : JsonDataObjBase
{
    /// <summary>
    /// 场景属性
    /// </summary>
    private Dictionary<string, SceneInfo> dataScenes_ = new Dictionary<string, SceneInfo>();

    public DataScene()
	{
	}

    /// <summary>
    /// The keys of jsd, not the id field inside each record, become the lookup keys; a repeated key
    /// replaces the earlier SceneInfo, and entries from an earlier call stay unless replaced.
    /// </summary>
    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
	{
		foreach (var i in jsd) 
		{
			dataScenes_[i.Key] = new SceneInfo(i.Value);
		}
	}

	/// <summary>
	/// Throws KeyNotFoundException for an id not in the table; the TryGetValue-based getters below
	/// return a fallback instead.
	/// </summary>
	public SceneInfo dtsGetInfo(string sceneId) {
		return dataScenes_[sceneId];
	}
    /// <summary>
    /// 获取场景加载展示icon（库存当前显示的icon，0111版本需要由前端记录服务端传来的userinfo.current_mapid
    /// 从而得知加载的场景和这次应该显示的icon（资源下载后点击快速加入前，场景会改变））
    /// </summary>
    public string dtcGetLoadingIcon(string sceneId) 
    {
        // An unknown id gives an empty string instead of throwing.
        string tempIcon = string.Empty;
        SceneInfo sc;
        if (dataScenes_.TryGetValue(sceneId, out sc))
        {
            tempIcon = sc.loadingicon;
        }
        return tempIcon;
    }

    public string dtsGetAsset(string sceneId)
    {
        // Starts from the id itself, so an unknown id comes back unchanged as its own asset name.
        string tempIcon = sceneId;
        SceneInfo sc;
        if (dataScenes_.TryGetValue(sceneId, out sc))
        {
            tempIcon = sc.asset;
        }
        return tempIcon;
    }

    public string dtsGetName(string sceneId)
    {
        // "random" is answered before the lookup; a null id throws NullReferenceException from
        // Equals, and any other unknown id throws KeyNotFoundException.
        if(sceneId.Equals("random"))
        {
            return "scene_random";
        }
        return dataScenes_[sceneId].name;
    }

	public int dtsGetPeople(string sceneId) {
		// Null gives 0, but an unknown non-null id still throws KeyNotFoundException.
		if (sceneId == null) return 0;
		return dataScenes_[sceneId].people;
	}

	public string dtsGetDesp(string sceneId) {
		return dataScenes_[sceneId].desp;
	}

	public string dtsGetThumb(string sceneId) {
        // Same case as dtsGetName: "random" maps to the fixed "scene_random" before any lookup.
        if (sceneId.Equals("random"))
        {
            return "scene_random";
        }
		return dataScenes_[sceneId].thumb;
	}

    /// <summary>
    /// 获取旗帜出生点
    /// </summary>
    public Vector3 dtsGetRedFlag(string sceneId) {
        // Both flag getters return Vector3.zero for a scene without that flag entry and throw for
        // an unknown id.
        return dataScenes_[sceneId].redflag;
    }

    /// <summary>
    /// 获取旗帜出生点
    /// </summary>
    public Vector3 dtsGetBlueFlag(string sceneId) {
        return dataScenes_[sceneId].blueflag;
    }

    /// <summary>
    /// 当前用户等级是否低于场景可进入的最低限制，如果低于，判断在选择场景时需要禁用场景
    /// </summary>
	public bool dtsIsLockScene(string sceneid, int curuserlv) 
    {
        // Example: a scene with userlv 20 is locked for curuserlv 19 and open for 20 or higher.
        // "random" is never locked, and an id missing from the table throws KeyNotFoundException
        // from the indexer before the null test runs.
        if (sceneid.Equals("random"))
        {
            return false;
        }
        if (dataScenes_[sceneid] != null && dataScenes_[sceneid].userlv <= curuserlv)
        {
            return false;
        }
        else
        {
            return true;
        }
	}

    /// <summary>
    /// 获取场景可进入的最低等级，比如竞技场需要20级可进，那么当20级时，就会开放竞技场。
    /// </summary>
    public int dtrGetSceneLimitLv(string sceneid)
    {
        // A null or unknown id gives 0 rather than throwing.
        int tempLimitLv = 0;
        if (sceneid != null && dataScenes_.ContainsKey(sceneid))
        {
            tempLimitLv = dataScenes_[sceneid].userlv;
        }
        return tempLimitLv;
    }

    /// <summary>
    /// 刚解锁的场景，可能有多个
    /// </summary>
    public SceneInfo[] datGetUnlockScenes(int curUserLimitLv)
    {
        List<SceneInfo> tempArray = new List<SceneInfo>();
        var keys = new string[dataScenes_.Count];
        dataScenes_.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            // Only an exact match counts, so for curUserLimitLv 20 a scene with userlv 20 is
            // returned and one with userlv 15 is not; order follows the dictionary's key
            // enumeration, and no match gives an empty array.
            if(dataScenes_[keys[i]].userlv == curUserLimitLv)
            {
                tempArray.Add(dataScenes_[keys[i]]);
            }
        }
        return tempArray.ToArray();
    }
}

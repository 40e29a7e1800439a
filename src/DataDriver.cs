/*
 * Loads driver configuration from a JSON table into DriverInfo records keyed by the table's keys,
 * then answers lookups for a driver's icon, head image, skill buffs and per-level upgrade costs.
 * jsdInit must run before any getter, because every getter reads the dictionary it fills. Skill
 * keys are resolved through the buff table reached via DataAccessor. Level costs stay as raw JSON
 * and are converted into fresh item-to-count dictionaries on every call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each JSON property becomes one map entry, with its value converted to int by hlpObjectToInt.
/// </summary>
public class DriverStarConsumeInfo
{
	public readonly Dictionary<string, int> StarconsumeMaps = new Dictionary<string, int>();
	public DriverStarConsumeInfo(object starconsume)
	{
		// The as-cast gives null for an argument that is not a JsonObject, and the foreach below
		// would then throw a NullReferenceException.
		SimpleJson.JsonObject jsonOb = starconsume as SimpleJson.JsonObject;
		foreach(KeyValuePair<string, object> itm in jsonOb)
		{
			StarconsumeMaps[itm.Key] = itm.Value.hlpObjectToInt();
		}
	}
}
public class DriverInfo
{
    public readonly string driverId;
    public readonly string driverName;
    public readonly string driverDesc;
    public readonly string driverIcon;
	public readonly string driverHead;
    public readonly string driverAge;
    public readonly string driverBlood;
    public readonly string driverLevel;
    public readonly string driverInfo;
    public readonly object[] driverSkillKey;
    public readonly object[] driverLvtime;
    public readonly object[] driverLvcost;
	public readonly string driverType;

    /// <summary>
    /// Text fields are trimmed, but id and type keep their raw text, so lookups by id must match
    /// the JSON string exactly.
    /// </summary>
    public DriverInfo(System.Object itmJsData)
    {
		SimpleJson.JsonObject jsonOb = itmJsData as SimpleJson.JsonObject;
        driverId = jsonOb["id"].ToString();
        driverName = jsonOb["name"].ToString().Trim();
        driverDesc = jsonOb["desp"].ToString().Trim();
        driverIcon = jsonOb["icon"].ToString().Trim();
		driverHead = jsonOb["head"].ToString().Trim();
        driverAge = jsonOb["age"].ToString().Trim();
        driverBlood = jsonOb["blood"].ToString().Trim();
        driverLevel = jsonOb["level"].ToString().Trim();
        driverInfo = jsonOb["info"].ToString().Trim();

		// skill, lvtime and lvcost are kept as raw JSON arrays; driverGetSkillInfos and
		// driverGetLvUpNeeds interpret skill and lvcost on each call.
		driverSkillKey = jsonOb["skill"].hlpGetArrayFromJson();
		driverLvtime = jsonOb["lvtime"].hlpGetArrayFromJson();
		driverLvcost = jsonOb["lvcost"].hlpGetArrayFromJson();
		driverType = jsonOb["type"].ToString();
    }
}

public class DataDriver : JsonDataObjBase {
	
	// data table
	private Dictionary<string, DriverInfo> dataDrivers = new Dictionary<string, DriverInfo>();
	
	// constructors
	public DataDriver()
	{
		
	}
	
	/// <summary>
	/// Each property of jsd is one driver. A key seen again in a later call replaces the earlier
	/// DriverInfo, and the key parameter is not used.
	/// </summary>
	public override void jsdInit(string key, SimpleJson.JsonObject jsd) 
	{
		foreach (KeyValuePair<string, System.Object> kvp in jsd) 
		{
			dataDrivers[kvp.Key] = new DriverInfo(kvp.Value);
        }
	}
	
	/// <summary>
	/// Returns null for an unknown id, unlike driverIconGet, which indexes directly and throws
	/// KeyNotFoundException.
	/// </summary>
	public DriverInfo driverGet(string driverno)
    {
        if (dataDrivers.ContainsKey(driverno))
        {
            return dataDrivers[driverno];
        }
        return null;
    }

	public string driverIconGet(string driverno)
	{
		return dataDrivers[driverno].driverIcon;
	} 

    public string driverHeadIconGet(string driverno)
    {
        if (dataDrivers.ContainsKey(driverno))
        {
            return dataDrivers[driverno].driverHead;
        }
        return null;
    }

	/// <summary>
	/// 获取当前司机的技能信息
	/// </summary>
	/// <returns>The driver skill info.</returns>
	/// <param name="driverno">Driverno.</param>
	public List<BuffInfo> driverGetSkillInfos(string driverno)
	{
		List<BuffInfo> buffList = new List<BuffInfo> ();
		// Each skill key is looked up in the buff table. Keys with no buff are dropped, so the
		// list can be shorter than driverSkillKey. An unknown driverno throws here.
		for (int buf = 0; buf<dataDrivers[driverno].driverSkillKey.Length; buf++) 
		{
			BuffInfo bufinfo = DataAccessor.instance.bufGetData ().buffGet (dataDrivers [driverno].driverSkillKey [buf].ToString ());

			if(bufinfo != null)
				buffList.Add (bufinfo);
		}
		return buffList;
	}
	
	/// <summary>
	/// 获取当前司机的升级消耗信息
	/// </summary>
	/// <returns>The driver up needs.</returns>
	/// <param name="driverno">Driverno.</param>
	public List<Dictionary<string, int>> driverGetLvUpNeeds(string driverno)
	{
		List<Dictionary<string, int>> lvNeeds = new List<Dictionary<string, int>> ();	
		// Builds one dictionary per lvcost entry, in array order, so result[n] mirrors lvcost[n].
		// Example: lvcost [{"x":100},{"x":200,"y":5}] gives two maps, the second holding x → 200
		// and y → 5.
		for (int n = 0; n < dataDrivers [driverno].driverLvcost.Length; n++) 
		{	
			Dictionary<string, int> starUpitems = new Dictionary<string, int> ();
			// An entry that is not a JSON object becomes null here, and the foreach then throws.
			SimpleJson.JsonObject starupneeds = dataDrivers [driverno].driverLvcost [n] as SimpleJson.JsonObject;
			foreach (KeyValuePair<string, object> kvp in starupneeds) 
			{
				starUpitems [kvp.Key] = kvp.Value.hlpObjectToInt ();
			}       
			lvNeeds.Add (starUpitems);
		}
		return lvNeeds;
	}    
}

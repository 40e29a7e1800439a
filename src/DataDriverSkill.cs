/*
 * Parses driver skill records from a JSON table into DriverSkillInfo objects keyed by table key,
 * and serves lookups of a skill, its icon and its cost list. jsdInit fills the dictionary that all
 * getters read. The getters index that dictionary directly, so an unknown id throws
 * KeyNotFoundException rather than returning null. The needs array is kept raw and converted into
 * item-to-count dictionaries on each driverSkillGetNeeds call.
 */
using UnityEngine;
using System.Collections.Generic;

public class DriverSkillInfo
{
    public readonly string driverskillId;
    public readonly string driverskillIcon;
	public readonly int driverskillType;
    public readonly string driverskillName;
    public readonly string driverskillDesp;
    public readonly string driverskillassets;
	public readonly int driverskillstarlimit;
	public readonly int driverskilladd;
    public readonly string driverskilleffect;
	public readonly string driverskillmode;
    public readonly int driverskillvalue;
	public readonly object[] driverskillneeds;
	public readonly string driverskilllvadd;
    public readonly long driverskillspace;

    /// <summary>
    /// type, starlimit, add and value go through hlpObjectToInt, and space goes through
    /// hlpObjectToLong. Every text field except id is trimmed.
    /// </summary>
    public DriverSkillInfo(System.Object itmJsData)
    {
		SimpleJson.JsonObject jsonOb = itmJsData as SimpleJson.JsonObject;
        driverskillId = jsonOb["id"].ToString();
        driverskillIcon = jsonOb["icon"].ToString().Trim();
        driverskillType = jsonOb["type"].hlpObjectToInt();
        driverskillName = jsonOb["name"].ToString().Trim();
        driverskillDesp = jsonOb["desp"].ToString().Trim();
        driverskillassets = jsonOb["assets"].ToString().Trim();
        driverskillstarlimit = jsonOb["starlimit"].hlpObjectToInt();
        driverskilladd = jsonOb["add"].hlpObjectToInt();
        driverskilleffect = jsonOb["effect"].ToString().Trim();
        driverskillmode = jsonOb["mode"].ToString().Trim();
        driverskillvalue = jsonOb["value"].hlpObjectToInt();
        driverskillneeds = jsonOb["needs"].hlpGetArrayFromJson();
        driverskilllvadd = jsonOb["lvadd"].ToString().Trim();
        driverskillspace = jsonOb["space"].hlpObjectToLong();
    }
}

public class DataDriverSkill : JsonDataObjBase {
	
	// data table
	private Dictionary<string, DriverSkillInfo> dataDriverSkills = new Dictionary<string, DriverSkillInfo>();
	
	// constructors
	public DataDriverSkill()
	{
		
	}
	
	/// <summary>
	/// Later entries with the same key overwrite earlier ones; the key parameter is not used.
	/// </summary>
	public override void jsdInit(string key, SimpleJson.JsonObject jsd) 
	{
		foreach (KeyValuePair<string, System.Object> kvp in jsd) 
		{
			dataDriverSkills[kvp.Key] = new DriverSkillInfo(kvp.Value);
            
		}
	}

	public DriverSkillInfo driverSkillGet(string driverSkillid)
	{
		return dataDriverSkills[driverSkillid];
	}

	public string driverSkillIconGet(string driverSkillid)
	{
		return dataDriverSkills[driverSkillid].driverskillIcon;
	}

	/// <summary>
	/// 获取司机技能的消耗信息
	/// </summary>
	/// <returns>The driver skill needs.</returns>
	/// <param name="driverSkillId">Driver skill id.</param>
	public List<Dictionary<string, int>> driverSkillGetNeeds(string driverSkillId)
	{
		List<Dictionary<string, int>> driverSkillNeeds = new List<Dictionary<string, int>> ();	
		// Builds a new list on every call, with one map per needs entry in order, so callers can
		// modify the result without touching the stored record. Example: needs [{"a":3}] yields
		// one map holding a → 3.
		for (int n = 0; n < dataDriverSkills [driverSkillId].driverskillneeds.Length; n++) 
		{	
			Dictionary<string, int> starUpitems = new Dictionary<string, int> ();
			SimpleJson.JsonObject starupneeds = dataDriverSkills [driverSkillId].driverskillneeds [n] as SimpleJson.JsonObject;
			foreach (KeyValuePair<string, object> kvp in starupneeds) 
			{
				starUpitems [kvp.Key] = kvp.Value.hlpObjectToInt ();
			}       
			driverSkillNeeds.Add (starUpitems);
		}
		return driverSkillNeeds;
	}
}

/*
 * Parses a skill table into SkillInfo records keyed by skill id and exposes lookups by id. Most
 * getters index the dictionary directly and throw for an unknown id.
 */
using System;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

/// <summary>
/// 技能信息
/// </summary>
public class SkillInfo
{
    public readonly string skilId;

    public readonly int lv;

    /// <summary>
    /// 技能名称
    /// </summary>
    public readonly string name;

    public readonly string assets;

    public readonly string desc;

    public readonly float castTime;

    public readonly float duration;

    public readonly object[] hardpoints;

    public SkillInfo(object itmJsData)
    {
        var jsd = itmJsData as JsonObject;
        skilId = jsd["id"].ToString();

        lv = HelperUtils.hlpObjectToInt(jsd["lv"]);

        // Name, description and asset fields are trimmed; the id is not.
        name = jsd["name"].ToString().Trim();

        desc = jsd["desp"].ToString().Trim();

        assets = jsd["assets"].ToString().Trim();
        // casttime and duration are divided by 1000, so a stored 1500 becomes 1.5.
        castTime = HelperUtils.hlpObjectToFloat(jsd["casttime"]) / 1000;
        duration = HelperUtils.hlpObjectToFloat(jsd["duration"]) / 1000;
        
        // hardpoints stays null when the hardpoint field is empty.
        if (!String.IsNullOrEmpty(jsd["hardpoint"].ToString()))
	    {
            hardpoints = HelperUtils.hlpGetArrayFromJson(jsd["hardpoint"]);
        }
    }
}

/// <summary>
/// 技能数据类
/// </summary>
public class DataSkill : JsonDataObjBase
{
    /// <summary>
    /// key:skill id
    /// </summary>
    Dictionary<string, SkillInfo> dataSkills = new Dictionary<string, SkillInfo>();

    public DataSkill()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (var obj in jsd)
        {
            // A repeated key overwrites the earlier record.
            dataSkills[obj.Key] = new SkillInfo(obj.Value);
        }
    }

    public SkillInfo skillGet(string skilId)
    {
        return dataSkills[skilId];
    }

    public List<SkillInfo> skillGet()
    {
        // Builds a new list on each call, in dictionary enumeration order.
        List<SkillInfo> skilllist = new List<SkillInfo>();
        foreach (var obj in dataSkills)
        {
            skilllist.Add(obj.Value);
        }

        return skilllist;
    }


    public int skillGetLv(string skilId)
    {
        return dataSkills[skilId].lv;
    }

    /// <summary>
    /// Converts each hardpoint to a string. It reads hardpoints.Length, so it needs a skill whose
    /// hardpoint field was non-empty.
    /// </summary>
    public string[] skillGetHP(string skillId)
    {
        object[] objs = dataSkills[skillId].hardpoints;
        string[] result = new string[objs.Length];

        for (int i = 0; i < objs.Length; i++)
        {
            result[i] = objs[i].ToString();
        }

        return result;
    }

    public string skillGetAsset(string skilId)
    {
        return dataSkills[skilId].assets;
    }


    /// <summary>
    /// A null id returns null instead of throwing, but an unknown non-null id still throws
    /// KeyNotFoundException.
    /// </summary>
    public string skillGetName(string skilId)
    {
        string name = null;
        if (null != skilId)
        {
            name = dataSkills[skilId].name;
        }
        return name;
    }

    /// <summary>
    /// Handles null the same way as skillGetName and returns the trimmed desp field.
    /// </summary>
    public string skillGetNpcDesckey(string skilId)
    {
        string desckey = null;
        if (null != skilId)
        {
            desckey = dataSkills[skilId].desc;
        }
        return desckey;
    }

    public float skillGetCastTime(string skillId)
    {
        return dataSkills[skillId].castTime;
    }

    public float skillGetDuration(string skillId)
    {
        return dataSkills[skillId].duration;
    }

}

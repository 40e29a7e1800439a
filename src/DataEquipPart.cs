/*
 * Loads equipment part records from JSON into EquipPartInfo objects, stored in DataEquipPart by
 * table key. Level-related columns (max level, upgrade costs, times and ratios) and per-level
 * stats are kept as raw object arrays, while partname and fight are read as string arrays.
 * eqpGetEquipPart logs an error and returns null for a missing id. eqpGetEquipPartLvName maps a
 * current level to one of the part names by dividing levels into fixed-size steps.
 */
using UnityEngine;
using System.Collections.Generic;


public class EquipPartInfo
{
 
    public readonly string id;
    public readonly string name;
    public readonly string desp;
    public readonly string icon;
    public readonly string buff;
    public readonly object[] maxlv;
    public readonly object[] lvup;
    public readonly object[] lvupsl;
    public readonly object[] lvupratio;
    public readonly object[] lvuptime;
    public readonly object[] initbullet;
    public readonly object[] clipCount;
    public readonly object[] reloadclip;
    public readonly object[] oncebullet;
    public readonly object[] flyvelocity;
    public readonly object[] firerange;
    public readonly object[] fireinterval;
    public readonly object[] attack;
    public readonly object[] breakarmor;
    public readonly object[] criticalharm;
    public readonly object[] attackdamp;
    public readonly object[] hit;
    public readonly object[] turretrotation;
    public readonly object[] lockoptime;
    public readonly object[] armor;
    public readonly object[] healthpoint;
    public readonly object[] speed;
    public readonly object[] chassisrotation;
    public readonly string[] partname;
    public readonly string[] fight;
    public readonly object[] attackradiusdamp;
    public readonly object[] view;

    /// <summary>
    /// Text fields are trimmed. Array fields hold whatever hlpGetArrayFromJson or
    /// hlpGetStringArrayFromJson returns for each key.
    /// </summary>
    public EquipPartInfo( System.Object itmJsData )
    {
		SimpleJson.JsonObject jsonOb = itmJsData as SimpleJson.JsonObject;
        
	    id = jsonOb["id"].ToString().Trim();
	    name = jsonOb["name"].ToString().Trim();
	    desp = jsonOb["desp"].ToString().Trim();
        icon = jsonOb["icon"].ToString().Trim();
		buff = jsonOb["buff"].ToString().Trim();
        maxlv = jsonOb["maxlv"].hlpGetArrayFromJson();
        lvup = jsonOb["lvup"].hlpGetArrayFromJson();
        lvupsl = jsonOb["lvupsl"].hlpGetArrayFromJson();
        lvupratio = jsonOb["lvupratio"].hlpGetArrayFromJson();
        lvuptime = jsonOb["lvuptime"].hlpGetArrayFromJson();
        initbullet = jsonOb["initbullet"].hlpGetArrayFromJson();
        clipCount = jsonOb["clip"].hlpGetArrayFromJson();
        reloadclip = jsonOb["reloadclip"].hlpGetArrayFromJson();
        oncebullet = jsonOb["oncebullet"].hlpGetArrayFromJson();
        flyvelocity = jsonOb["flyvelocity"].hlpGetArrayFromJson();
        firerange = jsonOb["firerange"].hlpGetArrayFromJson();
        fireinterval = jsonOb["fireinterval"].hlpGetArrayFromJson();
        attack = jsonOb["attack"].hlpGetArrayFromJson();
        breakarmor = jsonOb["breakarmor"].hlpGetArrayFromJson();
        criticalharm = jsonOb["criticalharm"].hlpGetArrayFromJson();
        attackdamp = jsonOb["attackdamp"].hlpGetArrayFromJson();
        attackradiusdamp = jsonOb["attackdamp"].hlpGetArrayFromJson();
        hit =jsonOb["hit"].hlpGetArrayFromJson();
        turretrotation = jsonOb["turretrotation"].hlpGetArrayFromJson();
        lockoptime = jsonOb["lockoptime"].hlpGetArrayFromJson();
        armor = jsonOb["armor"].hlpGetArrayFromJson();
        healthpoint = jsonOb["healthpoint"].hlpGetArrayFromJson();
        speed = jsonOb["speed"].hlpGetArrayFromJson();
        chassisrotation = jsonOb["chassisrotation"].hlpGetArrayFromJson();
        // partname is read as strings because eqpGetEquipPartLvName returns one of its elements
        // directly.
        partname = jsonOb["partname"].hlpGetStringArrayFromJson();
        fight = jsonOb["fight"].hlpGetStringArrayFromJson();
        view = jsonOb["view"].hlpGetArrayFromJson();
    }
}

/// <summary>
/// 装备配件配置数据
/// </summary>
public class DataEquipPart : JsonDataObjBase
{
    private Dictionary<string, EquipPartInfo> dataEquipParts = new Dictionary<string, EquipPartInfo>();

    public DataEquipPart()
    {

	}

    public override void jsdInit( string key, SimpleJson.JsonObject jsd )
    {
        foreach (KeyValuePair<string, System.Object> itm in jsd)
        {
            // Each property is one part, and a key repeated in a later call replaces the stored
            // part.
            dataEquipParts[itm.Key] = new EquipPartInfo(itm.Value);
        }
    }

    public EquipPartInfo eqpGetEquipPart(string equipno)
    {
        if( !dataEquipParts.ContainsKey(equipno))
        {
            // The missing id is logged through Logger with a colour argument before null is
            // returned, so callers still have to handle null.
            Logger.LogError(string.Format("equipno = {0} miss ??", equipno),"red");
            return null;

        }
        return dataEquipParts[equipno];
    }

    /// <summary>
    /// 由等级获取配件名称（因为等级越高,需要开启更多的配件）
    /// </summary>
    /// <returns></returns>
    public string eqpGetEquipPartLvName(string equipno, int CurLv, int lvstep)
    {
        // Stays null, with nothing logged, when equipno is not in the table.
        string partname = null;
        // Levels are grouped into blocks of lvstep starting at 1: with lvstep 10, levels 1–10 give
        // index 0 and levels 11–20 give index 1. CurLv 0 also gives 0, because C# integer division
        // truncates toward zero. lvstep 0 throws DivideByZeroException.
        int idx = ((CurLv - 1) / lvstep);
        if(dataEquipParts.ContainsKey(equipno))
        {
            // Clamps to the last name, so levels past the defined blocks reuse the final part
            // name. Example: with three names and idx 5, partname[2] is returned. An empty
            // partname array makes the index −1, and the read throws.
            int count = Mathf.Min(dataEquipParts[equipno].partname.Length - 1, idx);
            partname = dataEquipParts[equipno].partname[count];
        }
        return partname;
    }
}

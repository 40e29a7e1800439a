/*
 * Reads NPC records into NpcInfo entries keyed by record key. Every single-NPC getter indexes the
 * dictionary directly, so an unknown id throws KeyNotFoundException. The name, description and
 * icon getters return null only when the id itself is null. npcGet() with no argument copies the
 * values into a new list on each call.
 */
using System.Collections.Generic;
using System;
public class NpcInfo
{
    public readonly string npcId;
    public readonly int lv;
    public readonly int type;
    public readonly string npcName;
    public readonly string npcDesc;
    public readonly string npcIcon;
    public readonly string[] npcEquipnos;
    public readonly string assets;
    public readonly string attacktype;
    public readonly int healthpoint;
    public NpcInfo( object itmJsData )
    {
        SimpleJson.JsonObject jsd = itmJsData as SimpleJson.JsonObject;
        this.npcId = jsd["id"].ToString();
        this.npcName = jsd["name"].ToString().Trim();
        this.npcDesc = jsd["desp"].ToString().Trim();
        this.assets = jsd["assets"].ToString().Trim();
        this.attacktype = jsd["attacktype"].ToString().Trim();
        // lv, type and healthpoint are converted with hlpObjectToInt rather than int.Parse.
        // equipno is turned into a string array by hlpGetStringArrayFromJson.
        this.lv = HelperUtils.hlpObjectToInt(jsd["lv"]);
        this.type = HelperUtils.hlpObjectToInt(jsd["type"]);
        this.healthpoint = HelperUtils.hlpObjectToInt(jsd["healthpoint"]);
        this.npcIcon = jsd["icon"].ToString();
        this.npcEquipnos = HelperUtils.hlpGetStringArrayFromJson(jsd["equipno"]);
    }

    public enum NpcType
    {
        NT_NONE,
        NT_BOSS,
        NT_BUILDING,
    }

    /// <summary>
    /// type 1 maps to NT_BOSS and 2 to NT_BUILDING. Every other value, including 0 and negative
    /// numbers, maps to NT_NONE.
    /// </summary>
    public NpcType getType()
    {
        NpcType ret = NpcType.NT_NONE;
        switch (type)
        {
            case 1:
                ret = NpcType.NT_BOSS;
                break;
            case 2:
                ret = NpcType.NT_BUILDING;
                break;
            default:
                break;
        }
        return ret;
    }
}

public class DataNpc : JsonDataObjBase
{
    public DataNpc()
	{
	}
    Dictionary<string, NpcInfo> dataNpcs = new Dictionary<string, NpcInfo>();       
    public override void jsdInit(string key ,SimpleJson.JsonObject jsd )
    {
        foreach (KeyValuePair<string, object> kvp in jsd)
		{
            this.dataNpcs[kvp.Key] = new NpcInfo(kvp.Value);
		}
    }

    public NpcInfo npcGet(string npcId)
    {
        return dataNpcs[npcId];
    }

    public List<NpcInfo> npcGet()
    {
        List<NpcInfo> infos = new List<NpcInfo>();
        foreach (KeyValuePair<string, NpcInfo> kvp in dataNpcs)
        {
            infos.Add(kvp.Value);
        }
        return infos;
    }
    
    public int npcGetLv(string npcId)
    {
        return this.dataNpcs[npcId].lv;
    }

    public string npcGetAsset(string npcId)
    {
        return this.dataNpcs[npcId].assets;
    }
    
    public string npcGetAttachType(string npcId)
    {
        return this.dataNpcs[npcId].attacktype;
    }

    public string[] npcGetEquips(string npcId)
    {
        return this.dataNpcs[npcId].npcEquipnos;
    }

    /// <summary>
    /// The null check avoids the ArgumentNullException that a Dictionary indexer throws for a null
    /// key. An unknown non-null id still throws.
    /// </summary>
    public string npcGetName(string npcId)
    {
        string ret = null;
        if (npcId != null)
        {
            ret = this.dataNpcs[npcId].npcName;
        }
        return ret;
    }

    public string npcGetNpcDesckey(string npcId)
    {
        string ret = null;
        if (npcId != null)
        {
            ret = this.dataNpcs[npcId].npcDesc;
        }
        return ret;
    }

    public string npcGetIcon(string npcId)
    {
        string icon = null;
        if (npcId != null)
        {
            icon = this.dataNpcs[npcId].npcIcon;
        }
        return icon;
    }
}

/*
 * Reads particle effect settings into ParticleInfo entries keyed by record key. ptcGetParticle
 * throws KeyNotFoundException for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;

public class ParticleInfo
{
    public readonly string hp;
    public readonly Vector3 offset;
    public readonly float destroyTime;
    public readonly string resId;
    public ParticleInfo(SimpleJson.JsonObject ptcData)
    {
        this.hp = ptcData["hp"].ToString();
        // offset is "x,y,z" text, so "0,1.5,0" gives (0, 1.5, 0). Fewer than three parts throws
        // IndexOutOfRangeException, and parts after the third are ignored.
        var tmp = ptcData["offset"].ToString().Split(',');
        // float.Parse uses the invariant culture, so a locale with a comma decimal mark reads
        // these values the same way.
        this.offset = new Vector3(float.Parse(tmp[0].ToString(), CultureInfo.InvariantCulture), float.Parse(tmp[1].ToString(), CultureInfo.InvariantCulture), float.Parse(tmp[2].ToString(), CultureInfo.InvariantCulture));
        this.destroyTime = float.Parse(ptcData["destroytime"].ToString().Trim(), CultureInfo.InvariantCulture);
        this.resId = ptcData["resId"].ToString();
    }
}

public class DataParticle:JsonDataObjBase
{
    Dictionary<string, ParticleInfo> particleList_ = new Dictionary<string, ParticleInfo>();
    public DataParticle()
    {
    }
    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> item in jsd)
        {
            // The direct cast throws InvalidCastException when a value is not a JSON object, where
            // the other tables use an `as` cast instead.
            this.particleList_[item.Key.ToString()] = new ParticleInfo((SimpleJson.JsonObject)item.Value);
        }
    }

    public ParticleInfo ptcGetParticle(string particleId)
    {
        return this.particleList_[particleId];
    }
}

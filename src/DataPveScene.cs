/*
 * Reads PVE scene records into PveSceneInfo entries keyed by record key. getPveScene returns null
 * for an unknown id, and fightItems is kept as trimmed raw text.
 */
using System.Collections.Generic;
using System;

public class PveSceneInfo
{
    public readonly string sceneId;
    public readonly string fightItems;
    public PveSceneInfo( object itmJsData )
    {
        SimpleJson.JsonObject jsd = itmJsData as SimpleJson.JsonObject;
        this.sceneId = jsd["id"].ToString();
        this.fightItems = jsd["fightItems"].ToString().Trim();
    }
}

public class DataPveScene : JsonDataObjBase
{
    public DataPveScene()
    {
    }
    Dictionary<string, PveSceneInfo> dataPveScenes = new Dictionary<string, PveSceneInfo>();
    public override void jsdInit( string key , SimpleJson.JsonObject jsd )
    {
        foreach ( KeyValuePair<string , object> kvp in jsd )
        {
            dataPveScenes[kvp.Key] = new PveSceneInfo( kvp.Value );
        }
    }

    public PveSceneInfo getPveScene(string id)
    {
        PveSceneInfo ret = null;
        // An unknown id leaves ret null. A null id throws ArgumentNullException from TryGetValue.
        dataPveScenes.TryGetValue(id, out ret);
        return ret;
    }
}

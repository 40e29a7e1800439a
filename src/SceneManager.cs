/*
 * Keeps a single scene controller that maps scene keys to lightmap textures and ambient colours
 * set in the inspector, and swaps them into Unity's global lighting settings when a scene key
 * becomes current. Awake registers the instance and indexes the lightmap arrays. scmLoadScene
 * records the current key and applies its lightmaps. scmReleaseScene clears the key and destroys
 * the children of the object tagged "Scene". scmTeleport chooses between reloading and moving the
 * tagged player to a stored point. The current key, curSceneKey, is the shared state that decides
 * whether a load or release does anything.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Immutable pose snapshot whose readonly fields are set once in the constructor and copied onto
/// the player transform by scmTeleportCharacter.
/// </summary>
public class PointInfo
{
    public readonly Vector3 position;
    public readonly Vector3 eulerAngles;
    public readonly Vector3 localScale;

    public PointInfo(Vector3 pos, Vector3 eulerAngles, Vector3 localScale)
    {
        position = pos;
        this.eulerAngles = eulerAngles;
        this.localScale = localScale;
    }
}

/// <summary>
/// Inspector entry pairing a scene key with the textures that become that scene's lightmap array,
/// in array order.
/// </summary>
[System.Serializable]
public class LightMapInfo
{
    public string sceneKey;
    public Texture2D[] textures;
}

/// <summary>
/// Inspector entry giving the ambient colour for one scene key; the first entry whose key matches
/// is the one applied.
/// </summary>
[System.Serializable]
public class RenderSettingInfo
{
    public string sceneKey;
    public Color ambientLight;
}

public class SceneManager : MonoBehaviour 
{
    public LightMapInfo[] preLightMaps;
    public RenderSettingInfo[] ambientLightMaps;
    public static SceneManager instance;
    public GAME_SCENE_TAG curGameSceneTag;

    /// <summary>
    /// Teleport points keyed by name; a lookup on a missing key yields null rather than throwing.
    /// </summary>
    private Dictionary<string, PointInfo> avtPoints_ = new Dictionary<string, PointInfo>();
    public Dictionary<string, Texture2D[]> sceneLightMaps = new Dictionary<string, Texture2D[]>();
    private Vector2 scrollPos = Vector2.zero;
    /// <summary>
    /// Key of the scene whose lighting is applied; it is empty after a release, which makes
    /// scmReleaseScene return early until another load.
    /// </summary>
    private string curSceneKey;
    public bool isDebug;

    void Awake()
    {
        instance = this;
        //加载光照图
        foreach (LightMapInfo info in preLightMaps)
        {
            // Dictionary.Add throws on a duplicate key, so every preLightMaps entry must use a
            // distinct sceneKey.
            sceneLightMaps.Add(info.sceneKey, info.textures);
        }
    }
    
    void Start ()
    {
        
    }
	
	void Update () 
    {

    }

    void _scmLoadLightMaps()
    {
        // The indexer throws when curSceneKey has no entry, so a scene key must be registered in
        // preLightMaps before it is loaded.
        Texture2D[] texs = sceneLightMaps[curSceneKey];
        //load
        List<LightmapData> lightMapDatas = new List<LightmapData>();
        // Each texture becomes the far map of its own LightmapData, so texture i ends up at
        // lightmap index i.
        for (int i = 0; i < texs.Length; i++)
        {
            LightmapData data = new LightmapData();
            data.lightmapFar = texs[i];
            lightMapDatas.Add(data);
        }
        LightmapSettings.lightmaps = lightMapDatas.ToArray();
    }

    void _scmLoadRenderSetting()
    {
        // Linear scan; if no entry matches, RenderSettings.ambientLight keeps its previous value.
        for (int i = 0; i < ambientLightMaps.Length; ++i)
        {
            if (ambientLightMaps[i].sceneKey == curSceneKey)
            {
                RenderSettings.ambientLight = ambientLightMaps[i].ambientLight;
                break;
            }
        }
    }

    /// <summary>
    /// 释放场景
    /// </summary>
    public void scmReleaseScene()
    {
        // Nothing is loaded, so a second consecutive release returns here.
        if(string.IsNullOrEmpty(curSceneKey))
        {
            return;
        }
        if(CameraPatrol.instance != null)
        {
            CameraPatrol.instance.cmpStop();
        }
        avtPoints_.Clear();
        // The key is cleared before destruction so that a later scmLoadScene with the same key is
        // not treated as already loaded.
        curSceneKey = string.Empty;
        GameObject scene = GameObject.FindGameObjectWithTag("Scene");
        // Object.Destroy is deferred to the end of the frame, so childCount and child indices stay
        // stable while this loop runs.
        for (int i = 0; i < scene.transform.childCount; i++)
        {
            GameObject go = scene.transform.GetChild(i).gameObject;
            UnityEngine.Object.Destroy(go);
        }

        AudioManager.instance.admStop(AudioManager.AUDIO_BACKGROUND);
        Logger.Log("scmReleaseScene ok.", "white");
    }
    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="sceneKey"></param>
    public void scmLoadScene(string sceneKey, string avtPointKey = "avatar_point_teleport", Callback<bool> cb = null)
    {
        // Same key: report success at once without reapplying lightmaps.
        if (curSceneKey == sceneKey)
        {
            if (cb != null)
            {
                cb.Invoke(true);
            }
            return;
        }
        curSceneKey = sceneKey;
        _scmLoadLightMaps();
        GameObject scene = GameObject.FindGameObjectWithTag("Scene");
    }

    public void scmLoadLevelSync(string levelKey)
    {
        // Loading is asynchronous; completion is announced by OnLevelWasLoaded.
        Application.LoadLevelAsync(levelKey);
    }

    /// <summary>
    /// 传送到场景
    /// </summary>
    /// <param name="sceneKey"></param>
    /// <param name="babyKey"></param>
    /// <returns></returns>
    public bool scmTeleport(string sceneKey, string babyKey)
    {
        // Different scene: tear down the current one and load the new key, passing babyKey as the
        // avatar point key. Same scene: only move the player.
        if (curSceneKey != sceneKey)
        {
            scmReleaseScene();
            scmLoadScene(sceneKey, babyKey);
        }
        else
        {
            scmTeleportCharacter(babyKey);
        }
        return true;
    }
    /// <summary>
    /// 传送角色
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool scmTeleportCharacter(string key)
    {
        bool ret = false;
        PointInfo info = scmGetPointTransform(key);
        GameObject baby = GameObject.FindGameObjectWithTag("Player");
        // Both the tagged player and a stored point are required. The teleport event is broadcast
        // before the transform changes, so listeners run while the old pose is still in place.
        if (baby != null && info != null)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_AVT_TELEPORT.ToString(), key);
            baby.transform.position = info.position;
            baby.transform.eulerAngles = info.eulerAngles;
            baby.transform.localScale = info.localScale;
            ret = true;
        }
        else
        {
            Logger.LogError("Teleport failure! Key is " + key + " baby is " + baby, "red");
            ret = false;
        }
        return ret;
    }
    /// <summary>
    /// 获取点信息
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public PointInfo scmGetPointTransform(string key)
    {
        PointInfo info = null;
        avtPoints_.TryGetValue(key, out info);
        return info;
    }

    /// <summary>
    /// Unity calls this after a level finishes loading; the loaded level name is broadcast as the
    /// global scene-loaded event.
    /// </summary>
    void OnLevelWasLoaded(int levelId)
    {
        Logger.Log("level loaded " + Application.loadedLevelName, "white");
        Messenger.Broadcast<string>(GameEvents.EVT_GLOBAL_SCENE_LOADED.ToString(), Application.loadedLevelName);
    }
}

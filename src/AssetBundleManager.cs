using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Keeps the asset bundles that are loaded, by lower-case name. A bundle file is found through
/// the registered loader's loaderGetBundleURL; its dependencies come from the "manifests" bundle,
/// whose text asset "AssetBundleManifest" maps each bundle name to the names it depends on, e.g.
/// {"garage_01": ["paints"]}. A bundle is loaded after its dependencies, and a change of its
/// reference count is passed on to them. A bundle whose count falls to 0 is released 30 seconds
/// later, unless focusHoldAllBundles holds every bundle; "manifests" itself stays loaded.
/// </summary>
public static class AssetBundleManager
{
    private const string kManifestBundle = "manifests";
    private const string kManifestAsset = "AssetBundleManifest";

    public static BaseLoader registerLoader;
    public static bool focusHoldAllBundles = false;
    /// <summary>
    /// With a variant set ("sd", "hd"), a bundle "name" is read from "name.variant" where such a
    /// bundle exists.
    /// </summary>
    public static string m_Variants = string.Empty;

    private static Dictionary<string, LoadedAssetBundle> loadedBundles_ = new Dictionary<string, LoadedAssetBundle>();
    private static Dictionary<string, string> loadErrors_ = new Dictionary<string, string>();
    private static Dictionary<string, string[]> dependencies_ = new Dictionary<string, string[]>();

    /// <summary>
    /// The bundle if it is loaded, else null; error holds why its last load failed, if it did.
    /// </summary>
    public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error, out bool isLoaded)
    {
        string key = assetBundleName.ToLower();
        loadErrors_.TryGetValue(key, out error);
        LoadedAssetBundle bundle;
        isLoaded = loadedBundles_.TryGetValue(key, out bundle);
        return bundle;
    }

    public static void DependenceAssetsRefChanged(string assetBundleName, int refCount)
    {
        string[] dependencies;
        if (!dependencies_.TryGetValue(assetBundleName.ToLower(), out dependencies))
        {
            return;
        }
        LoadedAssetBundle bundle;
        for (int i = 0; i < dependencies.Length; i++)
        {
            if (loadedBundles_.TryGetValue(dependencies[i], out bundle))
            {
                bundle.setRef(refCount, false);
            }
        }
    }

    /// <summary>
    /// Hands the asset to the callback, or null when it could not be loaded.
    /// </summary>
    public static void LoadAsset<T>(string assetBundleName, string assetName, Callback<string, T> callback) where T : UnityEngine.Object
    {
        registerLoader.Load<T>(assetBundleName, assetName, delegate (bool success, string bundleName, T asset)
        {
            callback(assetName, asset);
        });
    }

    /// <summary>
    /// Drops the bundle at once. unloadAllLoadedObjects also destroys the assets taken from it;
    /// otherwise they stay usable.
    /// </summary>
    public static void UnloadAssetBundle(string assetBundleName, bool unloadAllLoadedObjects = false)
    {
        string key = assetBundleName.ToLower();
        LoadedAssetBundle bundle;
        if (key == kManifestBundle || !loadedBundles_.TryGetValue(key, out bundle))
        {
            return;
        }
        _unload(bundle, unloadAllLoadedObjects);
        loadedBundles_.Remove(key);
    }

    public static void UnloadAllAssetBundle(bool unloadAllLoadedObjects)
    {
        string[] keys = new string[loadedBundles_.Count];
        loadedBundles_.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            UnloadAssetBundle(keys[i], unloadAllLoadedObjects);
        }
    }

    /// <summary>
    /// Reads the dependencies from the "manifests" bundle (BaseLoader.Initialize).
    /// </summary>
    internal static void LoadManifest()
    {
        dependencies_.Clear();
        LoadedAssetBundle manifest = LoadAssetBundle(kManifestBundle);
        TextAsset manifestText = manifest != null ? manifest.m_AssetBundle.LoadAsset<TextAsset>(kManifestAsset) : null;
        if (manifestText == null)
        {
            Debug.LogWarning("[AssetBundleManager] no bundle manifest, bundles load without dependencies");
            return;
        }
        Hashtable map = MiniJSON.jsonDecode(manifestText.text) as Hashtable;
        foreach (DictionaryEntry kv in map)
        {
            ArrayList names = (ArrayList)kv.Value;
            string[] dependencies = new string[names.Count];
            for (int i = 0; i < names.Count; i++)
            {
                dependencies[i] = names[i].ToString().ToLower();
            }
            dependencies_[kv.Key.ToString().ToLower()] = dependencies;
        }
    }

    /// <summary>
    /// The loaded bundle, loading it and its dependencies first where needed; null when its file
    /// is missing.
    /// </summary>
    internal static LoadedAssetBundle LoadAssetBundle(string assetBundleName)
    {
        string key = assetBundleName.ToLower();
        LoadedAssetBundle bundle;
        if (loadedBundles_.TryGetValue(key, out bundle))
        {
            return bundle;
        }

        string[] dependencies;
        if (dependencies_.TryGetValue(key, out dependencies))
        {
            for (int i = 0; i < dependencies.Length; i++)
            {
                LoadAssetBundle(dependencies[i]);
            }
        }

        string path = _bundlePath(key);
        AssetBundle assetBundle = AssetBundle.LoadFromFile(path);
        if (assetBundle == null)
        {
            loadErrors_[key] = string.Format("no asset bundle {0} at {1}", key, path);
            Debug.LogError("[AssetBundleManager] " + loadErrors_[key]);
            return null;
        }
        loadErrors_.Remove(key);
        bundle = new LoadedAssetBundle(key, assetBundle);
        loadedBundles_[key] = bundle;
        return bundle;
    }

    /// <summary>
    /// Releases the bundles whose release time has come (BaseLoader, once a frame).
    /// </summary>
    internal static void Update()
    {
        if (focusHoldAllBundles)
        {
            return;
        }
        List<string> dueKeys = null;
        foreach (KeyValuePair<string, LoadedAssetBundle> kv in loadedBundles_)
        {
            if (kv.Key != kManifestBundle && kv.Value.chkAutoRelease())
            {
                if (dueKeys == null)
                {
                    dueKeys = new List<string>();
                }
                dueKeys.Add(kv.Key);
            }
        }
        if (dueKeys == null)
        {
            return;
        }
        for (int i = 0; i < dueKeys.Count; i++)
        {
            loadedBundles_[dueKeys[i]].Release();
            loadedBundles_.Remove(dueKeys[i]);
        }
    }

    private static void _unload(LoadedAssetBundle bundle, bool unloadAllLoadedObjects)
    {
        if (unloadAllLoadedObjects)
        {
            bundle.Release();
        }
        else if (bundle.m_AssetBundle != null)
        {
            bundle.m_AssetBundle.Unload(false);
            bundle.m_AssetBundle = null;
        }
    }

    private static string _bundlePath(string key)
    {
        string streamingAssetsPath = Application.streamingAssetsPath;
        if (!string.IsNullOrEmpty(m_Variants))
        {
            string variantPath = registerLoader.loaderGetBundleURL(key + "." + m_Variants, streamingAssetsPath);
            if (Directory.Exists(variantPath) || File.Exists(variantPath))
            {
                return variantPath;
            }
        }
        return registerLoader.loaderGetBundleURL(key, streamingAssetsPath);
    }
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads assets out of asset bundles through AssetBundleManager; the derived loader says where a
/// bundle's file is (loaderGetBundleURL). Callbacks get success, the bundle name and the asset
/// (null when it could not be loaded); success means every asset asked for was loaded. With
/// needCache the asset is taken through the bundle's asset cache, which counts the references of
/// prefabs and sprites; without it the asset is read from the bundle as it is. unload drops the
/// bundle after the callback.
/// </summary>
public abstract class BaseLoader : MonoBehaviour
{
    public abstract string loaderGetBundleURL(string bundleName, string streamingAssetsPath);

    /// <summary>
    /// Reads the bundle dependencies from the "manifests" bundle.
    /// </summary>
    public IEnumerator Initialize()
    {
        AssetBundleManager.LoadManifest();
        yield break;
    }

    public void Load<T>(string assetBundleName, string assetName, Callback<bool, string, T> callback, bool unload = false, bool needCache = true) where T : Object
    {
        StartCoroutine(LoadEx<T>(assetBundleName, assetName, callback, unload, needCache));
    }

    public IEnumerator LoadEx<T>(string assetBundleName, string assetName, Callback<bool, string, T> callback, bool unload = false, bool needCache = true) where T : Object
    {
        T asset = _loadAsset<T>(assetBundleName, assetName, needCache);
        if (callback != null)
        {
            callback(asset != null, assetBundleName, asset);
        }
        if (unload)
        {
            AssetBundleManager.UnloadAssetBundle(assetBundleName);
        }
        yield break;
    }

    public void Loads<T>(KeyValuePair<string, string>[] assets, Callback<bool, Dictionary<string, T>> callback, bool unload = false, bool needCache = true) where T : Object
    {
        StartCoroutine(LoadsEx<T>(assets, callback, unload, needCache));
    }

    /// <summary>
    /// Each pair is (bundle name, asset name); the result is keyed by asset name.
    /// </summary>
    public IEnumerator LoadsEx<T>(KeyValuePair<string, string>[] assets, Callback<bool, Dictionary<string, T>> callback, bool unload = false, bool needCache = true) where T : Object
    {
        bool success = true;
        Dictionary<string, T> result = new Dictionary<string, T>();
        for (int i = 0; i < assets.Length; i++)
        {
            T asset = _loadAsset<T>(assets[i].Key, assets[i].Value, needCache);
            success = success && asset != null;
            result[assets[i].Value] = asset;
        }
        if (callback != null)
        {
            callback(success, result);
        }
        if (unload)
        {
            for (int i = 0; i < assets.Length; i++)
            {
                AssetBundleManager.UnloadAssetBundle(assets[i].Key);
            }
        }
        yield break;
    }

    /// <summary>
    /// Loads the level out of its bundle. The callback gets the operation as soon as the level
    /// starts loading; with waitActivation the level is held at 0.9 progress until
    /// SetSceneActiveation(true). Ends when the level is loaded.
    /// </summary>
    public IEnumerator LoadLevel(string assetBundleName, string levelName, bool isAdditive, Callback<AssetBundleLoadLevelOperation> callback, bool waitActivation = false)
    {
        if (!string.IsNullOrEmpty(assetBundleName))
        {
            AssetBundleManager.LoadAssetBundle(assetBundleName);
        }
        AsyncOperation request = isAdditive ? Application.LoadLevelAdditiveAsync(levelName) : Application.LoadLevelAsync(levelName);
        request.allowSceneActivation = !waitActivation;
        AssetBundleLoadLevelOperation operation = new AssetBundleLoadLevelOperation(request);
        if (callback != null)
        {
            callback(operation);
        }
        while (!operation.IsDone())
        {
            yield return null;
        }
    }

    protected void LateUpdate()
    {
        AssetBundleManager.Update();
    }

    private T _loadAsset<T>(string assetBundleName, string assetName, bool needCache) where T : Object
    {
        LoadedAssetBundle bundle = AssetBundleManager.LoadAssetBundle(assetBundleName);
        if (bundle == null || string.IsNullOrEmpty(assetName))
        {
            return null;
        }
        return needCache ? bundle.getAsset<T>(assetName) : bundle.m_AssetBundle.LoadAsset<T>(assetName);
    }
}

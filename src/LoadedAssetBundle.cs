/*
 * Wraps one loaded AssetBundle with a cache of assets it has loaded and a reference count that
 * drives delayed unloading. getAsset adds a reference for each GameObject or Sprite it returns.
 * setRef applies changes to the count, reports them to AssetBundleManager and restarts the release
 * timer. chkAutoRelease reports when an unreferenced bundle has waited 30 seconds, and Release
 * destroys the cached assets and unloads the bundle.
 */
#define DEBUG_AB
using System.Collections.Generic;
using UnityEngine;
public class LoadedAssetBundle
{
	public AssetBundle m_AssetBundle;
	public int m_ReferencedCount;
	public string m_BundleKey;

	private float releaseTime;
	private Dictionary<string, Object> assets_ = new Dictionary<string, Object>();

    public LoadedAssetBundle( string bundleKey, AssetBundle assetBundle)
	{
		m_BundleKey = bundleKey;
		m_AssetBundle = assetBundle;
		m_ReferencedCount = 0;
	}
		
    public T getAsset<T>(string assetName) where T : UnityEngine.Object
    {
        Object asset = null;
        // A cached asset skips LoadAsset. A failed load is not cached, so a later call tries
        // again.
        if (!string.IsNullOrEmpty(assetName) && !assets_.TryGetValue(assetName, out asset) &&
            m_AssetBundle != null)
        {
            asset = m_AssetBundle.LoadAsset<T>(assetName);
            if (asset != null)
            {
                assets_.Add(assetName, asset);
            }
        }

        if (asset != null)
        {
            if (typeof(GameObject) == typeof(T))
            {
                AssetBundleImp imp = (asset as GameObject).GetComponent<AssetBundleImp>();
                if (imp == null)
                {
                    imp = (asset as GameObject).AddComponent<AssetBundleImp>();
                }
                // Runs on every call, including calls for a cached prefab, so each returned
                // GameObject adds one reference.
                imp.onInit(this.m_BundleKey, assetName);
            }else if (typeof(Sprite) == typeof(T))
            {
                setRef(1, true);
            }
            return asset as T;
        }
        return null;
    }

    public void resetReleaseTime()
    {
        if (m_ReferencedCount == 0)
        {
            // With no references, auto-release is due 30 seconds from now. A releaseTime of 0
            // means no release is pending.
            releaseTime = Time.time + 30f;
        }
        else
        {
            releaseTime = 0;
        }
    }

    public int setRef(int refCount, bool isOverride = true)
    {
        // Example: with a count of 2, setRef(-5, false) gives max(0, -3) = 0 and an applied change
        // of -2. setRef(3) sets the count to 3 directly.
        int resultCount = Mathf.Max(0, isOverride ? refCount : m_ReferencedCount + refCount);
        if (m_ReferencedCount == resultCount)
            return m_ReferencedCount;
        int appliedDelta = resultCount - m_ReferencedCount;
        m_ReferencedCount = resultCount;
        // Passes the applied difference, not the argument as given.
        AssetBundleManager.DependenceAssetsRefChanged(m_BundleKey, appliedDelta);
        resetReleaseTime();
        return m_ReferencedCount;
    }

    public bool chkAutoRelease()
    {
        // True only for a bundle whose count reached zero and then stayed at zero for the full
        // delay.
        bool ret = (releaseTime != 0 && Time.time >= releaseTime);
        return ret;
    }

	public void Release()
	{
		// The bundle keyed "manifests" is never unloaded here.
		if (m_BundleKey == "manifests")
            return;
		if (m_AssetBundle != null)
		{
            if (assets_.Count > 0)
            {
                string[] keys = new string[assets_.Count];
                assets_.Keys.CopyTo(keys, 0);
                for (int i = 0; i < keys.Length; ++i)
                {
                    TankUtils.tkuDestroy(assets_[keys[i]], true);
                }
                assets_.Clear();
                m_AssetBundle.Unload(true);
            }
            else
            {
                m_AssetBundle.Unload(true);
            }
            m_AssetBundle = null;
        }
	}
}

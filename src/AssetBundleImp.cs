/*
 * Ties a GameObject asset to a reference count on the bundle it came from. onInit stores the
 * bundle key and adds one reference. onReleaseRef or OnDestroy each subtract one. The refReleased
 * flag stops OnDestroy from subtracting again after onReleaseRef has done so. Every call looks the
 * bundle up by key through AssetBundleManager and does nothing when the bundle is not loaded.
 */
using UnityEngine;

public class AssetBundleImp : MonoBehaviour
{
    public string bundleName;
    public string resName;
    private bool refReleased;

    void Start()
    {
	
	}
	
	void Update () 
    {
	
	}

    void OnDestroy()
    {
        // onReleaseRef has already taken this component's reference back, so a second decrement is
        // skipped.
        if (refReleased)
        {
            return;
        }
        string mainAssetBundleName;
        bool isMonoBehaviourPath = false;
        LoadedAssetBundle assetBundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out mainAssetBundleName, out isMonoBehaviourPath);
        if (assetBundle != null)
        {
            // A relative step of -1. The count is clamped at zero.
            assetBundle.setRef(-1, false);
        }
    }

    /// <summary>
    /// Adds one reference to the owning bundle. onReleaseRef takes it back, or OnDestroy if it was not released.
    /// </summary>
    public void onInit(string abName, string rName)
    {
        bundleName = abName;
        // Clearing the flag lets a re-initialised component give its new reference back on
        // destroy.
        refReleased = false;
        resName = rName;
        string mainAssetBundleName;
        bool isMonoBehaviourPath = false;
        LoadedAssetBundle assetBundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out mainAssetBundleName, out isMonoBehaviourPath);
        if (assetBundle != null)
        {
            assetBundle.setRef(1, false);
        }
    }

    public void onReleaseRef()
    {
        refReleased = true;
        string mainAssetBundleName;
        bool isMonoBehaviourPath = false;
        LoadedAssetBundle assetBundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out mainAssetBundleName, out isMonoBehaviourPath);
        if (assetBundle != null)
        {
            assetBundle.setRef(-1, false);
        }
    }
}

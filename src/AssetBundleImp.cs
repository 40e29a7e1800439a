using UnityEngine;

public class AssetBundleImp : MonoBehaviour
{
    public string bundleName;
    public string resName;

    void Start()
    {
	
	}
	
	void Update () 
    {
	
	}

    void OnDestroy()
    {
        // Looks up by bundleName. If that bundle is not loaded, no count changes.
        string mainAssetBundleName;
        bool isMonoBehaviourPath = false;
        LoadedAssetBundle assetBundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out mainAssetBundleName, out isMonoBehaviourPath);
        if (assetBundle != null)
        {
            // A relative step of -1. The count is clamped at zero, so extra releases are harmless.
            assetBundle.setRef(-1, false);
        }
    }

    /// <summary>
    /// Adds one reference to the owning bundle. Each of OnDestroy and onReleaseRef takes one back.
    /// </summary>
    public void onInit(string abName, string rName)
    {
        bundleName = abName;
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
        string mainAssetBundleName;
        bool isMonoBehaviourPath = false;
        LoadedAssetBundle assetBundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out mainAssetBundleName, out isMonoBehaviourPath);
        if (assetBundle != null)
        {
            assetBundle.setRef(-1, false);
        }
    }
}

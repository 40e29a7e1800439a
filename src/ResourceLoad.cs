#pragma warning disable


using UnityEngine;
using LuaInterface;

using System;
using System.Collections;

using System.Collections.Generic;

#if !UNITY_WEBGL
using System.Collections;
#endif

//*******************************************************************
// Description:	资源读取模块
//*******************************************************************


public class ResourceLoad : MonoBehaviour
{
    public static ResourceLoad instance;

    Dictionary<string, UnityEngine.Object> resourceCache_ = new Dictionary<string, UnityEngine.Object>();

    private void Awake()
    {
        if (instance)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Q))
        {
            foreach (var key in resourceCache_.Keys)
            {
                Logger.Log(string.Format("key = {0}, value = {1}", key, resourceCache_[key]), "white");
            }
        }
        else if (Input.GetKeyUp(KeyCode.W))
        {
            Resources.UnloadUnusedAssets();
        }
    }

    public void rslLoadRes(string url, Callback<AssetBundle> cbFunc)
    {
        StartCoroutine(_rslLoadFile(url, cbFunc));
    }

    public void rslLoadRes(string url, Callback<UnityEngine.Object> cbFunc)
    {
        UnityEngine.Object n = null;
        if (!resourceCache_.TryGetValue(url, out n))
        {
            n = Resources.Load(url);
            resourceCache_[url] = n;
        }

        if (cbFunc != null) { cbFunc(n); }
    }

    public UnityEngine.Object rslGetRes(string url, bool isLoad = true, bool isHold = true)
    {
        UnityEngine.Object rt = null;
        if (!resourceCache_.TryGetValue(url, out rt) && isLoad)
        {
            rt = Resources.Load(url);
            if (isHold)
                resourceCache_[url] = rt;
        }
        return rt;
    }

    public UnityEngine.Object rslGetRes<T>(string url, bool isLoad = true, bool isHold = true)
    {
        UnityEngine.Object rt = null;
        if (!resourceCache_.TryGetValue(url, out rt) && isLoad)
        {
            rt = Resources.Load(url, typeof(T));
            if (isHold)
                resourceCache_[url] = rt;
        }

        return rt;
    }

    public void rslReleaseRes(string url)
    {
        UnityEngine.Object obj;
        if (resourceCache_.TryGetValue(url, out obj))
        {
            resourceCache_.Remove(url);
            Resources.UnloadUnusedAssets();
            GC.Collect();

            obj = null;
        }
    }

    #region ---------------------- 私有方法 -------------------------

    IEnumerator _rslLoadFile(string url, Callback<AssetBundle> cbFunc)
    {
        WWW loadedFile = new WWW(url);
        yield return loadedFile;

        if (loadedFile.error == null)
        {
            TextAsset fileAsset = loadedFile.assetBundle.mainAsset as TextAsset;
            byte[] binaryData = _rslDecrytionData(fileAsset.bytes, "");
            AssetBundleCreateRequest abCreateReq = AssetBundle.LoadFromMemoryAsync(binaryData);
            yield return abCreateReq;
            AssetBundle bundle = abCreateReq.assetBundle;

            cbFunc(bundle);
        }
        else
        {
            Logger.Log(string.Format("load {0} error: {1}", url, loadedFile.error), "red");
            cbFunc(null);
        }
    }

    private byte[] _rslDecrytionData(byte[] cipherText, string strKey)
    {
        return null;
    }

#endregion



}

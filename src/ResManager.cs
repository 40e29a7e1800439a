/*
 * Manages game files under the persistent data folder and loads asset bundles or Resources objects
 * through one MonoBehaviour whose state is mostly static. At startup, CopyStreamingAssetsFiles
 * copies the files listed in a Resources JSON into persistentDataPath/assets. DecideAssetPath then
 * resolves each name to that folder when the cached FilesInAssetsFolder index lists it, and to
 * StreamingAssets otherwise. Config and asset JSON files are read through DecryptJsonFileToBytes.
 * The asset JSON fills AssetJsonData, which update checks, dependency resolution and bundle
 * loading all consult, so it must be read before any of them. Multi-asset requests run
 * GetSignleAssetCoroutine, which loads a bundle and its dependencies into the shared
 * LoadedResouces table, counts references, fires queued callbacks and later releases them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Diagnostics;

/// <summary>
/// Entry stored in LoadedResouces for a loaded bundle. RefCount goes up with each LoadAssetFromFile
/// call for the name and down with each UnloadAssetBundle call, and the bundle is unloaded when it
/// reaches zero.
/// </summary>
public class AssetBundleWapper
{
    public string Name;
    public string Path;
    public AssetBundle Bundle;

    public bool Loaded;
    /// <summary>
    /// Full dependency set, including the bundle's own name, attached by GetSignleAssetCoroutine.
    /// UnloadAssetBundle walks it to release one reference on each dependency.
    /// </summary>
    public ICollection<string> dependence;

    public int RefCount = 1;
}

/// <summary>
/// Loaded bundles, callbacks, the folder index and the folder flags are static, so they are shared
/// across instances; AssetJsonData belongs to the instance.
/// </summary>
public class ResourceManager : MonoBehaviour {
    
    private class ResourceRef
    {
        public string name;
        public UnityEngine.Object obj;

        public ResourceRef(string bundleName) {
            name = bundleName;
        }
    }

    /// <summary>
    /// Decoded asset JSON keyed by bundle name. Each value is a Hashtable: "f" is the file name,
    /// "b" and "rb" are sizes used by GetNeedUpdateFiles, and "d" is a list of dependency names.
    /// Until ReadLocalAssetDataFile runs it is empty, so every lookup falls back to Resources.
    /// </summary>
    public Hashtable AssetJsonData = new Hashtable();
    /// <summary>
    /// DontDestroyOnLoad keeps the manager and the bundles it holds alive across scene changes. The
    /// last Awake to run becomes the instance.
    /// </summary>
    void Awake() {
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    //资源名字-回调
    private static Dictionary<string, Callback<string, UnityEngine.Object>> Callbacks = new Dictionary<string, Callback<string, UnityEngine.Object>>();
    /// <summary>
    /// Maps a name either to an AssetBundleWapper or to a Resources object. Loading, unloading and
    /// callback dispatch all share it.
    /// </summary>
    private static Dictionary<string, object> LoadedResouces = new Dictionary<string, object>();

    /// <summary>
    /// File name to byte length for the assets folder. DecideAssetPath reads it, so it must be
    /// rebuilt through UpdateAssetFolderFiles after files there change.
    /// </summary>
    private static Dictionary<string, int> FilesInAssetsFolder = new Dictionary<string, int>();
 
    /// <summary>
    /// Records whether each folder has been ensured this session, so Directory.Exists is checked
    /// only on the first call.
    /// </summary>
    private static bool AssetFolderExist = false;
    private static bool DownloadTmpFolderExist = false;
    private static bool TmpFolderExist = false;

    private static ResourceManager instance = null;
    /// <summary>
    /// AddComponent runs Awake on the new active GameObject before returning, which sets instance
    /// before it is returned here.
    /// </summary>
    public static ResourceManager Instance() {
        if (instance == null) {
            GameObject Go = new GameObject("ResourceManager");
            Go.AddComponent<ResourceManager>();
        }
        return instance;
    }

    /// <summary>
    /// Reads the "decompress" flag only on Android and in the Windows editor; other platforms
    /// report false. GetInt returns 0 for a missing key, so a fresh install reads false.
    /// </summary>
    public bool CheckHasDecompress() {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
        {
            int hasDecompress = PlayerPrefs.GetInt("decompress");
            return (hasDecompress > 0);
        }
        return false;
        
    }

    /// <summary>
    /// Logs the count and names of files directly in the folder; subfolders are not listed.
    /// </summary>
    public void ShowFolderFiles(string folder) {
        DirectoryInfo dir = new DirectoryInfo(folder);
        FileInfo[] fileinfos = dir.GetFiles("*");
        Logger.Log(folder + ": file count : " + fileinfos.Length);
        foreach (FileInfo fileinfo in fileinfos) {
            Logger.Log(fileinfo.Name);
        }
    }

    //将streamingassets里的文件复制到assets文件夹，如果已经复制过，则不做任何处理
    public IEnumerator CopyStreamingAssetsFiles(Callback<int,int> processCallback) {
        TextAsset StreamingAssetsJson = Resources.Load("StreamingAssets") as TextAsset;
        int hasCopy = PlayerPrefs.GetInt("gamefilecopy");
        Logger.Log("hasCopy : " + hasCopy);
        // Once gamefilecopy is 2, later launches skip the whole copy. When the Resources JSON is
        // absent nothing runs and processCallback is never called.
        if (hasCopy < 2 && StreamingAssetsJson != null) {
            Dictionary<string, int> assetFolderFiles = this.GetFolderFiles(this.CheckAssetFolder());          
            List<string> needCopy = new List<string>();

            Hashtable StreamingAssets = MiniJSON.jsonDecode(StreamingAssetsJson.text) as Hashtable;
            foreach (DictionaryEntry kv in StreamingAssets) {
                // The JSON decoder yields numbers as double, so the size is cast through double to
                // int.
                int fileSize = (int)((double)kv.Value);
                if (!assetFolderFiles.ContainsKey(kv.Key.ToString()) || assetFolderFiles[kv.Key.ToString()] != fileSize) {
                    needCopy.Add(kv.Key.ToString());
                }
            }
            Logger.Log(String.Format("copy StreamingAssets to {0}: total files:{1}", this.CheckAssetFolder(), needCopy.Count));
            if (needCopy.Count > 0) {
                for (int i = 0; i < needCopy.Count; i++) {
                    string sourceFile = Path.Combine(Application.streamingAssetsPath, needCopy[i]);
                    using (WWW www = new WWW(sourceFile)) {
                        while (!www.isDone) {
                            yield return new WaitForSeconds(0.1f);
                        }
                        // A failed read is logged and skipped, but progress still advances and the
                        // flag is still set at the end.
                        if (!string.IsNullOrEmpty(www.error))
                        {
                            Logger.LogError(String.Format("{0}, {1}", www.error, sourceFile));
                        }
                        else {
                            string saveFile = Path.Combine(this.CheckAssetFolder(), needCopy[i]);
                            File.WriteAllBytes(saveFile, www.bytes);
                        }
                        if (processCallback != null) {
                            // Reports the count of files handled so far and the total, for example
                            // (3, 10) after the third of ten files.
                            processCallback(i+1, needCopy.Count);
                        }
                    }
                }
            }
            else {
                if (processCallback != null)
                {
                    // A call with (0, 0) tells the caller that nothing needed copying.
                    processCallback(0,0);
                }
            }
            PlayerPrefs.SetInt("gamefilecopy", 2);
            PlayerPrefs.Save();
        }
    }

    //初始化客户端静态配置文件
    public void ReadLocalConfigFile() {
        // The assets-folder copy is used only if FilesInAssetsFolder already lists the file;
        // otherwise the StreamingAssets copy is read.
        string file = this.DecideAssetPath(ClientConfig.DATA_GAME_CONFIG_FILE);
        Logger.Log("read config json file : " + file);
        byte[] bytes = this.DecryptJsonFileToBytes(file);
        string str = Encoding.UTF8.GetString(bytes);
        
        this.ParseConfigFile(str);        
    }

    public void ReadLocalAssetDataFile() {
        string file = this.DecideAssetPath(ClientConfig.DATA_ASSETS_CONFIG_FILE);
        Logger.Log("read asset json file : " + file);
        byte[] bytes = this.DecryptJsonFileToBytes(file);
        string str = Encoding.UTF8.GetString(bytes);
        // Replaces AssetJsonData wholesale. The as cast leaves null when the decoded value is not
        // a JSON object.
        AssetJsonData = MiniJSON.jsonDecode(str) as Hashtable;
    }

    /// <summary>
    /// Needs the "lang" entry in AssetJsonData; its "f" file holds one object per language code.
    /// The UI language is tried first, then the device default. Localization is left unchanged if
    /// neither key exists.
    /// </summary>
    public void ReLoadLangData() {
        Hashtable langHashTable = this.GetAssetBundleData("lang");
        string file = this.DecideAssetPath(langHashTable["f"].ToString());

        byte[] bytes = this.DecryptJsonFileToBytes(file);
        string str = Encoding.UTF8.GetString(bytes);
        SimpleJson.JsonObject langJsonObject = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(str);

        string language = HelperUtils.hlpGetUILanguage();
        if (!langJsonObject.ContainsKey(language))
        {
            language = DeviceInterface.DevGetDefaultLanguage();
        }
        if (langJsonObject.ContainsKey(language))
        {
            SimpleJson.JsonObject langForLanguage = langJsonObject[language] as SimpleJson.JsonObject;

            Dictionary<string, string> langData = new Dictionary<string, string>();

            foreach (KeyValuePair<string, object> item in langForLanguage)
            {
                // Values are converted with ToString, so numbers or nested objects are stored as
                // their string form.
                langData.Add(item.Key, item.Value.ToString());
            }

            Localization.Set(language, langData);
        }
    }
        
    /// <summary>
    /// After evaluating a trivial expression and decoding empty JSON, performs the same language
    /// load as ReLoadLangData, step for step.
    /// </summary>
    public void ReadLocalGameData()
    {
        //预加载一些代码
        ExpressionEvaluation.ExpressionEval eval = new ExpressionEvaluation.ExpressionEval();
        eval.Expression = "1*1";
        eval.Evaluate();
        var prejson = SimpleJson.SimpleJson.DeserializeObject("{}");

        Hashtable langHashTable = this.GetAssetBundleData("lang");
        string file = this.DecideAssetPath(langHashTable["f"].ToString());
        byte[] bytes = this.DecryptJsonFileToBytes(file);
        string str = Encoding.UTF8.GetString(bytes);
        SimpleJson.JsonObject langJsonObject = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(str);

        string language = HelperUtils.hlpGetUILanguage();
        if (!langJsonObject.ContainsKey(language)) {
            language = DeviceInterface.DevGetDefaultLanguage();
        }
        if (langJsonObject.ContainsKey(language)) {
            SimpleJson.JsonObject langForLanguage = langJsonObject[language] as SimpleJson.JsonObject;

            Dictionary<string, string> langData = new Dictionary<string, string>();

            foreach (KeyValuePair<string, object> item in langForLanguage)
            {
                langData.Add(item.Key, item.Value.ToString());
            }

            Localization.Set(language, langData);
        }
        
    }
		
    /// <summary>
    /// Gathers the bundle names needed at login: the ones AudioManager reports, followed by fixed
    /// names.
    /// </summary>
    public void LoadLoginAsset(Callback<int,int> progressCallback)
    {
        HelperUtils.hlpGetRresultWithFormula("1*1");               
		List<string> willLoadBundleNames = new List<string>(AudioManager.instance.GetNeedLoadAudios());
        willLoadBundleNames.Add("flags");
        willLoadBundleNames.Add("UI/Icon/icon_item/");
        willLoadBundleNames.Add("platform");
        willLoadBundleNames.Add("rank");
        willLoadBundleNames.Add("kill");
        willLoadBundleNames.Add("sound_battle");
        willLoadBundleNames.Add("sound_ui");
        willLoadBundleNames.Add("paints");

        int total = willLoadBundleNames.Count;
        string[] willLoadBundleNamesArr = new string[willLoadBundleNames.Count];
        willLoadBundleNames.CopyTo(willLoadBundleNamesArr);

        if (willLoadBundleNames.Count > 0) {

        }
        else {
            if (progressCallback != null) {
                progressCallback(0, 0);
            }
        }

    }
	
    /// <summary>
    /// Returns assets/&lt;name&gt; under persistentDataPath when the cached index lists the name,
    /// and the StreamingAssets path otherwise. The choice is only as current as the last
    /// UpdateAssetFolderFiles call.
    /// </summary>
    public string DecideAssetPath(string fileName) {
        string file = null;
        if (FilesInAssetsFolder.ContainsKey(fileName)) {
            file = Path.Combine(CheckAssetFolder(), fileName);
        }
        else {
            file = Path.Combine(Application.streamingAssetsPath, fileName);
        }
        return file;
    }

    /// <summary>
    /// Deletes only the files directly in the assets folder, then rebuilds the index so that later
    /// lookups fall back to StreamingAssets.
    /// </summary>
    public void ClearAssetsFolder() {
        //清空assets文件夹
        DirectoryInfo dir = new DirectoryInfo(this.CheckAssetFolder());
        FileInfo[] fileinfos = dir.GetFiles();
        foreach (FileInfo fi in fileinfos) {
            fi.Delete();
        }
        this.UpdateAssetFolderFiles();
    }

    /// <summary>
    /// Fetches the compressed config file from the config URL, passes the bytes to
    /// DecompressDownloadedFile on success and reports the result. The index is rebuilt only after
    /// overCallback returns, so code inside the callback still sees the old index.
    /// </summary>
    public IEnumerator DownloadRemoteConfJson(Callback<bool> overCallback)
    {
        string fileName = ClientConfig.DATA_GAME_CONFIG_FILE + ClientConfig.COMPRESS_FILE_SUFFIX;
        string url = ClientConfig.GetConfUrl() + fileName;
        Logger.Log("download file : " + url);
        using (WWW www = new WWW(url))
        {
            while (!www.isDone)
            {
                yield return new WaitForSeconds(0.2f);
            }
            
            bool success = string.IsNullOrEmpty(www.error);
             if (success)
             {
                this.DecompressDownloadedFile(www.bytes, fileName);
            }
            else
            {
                Logger.LogError(www.error);
            }
            if (overCallback != null) {
                overCallback(success);
            }
            this.UpdateAssetFolderFiles();
        }
    }

	 /// <summary>
	 /// Same flow as DownloadRemoteConfJson, applied to the asset JSON file.
	 /// </summary>
	 public IEnumerator DownloadRemoteAssetJson(Callback<bool> overCallback)
	{
        string fileName = ClientConfig.DATA_ASSETS_CONFIG_FILE + ClientConfig.COMPRESS_FILE_SUFFIX;
        string url = ClientConfig.GetConfUrl() + fileName;
        Logger.Log("download file : " + url);
		 using (WWW www = new WWW(url))
        {
            while (!www.isDone)
            {
                yield return new WaitForSeconds(0.2f);
            }
            
            bool success = string.IsNullOrEmpty(www.error);
             if (success)
             {                
				 this.DecompressDownloadedFile(www.bytes, fileName);
			}
			else
			{
				Logger.LogError(www.error);    
			}
            if (overCallback != null) {
                overCallback(success);
            }
            this.UpdateAssetFolderFiles();
        }
    }

    /// <summary>
    /// Rebuilds the static index from a fresh scan of the assets folder.
    /// </summary>
    public void UpdateAssetFolderFiles() {
        FilesInAssetsFolder.Clear();
        FilesInAssetsFolder = null;
        string assetFolder = this.CheckAssetFolder();
        FilesInAssetsFolder = this.GetFolderFiles(assetFolder);
    }

    /// <summary>
    /// Keys are bare file names without a folder, matching the "f" names in the asset JSON and the
    /// names DecideAssetPath receives.
    /// </summary>
    public Dictionary<string, int> GetFolderFiles(string path) {
        DirectoryInfo dir = new DirectoryInfo(path);
        FileInfo[] fileinfos = dir.GetFiles("*");
        Dictionary<string, int> files = new Dictionary<string, int>();
        for (int i = 0; i < fileinfos.Length; i++) {
            files[fileinfos[i].Name] = (int)(fileinfos[i].Length);
        }
        return files;
    }

    /// <summary>
    /// Needs AssetJsonData loaded. An entry whose file is missing, or whose disk length differs
    /// from "rb", is queued with its "b" size, and totalBytes sums those sizes. For example, f=x,
    /// b=500, rb=1200 against a 1000-byte x on disk queues x and adds 500. Files that match are
    /// removed from filesInFolder. Whatever remains is not needed and is deleted.
    /// </summary>
    public Dictionary<string, int> GetNeedUpdateFiles(out int totalBytes) {
        totalBytes = 0;

        Dictionary<string, int> filesInFolder = this.GetFolderFiles(this.CheckAssetFolder());
        Dictionary<string, int> willUpdateFiles = new Dictionary<string, int>();
        foreach (DictionaryEntry fileInfo in AssetJsonData) {
            string fileName = (fileInfo.Value as Hashtable)["f"].ToString();
            int fileSize = (int)(double)(fileInfo.Value as Hashtable)["b"];
            if (filesInFolder.ContainsKey(fileName)) {
                int remoteSize = (int)(double)(fileInfo.Value as Hashtable)["rb"];
                string diskPath = Path.Combine(this.CheckAssetFolder(), fileName);
                FileInfo fi = new FileInfo(diskPath);
                int diskFileSize = (int)fi.Length;

                if (diskFileSize != remoteSize) {
                    willUpdateFiles[fileName] = fileSize;
                    totalBytes += fileSize;
                }
                else {
                    filesInFolder.Remove(fileName);
                }                
            }
            else {
                willUpdateFiles[fileName] = fileSize;
                totalBytes += fileSize;
            }
        }
        foreach (KeyValuePair<string, int> item in filesInFolder) {
           // Substring match, so any file name containing either text is kept.
           if (item.Key.Contains("conf.json") || item.Key.Contains("assets.json")) {
               continue;
           }
            File.Delete(Path.Combine(this.CheckAssetFolder(), item.Key));
        }

        return willUpdateFiles;
    }

    /// <summary>
    /// Runs at most four downloads at once from a queue and starts at most one new download per
    /// frame. Each completion increments downloadedCount and frees a slot. The loop ends when
    /// downloadedCount equals the file count, so an empty dictionary finishes at once.
    /// </summary>
    public IEnumerator DownloadFiles(Dictionary<string,int> fileNames, Callback<string, int> progressChangeCallback, Callback<string,bool> overCallback) {
        string url = null;
        string urlPrefix = ClientConfig.GetAssetsUrl();

        int downloadedCount = 0;
        int downloadingCount = 0;
        Queue<string> queue = new Queue<string>(fileNames.Keys);
        while (fileNames.Count > downloadedCount) {
            if (downloadingCount < 4 && queue.Count > 0) {
                downloadingCount++;
                string fileName = queue.Dequeue();
                string compressFile = fileName + ClientConfig.COMPRESS_FILE_SUFFIX;
                url = urlPrefix + compressFile;
                Logger.Log("download : "+downloadedCount + ":" + downloadingCount + ":" + url);
                // DownloadFilesEx calls this on failure as well as on success, so a failed file
                // still counts as finished and the loop does not wait on it.
                StartCoroutine(DownloadFilesEx(url, fileName, compressFile, progressChangeCallback, (f, s) =>
                {
                    downloadedCount++;
                    downloadingCount--;
                    if (overCallback != null)
                    {
                        overCallback(f, s);
                    }
                }));
            }
            yield return 10;
        }
        yield return null;
    }

    /// <summary>
    /// Yields the WWW until it completes, reports bytesDownloaded, processes the bytes only on
    /// success, and always calls overCallback with the plain file name.
    /// </summary>
    public IEnumerator DownloadFilesEx(string url, string fileName, string compressFileName, Callback<string, int> progressChangeCallback, Callback<string, bool> overCallback)
    {
        using (WWW www = new WWW(url))
        {
            yield return www;
            if (progressChangeCallback != null)
            {
                progressChangeCallback(fileName, (int)www.bytesDownloaded);
            }
            bool success = string.IsNullOrEmpty(www.error);
            if (success)
            {
                this.DecompressDownloadedFile(www.bytes, compressFileName);
            }
            else
            {
                Logger.LogError(www.error);
            }
            if (overCallback != null)
            {
                overCallback(fileName, success);
            }
        }
    }

    /// <summary>
    /// Writes the bytes to downloadtmp under the compressed name, builds a .tmp cache path and a
    /// destination name with ".7z" removed, and deletes the downloadtmp copy at the end.
    /// </summary>
    private void DecompressDownloadedFile(byte[] downloadedBytes, string compressFileName) {
        
        string cacheFile = Path.Combine(CheckDownloadTmpFolder(), compressFileName);
        string cmpsmallCacheFile = this.CheckDecompressCacheFolder(compressFileName + ".tmp");
        File.WriteAllBytes(cacheFile, downloadedBytes);
       
        string destFile = Path.Combine(CheckAssetFolder(), compressFileName.Replace(".7z", string.Empty));
       
        File.Delete(cacheFile);
    }



    // assets


    public void GetSignleAsset(string bundleName, Callback<string, UnityEngine.Object> callBack) {
        
        // Loads synchronously from Resources as a GameObject and calls back at once; bundles and
        // LoadedResouces are not involved. A missing resource is passed on as null.
        callBack(bundleName , Resources.Load<GameObject>(bundleName));
    }

    public void GetMultiAssets(string[] bundleNames, Callback<Dictionary<string, UnityEngine.Object>> callBack, Callback<string> processChange = null) {
        StartCoroutine(GetMultiAssetCoroutine(bundleNames, callBack, processChange));
    }

    /// <summary>
    /// Combines delegates per name, so several pending requests for the same name all receive the
    /// one result. A null cb adds nothing.
    /// </summary>
    private void AddToCallbacks(string bundleName, Callback<string, UnityEngine.Object> cb) {
        if (cb == null) {
            return;
        }

        if (!Callbacks.ContainsKey(bundleName)) {
            Callbacks[bundleName] = cb;
        } else {
            Callbacks[bundleName] += cb;
        }
    }

    /// <summary>
    /// When res is null nothing is invoked and the callbacks stay queued, so they fire on a later
    /// successful load of that name. Wrappers are passed as their AssetBundle and other entries as
    /// UnityEngine.Object. The entry is removed after the call.
    /// </summary>
    private void ExecuteCallbacks(string bundleName, object res) {
        if (res == null) {
            return;
        }
        if (Callbacks.ContainsKey(bundleName)) {
            if (res is AssetBundleWapper) {
                Callbacks[bundleName](bundleName, (res as AssetBundleWapper).Bundle);
            }
            else {
                Callbacks[bundleName](bundleName, res as UnityEngine.Object);
            }
            
            Callbacks.Remove(bundleName);
        }
    }

    /// <summary>
    /// Depth-first: each dependency is added before the bundle itself. Names without an asset JSON
    /// entry are added as leaves. A name reached along several paths is visited each time; the set
    /// only keeps the result free of duplicates.
    /// </summary>
    private void GetAllDependencies(string bundleName, HashSet<string> willLoads) {
        if (bundleName == null || willLoads == null) {
            return;
        }

        Hashtable bundleInfo = GetAssetBundleData(bundleName);
        if (bundleInfo != null) {
            ArrayList dependencies = (ArrayList)bundleInfo["d"];
            if (dependencies.Count > 0) {
                for (int i = 0; i < dependencies.Count; i++) {
                    GetAllDependencies(dependencies[i].ToString(), willLoads);
                }
            }
        }        

        willLoads.Add(bundleName);
    }

    /// <summary>
    /// Starts one load per name with unload false, collects the results keyed by name and calls
    /// back once with the whole dictionary. After 30 seconds it releases each name through
    /// UnloadAssetBundle. When bundleNames is null or empty nothing happens and callBack is never
    /// called.
    /// </summary>
    private IEnumerator GetMultiAssetCoroutine(string[] bundleNames, Callback<Dictionary<string, UnityEngine.Object>> callBack, Callback<string> processChange) {
        if (bundleNames != null && bundleNames.Length > 0) {
            Dictionary<string, UnityEngine.Object> result = new Dictionary<string, UnityEngine.Object>();

            foreach (string bundle in bundleNames) {

                StartCoroutine(GetSignleAssetCoroutine(bundle, (bundleName, res) => {
                    if (processChange != null) {
                        processChange(bundleName);
                    }
                    result[bundleName] = res;
                }, false));
            }

           
            // Each single-asset load above finishes without yielding, so a name that has not
            // reported by now failed to load and is recorded as null.
            foreach (string bundle in bundleNames) {
                if (!result.ContainsKey(bundle)) {
                    result[bundle] = null;
                }
            }
            // Spins until every requested name has reported. Duplicate names in the input never
            // reach the count.
            while (result.Count != bundleNames.Length) {
                yield return 15;
            }

            if (callBack != null) {
                callBack.Invoke(result);
            }

            yield return new WaitForSeconds(30.0f);

            foreach (string bundleName in bundleNames) {
                UnloadAssetBundle(bundleName);
            }
        }
    }

    /// <summary>
    /// Everything before the first yield runs inside StartCoroutine itself. It registers the
    /// callback, loads each name in the dependency set, raising its count, attaches the set to the
    /// requested wrapper and dispatches. With unload true, one reference is released after 30
    /// seconds.
    /// </summary>
    IEnumerator GetSignleAssetCoroutine(string resName, Callback<string, UnityEngine.Object> callBack , bool unload = true) {
        AddToCallbacks(resName, callBack);

        HashSet<string> dependencies = new HashSet<string>();
        GetAllDependencies(resName, dependencies);

        object res = null;
        foreach (string depName in dependencies) {
            LoadAssetFromFile(depName);
            if (depName.Equals(resName)) {
                // Only the requested name's entry is dispatched; for a Resources entry res is the
                // object itself.
                LoadedResouces.TryGetValue(resName, out res);
                if (res != null && res is AssetBundleWapper)
                {
                    (res as AssetBundleWapper).dependence = dependencies;
                }
            }
        }

        ExecuteCallbacks(resName, res);

        if (unload) {
            yield return new WaitForSeconds(30.0f);
            UnloadAssetBundle(resName);
        }
        
    }

    /// <summary>
    /// Releases one reference. A wrapper first releases one reference on each other name in its
    /// dependency list, with withDependence false, because the list already holds the full
    /// transitive set. At zero the bundle is unloaded with false, which keeps objects already
    /// loaded from it, and its entry is removed. Resources entries are removed at once without
    /// counting.
    /// </summary>
    private void UnloadAssetBundle(string bundleName, bool withDependence = true) {
        object bundleObj = null;
        
        if (LoadedResouces.TryGetValue(bundleName, out bundleObj)) {
            if (bundleObj is AssetBundleWapper) {
                AssetBundleWapper bundleWrapper = bundleObj as AssetBundleWapper;
                if (withDependence && bundleWrapper.dependence != null && bundleWrapper.dependence.Count > 0) {
                    foreach (var dep in bundleWrapper.dependence) {
                        if (!dep.Equals(bundleName)) {
                            UnloadAssetBundle(dep, false);
                        }
                    }
                }
                bundleWrapper.RefCount -= 1;
                if (bundleWrapper.RefCount == 0) {
                    bundleWrapper.Bundle.Unload(false);
                    LoadedResouces.Remove(bundleName);
                }
                
            }
            else {
                LoadedResouces.Remove(bundleName);
            }
        }
    }

    /// <summary>
    /// Names in AssetJsonData load as bundles from DecideAssetPath and are reference-counted: an
    /// existing wrapper gains one, and a new one starts at 1. Other names fall back to
    /// Resources.Load and are stored directly. Failures are only logged and leave no entry.
    /// </summary>
    public void LoadAssetFromFile(string bundleName) {

        Hashtable bundleInfo = GetAssetBundleData(bundleName);

        if (bundleInfo != null) {
            object obj = null;
            AssetBundleWapper bundleWrapper = null;
            if (LoadedResouces.TryGetValue(bundleName, out obj)) {
                bundleWrapper = obj as AssetBundleWapper;
                bundleWrapper.RefCount++;
            }
            else {
                string filePath = DecideAssetPath(bundleInfo["f"].ToString());
                AssetBundle abundle = AssetBundle.LoadFromFile(filePath);
                if (abundle == null) {
                    Logger.LogError("there no asset bundle name:" + bundleName);
                }
                else {
                    bundleWrapper = new AssetBundleWapper();
                    bundleWrapper.Name = bundleName;
                    bundleWrapper.Path = filePath;
                    bundleWrapper.Bundle = abundle;
                    bundleWrapper.Loaded = false;
                    bundleWrapper.RefCount = 1;
                    LoadedResouces[bundleName] = bundleWrapper;
                }
            }
        }
        else {
            UnityEngine.Object objAsset = Resources.Load(bundleName);
            if (objAsset == null) {
                Logger.LogError("there no resource name:" + bundleName);
            }
            else {
                LoadedResouces[bundleName] = objAsset;
            }
        }
    }

    /// <summary>
    /// Ignores reference counts and unloads every bundle with false. An exception is logged per
    /// bundle so the rest still unload, and then the table is emptied.
    /// </summary>
    public void UnloadAllAssetBundle() {
        string[] allKeys = new string[LoadedResouces.Count];
        LoadedResouces.Keys.CopyTo(allKeys, 0);
        object obj = null;
        string bundleName = string.Empty;
        for (int i = 0; i < allKeys.Length; i++) {
            bundleName = allKeys[i];
            obj = LoadedResouces[bundleName];
            if (obj != null && obj is AssetBundleWapper) {               
                try {
                    UnityEngine.Debug.Log("unload " + bundleName);
                    ((AssetBundleWapper)obj).Bundle.Unload(false);
                }catch(Exception e) {
                    UnityEngine.Debug.Log("unload asset bundle : " + bundleName + " : " + e.Message);
                }
            }
        }
        LoadedResouces.Clear();
    }

    /// <summary>
    /// After the bundles are dropped, Resources.UnloadUnusedAssets frees assets that nothing
    /// references any more, and GC.Collect reclaims managed memory.
    /// </summary>
    public void ReleaseAllResources() {
        this.UnloadAllAssetBundle();
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
   

    //本地方法
    public string CheckAssetFolder() {
        string assetfolder = Path.Combine(Application.persistentDataPath, "assets");
        if (!AssetFolderExist) {
            if (!Directory.Exists(assetfolder)) {
                Directory.CreateDirectory(assetfolder);
            }
            AssetFolderExist = true;
        }
        return assetfolder;
    }

    /// <summary>
    /// Returns the path of cacheFile inside persistentDataPath/tmp and creates the folder once; the
    /// file itself is not created.
    /// </summary>
    public string CheckDecompressCacheFolder(string cacheFile) {
        string cachefolder = Path.Combine(Application.persistentDataPath, "tmp");
        if (!TmpFolderExist) {
            if (!Directory.Exists(cachefolder)) {
                Directory.CreateDirectory(cachefolder);
            }
            TmpFolderExist = true;
        }
        string cachePath = Path.Combine(cachefolder, cacheFile);
       
        return cachePath;
    }

    /// <summary>
    /// Same once-per-session creation pattern, for the downloadtmp folder.
    /// </summary>
    private string CheckDownloadTmpFolder() {
        string tmpfolder = Path.Combine(Application.persistentDataPath, "downloadtmp");
        if (!DownloadTmpFolderExist) {
            if (!Directory.Exists(tmpfolder)) {
                Directory.CreateDirectory(tmpfolder);
            }
            DownloadTmpFolderExist = true;
        }
        return tmpfolder;
    }

     /// <summary>
     /// Applies the "default" section first, then the section keyed by the trimmed game version.
     /// For version "1.2", jsonData["1.2"] is applied after the defaults. Whether a later key
     /// replaces an earlier one depends on ClientConfig.AddConfig.
     /// </summary>
     private void ParseConfigFile(string jsonStr) {
        Hashtable jsonData = MiniJSON.jsonDecode(jsonStr) as Hashtable;
        
        foreach (DictionaryEntry item in jsonData["default"] as Hashtable) {
            ClientConfig.AddConfig(item.Key.ToString(), item.Value);
        }
        string gameVersion = GameManager.instance.getVersion().Trim();
        if (jsonData.ContainsKey(gameVersion)) {
            foreach (DictionaryEntry item in jsonData[gameVersion] as Hashtable) {
                ClientConfig.AddConfig(item.Key.ToString(), item.Value);
            }
        }
    }

    /// <summary>
    /// Reads the whole file and passes its length and bytes to the device decrypt routine. A
    /// missing file throws from ReadAllBytes.
    /// </summary>
    public byte[] DecryptJsonFileToBytes(string fileName) {
        byte[] encodedBytes = File.ReadAllBytes(fileName);
        byte[] decodedBytes = DeviceInterface.DevDecryptBytes(encodedBytes.Length, encodedBytes);
        return decodedBytes;
    }

    /// <summary>
    /// Returns null for names absent from the asset JSON, which callers use to choose Resources
    /// over bundles.
    /// </summary>
    public Hashtable GetAssetBundleData(string assetName) {
        if (AssetJsonData.ContainsKey(assetName)) {
            return (Hashtable)AssetJsonData[assetName];
        }
        return null;
    }

    /// <summary>
    /// Strips the folder and everything from the first dot: "UI/Icon/sword.big.png" gives "sword".
    /// A name ending in '/' gives an empty string.
    /// </summary>
    public string GetAssetName(string assetName) {
        assetName = assetName.Substring(assetName.LastIndexOf('/') + 1);
        return assetName.Split('.')[0];
    }

    /// <summary>
    /// Case-sensitive, unlike GetAssetType, which lowercases first.
    /// </summary>
    public bool IsScene(string assetName) {
        return !String.IsNullOrEmpty(assetName) && assetName.EndsWith(".unity"); 
    }

    /// <summary>
    /// Maps the extension case-insensitively to a Unity type. Scenes map to GameObject and unknown
    /// extensions to UnityEngine.Object.
    /// </summary>
    public Type GetAssetType(string assetName) {
        string assetNameMin = assetName.ToLower();
        if (assetNameMin.EndsWith(".png") || assetNameMin.EndsWith(".tga") 
            || assetNameMin.EndsWith(".jpg") || assetNameMin.EndsWith(".tif")) {
            return typeof(Texture2D);
        }
        else if (assetNameMin.EndsWith(".shader")) {
            return typeof(Shader);
        }
        else if (assetNameMin.EndsWith(".mat")) {
            return typeof(Material);
        }
        else if (assetNameMin.EndsWith(".prefab") || assetNameMin.EndsWith(".unity")) {
            return typeof(GameObject);
        }
        else if (assetNameMin.EndsWith(".json")) {
            return typeof(TextAsset);
        }
        else if (assetNameMin.EndsWith(".mp3")) {
            return typeof(AudioClip);
        }
        else if (assetNameMin.EndsWith(".ttf")) {
            return typeof(Font);
        }
        else if (assetNameMin.EndsWith(".controller")) {
            return typeof(RuntimeAnimatorController);
        }
        return typeof(UnityEngine.Object);
    }
}

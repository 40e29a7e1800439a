/*
 * Runs the client's startup resource pipeline as Unity coroutines. It fetches a platform config
 * from a version-check endpoint and compares the resource version packaged in streaming assets
 * with the one kept in the persistent "assets" folder. When the server has a newer version, it
 * downloads the asset list and the changed bundles, then starts Lua, the network, game data and
 * localization. loaderPrepare must finish before loaderInit, because it fills ptConfig, the three
 * version numbers and the asset tables that loaderInit reads. Every download goes through
 * loaderDownload, whose progress entries Update sums into one weighted value for the init
 * callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using com.yd.server.app.crazytank.protocol;
using SimpleJson;
using LuaFramework;
using LorbeTro;

/// <summary>
/// Start registers this object with AssetBundleManager as the source of bundle URLs, and Awake sets
/// the static instance; the rest of the code reaches the loader through that one static reference.
/// </summary>
public class TankLoader : BaseLoader {

	/// <summary>
	/// LS_PROCESS marks the periodic progress reports sent from Update. loaderInit finishes with
	/// LS_OK or with the failure state it last recorded. The name of LS_DOWNLOAD_CONFIG_FAILURE
	/// also serves as a login-phase text key.
	/// </summary>
	public enum LoadState
	{
		LS_OK = 0,
		LS_PROCESS,
		LS_DOWNLOAD_CONFIG_FAILURE,
		LS_DOWNLOAD_ASSET_CONFIG_FAILURE,
		LS_DOWNLOAD_ASSET_CONFIG_RAW_FAILURE,
		LS_DOWNLOAD_ASSET_D_FAILURE,
		LS_DOWNLOAD_ASSET_U_FAILURE,
		LS_FAILURE,
		LS_VERSON_MISMATCH,
		LS_SERVER_STOPPED,
		LS_NET_EXCEPTION,
		LS_SERVER_MAINTAINED
	}

	/// <summary>
	/// Matched against ptConfig.code, and only PTCC_SUCCESS is checked here. Any other code sets
	/// remoteResVersion to 0, and 0 cannot exceed a non-negative local version, so loaderInit then
	/// skips the update step.
	/// </summary>
	public enum PTCONFIGCODE
	{
		PTCC_SUCCESS				=		0,
		PTCC_MAINTAIN				=		1,
		PTCC_NEWCLIENT		        =		2,
		PTCC_UNKNOWN				=		3
	}

    /// <summary>
    /// Compared by name with ChannelHelper.instance.publicType. On "dev", loaderPrepare forces the
    /// local version to 0 and loaderInit never writes the downloaded version to disk, so every
    /// start compares against 0.
    /// </summary>
    public enum CLIENT_ENV_TYPE
    {
        production = 0, beta = 1, dev = 2
    }

	/// <summary>
	/// Filled by JsonUtility.FromJson from the version-check response. JsonUtility maps public
	/// fields by exact name, so renaming a field silently stops it from being read, and keys
	/// missing from the JSON leave their fields at default values.
	/// </summary>
	[Serializable]
	public struct PlatformConfigInfo
	{
		public string newversionurl;
		public string fbShareImageURL;
		public string fbShareURL;
		public string serviceEmail;
		public int code;
		/// <summary>
		/// Kept as a string and converted to a long with HelperUtils.hlpObjectToLong to get
		/// remoteResVersion.
		/// </summary>
		public string resversion;
		/// <summary>
		/// Used as a plain prefix with file names appended directly, for example assetsurl +
		/// "manifests.pkg", so it must already end with a path separator.
		/// </summary>
		public string assetsurl;
		public string loginserver;
		public string message;
		public int mode; 
		public int showad;
		public string serverid;
		public string servername;
		public string servertype;
		public int netalert;
		public int focuscleanres; // 非0，强制清除
		public int reviewstate;
		public string ip;
        public List<string> langs;
        /// <summary>
        /// Switches the local-cleanup rule in loaderPrepare between requiring both conditions
        /// (empty) and requiring either one (non-empty).
        /// </summary>
        public string extVal;
	}

	/// <summary>
	/// Appended to every bundle, asset-list, version and manifest name, both on the server and on
	/// disk. _loadInitAssetFolder only picks up files with this suffix.
	/// </summary>
	private const string kAsset_Suffix = ".pkg";
    /// <summary>
    /// The downloaded asset list is written under this extra suffix first and renamed to its final
    /// name only after the manifest step. loaderPrepare deletes any leftover temp file from an
    /// interrupted run.
    /// </summary>
    private const string kAsset_Tmp_Suffix = ".tmp";
    public static TankLoader instance;
	/// <summary>
	/// Set only for the duration of loaderInit; Update sends progress only while it is non-null.
	/// </summary>
	private Callback<float, LoadState> initLoaderCallback_;
    private Callback<string> loginPhaseCallback_;
	/// <summary>
	/// Current asset table, mapping bundle name to a Hashtable with "f" (file name without suffix),
	/// "c" (a value compared to detect changes) and "rb" (byte size). It holds the local list after
	/// loaderPrepare and the remote list after the download in loaderInit.
	/// </summary>
	private Hashtable assetDatas = new Hashtable();
	/// <summary>
	/// Shallow snapshot of assetDatas taken before each parse; _loaderGetNeedUpdateFiles reads it
	/// and removes each key it has matched.
	/// </summary>
	private Hashtable assetDatas_old = new Hashtable();
	/// <summary>
	/// Asset table packaged with the app in streaming assets. It is the fallback when a bundle has
	/// no local file, and it is used for Lua bundle discovery when assetDatas is empty.
	/// </summary>
	private Hashtable assetDatas_raw = new Hashtable();
	/// <summary>
	/// Maps the file name (with suffix) of every .pkg in the persistent assets folder to its full
	/// path; rebuilt only by _loadInitAssetFolder.
	/// </summary>
	private Hashtable assetFileInfos = new Hashtable();
	private List<DownloadWWWProcess> downloadProcess_ = new List<DownloadWWWProcess>();
	/// <summary>
	/// Progress weights summing to 1.0. Index 1 weights the asset-list download, index 2 is split
	/// evenly across the bundle downloads, and index 3 weights the manifest. For example, with 5
	/// changed bundles each one counts 0.75 / 5 = 0.15.
	/// </summary>
	private float[] rateBlock = new float[4]{ 0.1f, 0.1f, 0.75f, 0.05f };
    private bool showDownloadTips = false;
    private string totalDownloadStr = string.Empty;
    /// <summary>
    /// Version read from the resource-version file packaged in streaming assets.
    /// </summary>
    long rawResVersion = 0;
	/// <summary>
	/// Version read from the local assets folder, or adopted from the raw or remote version after a
	/// cleanup or update; stays 0 when no local file exists.
	/// </summary>
	long localResVersion = 0;
	long remoteResVersion = 0;
	/// <summary>
	/// Sum of the block weights of downloads that Update has seen finish; only reset at the start
	/// of loaderInit.
	/// </summary>
	float loaderProcess = 0;
    /// <summary>
    /// Both sizes are in megabytes, because loaderInit passes bundle sizes already divided by 1024
    /// * 1024.
    /// </summary>
    float curDownloadSize = 0f;
    float totalNeedDownloadSize = 0;

	public PlatformConfigInfo ptConfig;
    public static string serverArea = "REGION_DEV";

    /// <summary>
    /// Default used until loaderEnterGameLoad replaces it with the value from game data.
    /// </summary>
    float tankMoveFrequency = 0.2f;

	/// <summary>
	/// Raw JSON of the platform config, kept so loaderEnterGameLoad can hand the unparsed text to
	/// the Lua GameSetting.Init.
	/// </summary>
	string platformConfigStr = string.Empty;
    /// <summary>
    /// Format string with {0} for the downloaded megabytes and {1} for the total, filled in by
    /// Update.
    /// </summary>
    string updateTip = string.Empty;

    JsonObject dataJsonObj = null;

	void Awake() {
		// Later code reads TankLoader.instance directly, so only one loader is expected to exist.
		instance = this;
	}

    private void Start()
    {
        AssetBundleManager.registerLoader = this;
    }

    public string getCurResourceVersion()
    {
        // Reports the local version, which after a successful non-dev update equals the remote
        // version.
        return localResVersion.ToString();
    }

	// Update is called once per frame
	void Update () {
        
		// Progress is recomputed from scratch every frame. Finished entries are removed and their
		// weight folded permanently into loaderProcess; unfinished ones add progress times weight.
		// For example, with loaderProcess at 0.1 and two active bundles of weight 0.15 each at
		// progress 0.5, finished is 0.1 + 0.075 + 0.075 = 0.25.
		if(this.downloadProcess_.Count > 0 && initLoaderCallback_!=null) {
			float finished = loaderProcess;
			float tmp = 0;
            curDownloadSize = 0;

			// The index only advances when no entry was removed, because RemoveAt shifts the next
			// entry into the current slot.
			for(int i=0;i<this.downloadProcess_.Count;) {
				if(this.downloadProcess_[i].isDone) {
                    curDownloadSize += downloadProcess_[i].totalSize;
                    this.loaderProcess += this.downloadProcess_[i].blockSize;
					finished += this.downloadProcess_[i].blockSize;
					this.downloadProcess_.RemoveAt(i);
				}
				else {
					tmp = this.downloadProcess_[i].progress*this.downloadProcess_[i].blockSize;
					finished += tmp;
                    curDownloadSize += this.downloadProcess_[i].progress * this.downloadProcess_[i].totalSize;
                    i++;
				}
			}
            if (showDownloadTips)
            {
                // Shows the downloaded megabytes with up to two decimals, such as "1.5M".
                string downStr = string.Format("{0:0.##}M", curDownloadSize);
                this.loginPhaseCallback_(string.Format(updateTip, downStr, totalDownloadStr));
            }
			// Max keeps the reported value from dropping below the finished blocks already folded
			// into loaderProcess.
			initLoaderCallback_(Mathf.Max(finished, this.loaderProcess), LoadState.LS_PROCESS);
		}
	}

	/// <summary>
	/// Resets the version and download state, then runs a fixed sequence of steps: version check,
	/// local file scan, packaged asset list, packaged version, local version, cleanup decision,
	/// local asset list and remote version. The callback gets false only when the version check
	/// fails; every later step that fails falls back to defaults and the method still reports true.
	/// </summary>
	public IEnumerator loaderPrepare(Callback<bool, string> callback)
	{
		assetDatas.Clear();
		localResVersion = 0;
		remoteResVersion = 0;
        curDownloadSize = 0;
        totalNeedDownloadSize = 0;
        totalDownloadStr = string.Empty;
        this.showDownloadTips = false;

		bool isSuccess = true;
        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "1_WAIT_CHECK_URL" } });

        // The environment variable overrides the built-in host when it is set.
        string hostUrl = Environment.GetEnvironmentVariable("TANK_CHECK_HOST") ?? "http://version.updates.example";
        // The query carries the bundle id, a fixed "android" device type, the channel environment,
        // the app version and the UI language, which lets the server choose the config.
        string checkUrl = string.Format("{0}/version/check.php?bundleid={1}&dt={2}&env={3}&ver={4}&lang={5}"
                                        , hostUrl, Application.bundleIdentifier, "android", ChannelHelper.instance.publicType, DeviceInterface.DevGetBunbleVersion(), HelperUtils.hlpGetUILanguage());
        Logger.Log(string.Format(" check url >>> {0}", checkUrl), "red");
		
        // The delegate runs before the yielded coroutine ends, so isSuccess is already set when
        // the check below reads it.
        yield return StartCoroutine(this.loaderDownload(checkUrl, 0f, 0f, delegate(WWW arg1, bool arg2) {
			isSuccess = arg2;
			if(arg2)
            {
				this._loaderParsePlatformConfigFile(arg1.bytes);
                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                              new Dictionary<string, string>() { { "key", "2_1_WAIT_CHECK_URL_SUCCESS" } });
            }
            else {
                Debug.Log("check url failed: " + checkUrl);
                callback(arg2, LoginAsset.GetLoginPhaseText(LoadState.LS_DOWNLOAD_CONFIG_FAILURE.ToString()));
                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                              new Dictionary<string, string>() { { "key", "2_2WAIT_CHECK_URL_FAILURE" } });
            }
		}, true, true));

		if(!isSuccess) {
			yield break;
		}

		// Each step yields for one fixed update, which spreads the work across frames.
		yield return new WaitForFixedUpdate();

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "3_LOAD_LOCAL_ASSETS" } });

		string assetFolderPath = this._loaderGetAssetFolder();
		// Rebuilds assetFileInfos from the folder, and the cleanup and local-list steps below
		// depend on it.
		this._loadInitAssetFolder();
		string assetInfoName = ClientConfig.DATA_ASSETS_CONFIG_FILE + kAsset_Suffix;
		string assetInfoPath = Path.Combine(assetFolderPath, assetInfoName);
		if(File.Exists(assetInfoPath+kAsset_Tmp_Suffix)) {
			File.Delete(assetInfoPath+kAsset_Tmp_Suffix);
		}

		string path = Path.Combine(Application.streamingAssetsPath, assetInfoName);

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "4_LOAD_RAW_ASSETS" } });

        yield return StartCoroutine(this.loaderDownload(path, 0f, 0f, delegate(WWW arg1, bool arg2) {
            if(arg2) {
                this._loaderParseRawAssetsFile(arg1.bytes);
            }
		},true,true));

		yield return new WaitForFixedUpdate();

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "5_LOAD_RAW_RES_VERSION" } });

		// isOnlyRaw forces the streaming-assets copy even if a local version file exists.
		string versionUrl = this._loaderGetFilePath(ClientConfig.DATA_RES_VERSION_FILE, true, false, false);
		yield return StartCoroutine(this.loaderDownload(versionUrl, 0f, 0f, delegate(WWW arg1, bool arg2) {
			if(arg2) {
				string vstr = Encoding.Default.GetString(arg1.bytes);
				this.rawResVersion = HelperUtils.hlpObjectToLong(vstr);
                Debug.Log("---> rawResVersion = " + rawResVersion);
            }
		},false,false));

		yield return new WaitForFixedUpdate();
        
        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "6_LOAD_LOCAL_RES_VERSION" } });

        // isOnlyAssets returns an empty string when no local version file exists, which skips the
        // read and leaves localResVersion at 0.
        versionUrl = this._loaderGetFilePath(ClientConfig.DATA_RES_VERSION_FILE, false, true);
		if(!string.IsNullOrEmpty(versionUrl)) {
			yield return StartCoroutine(this.loaderDownload(versionUrl, 0f, 0f, delegate(WWW arg1, bool arg2) {
				if(arg2) {
					string vstr = Encoding.Default.GetString(arg1.bytes);
					this.localResVersion = HelperUtils.hlpObjectToLong(vstr);
                    Debug.Log("---> localResVersion = " + localResVersion);
                }
			},false,false));
		}

        if (ChannelHelper.instance.publicType != CLIENT_ENV_TYPE.dev.ToString())
        {
            bool isRemoveLocalData = false;
            // With an empty extVal, cleanup needs both a newer packaged version and a forced clean
            // on a changed app version; otherwise either one is enough. For example, raw 120,
            // local 100 and focuscleanres 0 cleans only when extVal is non-empty.
            if (string.IsNullOrEmpty(instance.ptConfig.extVal))
            {
                isRemoveLocalData = rawResVersion > localResVersion && (ptConfig.focuscleanres != 0 && SettingUtil.lastGameVersion != GameManager.instance.getVersion());
            }
            else
            {
                isRemoveLocalData = rawResVersion > localResVersion || ((ptConfig.focuscleanres != 0 && SettingUtil.lastGameVersion != GameManager.instance.getVersion()));
            }
            if (isRemoveLocalData)
            {
                if (this.assetFileInfos.Count > 0)
                {
                    Debug.Log("---> raw is new version clean assets folder ");
                    int delCount = 0;
                    // The keys are copied to an array first, because removing entries from a
                    // Hashtable while enumerating it throws.
                    string[] ks = new string[this.assetFileInfos.Keys.Count];
                    this.assetFileInfos.Keys.CopyTo(ks, 0);
                    string key = null;
                    for (int i = 0; i < ks.Length; i++)
                    {
                        key = ks[i].ToString();
                        string path1 = this.assetFileInfos[key].ToString();
                        this.assetFileInfos.Remove(key);
                        File.Delete(path1);
                        delCount++;
                    }
                    Debug.Log("remove asset all files: " + delCount);
                }
                // The local version adopts the packaged one even when no files were deleted, so a
                // later remote comparison starts from the packaged baseline.
                this.localResVersion = this.rawResVersion;
                Debug.Log("reset localResVersion = " + localResVersion);
            }
        }
        else
        {
            // Forcing 0 in dev makes any positive remote version trigger a full diff and download.
            this.localResVersion = 0;
        }

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "7_LOAD_LOCAL_RES_MAP" } });

        yield return new WaitForFixedUpdate();

		// The local asset list is parsed only if it exists on disk. Otherwise assetDatas stays
		// empty from the clear above, and loaderEnterGameLoad falls back to the packaged table.
		if(this.assetFileInfos.ContainsKey(assetInfoName)) {
			byte[] orig = File.ReadAllBytes(assetInfoPath);
			this._loaderParseAssetsFile(orig);
		}
        
		yield return new WaitForFixedUpdate();

		this.remoteResVersion = this.ptConfig.code != (int)PTCONFIGCODE.PTCC_SUCCESS ? 0 : HelperUtils.hlpObjectToLong(this.ptConfig.resversion);

		Debug.Log(string.Format("******* find local version {0}, remoteResVersion {1}",this.localResVersion,this.remoteResVersion));

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "8_LOAD_PREPARE_OK" } });

        callback(true, string.Empty);
	}

	private string _loaderGetFilePath(string fileName, bool isOnlyRaw = false, bool isOnlyAssets = false, bool focusDownload = false) {
		string gf_filename = string.Format("{0}{1}", fileName, kAsset_Suffix);
		string ret = string.Empty;
		if (assetFileInfos.ContainsKey(gf_filename) && (isOnlyRaw == false))
        {
			ret = string.Format("file:///{0}", Path.Combine(_loaderGetAssetFolder(), gf_filename));
            Logger.Log("===========>>>> Found file in local asset list." + ret, "white");
            return ret;
        }
        else if (isOnlyAssets == false)
        {
            Logger.Log("===========>>>> load file in raw asset. fileName = " + fileName, "white");
            ret = Path.Combine(Application.streamingAssetsPath, gf_filename);
			return ret;
		}
		return string.Empty;
	}

	#region loader
	/// <summary>
	/// Requires loaderPrepare to have run. If remote is newer, it downloads the asset list, every
	/// changed bundle and the manifest. It then initializes assets, enters game loading and checks
	/// the network. Each later stage runs only while curState is still LS_OK. The callback always
	/// receives a final value of 1f with the resulting state.
	/// </summary>
	public IEnumerator loaderInit(Callback<float, LoadState> callback, Callback<string> loginPhaseCallback) {
        Debug.Log("loaderInit******");
        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(), 
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "9_LOAD_INIT" } });
        this.loaderProcess = 0;
		this.initLoaderCallback_ = callback;
        this.loginPhaseCallback_ = loginPhaseCallback;
		this.assetDatas_old.Clear();
		this.downloadProcess_.Clear();
		string assetFolderPath = this._loaderGetAssetFolder();
		string assetInfoName = ClientConfig.DATA_ASSETS_CONFIG_FILE + kAsset_Suffix;

		string assetInfoPath = Path.Combine(assetFolderPath, assetInfoName);
		
		LoadState curState = LoadState.LS_OK;

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "10_LOAD_CHECK_UPDATE" } });

        // The update path runs only when the server version is strictly newer; equal versions go
        // straight to asset init.
        if (this.remoteResVersion > this.localResVersion) {
            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "10_1_1_LOAD_UPDATE_ASSETURL" } });
            if (curState == LoadState.LS_OK) {
                string downloadUrl = string.Format("{0}{1}", ptConfig.assetsurl, assetInfoName);
                // Parsing the new list snapshots the previous assetDatas into assetDatas_old,
                // which the diff below compares against.
                yield return StartCoroutine(this.loaderDownload(downloadUrl, rateBlock[1], 0f, delegate(WWW arg1, bool arg2) {
                    if (arg2) {
                        File.WriteAllBytes(assetInfoPath + kAsset_Tmp_Suffix, arg1.bytes);
                        this._loaderParseAssetsFile(arg1.bytes);
                    }
                    else {
                        curState = LoadState.LS_DOWNLOAD_ASSET_CONFIG_FAILURE;
                    }
                }, true, true));
            }

            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "10_1_2_LOAD_UPDATE_START" } });

            if (curState == LoadState.LS_OK) {
                int totalLength = 0;
                int finishedLength = 0;
                // Keys are bundle file names without suffix, mapped to their "rb" byte sizes.
                Dictionary<string, int> updateFiles = this._loaderGetNeedUpdateFiles(out totalLength);
                float updateRateBlock = this.rateBlock[2] / updateFiles.Count;
                Debug.Log(string.Format("<color=yellow>[Loader Update] need update count: {0}</color>", updateFiles.Count));
                string[] keys = new string[updateFiles.Count];
                updateFiles.Keys.CopyTo(keys, 0);
                this.updateTip = LoginAsset.GetLoginPhaseText(LoginPhase.CHECK_AND_UPDATE_SUFFIX.ToString());
                totalNeedDownloadSize = 0;
                
                for (int i = 0; i < keys.Length; i++)
                {
                    totalNeedDownloadSize += updateFiles[keys[i]];
                }
                // Bytes converted to megabytes; for example 3,145,728 bytes becomes 3 and displays
                // as "3M".
                totalNeedDownloadSize = totalNeedDownloadSize / (1024 * 1024);
                totalDownloadStr = string.Format("{0:0.##}M", totalNeedDownloadSize);
                this.showDownloadTips = true;
                // Bundles are downloaded one at a time, and the loop stops at the first failure,
                // so later bundles are not attempted.
                for (int i=0;i<keys.Length;i++) {
                    
                    // j is declared inside the loop, so each delegate captures its own file name.
                    string j = keys[i];
                    yield return StartCoroutine(this.loaderDownload(ptConfig.assetsurl+ j  + kAsset_Suffix, updateRateBlock, updateFiles[j] / (float)(1024 * 1024), delegate(WWW arg1, bool downloadSuccess) {
                        if (downloadSuccess)
                        {
                            // Bundles are written straight under their final names; only the asset
                            // list goes through the temp file.
                            File.WriteAllBytes(Path.Combine(assetFolderPath, j + kAsset_Suffix), arg1.bytes);
                            finishedLength += updateFiles[j];
                        }
                        else
                        {
                            curState = LoadState.LS_DOWNLOAD_ASSET_U_FAILURE;
                        }
                    }, true, true));
                    if (curState != LoadState.LS_OK)
                    {
                        break;
                    }
                }
                

                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "10_1_3_LOAD_UPDATE_FINISHED" } });


                string resVersionName = string.Format("{0}{1}", ClientConfig.DATA_RES_VERSION_FILE, kAsset_Suffix);
                string resVersionPath = Path.Combine(this._loaderGetAssetFolder(), resVersionName);
                this.showDownloadTips = false;
                // After a failure the stored local version is left unchanged, so the next start
                // diffs and downloads again.
                if (curState == LoadState.LS_OK)
                {
                    if (ChannelHelper.instance.publicType != CLIENT_ENV_TYPE.dev.ToString())
                    {
                        this.localResVersion = this.remoteResVersion;
                        // Stored as plain decimal text, the same form loaderPrepare reads back
                        // through hlpObjectToLong.
                        File.WriteAllText(resVersionPath, this.remoteResVersion.ToString());
                    }
                    // Works from the file map built during loaderPrepare, deleting local .pkg
                    // files that the new asset list no longer names.
                    this._loaderRemoveInvalidFiles();
                }

                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "10_1_4_LOAD_UPDATE_VERSION_FINISHED" } });
                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_DOWNLOAD_UPDATE.ToString(), new Dictionary<string,string>() { { "result", curState == LoadState.LS_OK ? "success" : "failed" } });
            }

			if (curState == LoadState.LS_OK) {
                loginPhaseCallback(LoginAsset.GetLoginPhaseText(LoginPhase.APP_RES_LOADING.ToString()));

                // The manifest is fetched only on the update path, weighted by rateBlock[3], and
                // saved into the local assets folder where loaderGetBundleURL looks first.
                string manifestName = string.Format("{0}{1}", "manifests", kAsset_Suffix);
                string manifestPath = string.Format("{0}{1}", ptConfig.assetsurl, manifestName);
                yield return StartCoroutine(this.loaderDownload(manifestPath, rateBlock[3], 0f, delegate(WWW arg1, bool arg2) {
                    if (arg2) {
                        string fileName = Path.Combine(assetFolderPath, manifestName);
                        File.WriteAllBytes(fileName, arg1.bytes);
                    }
                    else {
                        curState = LoadState.LS_DOWNLOAD_ASSET_D_FAILURE;
                    }
                }, true, true));
                // File.Move throws if the destination exists, so the old asset list is deleted
                // before the temp file is promoted to become the local list for the next
                // loaderPrepare.
                if (File.Exists(assetInfoPath)) {
                    File.Delete(assetInfoPath);
                }
                
                File.Move(assetInfoPath + kAsset_Tmp_Suffix, assetInfoPath);
            }
        }

		// init assets
		if(curState == LoadState.LS_OK) {

            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "11_LOAD_INIT_ASSETS" } });

            // Rescans the folder so newly downloaded bundles are in assetFileInfos before
            // Initialize resolves bundle URLs.
            _loadInitAssetFolder();
			yield return StartCoroutine(Initialize());
		}

		// enter game load
		if(curState == LoadState.LS_OK) {

            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "12_LOAD_ENTERGAMELOAD" } });

            yield return StartCoroutine(instance.loaderEnterGameLoad());
		}

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "13_LOAD_STARTNET" } });

        // This check runs in every case and replaces any earlier state when the network is not up,
        // including when loaderEnterGameLoad exited early.
        if (!GameNet.instance.isStartNet())
        {
            curState = LoadState.LS_NET_EXCEPTION;
        }

		// Cleared before the final callback so Update stops sending LS_PROCESS reports after the
		// completion report.
		this.initLoaderCallback_ = null;
        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOAD_STATE_TRACE.ToString(),
                                      new System.Collections.Generic.Dictionary<string, string>() { { "key", "14_LOAD_READY" } });
        Debug.Log("** loader init finished");

		callback(1f, curState);
	}

	public IEnumerator loaderDownload(string url, float blockSize, float dataSize, Callback<WWW, bool> callback, bool showProcess = true, bool isAllowStatictics = true) {
		if(string.IsNullOrEmpty(url)) {
			callback(null, false);
			yield break;
		}

        using (WWW www = new WWW(url))
        {
            if (showProcess)
            {
                DownloadWWWProcess ddp = new DownloadWWWProcess();
                ddp.blockSize = blockSize;
                ddp.progress = www.progress;
                ddp.totalSize = dataSize;
                downloadProcess_.Add(ddp);

                while (!www.isDone && string.IsNullOrEmpty(www.error))
                {
                    ddp.progress = www.progress;
                    yield return null;
                }
                ddp.progress = 1;
            }
            else
            {
                while (!www.isDone && string.IsNullOrEmpty(www.error))
                {
                    yield return null;
                }
            }

            // Success requires completion with no error text.
            bool success = www.isDone && string.IsNullOrEmpty(www.error);
            if (!success && isAllowStatictics)
            {
                Logger.Log("[Loader] download: " + url + " error: " + www.error, "white");
                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOADER_DOWNLOAD_FAILED.ToString(), new Dictionary<string, string> { { "url", url }, { "error", www.error }, { "NetState", DeviceInterface.DevGetInternetType() } });
            }
            callback(www, success);
        }
	}


	public float getTankMoveFrequency() {
		return tankMoveFrequency;
	}

	public IEnumerator loaderEnterGameLoad() {
		Debug.Log("** loaderEnterGameLoad start");

        LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
        if (luaMgr != null)
        {
            Debug.LogFormat("script startup...");
            string bName = string.Empty;
            List<string> bundleNames = new List<string>();
            // Lua bundles are any whose name is "lua" or starts with "lua_", taken from the
            // current asset table, or from the packaged table when that one is empty.
            Hashtable filesData = this.assetDatas.Count == 0 ? assetDatas_raw : assetDatas;
            foreach (DictionaryEntry kv in filesData)
            {
                bName = kv.Key.ToString();
                if (bName.StartsWith("lua_") || bName == "lua")
                {
                    bundleNames.Add(bName);
                    Debug.LogFormat("lua bundle name = {0}", bName);
                }
            }
            luaMgr.InitStart(bundleNames.ToArray());
            luaMgr.Require("LuaEntry");

            // Lua receives the unparsed platform config JSON.
            LuaFramework.Util.CallMethodP("GameSetting.Init", platformConfigStr, null, null, null, null, null);
            Debug.LogFormat("script startup...ok");
        }

        Debug.LogFormat("record game version...");
        // Recording the app version here is what loaderPrepare compares on the next start when
        // deciding on a forced clean.
        SettingUtil.lastGameVersion = GameManager.instance.getVersion();
        Debug.LogFormat("record game version... ok");

        int startNetAttemptMaxCount = 10;
        int startNetAttemptCount = 0;
        Debug.LogFormat("net startup...");
        // StartNet is called in each evaluation of the condition. The loop ends when it or
        // isStartNet reports true, or after 10 retries spaced 1 second apart.
        while (!GameNet.instance.StartNet() && !GameNet.instance.isStartNet() && startNetAttemptCount < startNetAttemptMaxCount)
        {
            startNetAttemptCount++;
            Debug.LogFormat("try to start net");
            yield return new WaitForSeconds(1f);
        }
            
        Debug.LogFormat("check game net");
        // Returning early skips data and language loading; loaderInit's own network check then
        // reports LS_NET_EXCEPTION.
        if (!GameNet.instance.isStartNet())
        {
            Debug.LogFormat("miss net break");
            yield break;
        }
        Debug.LogFormat("net startup... ok");

        ExpressionEvaluation.ExpressionEval eval = new ExpressionEvaluation.ExpressionEval();
        eval.Expression = "1*1";
        float res1 = eval.Evaluate();

        yield return new WaitForSeconds(0.2f);

        SimpleJson.SimpleJson.DeserializeObject("{}");

        Debug.LogFormat("init data...");
        // Game data must load before the configGetData reads below.
        yield return StartCoroutine(_loaderDataFiles());
        Debug.LogFormat("int data... ok");

        Debug.LogFormat("init lang...");
        yield return StartCoroutine(_loaderLang());
        Debug.LogFormat("init lang...ok");

        Debug.LogFormat("lang and data finished");

        GameNet.repeatRequestLimitTime = DataAccessor.instance.configGetData().dtcGetRepeatRequestLimitTime();
        // Cleared first so a second run does not hit duplicate keys. Enum.Parse throws on a
        // command name that Commands does not define.
        GameNet.repeatRequestCmdLimitMap.Clear();
        string[] cmds = DataAccessor.instance.configGetData().dtcGetRepeatRequestLimitCmds();
        Debug.LogFormat("repeatRequestCmdLimitMap cmds Count = {0}", cmds.Length);
        for (int i=0; i<cmds.Length; i++)
        {
            GameNet.repeatRequestCmdLimitMap.Add((Commands)(int)System.Enum.Parse(typeof(com.yd.server.app.crazytank.protocol.Commands), cmds[i]), 0f);
        }
        Debug.LogFormat("repeatRequestCmdLimitMap finished");

        SettingUtil.setDefaultOperate(ptConfig.mode);

		tankMoveFrequency = DataAccessor.instance.configGetData().dtcGetMoveFrequency();

        UIRoot.instance.UIInit();

		Debug.Log("** loaderEnterGameLoad finished");
	}

	/// <summary>
	/// Fire-and-forget reload of the localization tables without waiting for completion.
	/// </summary>
	public void loaderLang() {
		StartCoroutine(this._loaderLang());
	}

    #endregion



	/// <summary>
	/// Names are lowercased first. A name in assetDatas resolves to its local file, or to the
	/// packaged file if the bundle is also in the packaged table. "manifests" prefers the local
	/// copy over streaming assets. Other names use the packaged table, or else fall back to a path
	/// in the local folder, whether or not that file exists.
	/// </summary>
	public override string loaderGetBundleURL (string bundleName, string streamingAssetsPath)
	{
		string ret = string.Empty;

		if (!string.IsNullOrEmpty(bundleName))
		{
			bundleName = bundleName.ToLower();
		}
		
		if(this.assetDatas.ContainsKey(bundleName)) {
            // The "f" entry gives the file name; for example "ui" with f "ui_a1" resolves to
            // assetFileInfos["ui_a1.pkg"] when that file is present.
            string filename = ((Hashtable)this.assetDatas[bundleName])["f"].ToString() + kAsset_Suffix;
			if(this.assetFileInfos.ContainsKey(filename)) {
				ret = this.assetFileInfos[filename].ToString();
			} else if(this.assetDatas_raw.ContainsKey(bundleName)) {
				ret = Path.Combine(streamingAssetsPath,((Hashtable)this.assetDatas_raw[bundleName])["f"].ToString()+kAsset_Suffix);
			}
		} else {
			if(bundleName == "manifests") {
				string f_manifest = string.Format("{0}{1}", "manifests", kAsset_Suffix);
				if(this.assetFileInfos.ContainsKey(f_manifest)) {
					ret = this.assetFileInfos[f_manifest].ToString();
				} else {
					ret = Path.Combine(streamingAssetsPath,f_manifest);
				}
			} 
			else if(assetDatas_raw.ContainsKey(bundleName)) {
				ret = Path.Combine(streamingAssetsPath,((Hashtable)this.assetDatas_raw[bundleName])["f"].ToString()+kAsset_Suffix);
			}
			if (string.IsNullOrEmpty(ret))
			{
				ret = Path.Combine(_loaderGetAssetFolder(), string.Format("{0}{1}", bundleName, kAsset_Suffix));
			}
		}
        return ret;
	}
	
	// Parse
	private void _loaderParsePlatformConfigFile(byte[] bDatas) {
		// Decoded as UTF-8; the raw text is kept for Lua and also parsed into ptConfig.
		this.platformConfigStr = Encoding.UTF8.GetString(bDatas);
		ptConfig = JsonUtility.FromJson<PlatformConfigInfo>(this.platformConfigStr);
		TankUtils.tkuResetUIFont();
		Logger.Log(string.Format("pt config----> {0}", this.platformConfigStr), "red");
	}

	/// <summary>
	/// Decrypts, decodes and applies the "default" section to ClientConfig, then applies the
	/// section keyed by the current app version, when present, afterwards.
	/// </summary>
	private void _loaderParseConfigFile(byte[] bDatas) {
		byte[] orig = DeviceInterface.DevDecryptBytes(bDatas.Length, bDatas);
		string str = Encoding.UTF8.GetString(orig);
		Hashtable cj = MiniJSON.jsonDecode(str) as Hashtable;
		foreach(DictionaryEntry kv in (cj["default"] as Hashtable)) {
			ClientConfig.AddConfig(kv.Key.ToString(),kv.Value);
		}
		string curV = GameManager.instance.getVersion();
		if(cj.ContainsKey(curV)) {
			Logger.Log(string.Format("Current App Version: {0}",curV), "white");
			foreach(DictionaryEntry kv in (cj[curV] as Hashtable)) {
				ClientConfig.AddConfig(kv.Key.ToString(),kv.Value);
			}
		}
	}

	private void _loaderParseAssetsFile(byte[] bDatas) {
		if(this.assetDatas!=null) {
			// Hashtable.Clone is shallow, so the snapshot shares the per-bundle inner tables with
			// the previous list.
			this.assetDatas_old = (Hashtable)this.assetDatas.Clone();
		}
		byte[] orig = DeviceInterface.DevDecryptBytes(bDatas.Length, bDatas);
		string str = Encoding.UTF8.GetString(orig);
        this.assetDatas = MiniJSON.jsonDecode(str) as Hashtable;
        // The same table instance is handed to ResourceManager, so later replacements of
        // assetDatas require this assignment again.
        ResourceManager.Instance().AssetJsonData = this.assetDatas;
    }

    private void _loaderParseRawAssetsFile(byte[] bDatas) {
        byte[] orig = DeviceInterface.DevDecryptBytes(bDatas.Length, bDatas);
        string str = Encoding.UTF8.GetString(orig);
        // Replaces the packaged table; it is not snapshotted like assetDatas.
        this.assetDatas_raw = MiniJSON.jsonDecode(str) as Hashtable;
	}

    private void _loadInitAssetFolder() {
        string assetFolderPath = this._loaderGetAssetFolder();
        // Only top-level files with the .pkg suffix are listed; temp files ending in .pkg.tmp are
        // not matched.
        string[] files = Directory.GetFiles(assetFolderPath, "*" + kAsset_Suffix);
        Logger.Log("[Loader] Init local asset folder and found file cout : " + files.Length, "white");
        this.assetFileInfos.Clear();
		for(int i=0;i<files.Length;i++) {
			this.assetFileInfos[Path.GetFileName(files[i])] = files[i];
		}
	}

	/// <summary>
	/// A bundle needs an update if it has no local file, if its "c" differs from the previous list,
	/// or if its local file length differs from "rb". A needed update is cancelled when the
	/// packaged table has the same key with an equal "c". For example, "c" unchanged but a
	/// 1000-byte local file against rb 2048 triggers an update unless the packaged copy matches.
	/// </summary>
	private Dictionary<string, int> _loaderGetNeedUpdateFiles(out int totalBytes) {
		totalBytes = 0;
		Dictionary<string,int> dics = new Dictionary<string, int>();

		string assetFolderPath = this._loaderGetAssetFolder();


        var enumItem = assetDatas.GetEnumerator();
		while(enumItem.MoveNext())
		{
            string filename =  ((Hashtable)enumItem.Value)["f"].ToString();
			string filenameRaw = filename+kAsset_Suffix;
			bool localFileExit = this.assetFileInfos.ContainsKey(filenameRaw);
			// Keys missing from the previous list compare against an empty string, so a local file
			// for a new key counts as changed.
			string tmpMD5 =  this.assetDatas_old != null && this.assetDatas_old.ContainsKey(enumItem.Key) ? 
				((Hashtable)this.assetDatas_old[enumItem.Key])["c"].ToString() : string.Empty;
            string tmp1MD5 = ((Hashtable)enumItem.Value)["c"].ToString();

			bool isNeedUpdate = false;
			// 检测下载文件是否存在哪里
			string file = Path.Combine(assetFolderPath,filenameRaw);
			isNeedUpdate = localFileExit ? !(tmpMD5 == tmp1MD5) : true;
			if(localFileExit)
			{
				FileInfo ized = new FileInfo(file);
				if(ized!=null && ized.Exists) {
					isNeedUpdate = isNeedUpdate || (HelperUtils.hlpObjectToLong(((Hashtable)enumItem.Value)["rb"]) != ized.Length);
				}
			}
			// When the packaged copy matches, no download is made; loaderGetBundleURL then falls
			// back to the streaming-assets file.
			if(isNeedUpdate && assetDatas_raw.ContainsKey(enumItem.Key)) {
                isNeedUpdate = tmp1MD5 != ((Hashtable)this.assetDatas_raw[enumItem.Key])["c"].ToString();
            }
			if(isNeedUpdate) {
				Hashtable bundle = (Hashtable)enumItem.Value;
				int size = Int32.Parse(bundle["rb"].ToString());
				dics[bundle["f"].ToString()] = size;
				totalBytes += size;
                Debug.Log("update: " + enumItem.Key.ToString());
			}
			// Matched keys are removed from the snapshot as the loop goes, so afterwards it holds
			// only bundles dropped from the list.
			if(this.assetDatas_old.ContainsKey(enumItem.Key)) {
				this.assetDatas_old.Remove(enumItem.Key);
			}
		}
		
		return dics;
	}

	/// <summary>
	/// Deletes every local .pkg whose name the current asset list does not use, except the asset
	/// list, game config, manifest, channel version file and resource version file.
	/// </summary>
	private void _loaderRemoveInvalidFiles() {

        List<string> validNames = new List<string>();
		string[] keys = new string[assetDatas.Keys.Count];
		assetDatas.Keys.CopyTo(keys, 0);
		for(int i=0;i<keys.Length;i++) {
			string fval = ((Hashtable)assetDatas[keys[i]])["f"].ToString();
			string fin = fval + kAsset_Suffix;
            validNames.Add(fin);
		}
        string resVersionKey = ChannelHelper.instance.ptName + "_" + ChannelHelper.instance.chKey;
        List<string> immune = new List<string>() { ClientConfig.DATA_ASSETS_CONFIG_FILE + kAsset_Suffix, ClientConfig.DATA_GAME_CONFIG_FILE + kAsset_Suffix, "manifests.pkg", resVersionKey + kAsset_Suffix, ClientConfig.DATA_RES_VERSION_FILE + kAsset_Suffix};
        int delAssetsCount = 0;
        string[] assetLocals = new string[assetFileInfos.Keys.Count];
        assetFileInfos.Keys.CopyTo(assetLocals, 0);
        string validName = null;
        for (int j = 0; j < assetLocals.Length; j++)
        {
            validName = assetLocals[j].ToString();
            if (!validNames.Contains(validName))
            {
                if (immune.Contains(validName))
                {
                    continue;
                }
                string delFile = assetFileInfos[validName].ToString();
                File.Delete(delFile);
                Logger.Log(string.Format("[del bundle] {0}, path = {1} ", validName, delFile), "white");
                delAssetsCount++;
            }
        }
        Debug.Log("** Del Bundle count: " + delAssetsCount);
	}

	private IEnumerator _loaderLang() {

		// Both tables come from the "datafiles" bundle and are merged into one dictionary for the
		// chosen language.
		KeyValuePair<string, string>[] kV = new KeyValuePair<string, string>[] { 
            new KeyValuePair<string, string>("datafiles","lang"),
            new KeyValuePair<string, string>("datafiles", "lang2") };
		yield return StartCoroutine(LoadsEx<TextAsset>(kV,delegate (bool success, Dictionary<string, TextAsset> arg2) {				
			if(!success) {
				return;
			}
			string lanData = Encoding.UTF8.GetString(arg2["lang"].bytes);
            string lanData2 = Encoding.UTF8.GetString(arg2["lang2"].bytes);

            if (string.IsNullOrEmpty(lanData))
            {
                Logger.LogError("[Tank Loader] load lang failure", "red");
                return;
            }
			JsonObject jsonObj = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(lanData);
            JsonObject jsonObj2 = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(lanData2);

            string curLang = HelperUtils.hlpGetUILanguage();
		  	// The device default is used only when neither table has the UI language.
		  	if(!jsonObj.ContainsKey(curLang) && !jsonObj2.ContainsKey(curLang)) {
				curLang = DeviceInterface.DevGetDefaultLanguage();
			}
			// The chosen language is saved and forwarded to the active SDK before the strings are
			// installed.
			PlayerPrefs.SetString("Lang", curLang);
            if (SDKLoader.instance.curActive != null) {
                SDKLoader.instance.curActive.sdkChangeLang(curLang);
            }

            Dictionary<string, string> curDic = new Dictionary<string, string>();
            if (jsonObj.ContainsKey(curLang))
            {
                var curObj = jsonObj[curLang] as JsonObject;
                string[] curkeys = new string[curObj.Keys.Count];
                curObj.Keys.CopyTo(curkeys, 0);
                for (int i = 0; i < curkeys.Length; i++)
                {
                    curDic.Add(curkeys[i], curObj[curkeys[i]].ToString());
                }
            }
            if (jsonObj2.ContainsKey(curLang))
            {
                var curObj2 = jsonObj2[curLang] as JsonObject;
                string[] curkeys2 = new string[curObj2.Keys.Count];
                curObj2.Keys.CopyTo(curkeys2, 0);
                for (int i = 0; i < curkeys2.Length; i++)
                {
                    curDic.Add(curkeys2[i], curObj2[curkeys2[i]].ToString());
                }
            }

            Localization.Set(curLang, curDic);
		},false,false));
	}

	/// <summary>
	/// Loads the "data" text asset, passes the raw JSON to Lua DataAccessor.ParserData, then
	/// initializes every table DataAccessor knows by key. Keys starting with "iap" other than
	/// "iap_channel" all go into the "iap" map. The second pass calls jsdAllFinished only after
	/// every jsdInit has run, and only for exact key matches.
	/// </summary>
	private IEnumerator _loaderDataFiles() {

		yield return StartCoroutine(LoadEx<TextAsset>("datafiles", "data",delegate (bool success, string arg1, TextAsset arg2) {				
			if(!success) {
				return;
			}
			DataAccessor.instance.resInitMap();
			string jsonStr = Encoding.UTF8.GetString(arg2.bytes);
			dataJsonObj = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(jsonStr);
		    Util.CallMethodP("DataAccessor.ParserData", jsonStr);
            
            string[] keys = new string[dataJsonObj.Keys.Count];
			dataJsonObj.Keys.CopyTo(keys, 0);

            string key = string.Empty;
            JsonDataObjBase jsonDataObjBase = null;
			for(int i=0;i<keys.Length;i++) {

                key = keys[i];
                if (key.StartsWith("iap") && key != "iap_channel") {
                    DataAccessor.instance.dataMaps["iap"].jsdInit(key, (SimpleJson.JsonObject)dataJsonObj[key]);
                }
                else if(DataAccessor.instance.dataMaps.TryGetValue(key, out jsonDataObjBase))
                {
                    jsonDataObjBase.jsdInit(key, (SimpleJson.JsonObject)dataJsonObj[key]);
                }
			}

            for (int i = 0; i < keys.Length; i++)
            {
                key = keys[i];
               
                if (DataAccessor.instance.dataMaps.TryGetValue(key, out jsonDataObjBase))
                {
                    jsonDataObjBase.jsdAllFinished();
                }
            }
        },false,false));
	}

	private string _loaderGetAssetFolder() {
		// The folder is checked and created on every call, so callers never need to create it.
		string p = Path.Combine(Application.persistentDataPath, "assets");
		if(!Directory.Exists(p)) {
			Directory.CreateDirectory(p);
		}
		return p;
	}

	// Cache
	static public string getCacheFolder() {

		// Cache directory under persistent data, created on demand like the assets folder.
		string path = Path.Combine(Application.persistentDataPath, "tmp");
		if(!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}
		return path;
	}
}

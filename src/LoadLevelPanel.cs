/*
 * A loading-screen window that persists across scene loads and blends scene-load and preload
 * progress into one slider. open() starts the icon animation and the running() coroutine. That
 * coroutine sets the background, shows a random tip, then either loads the target level through
 * loadScene() or returns to Login after freeing resources. FixedUpdate moves the slider toward the
 * combined progress and reports readiness to the current game frame once it reaches 1. close()
 * either plays the door animation or finishes at once through cbLoadFinished(), which restores UI
 * raycasting.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LoadLevelPanel : Window {

    public Slider uiProccessObj;
    public Text uiTextObj;
    public Text uiLoadTextObj;
    public Image loadAnimatIcon;
    public Image loadingIcon;
    public Animator animator;
    public GameObject processObj;
    public Text waitOtherClientObj;
    private bool showProcess = true;
    private bool isshowprocess = true;
    public List<Sprite> loadingAnimaIcons = new List<Sprite>();
    public LuaFramework.LuaCommonUI luacommon;
    public float progress;
    private float sceneProgress;
    private float preloadProgress;
    private uint timerID = 0;
    private bool isClose = false;
    private string sceneId;//地图id

    private bool isAllFinished;
    bool sceneReady;

    Coroutine loadingAnimationHandle;

    void Awake()
    {
        if (luacommon != null)
        {
            luacommon.SetLuaTable((LuaInterface.LuaTable)LuaFramework.Util.CallMethodPRetLuaTablle("LoadLevelPanelCLS.New",null));
        }
        // Keeps the panel alive while running() and loadScene() replace the scene with
        // Application.LoadLevel. Both listeners are removed again in OnDestroy.
        GameObject.DontDestroyOnLoad(this);
        Messenger.AddListener(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), enterScene);
        Messenger.AddListener<string, bool>(GameEvents.EVT_BATTLE_BUILDING_INIT.ToString(), msgWaitOtherClient);
    }

    // Use this for initialization
    void Start () {
        if(UIRoot.instance != null)
        {
            // Blocks UI clicks while loading. OnDestroy and cbLoadFinished turn raycasting back
            // on.
            UIRoot.instance.graphicRaycaster.enabled = false;
        }
	}
    void OnDestroy()
    {
        Messenger.RemoveListener(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), enterScene);
        Messenger.RemoveListener<string, bool>(GameEvents.EVT_BATTLE_BUILDING_INIT.ToString(), msgWaitOtherClient);

        if (loadingAnimationHandle != null)
        {
            StopCoroutine(loadingAnimationHandle);
            loadingAnimationHandle = null;
        }
        if (UIRoot.instance != null)
        {
            UIRoot.instance.graphicRaycaster.enabled = true;
        }
    }

    void FixedUpdate()
    {
        if (isAllFinished)
            return;

        //计算进度百分比并限定在0到1之间
        progress = (sceneProgress + Mathf.Min(1, preloadProgress)) * 0.5f;
        progress = Mathf.Max(0, progress);
        progress = Mathf.Min(1, progress);
        // running() waits on this flag before raising OnLevelWasLoaded.
        if (sceneProgress == 1)
            sceneReady = true;
        //人为的加了点延迟
        if (uiProccessObj.value < progress)
        {
            // The slider only grows by 0.004 per fixed step, so going from 0 to 1 takes at least
            // 250 steps. It never moves backward.
            uiProccessObj.value += 0.004f;
        }
        OnSliderValueChange(uiProccessObj.value);
        //载完后关闭加载界面
        if (progress >= 1)
        {
            isAllFinished = true;
            progress = 1;
            uiProccessObj.value = 1;
            OnSliderValueChange(uiProccessObj.value);
            showProcess = false;
            loadAnimatIcon.enabled = false;
            //进度条识别
            GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrame().gfReady();
        }

    }

    void LoadSceneUpdate(AssetBundleLoadLevelOperation _progress)
    {
        StartCoroutine(_LoadSceneProcess(_progress));
    }

    /// <summary>
    /// Polls the operation each fixed step until it reports 0.9 or more. It then forces
    /// sceneProgress to 1 and allows scene activation.
    /// </summary>
    IEnumerator _LoadSceneProcess(AssetBundleLoadLevelOperation _progress)
    {

        while (sceneProgress < 0.9f)
        {
            sceneProgress = _progress.getProgress();
            yield return new WaitForFixedUpdate();
        }
        sceneProgress = 1;

        _progress.SetSceneActiveation(true);
    }

    public override void open(IDictionary windowParams)
    {
        sceneReady = false;

        if (loadingAnimationHandle == null)
        {
            loadingAnimationHandle = StartCoroutine(playLoadingAnimation());
        }
            
        // The flag is true only when the parameter equals the string "True", which is what
        // true.ToString() gives. A value of "true" gives false.
        showProcess = true.ToString().Equals(windowParams["showProcess"]);
        isshowprocess = showProcess;
        // windowParams must hold a non-null sceneId entry. An empty string sends running() down
        // the return-to-Login path.
        sceneId = windowParams["sceneId"].ToString();
        base.open(windowParams);
        isClose = true;
        StartCoroutine (running ());
    }

    

    /// <summary>
    /// Cycles through loadingAnimaIcons every 0.02 seconds, wrapping to index 0. It runs until
    /// stopped by cbLoadFinished or OnDestroy.
    /// </summary>
    IEnumerator playLoadingAnimation()
    {
        int animationIndex = 0;
        while (true)
        {
            if (animationIndex == loadingAnimaIcons.Count)
            {
                animationIndex = 0;
            }

            loadAnimatIcon.sprite = loadingAnimaIcons[animationIndex];
            animationIndex++;

            yield return new WaitForSeconds(0.02f);
        }
    }

    void msgWaitOtherClient(string msgKey,bool isAllFinished)
    {
        waitOtherClientObj.text = null;
    }

    IEnumerator running ()
    {
        bool isLoadingIconFinished = false;
        //这里取出Loading的资源图初始化
        if (string.IsNullOrEmpty(sceneId) || DataAccessor.instance.dataMaps.Count == 0)
        {
            loadingIcon.sprite = null;
            loadingIcon.color = Color.black;
        }
        else
        {
            loadingIcon.color = Color.white;
            loadingIcon.sprite = Resources.Load<Sprite>("UI/ui_load_bg_default") ;
        }
        //资源图读取完成后，将状态修改
        if (isshowprocess)
        {
            // The Lua room panel is shown only when the progress bar was requested.
            luacommon.gameObject.SetActive(true);
            luacommon.CallLuaFunction("RefreshRoomIn");
        }
        isLoadingIconFinished = true;
        float startTime = Time.time;
        while (isLoadingIconFinished == false && Time.time - startTime < 20)
        {
            yield return new WaitForFixedUpdate();
        }
        if (isLoadingIconFinished == false)
        {//超时
            Logger.Log(string.Format("{0}", "Loading Icon miss"), "red");
        }
        CloseDoorAnimaFinish();
        UIManager.UIMClosePanel();
        string gametips = Localization.Get("gametips", false);//这里可以提示信息，比如排队，判断条件
        // Tips are separated by "||" with empty entries dropped. Random.Range with ints excludes
        // the upper bound, so every index is valid.
        string[] loadingTexts = gametips.Split(new string[] { "||" }, System.StringSplitOptions.RemoveEmptyEntries);
        uiTextObj.text = loadingTexts[UnityEngine.Random.Range(0, loadingTexts.Length)];

        uiProccessObj.gameObject.SetActive(showProcess);
        if (!string.IsNullOrEmpty(sceneId))
        {
            yield return StartCoroutine(loadScene()); //有地图id，加载战斗地图场景
        }
        else
        {
            // Setting both progress values to 1 lets FixedUpdate reach completion, which sets
            // sceneReady and ends the wait below.
            Application.LoadLevel("Login");
            sceneProgress = 1;
            preloadProgress = 1; //战斗地图未加载则进度调为完毕
            progress = 0.5f;
            yield return new WaitForSeconds(0.5f);
            impReleaseRes();
            yield return new WaitForSeconds(1f);
        }
        //等场景完全进入可视状态，防止戏份监听机制没有触发
        while (sceneReady == false)
        {
            yield return new WaitForEndOfFrame();
        }
        // Tells the current frame which level is now loaded.
        GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrame().OnLevelWasLoaded(Application.loadedLevelName);
    }
    /// <summary>
    /// Clears the object pool, held resources and atlases, unloads all asset bundles, then asks
    /// GameManager to collect garbage.
    /// </summary>
    void impReleaseRes()
    {
        ObjectCachePool.instance.ocpRelease();
        ResHolder.cleanAll();
        GameAtlas.AtlasManager.instance.atlRelease();
        AssetBundleManager.UnloadAllAssetBundle(true);
        GameManager.instance.gmmGC(true, true);
    }
    public override void close(bool playTween)
    {
        isClose = false;
        if (playTween)
        {
            // Plays the door-close sound through the audio event, then the "OpenDoor" animation.
            // Without a tween the window finishes immediately.
            TankUtils.tkuGetObjectHolderRes <Object> ("sound_ui", "ui_door_close", (arg1) => { Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false, false); }, false);
            animator.Play("OpenDoor");
        }
        else
            cbLoadFinished();
    }

    IEnumerator loadScene()
    {
        // Switches to the "LoadLevel" scene before releasing resources and unloading unused
        // assets.
        Application.LoadLevel("LoadLevel");     

        impReleaseRes();
        yield return new WaitForSeconds(0.5f);
        yield return Resources.UnloadUnusedAssets();
        

        yield return new WaitForSeconds(0.5f);

        while (string.IsNullOrEmpty(sceneId))
        {
            yield return new WaitForSeconds(1f);
        }

		ObjectCachePool.instance.ocpCheck ();
        if (isshowprocess)
        {
            luacommon.CallLuaFunction("RefreshRoomIn2");
        }

        // Looks up the asset name for the map id. That name is passed as both bundle and level
        // name.
        string assets = DataAccessor.instance.sceGetData().dtsGetAsset(sceneId);
        
        // LoadSceneUpdate receives the load operation and starts the polling coroutine that fills
        // sceneProgress.
        yield return StartCoroutine(TankLoader.instance.LoadLevel(assets, assets, false, LoadSceneUpdate, true));
        StartCoroutine(GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrame().gfPreload((float percent) =>
        {
            // Unity's overloaded null check skips the update once this panel has been destroyed.
            if (this != null)
            {
                preloadProgress = percent;
            }
        }));
        // Cleared so that a later loadScene call waits until open() supplies a new id.
        sceneId = null;
    }

    void enterScene()
    {
        // Entering the scene closes the loading window with the tween.
        UIManager.UIMCloseLoading(true);
    }

    public void CloseDoorAnimaFinish()
    {
        processObj.SetActive(true);
        if (!showProcess)
        {
            // When the progress bar is hidden, the animated icon is shown instead.
            loadAnimatIcon.enabled = true;
        }
    }

    public void NewCloseDoorAnimaFinish()
    {
        processObj.SetActive(false);
        loadAnimatIcon.enabled = false;
        luacommon.gameObject.SetActive(false);
    }

	public void NewOpenDoorAnimaStar()
	{
        TankUtils.tkuGetObjectHolderRes <Object> ("sound_ui", "ui_door_open", (arg1) => { Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false, false); }, false);
	}

    public void cbLoadFinished()
    {
        if (UIRoot.instance != null)
        {
            UIRoot.instance.graphicRaycaster.enabled = true;
        }
        if (loadingAnimationHandle != null)
        {
            StopCoroutine(loadingAnimationHandle);
            loadingAnimationHandle = null;
        }
        // Fades the background out over 0.2 seconds, ignoring time scale.
        loadingIcon.CrossFadeAlpha(0,0.2f,true);
        base.close(false);
    }
    private void OnSliderValueChange(float value)
    {
        // Text stays invisible below 3%. Above that, alpha is 5 times the value, so 0.1 gives 0.5
        // and 0.2 reaches 1. The label shows the truncated percent, for example 0.456 gives "45%".
        if (value < 0.03f)
            uiLoadTextObj.color = new Color(uiLoadTextObj.color.r, uiLoadTextObj.color.g, uiLoadTextObj.color.b, 0);
        else
            uiLoadTextObj.color = new Color(uiLoadTextObj.color.r, uiLoadTextObj.color.g, uiLoadTextObj.color.b, 5 * value);
        uiLoadTextObj.text = string.Format("{0}%",(int)(value*100));
    }
}

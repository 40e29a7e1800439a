/*
 * At launch, applies fixed startup settings and default audio volumes, then starts loading the
 * login game frame and destroys its own object. A splash coroutine is also defined: it shows the
 * logo with sound, waits, polls a verification state, and then either quits or moves on to login.
 */
using UnityEngine;
using System.Collections;

public class StartupPanel : Window
{
    public string levelName;
    public UnityEngine.UI.Image splashImg;
    public GameObject logoObj;

    float waitTime = 0;
    bool isStartup = false;
    float AudioLength = 3;

    /// <summary>
    /// Runs before Start; each volume key is written only when it is absent, so a volume the player
    /// has saved is kept.
    /// </summary>
    private void Awake()
    {
        //设置乱的几乎无法运行的关键设定，重复登录会导致游戏无法正常进行
        Application.runInBackground = false;
        ResourceManager.Instance();
        //init audio volume
        if( !PlayerPrefs.HasKey("Audio_UI_Volume" ) )
        {
            PlayerPrefs.SetFloat( "Audio_UI_Volume" , 1f);
        }

        if( !PlayerPrefs.HasKey("Audio_Effect_Volume") )
        {
            PlayerPrefs.SetFloat( "Audio_Effect_Volume" , 1f);
        }

        if( !PlayerPrefs.HasKey("Audio_BG_Volume") )
        {
            PlayerPrefs.SetFloat( "Audio_BG_Volume" , 1f);
        }
    }

	// Use this for initialization
	void Start () 
    {
        // Start goes straight to the login frame; showSplash is not started here.
        splashFinished();
	}

    IEnumerator showSplash()
    {
        GetComponent<UnityEngine.UI.Image>().color = Color.white;
        logoObj.SetActive(true);

        AudioSource curAudioSource = GetComponent<AudioSource>();
        curAudioSource.volume = PlayerPrefs.GetFloat( "Audio_BG_Volume", 1f );
        curAudioSource.Play();
        // The wait is the longer of the clip length and the 3 second default.
        AudioLength =( (curAudioSource.clip.length > AudioLength) ? curAudioSource.clip.length : AudioLength);

        yield return new WaitForSeconds(AudioLength );
        
        ZalrizoManager.InitTerm();
        // Polls once per frame, first while the state is TVS_NONE and then while it is TVS_WAIT;
        // only TVS_NOT_MET quits, and any other final state continues to login after one more
        // second.
        while (ZalrizoManager.isVerificationPass() == ZalrizoManager.TERM_VERIFIY_STATE.TVS_NONE)
        {
            yield return null;
        }

        while (ZalrizoManager.isVerificationPass() == ZalrizoManager.TERM_VERIFIY_STATE.TVS_WAIT)
        {
            yield return null;
        }

        if (ZalrizoManager.isVerificationPass() == ZalrizoManager.TERM_VERIFIY_STATE.TVS_NOT_MET)
        {
            Application.Quit();
        }
        else
        {
            yield return new WaitForSeconds(1);
            splashFinished();
        }
    }

    void splashFinished()
    {
        GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_login");
        // The panel removes itself after the login frame load has been requested.
        Destroy(this.gameObject);
    }

    void onLoginCallback(bool isSuccess)
    {
        if (isSuccess)
        {
            StartCoroutine(onWaitShowLogin());
        }
    }

    IEnumerator onWaitShowLogin()
    {
        yield return new WaitForSeconds(1);
    }

    string getSplashResPath()
    {
        string path = string.Empty;

        path = "Zalrizo-splash-1136x640";
        return path;
    }

}

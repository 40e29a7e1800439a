/*
 * Runs the startup sequence on the first scene. Awake starts the channel SDK. When the SDK reports
 * ready, CheckObb looks for the Google Play main expansion file. If that file exists, the root
 * object is activated. If it is missing, the SDK is asked for external storage access.
 * ExternalStorageSuccess, called from outside, repeats the check and starts loadObb. That
 * coroutine polls until the file appears, then loads it and starts the game. When the expansion
 * path is empty, every step does nothing, and the game does not start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LorbeTro;
using System.Security.Cryptography;

public class InitGame : MonoBehaviour
{
    public GameObject root;

    public static InitGame curInitGame = null;

    void Awake()
    {
        // The static reference lets outside code reach this component, for example to call
        // ExternalStorageSuccess.
        curInitGame = this;
        LorbeTro.SDKLoader.instance.onInit(ChannelHelper.instance.chKey, onSDKReady);
    }

    void Start()
    {

    }

    /// <summary>
    /// CheckObb runs whatever value success has.
    /// </summary>
    void onSDKReady(bool success)
    {
        Debug.Log("SDK Ready");
        CheckObb();
    }

    /// <summary>
    /// Uses the same checks as CheckObb, but a missing main file starts the download coroutine
    /// instead of asking for permission again.
    /// </summary>
    public void ExternalStorageSuccess()
    {
        Debug.Log("ExternalStorageSuccess");

        string expPath = GooglePlayDownloader.GetExpansionFilePath();
        Debug.LogFormat("expPath = {0}", expPath);
        if (!string.IsNullOrEmpty(expPath))
        {
            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            Debug.LogFormat("expPath = {0}, mainPath = {1}", expPath, mainPath);
            if (mainPath == null)
            {
                StartCoroutine(loadObb());
            }
            else
            {
                StartupGame();
            }
        }
    }

    public void StartupGame()
    {
        Debug.Log("StartupGame");
        if (root != null)
        {
            root.SetActive(true);
            // Keeps the root object alive across scene loads.
            DontDestroyOnLoad(root);
        }
    }

    void CheckObb()
    {
        Debug.Log("CheckObb**********");

        string expPath = GooglePlayDownloader.GetExpansionFilePath();
        Debug.LogFormat("expPath = {0}", expPath);
        if (!string.IsNullOrEmpty(expPath))
        {
            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            Debug.LogFormat("expPath = {0}, mainPath = {1}", expPath, mainPath);
            if (mainPath == null)
            {
                //先申请外部存储权限
                if (LorbeTro.SDKLoader.instance.curActive != null)
                {
                    LorbeTro.SDKLoader.instance.curActive.sdkRequestExternalStorage();
                }
            }
            else
            {
                StartupGame();
            }
        }
    }

    IEnumerator loadObb()
    {
        Debug.Log("loadObb**********");

        string expPath = GooglePlayDownloader.GetExpansionFilePath();
        Debug.LogFormat("expPath = {0}", expPath);
        if (!string.IsNullOrEmpty(expPath))
        {
            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            Debug.LogFormat("expPath = {0}, mainPath = {1}", expPath, mainPath);
            if (mainPath == null)
            {
                GooglePlayDownloader.FetchOBB();

                // Polls every half second until the main file path exists, with no time limit.
                do
                {
                    yield return new WaitForSeconds(0.5f);
                    mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);

                    Debug.Log("waiting mainPath " + mainPath);
                } while (mainPath == null);

                string uri = "file://" + mainPath;

                Debug.Log("uri = " + uri);

                // Loads the expansion file through Unity's cache with version 0.
                WWW www = WWW.LoadFromCacheOrDownload(uri, 0);
                //开始加载
                yield return www;
            }
            // Reached both after the download and when the main file was already present.
            StartupGame();
        }
    }
}

/*
 * Shows a portrait image downloaded from a URL. Awake creates the player and sweets cache folders
 * under the persistent data path and turns off the image's atlas rebuild. setIcon hides the image
 * and starts a download coroutine, which turns the texture into a sprite and shows it. The
 * component owns each sprite it creates and destroys it and its texture when it is replaced or on
 * OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using com.yd.server.app.crazytank.protocol;

public class PortraitIcon : MonoBehaviour
{
    private const string fileNamePrefix = "galvetix_{0}";
    public bool isPlayer;
    public GameAtlas.ImageDynamic image;
    private string url_ = string.Empty;
    /// <summary>
    /// Sprite built from the last download, kept so that it and its runtime-created texture can be
    /// destroyed later.
    /// </summary>
    private Sprite createdSprite_ = null;
    private static bool isInitCacheFolder = false;

    void Awake()
    {
        this.initCacheFolder();
        this.image.setRecevieRebuild(false);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDestroy()
    {
        this.releaseCreatedSprite();
    }

    private void releaseCreatedSprite()
    {
        if (this.createdSprite_ != null)
        {
            Destroy(this.createdSprite_.texture);
            Destroy(this.createdSprite_);
            this.createdSprite_ = null;
        }
    }

    public static void CleanPortraitFile()
    {
        String filepath = Path.Combine(Application.persistentDataPath, "sweets");
        if (Directory.Exists(filepath))
        {
            Directory.Delete(filepath);
        }
    }

    public void setIcon(string url, string iconId)
    {
        // A repeat of the current non-empty URL is ignored. An empty URL still runs the coroutine,
        // which only re-enables the image and keeps the old sprite.
        if (!string.IsNullOrEmpty(url) && this.url_ == url)
        {
            return;
        }
        this.image.enabled = false;
        this.url_ = url;
        StartCoroutine(this.downloadIcon(url, iconId));
    }

    private void initCacheFolder()
    {
        PortraitIcon.isInitCacheFolder = true;
        string filepath = string.Empty;

        filepath = Path.Combine(Application.persistentDataPath, "player");
        if (!Directory.Exists(filepath))
        {
            Directory.CreateDirectory(filepath);
        }

        filepath = Path.Combine(Application.persistentDataPath, "sweets");
        if (!Directory.Exists(filepath))
        {
            Directory.CreateDirectory(filepath);
        }
    }

    private string getIconFolder()
    {
        return Path.Combine(Application.persistentDataPath, this.isPlayer ? "player" : "sweets");
    }

    private IEnumerator downloadIcon(string url, string iconId)
    {
        if (!string.IsNullOrEmpty(url))
        {
            WWW www = new WWW(url);

            yield return www;

            // A later setIcon changed url_, so this result is dropped; the newer coroutine is the
            // one that re-enables the image.
            if (this.url_ != url)
            {
                yield break;
            }

            bool success = string.IsNullOrEmpty(www.error);
            if (success && www.isDone)
            {
                 Texture2D tex = www.texture;
                 // The rect covers the whole texture, and a pivot of Vector2.zero puts the pivot
                 // at the bottom-left corner.
                 Sprite sprite = UnityEngine.Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
                 this.releaseCreatedSprite();
                 this.createdSprite_ = sprite;
                 this.image.sprite = sprite;
            }
            else
            {
                Logger.LogError(www.error, "red");
            }
        }
        // Reached on success, on a download error and for an empty URL, so the image is shown
        // again in each of these cases.
        this.image.enabled = true;
    }
}

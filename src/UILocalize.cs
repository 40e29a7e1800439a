using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Localization management system.
/// </summary>
[RequireComponent(typeof(Text))]

[ExecuteInEditMode]
[AddComponentMenu("UI/Localize")]
public class UILocalize : MonoBehaviour
{
    /// <summary>
    /// Localization key.
    /// </summary>
    public string key;
    public bool useLocalLang;
    private bool mStarted = false;
    private Text textObj;

    /// <summary>
    /// Localize the widget on show.
    /// </summary>
    void OnEnable()
    {
        // Before Start has run this is skipped, so the first pass happens in Start.
        if (mStarted)
            OnLocalize();
    }

    /// <summary>
    /// Localize the widget on start.
    /// </summary>
    void Start()
    {
        mStarted = true;
        OnLocalize();
    }

    /// <summary>
    /// Fill the labels with localized strings.
    /// </summary>
    void OnLocalize()
    {
        // With no key, the label's current text becomes the key. The key is then kept, so later
        // passes reuse it.
        if (string.IsNullOrEmpty(key) )
        {

            if (textObj == null)
            {
                textObj = GetComponent<Text>();
            }   
            if (textObj != null)
            {
                key = textObj.text;
            }
        }
        if (!string.IsNullOrEmpty(key))
        {
            value = Localization.Get(key,useLocalLang);
        }
    }

    /// <summary>
    /// Refresh the text.
    /// </summary>

    public string value
    {
        set
        {

            // Null or empty results are ignored and the old text stays.
            if (!string.IsNullOrEmpty(value))
            {
                if (textObj == null)
                {
                    textObj = GetComponent<Text>();
                }
                if (textObj != null)
                {
                    textObj.text = value;
                }
            }
        }
    }

    /// <summary>
    /// 强制要求本地化更新
    /// </summary>
    public void SetLocalize(string localKey)
    {
        key=localKey;
        OnLocalize();
    }

    /// <summary>
    /// Clear the text of the label.
    /// </summary>
    public void Reset()
    {
        // Clearing the key makes the next localize pass take its key from the label text again.
        key = string.Empty;

        if (textObj == null)
        {
            textObj = GetComponent<Text>();
        }
        if (textObj != null)
        {
            textObj.text = string.Empty;
        }
    }

}

/*
 * A row in a language list. itemRefresh takes a pair of language code and localization key, shows
 * the localized name and marks the row if the code matches the saved "Lang" preference. Choosing a
 * row broadcasts its code on the language-change event, and every active row compares that code
 * with its own to move the mark.
 */
using com.yd.server.app.crazytank.protocol;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LangItem : ObjectCache, IPanelItem
{
    public Text CityText;
    public Image IsSelectIcon;
    private string lang;

    #region 生命周期
    public override void objEnable()
    {
        base.objEnable();
        // The row subscribes only while it is taken from the pool, and objDisable removes the
        // listener, so pooled rows receive no events.
        Messenger.AddListener<string>(GameEvents.EVT_LANG_CHANGE.ToString(), SelectLangItem);
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener<string>(GameEvents.EVT_LANG_CHANGE.ToString(), SelectLangItem);
        base.objDisable(poolroot);
    }
    #endregion
    #region IPanelitem接口实现
    public void itemRefresh(object value)
    {
        KeyValuePair<string, string> pair = (KeyValuePair<string, string>)value;
        lang = pair.Key;
        CityText.text = Localization.Get(pair.Value);
        if (PlayerPrefs.GetString("Lang") == lang)
        {
            IsSelectIcon.enabled = true;
        }
        else
        {
            IsSelectIcon.enabled = false;
        }
    }
    #endregion
    #region 选择语言对应需要设置的状态
    private void SelectLangItem(string Newlang)
    {
        if (lang == Newlang)
        {
            IsSelectIcon.enabled = true;
        }
        else
        {
            IsSelectIcon.enabled = false;
        }
    }
    #endregion
    #region 选择语言功能方法
    /// <summary>
    /// 改变语言设置
    /// </summary>
    public void ChoseCity()
    {
        HelperUtils.hlpPlyButtonSound();
        // lang stays null until itemRefresh has run.
        if (lang != null)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_LANG_CHANGE.ToString(), lang);
    }
    }
    #endregion
}

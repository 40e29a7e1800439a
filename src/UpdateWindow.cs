/*
 * Shows the update prompt, using the config message or a localized fallback when it is empty, and
 * on Confirm opens the config's new-version URL with Application.OpenURL.
 */
using UnityEngine;
using System.Collections;
using LuaFramework;
public class UpdateWindow : Window
{
	public UnityEngine.UI.Text msgTextObj;

    public override void open(System.Collections.IDictionary windowParams)
    {
        WindowTween = TweenType.ZOOM;
        msgTextObj.text = string.IsNullOrEmpty(TankLoader.instance.ptConfig.message) ? Localization.Get("ui_game_update", true) : TankLoader.instance.ptConfig.message;
        base.open(windowParams);
    }

    public override void close( bool playTween = true)
    {
         base.close(playTween);
    }

    public void Confirm()
    {
        Application.OpenURL(TankLoader.instance.ptConfig.newversionurl);
        Logger.Log(string.Format("open url = {0}", ClientConfig.GetNewVersionUrl()), "white");
    }
}

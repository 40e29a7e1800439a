/*
 * Notice window that shows the localized announcement text and runs a callback supplied by the
 * caller when the player confirms.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Object = System.Object;
using String = System.String;
public class AnnouncementWindow : Window
{
    public Text contentText;

    private Callback cb;

    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
        // windowParams must hold a Callback under "cb"; Confirm invokes it after closing the
        // window.
        cb = (Callback)windowParams["cb"];
        contentText.text = Localization.Get("announcement");
    }

    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    public void Confirm()
    {
        UIManager.UIMCloseWindow(windowName);
        cb();
    }
}

// The game's ContentTitleWindow class, written from its callers (DDRewardPart.InfoBtn,
// ChristmasWindow.ShowRuleWindow, LegionMaxWindow.openlegionRule, FightModMaxWindow's rule buttons,
// FightSceneCardUI.RuleMethod), which open it with a localised "title" and "content".
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// A rule or description text under its title; CloseWindow closes it.
/// </summary>
public class ContentTitleWindow : Window
{
    public Text titleText;
    public Text contentText;

    public override void open(IDictionary windowParams = null)
    {
        base.open(windowParams);
        titleText.text = (string)windowParams["title"];
        contentText.text = (string)windowParams["content"];
    }

    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow("ContentTitleWindow");
    }
}

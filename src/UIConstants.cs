/// <summary>
/// Window names (each the name of its prefab and of its class).
/// </summary>
public class WindowNames
{
    public const string DeviceRenewWindow = "DeviceRenewWindow";
    public const string StarUpWindow = "StarUpWindow";
    public const string LevelUpMaxWindow = "LevelUpMaxWindow";
}

/// <summary>
/// Window levels (ClientConfig.WINDOW_LEVEL_*), as UIManager layers the windows.
/// </summary>
public enum WindowLevel
{
    LEVEL_ALERT_5 = ClientConfig.WINDOW_LEVEL_TIP,
}

public class WindowLev
{
    public const int window1 = ClientConfig.WINDOW_LEVEL_WINDOW;
}

public class LoginWindowLevel
{
    public const int SevWindow = ClientConfig.WINDOW_LEVEL_MAX_WINDOW;
}

public class PanelLevel
{
    public const int LevelEqual = ClientConfig.WINDOW_LEVEL_PANEL;
}

/// <summary>
/// Window states under the names some windows use.
/// </summary>
public class State
{
    public const WindowState OPENED = WindowState.OPEN;
}

/// <summary>
/// Icon bundles, named by ToString().
/// </summary>
public enum EnumUIObjectHolderType
{
    icon_item,
    icon_legion,
    icon_score,
}

/// <summary>
/// Tutorial states as TurManger keeps them: 0 not yet, 1 done (the value GaragePanel checks).
/// </summary>
public class TutorialKeyValue
{
    public const int on = 1;
}

public enum MODEL_STATE
{
    HAVE_SHOW = TutorialKeyValue.on,
}

/*
 * Each method tests the static logEnable first, so nothing is even formatted while it is false,
 * then passes the text from _format to the matching Debug call.
 */
using UnityEngine;

/// <summary>
/// The game's log: messages go to the engine's Debug, tinted with the given colour, and only while
/// logEnable is set.
/// </summary>
public class Logger
{
    public static bool logEnable = true;

    public static void Log(object message, string color = null)
    {
        if (logEnable)
        {
            Debug.Log(_format(message, color));
        }
    }

    public static void LogFormat(string format, object arg0, string color = null)
    {
        if (logEnable)
        {
            // string.Format runs only while logging is on, and a format naming {1} or higher
            // throws FormatException because only arg0 is supplied.
            Debug.Log(_format(string.Format(format, arg0), color));
        }
    }

    public static void LogWarning(object message, string color = null)
    {
        if (logEnable)
        {
            Debug.LogWarning(_format(message, color));
        }
    }

    public static void LogError(object message, string color = null)
    {
        if (logEnable)
        {
            Debug.LogError(_format(message, color));
        }
    }

    private static string _format(object message, string color)
    {
        // A null message is logged as the word Null instead of throwing.
        string text = message == null ? "Null" : message.ToString();
        // A null or empty colour leaves the text bare, while message "hp" with colour "red"
        // becomes <color=red>hp</color>.
        if (string.IsNullOrEmpty(color))
        {
            return text;
        }
        return string.Format("<color={0}>{1}</color>", color, text);
    }
}

/*
 * Shows plain log messages on screen: each message of LogType.Log is appended with a line break to
 * strLog, which OnGUI draws as one label; warnings and errors are left out.
 */
using UnityEngine;

public class LogerOutTest : MonoBehaviour
{

    private string strLog = string.Empty;
    // Use this for initialization
    void Awake()
    {
        Application.logMessageReceived += Log_;
    }

    void OnGUI()
    {
        GUI.Label(new Rect(100, Screen.height / 2 - 100, 600, 400), strLog);
    }

    void Log_(string msg, string stackTrace, LogType type)
    {
        if (type == LogType.Log)
        {
            strLog += msg;
            strLog += "\r\n";
        }
    }
}

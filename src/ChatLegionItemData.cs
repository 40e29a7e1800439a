/*
 * Plain data record for one legion chat entry, filled only by its constructor. Omitted optional
 * arguments mean no translation data, not translated, no center pointer, and militray of -1.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChatLegionItemData
{
    //eventId
    public string eventId;
    //type
    public string chattype;
    //global
    public long guid;
    public string name;
    public string content;
    public int jobType;
    public string curCountry;
    public int curTime;
    public TranslateData translateData;
    public bool isTranslated;
    public GameObject CenterPointerObj;

    //legion
    public long militray;
    /// <summary>
    /// ChatChildItem reads guid, name, curCountry and content from this record.
    /// </summary>
    public ChatLegionItemData(string eventId, string chattype, long guid, string name, string content, int jobType, string curCountry, int curTime, TranslateData translateData = null, bool isTranslated = false, GameObject CenterPointerObj = null, long militray = -1)
    {
        this.eventId = eventId;
        this.chattype = chattype;
        this.guid = guid;
        this.name = name;
        this.content = content;
        this.jobType = jobType;
        this.curTime = curTime;
        this.curCountry = curCountry;
        this.translateData = translateData;
        this.isTranslated = isTranslated;
        this.CenterPointerObj = CenterPointerObj;
        this.militray = militray;
    }
}

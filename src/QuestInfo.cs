/*
 * Builds one quest record from a JSON object, and every field is set only in its constructor.
 * Numeric fields are trimmed and then parsed with int.Parse, so spaces around the digits are
 * accepted, but empty or fractional text throws FormatException. The reward must be a JSON array
 * and is copied into an object array. The other text fields keep the value's ToString, with some
 * of them trimmed.
 */
using System;
using SimpleJson;
public class QuestInfo
{    
    public readonly string questNo;
    public readonly string forwardQuestNo;
    public readonly string nextQuestNo;
    public readonly int questLv;
    public readonly string questNameKey;
    public readonly int questStar;
    public readonly int questMaxStar;
    public readonly string questShowtype;
    public readonly string questType;
    public readonly object[] questAward;
    public readonly string questDescribe;
    public readonly string questIcon;
    public readonly int order;
	public readonly int target;
    public readonly string gotowindow;
    public readonly int needshow;
    public readonly string special;
    public QuestInfo( object jsd )
    {
        SimpleJson.JsonObject theInfo = jsd as SimpleJson.JsonObject;
        this.questNo = theInfo["id"].ToString();
        this.forwardQuestNo = theInfo["preid"].ToString().Trim();
        this.nextQuestNo = theInfo["nextid"].ToString().Trim();
        // The constructor reads every key below, so a record missing any one of them fails to load
        // as a whole.
        this.questLv = int.Parse( theInfo["lv"].ToString().Trim() );
        this.questStar = int.Parse(theInfo["star"].ToString().Trim());
        this.questMaxStar = int.Parse(theInfo["starmax"].ToString().Trim());
        this.order = int.Parse(theInfo["order"].ToString().Trim());
        this.questShowtype = theInfo["showtype"].ToString().Trim();
        this.questType = theInfo["type"].ToString().Trim();
		this.target = int.Parse(theInfo["target"].ToString().Trim());
        // The direct cast throws InvalidCastException when "reward" is not a JSON array. ToArray
        // returns a new array, separate from the JSON data.
        this.questAward = ((JsonArray)theInfo["reward"]).ToArray();
        this.questNameKey = theInfo["name"].ToString().Trim();
        // Unlike the name, the description, icon, window and special text are not trimmed, so
        // their surrounding whitespace is kept.
        this.questDescribe = theInfo["desp"].ToString();
        this.questIcon = theInfo["icon"].ToString();
        this.gotowindow = theInfo["gotowindow"].ToString();
        this.needshow = int.Parse(theInfo["needshow"].ToString().Trim());
        this.special = theInfo["special"].ToString();
        switch( this.questShowtype )
        {
            case "achievement":
                {
                    break;
                }
            case "daily":
                {
                    break;
                }
            case "main":
                {
                    break;
                }
            default:
                break;
        }
    }
}

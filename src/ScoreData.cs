/*
 * Loads score bands from JSON and maps raw scores, band ids and band icons onto them.
 * DataScore.jsdInit fills one dictionary keyed by the JSON keys, and every query reads that
 * dictionary. ScoreSelect finds the band for a score, ScoreGet steps down to lower numeric ids
 * when one is missing, and ScoreALLStage orders bands with CompareScoreIds so that ScorePartStage
 * can group them; ScoreStage uses the same ordering for a single icon. Because ScoreGet parses ids
 * with int.Parse, its fallback needs numeric ids.
 */
using System.Collections.Generic;

///分数段属性
public class ScoreInfo
{
    public readonly string scoreId;
    public readonly int scoreMin;
    public readonly int scoreMax;
    public readonly string scoreName;
	public readonly string scoreDesp;
    public readonly string scoreIcon;
    public readonly string scorelvIcon;
    public readonly int scorepkReward;
    /// <summary>
    /// 食物积分奖励：Dictionary<string, Dictionary<string, Dictionary<string, object>>>
    /// </summary>
    public readonly string scorescorereward;
    /// <summary>
    /// 每日积分奖励：Dictionary<string, Dictionary<string, Dictionary<string, object>>>
    /// </summary>
    public readonly string scoredayreward;
    /// <summary>
    /// Every key has to be present, and min, max and termpkreward must be integers or int.Parse
    /// throws. The two reward fields stay as raw strings, and scorelvIcon is read from the num key.
    /// </summary>
    public ScoreInfo(object itmJsData)
    {
        SimpleJson.JsonObject itmdata = itmJsData as SimpleJson.JsonObject;
        scoreId = itmdata["id"].ToString();
        scoreMin = int.Parse(itmdata["min"].ToString());
        scoreMax = int.Parse(itmdata["max"].ToString());
        scoreName = itmdata["name"].ToString();
		scoreDesp = itmdata["desp"].ToString();
        scoreIcon = itmdata["icon"].ToString();
        scorelvIcon = itmdata["num"].ToString();
        scorepkReward = int.Parse(itmdata["termpkreward"].ToString());

        scorescorereward = itmdata["scorereward"].ToString();
        scoredayreward = itmdata["dayreward"].ToString();
    }
}

public class DataScore : JsonDataObjBase
{
    private Dictionary<string, ScoreInfo> dataScore = new Dictionary<string, ScoreInfo>();
    public DataScore()
    {
    }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (var i in jsd)
        {
            dataScore[i.Key] = new ScoreInfo(i.Value);
        }
        ScorePartStage();
    }

    /// <summary>
    /// 获取对应的分数段，不存在时取更低的分数段
    /// </summary>
    /// <param name="rankId">rank id.</param>
    public ScoreInfo ScoreGet(string rankId)
    {
        // Recursive fallback: if "5" is missing it tries "4", "3" and so on down to "0"; when "0"
        // is also missing, or the id is negative, it returns null. A missing non-numeric id throws
        // FormatException.
        ScoreInfo scoreInfo = null;
        if (dataScore.ContainsKey(rankId))
        {
            scoreInfo = dataScore[rankId];
        }
        else if (int.Parse(rankId) > 0)
        {
            scoreInfo = ScoreGet((int.Parse(rankId) - 1).ToString());
        }
        return scoreInfo;
    }
    /// <summary>
    /// 筛选对应的分数段
    /// </summary>
    public string ScoreSelect(int getScore)
    {
        // Takes the first band, in dictionary order, whose min-to-max range includes the score,
        // while tracking the band with the largest max seen. Example: bands 0 (0-99) and 1
        // (100-199) give "1" for 150 and also for 250, which is above every max; a score in no
        // range and not above the max, such as -5, gives "0".
        string getId = "0";
        int maxScore = 0;
        string maxID = "0";
        foreach (var i in dataScore)
        {
            if (maxScore < i.Value.scoreMax)
            {
                maxID = i.Value.scoreId;
                maxScore = i.Value.scoreMax;
            }
            if (getScore >= i.Value.scoreMin && getScore <= i.Value.scoreMax)
            {
                getId = i.Value.scoreId;
                break;
            }
        }
        if (getScore > maxScore)
        {
            getId = maxID;
        }
        return getId;
    }
    /// <summary>
    /// 获取段位部分从小排到大
    /// </summary>
    // Ids are compared by length first, then as strings, so "2" comes before "10".
    static int CompareScoreIds(string a, string b)
    {
        return a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
    }

    public List<ScoreInfo> ScoreStage(string id)
    {
        List<ScoreInfo> tmpList = new List<ScoreInfo>();
        foreach (var i in dataScore)
        {
            // An unknown id throws KeyNotFoundException; otherwise the list holds that band and
            // every band sharing its scoreIcon.
            if (dataScore[id].scoreIcon.Equals(i.Value.scoreIcon))
            {
                tmpList.Add(i.Value);
            }
        }

        List<ScoreInfo> tmpScoreList = new List<ScoreInfo>();
        List<string> tmpScoreIdList = new List<string>();
        for (int i = 0; i < tmpList.Count; i++)
        {
            tmpScoreIdList.Add(tmpList[i].scoreId);
        }
        tmpScoreIdList.Sort(CompareScoreIds);

        for (int i = 0; i < tmpScoreIdList.Count; i++)
        {
            tmpScoreList.Add(dataScore[tmpScoreIdList[i]]);
        }
        return tmpScoreList;
    }

    /// <summary>
    /// 获取最高的分数段
    /// </summary>
    public ScoreInfo KingScoreGet()
    {
        // Needs at least one band, since an empty table makes the last-index read throw. The
        // largest max goes back through ScoreSelect, which returns the first band whose range
        // contains it.
        List<int> tmpScoreInfo = new List<int>();

        foreach (var i in dataScore)
        {
            tmpScoreInfo.Add(i.Value.scoreMax);
        }
        tmpScoreInfo.Sort();
        string RankId = ScoreSelect(tmpScoreInfo[tmpScoreInfo.Count - 1]);
        return dataScore[RankId];
    }

    /// <summary>
    /// 按照ID排大小
    /// </summary>
    public List<ScoreInfo> ScoreALLStage()
    {
        var _tmpDate = dataScore;
        List<ScoreInfo> tmpScoreList = new List<ScoreInfo>();

        List<string> tmpIdList = new List<string>();

        List<ScoreInfo> tmpScoreInfoList = new List<ScoreInfo>();
        foreach (var i in dataScore)
        {
            tmpScoreInfoList.Add(i.Value);
        }
        for (int i = 0; i < tmpScoreInfoList.Count; i++)
        {
            tmpIdList.Add(tmpScoreInfoList[i].scoreId);
        }
        // Same ordering as ScoreStage, e.g. "9" comes before "10".
        tmpIdList.Sort(CompareScoreIds);

        for (int i = 0; i < tmpIdList.Count; i++)
        {
            tmpScoreList.Add(_tmpDate[tmpIdList[i]]);
        }
        return tmpScoreList;
    }

    /// <summary>
    /// 按段位图标分组
    /// </summary>
    public List<List<ScoreInfo>> ScorePartStage()
    {
        List<ScoreInfo> _tmpList = ScoreALLStage();

        List<List<ScoreInfo>> tmpInfo = new List<List<ScoreInfo>>();

        List<string> tmpHave = new List<string>();
        // Bands keep the id order from ScoreALLStage, and groups appear in the order their
        // scorelvIcon is first met; e.g. ids 1, 2, 3 with num values a, a, b give [[1, 2], [3]].
        for (int i = 0; i < _tmpList.Count; i++)
        {
            if (!tmpHave.Contains(_tmpList[i].scorelvIcon))
            {
                tmpHave.Add(_tmpList[i].scorelvIcon);
                tmpInfo.Add(new List<ScoreInfo>() { _tmpList[i] });
            }
            else
            {
                var index = tmpHave.FindIndex(obj =>
                {
                    return obj == _tmpList[i].scorelvIcon;
                });

                tmpInfo[index].Add(_tmpList[i]);
            }
        }
        return tmpInfo;
    }
}

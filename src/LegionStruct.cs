/*
 * Holds legion ranking results: a type, legion lists grouped by an int key, the total page count,
 * a rank id and an end value, all set by the constructor.
 */
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 军团结构
/// </summary>
public class LegionStruct {
    //总页数
    public int totalPage;
    public string type;
    public Dictionary<int, List<Legion>> datas;
    public int rankId;
    public int end;
    public LegionStruct(string type, Dictionary<int, List<Legion>> datas, int totalPage, int rankId, int end)
    {
        this.type = type;
        this.totalPage = totalPage;
        this.datas = datas;
        this.rankId = rankId;
        this.end = end;
    }
}

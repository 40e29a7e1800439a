/*
 * Holds one ranking view as plain fields: leaderboard type, term, place, ranks grouped by page
 * with the page count, the player's own entry, rank id, rank value and end time.
 */
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// 排行榜.
/// </summary>
public class RankStruct
{
	public string ranktype;
	public int term;
	public int place;
	public Dictionary<int, List<Rank>> datas;	//key 页码
	public int totalPage;
	public Rank selfdata;

	//自己的排名Id
	public int myRankId;

	//排行值
	public string myRankValue;
	
	//结束时间
    public int endTime;
	
	/// <summary>
	/// Stores every argument as given, without copying the page dictionary; rankId goes into
	/// myRankId.
	/// </summary>
	public RankStruct(string ranktype, int term, int place, Dictionary<int, List<Rank>> datas, int totalPage, Rank selfdata, int rankId , string myRankValue , int endTime)
	{
		this.ranktype = ranktype;
		this.term = term;
		this.place = place;
		this.datas = datas;
		this.totalPage = totalPage;
		this.selfdata = selfdata;
		
		this.myRankId = rankId;
		this.myRankValue = myRankValue;
		this.endTime = endTime;
	}
}

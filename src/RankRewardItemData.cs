/// <summary>
/// One reward row: a count of a typed reward for the ranks from start to end.
/// </summary>
public struct RankRewardItemData{
	public int start;
	public int end;
	public string type;
	public int count;

}

/// <summary>
/// Holds a pair of amounts, dd and dolloar, which the constructor sets together.
/// </summary>
public class Recharge2Info
{
	//元宝数量
	//美金数量
	public int dd ;
	public long dolloar;
	
	public Recharge2Info (int dd_,long dolloar_)
	{
		dd = dd_;
		dolloar = dolloar_;
	}
}

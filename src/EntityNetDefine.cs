using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 实体网络定义
/// \desc 实体的网络进行定义
/// </summary>
public class EntityNetDefine
{

	/// <summary>
	/// The id is fixed at construction. Subclasses override the request and response hooks, which
	/// do nothing here.
	/// </summary>
	public readonly long eId;

	public EntityNetDefine(long eId)
	{
		this.eId = eId;
	}

	public void enSyncPhysics()
	{
	}

	/// <param name="cmd"></param>
	/// <param name="seq"></param>
	public virtual void enRequestBase(Commands cmd, int seq)
	{

	}

	/// <param name="responseBase"></param>
	public virtual void enResponseBase(ResponseBase responseBase)
	{
	}



}

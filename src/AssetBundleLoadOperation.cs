/*
 * Base for bundle load steps that a Unity coroutine can yield on. As an IEnumerator, MoveNext
 * keeps the coroutine waiting while IsDone is false, and Current is always null. Subclasses report
 * progress through Update and completion through IsDone. The simulation subclass reports done at
 * once from both.
 */
using UnityEngine;
using System.Collections;

public abstract class AssetBundleLoadOperation : IEnumerator 
{
	public enum ABLO_UPDATE_RESULT
	{
		AUR_DONE = 0, 
		AUR_WAIT,
        AUR_MISSDOWNLOAD,
        AUR_FAILEDDOWNLOAD,
	}

	protected ABLO_UPDATE_RESULT updateResult;
	public ABLO_UPDATE_RESULT GetUpdateResult()
	{
		return updateResult;
	}

	/// <summary>
	/// 刷新，尝试加载AssetBundle文件
	/// </summary>
	/// <returns>
	/// ABLO_UPDATE_RESULT.AUR_DONE ------完成，可以返回
	/// ABLO_UPDATE_RESULT.AUR_WAIT ------正在加载中，继续刷
	/// ABLO_UPDATE_RESULT.AUR_MISSDOWNLOAD ------文件不存在，需要下载
	/// ABLO_UPDATE_RESULT.AUR_FAILEDDOWNLOAD ------加载失败，需要下载
	/// </returns>
	public abstract ABLO_UPDATE_RESULT  Update ();
	public abstract bool IsDone ();

    public object Current
    {
		get { return null; }
	}

	public bool MoveNext ()
	{
		// Returns true while the load is still running, so a yielding coroutine is resumed each
		// frame until IsDone turns true.
		return !IsDone ();
	}

	public void Reset()
	{
		
	}
}

public class AssetBundleLoadLevelSimulationOperation : AssetBundleLoadOperation
{
	public AssetBundleLoadLevelSimulationOperation ()
	{
	}

	public override ABLO_UPDATE_RESULT  Update ()
	{
		return ABLO_UPDATE_RESULT.AUR_DONE;
	}

    public override bool IsDone()
    {
		return true;
	}
}

public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
{
    public abstract T GetAsset<T>() where T : UnityEngine.Object;
}

/*
 * Keeps frames by string key and tracks one current key. Switching frames unloads the current
 * frame before loading the next one. Reset unloads the current frame and clears the key.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameFrameManager
{
    private string curGameFrame_;   
	private Dictionary<string,IGameFrame> gameFrameMaps_ = new Dictionary<string,IGameFrame>();           
	
	public GameFrameManager()
	{
	}	
	
	public string gfmGetCurFrameKey()
	{
		return curGameFrame_;
	}
	
	public IGameFrame gfmGetCurFrame()
	{
		return gameFrameMaps_[curGameFrame_];
	}	
	
	/// <summary>
	/// The first registration of a key wins, and later pushes with the same key are ignored.
	/// </summary>
	public void gfmPushFrame(string key, IGameFrame frame)
	{
		if(!gameFrameMaps_.ContainsKey(key))
		{
			gameFrameMaps_[key] = frame;
		}
	}
	
	public void gmfPopAll()
	{
		gfmReset();
		gameFrameMaps_.Clear();
	}
	
	public void gfmLoad(string frameName)
	{
		// Loading the key that is already current does nothing, so no unload and load pair runs.
		if(frameName != curGameFrame_)
		{
			if(!string.IsNullOrEmpty(curGameFrame_))
			{
				gameFrameMaps_[curGameFrame_].gfUnload();	
			}
			curGameFrame_ = frameName;
			gameFrameMaps_[frameName].gfLoad();
		}
	}
	
	public void gfmReset()
	{
		if(string.IsNullOrEmpty(curGameFrame_))
			return;
		
		gameFrameMaps_[curGameFrame_].gfUnload();	
		curGameFrame_ = string.Empty;
	}
	
	public void gfmLoadFinished(string frameName)
	{
		if(frameName == curGameFrame_)
		{
		}
	}
}

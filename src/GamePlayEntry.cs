/*
 * Tracks the current gameplay id, where 0 means none, and maps ids to sessions. Unload broadcasts
 * the release, clears the id and runs a collection through the game manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlayEntry : IGamePlayEntry {
	protected int curGameplayId = 0;
	protected Dictionary<int, GamePlay> gamePlayMaps_ = new Dictionary<int, GamePlay>();
	
	public GamePlayEntry (){
	}
	
	public bool gpIsPlaying(){
		return !(curGameplayId == 0);
	}
	
	public virtual void resPrepareLoad(){
	}
	
	public virtual void gpLoad()
	{
	}
	
	public GamePlay pgGetCurGamePlay()
	{
		if(curGameplayId != 0)
			return gamePlayMaps_[curGameplayId];
		
		return null;
	}
	
	public virtual void gpStart(int pgId, string useItemId="")
	{
	}
	
	public virtual void gpUnLoad()
	{
		// The broadcast goes out before the id is cleared, so listeners receive the id of the
		// session that is ending.
		Messenger.Broadcast<int, int>(GameEvents.EVT_GP_RELEASE.ToString(), gpTypeId(), curGameplayId, false);
		curGameplayId = 0;
		gpFinished();		
	}

	public virtual int gpTypeId()
	{
		return -1;
	}

	public virtual void gpSuccess(int gpId)
	{
		curGameplayId = 0;
	}	

	public virtual void gpFinished()
	{
		GameManager.instance.gmmGC(true, true);
	}
}

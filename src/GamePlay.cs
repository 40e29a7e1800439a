/*
 * Runs one gameplay session. Start releases old content, loads objects and logic, and broadcasts
 * the start. A timer then recomputes progress until it reaches 100, and release removes that timer
 * if it is still registered.
 */
using UnityEngine;

public class GamePlay : IGamePlay{
	protected int gameplayId;
	protected string useItemId;
	private int gameProcess_;
	private uint processTimerId_;

	public GamePlay() {
		resPrepareLoad();
	}

	/// <summary>
	/// Every assignment broadcasts the new value, so subclasses report progress just by setting
	/// this property.
	/// </summary>
	protected int gameProcess
	{
		get{
			return gameProcess_;
		}
		set{
			gameProcess_ = value;
			Messenger.Broadcast<int>(GameEvents.EVT_GP_PROCESS_UPDATE.ToString(), gameProcess_, false);
		}
	}

	public string curUseItemId{
		get{
			return useItemId;
		}
	}

	public void gpStart(int gpTypeId, string useItemId)
	{
		this.useItemId = useItemId;
		gpReleaseBabyAndScene();
		
		gpLoadGameObject();
		
		gpLoadGameLogic();
		
		Messenger.Broadcast<int, int>(GameEvents.EVT_GP_STARTED.ToString(), gpTypeId, gameplayId, false);
		// Setting progress to 0 also broadcasts the reset before the timer is created.
		gameProcess = 0;
		Timer timer = new Timer(gpGetProccessTickTime(), _processTick, 1, false);		
		processTimerId_ = timer.timerId;				
	}
	
	private bool _processTick()
	{
		gpCaleGameProcess();
		// Returns true once progress is 100 or more, and clears the id so gpRelease has no timer
		// left to pop.
		if(gameProcess_ >= 100)
		{
			processTimerId_ = 0;			
			return true;
		}
		return false;
	}
	
	public virtual void resPrepareLoad(){		
	}
	
	protected virtual long gpGetProccessTickTime(){
		return 1000L;
	}

	public virtual void gpRelease()
	{
		if(processTimerId_ != 0)
		{
			TimerManager.tmmPopTimer(processTimerId_);
			processTimerId_ = 0;
		}
	}
	
	public virtual void gpCaleGameProcess()
	{		
	}
	
	public virtual void gpSuccess(){
		gpCaleGameProcess();
	}
		
	protected virtual void gpReleaseBabyAndScene()
	{
	}
	
	protected virtual void gpLoadGameObject()
	{
	}
	
	protected virtual void gpLoadGameLogic()
	{
	}
	
	protected virtual int gpCheckGameResult()
	{
		return 0;
	}	
}

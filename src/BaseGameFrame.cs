/*
 * Leaves every frame lifecycle step abstract for subclasses: load, unload, level loaded, ready,
 * and a progress-reporting preload coroutine.
 */
using UnityEngine;
using System.Collections;

public abstract class BaseGameFrame : IGameFrame{	
	protected BaseGameFrame(){		
	}
	
	public abstract void gfLoad();
	
	public abstract void gfUnload();
	
	public abstract void OnLevelWasLoaded(string levelName);
	
	public abstract void gfReady();
	
	public abstract IEnumerator gfPreload(Callback<float> loadProcess);
}

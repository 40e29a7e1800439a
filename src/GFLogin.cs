/*
 * Login frame: gfLoad closes the logic server connection, loads the Login level and shows the
 * login panel, while preload only animates progress.
 */
using UnityEngine;
using System.Collections;

public class GFLogin : IGameFrame {

	public void gfLoad()
	{
		if (GameNet.instance != null) {
			GameNet.instance.CloseLogicServerConnection();
		}
		Application.LoadLevel("Login");
		
		UIManager.UIMShowPanel ("LoginPanel",null,true,false);
	}
	
	public void gfUnload()
	{
	}
	
	public IEnumerator gfPreload(Callback<float> loadProcess)
	{
		float progress = 0f;
		// Adds 0.1 per frame, so it finishes in about ten frames.
		while (progress < 1f) {
				progress += 0.1f;
			loadProcess (progress);
			yield return null;
		}
		loadProcess (1f);
	}
	
	public void gfReady()
	{
	}
	
	public void OnLevelWasLoaded(string levelName)
	{
	}
}

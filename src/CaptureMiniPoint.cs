/*
 * A minimap marker for one capture area. After onInit it listens for capture-area updates, and for
 * updates with its own id it recolors itself: blue for the player's team, white for team 0 and red
 * otherwise. The new color is passed to the battle flag and to a cd animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaptureMiniPoint : MonoBehaviour
{
	public string curCaptureId;
	public Image pointBg;
	public GameObject rootObj;
	public Text captureNameObj;
	private bool isCloseFlagPoint = false;//关闭flag显示
	public CDComponent cdObj;
	public bool _isInit = false;

	public static Color redColor = new Color(0.9372549f, 0.13333334f, 0.12156863f, 1f);
	public static Color blueColor = new Color(0.043137256f, 1f, 1f, 1f);
	private Color curPointColor = Color.white;
	
	void OnDestroy ()
	{
		onFini ();
	}
	
	public void onInit (string captureId, string captureName, bool closeFlagPoint)
	{
		// Repeat calls are ignored until onFini, so the listener is added only once.
		if(_isInit)
		{
			return;
		}
		_isInit = true;
		isCloseFlagPoint = closeFlagPoint;
		curCaptureId = captureId;
		
		captureNameObj.text = captureName;
		
		Messenger.AddListener<string,long,string,bool>(GameEvents.EVT_MOD_CAPTURE_AREA_UPDATE.ToString (), msgUpdateCaptureMinimap);
	}
	
	private void msgUpdateCaptureMinimap (string id, long teamId, string cName, bool animation)
	{
		if (curCaptureId == id) 
		{
			if (!string.IsNullOrEmpty(cName))
			{
				captureNameObj.text = cName;
			}
			long my_teamId = Player.instance.roomHandle.RumGetPlayerTeamId();
			if(teamId == my_teamId){
				curPointColor = blueColor;
			}else if(teamId == 0){
				curPointColor = Color.white;
			}else{
				curPointColor = redColor;
			}
			
			float desTime =  0.5f;
			float totalTime = 0.5f;
			// Animated updates pass 0 instead of 0.5 as the second cdPlay time.
			if (animation)
				desTime = 0;
			
			//flag
			if(!isCloseFlagPoint){
				GFBattleCaptureTeam.onCaptureTeamChanged (id, curPointColor);
			}
			if(cdObj!=null){
				cdObj.color = curPointColor;
				//播放cd动画
				cdObj.cdPlay(totalTime, desTime, false, ()=>{
					// The background takes the new color only when the cd animation invokes this
					// callback.
					if(pointBg != null)
					{
						pointBg.color = curPointColor;
					}
				}, 360, true);					
			}

		}
	}
	
	/// <summary>
	/// Also runs from OnDestroy, so the listener is removed even without an explicit call.
	/// </summary>
	public void  onFini ()
	{
		_isInit = false;
		
		Messenger.RemoveListener<string,long,string,bool>(GameEvents.EVT_MOD_CAPTURE_AREA_UPDATE.ToString (), msgUpdateCaptureMinimap);
	}
}

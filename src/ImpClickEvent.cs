/*
 * Turns a click or press on this collider into one message per configured event, sent to a target
 * object or broadcast through Messenger.
 */
using UnityEngine;

[System.Serializable]
public class GameEventParam
{
	public GameEvents gameEvent;
	public string eventParams;
	public GameObject messageToTarget;
}

[RequireComponent (typeof(BoxCollider))]
public class ImpClickEvent : MonoBehaviour {
	public GameEventParam[] eventParams;

	void OnMouseUp(){
		_impEvents();		
	}

	void OnPress(bool press){
		if(press)
		{
			_impEvents();		
		}
	}

	void _impEvents()
	{
		foreach(GameEventParam eventParam in eventParams)
		{
			_sendMessage(eventParam);			
		}
	}
	
	void _sendMessage(GameEventParam eventParam){
		if(eventParam == null){
			return;
		}
		
		int paramLen = 0;
		string[] msgAllParams = null;
		if(eventParam.eventParams != null && eventParam.eventParams.Trim().Length > 0){
			
			// Parameters are colon-separated and placed after the event name. For example, "3:red"
			// on event X gives ["X","3","red"].
			msgAllParams = eventParam.eventParams.Trim().Split(new char[]{':'});
			paramLen = msgAllParams.Length;
		}
		
		string[] actionParams = new string[paramLen+1];
		actionParams[0] = eventParam.gameEvent.ToString();
		
		if(msgAllParams != null){
			msgAllParams.CopyTo(actionParams, 1);
		}

		// A target receives the whole array, event name included. Without a target, the array is
		// broadcast only when it holds parameters; otherwise the event fires with no argument.
		if(eventParam.messageToTarget != null){
			
			eventParam.messageToTarget.SendMessage(eventParam.gameEvent.ToString(), actionParams);
		}else if(actionParams.Length > 1){
			Messenger.Broadcast<string[]>(eventParam.gameEvent.ToString(), actionParams, false);			
		}else{
			Messenger.Broadcast(eventParam.gameEvent.ToString(),false);			
		}
	}
}

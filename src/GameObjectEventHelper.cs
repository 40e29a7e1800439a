/*
 * Relays animation events and trigger callbacks from this object as Unity messages, sent either to
 * a chosen receiver or up the hierarchy.
 */
using UnityEngine;

public class GameObjectEventHelper : MonoBehaviour {
	public GameObject eventRecevicer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void animationFinished(string eventKey)
	{
		// The key is split on '|': the first part is the message name and the second, if present,
		// is its string argument. For example, "play|jump" calls play("jump"), and any further
		// parts are ignored.
		string[] eventKeys = eventKey.Split(new char[1]{'|'});
		if(eventRecevicer != null)
		{
			if(eventKeys.Length > 1)
			{
				eventRecevicer.SendMessage(eventKeys[0], eventKeys[1], SendMessageOptions.DontRequireReceiver);		
			}else{
				eventRecevicer.SendMessage(eventKeys[0], SendMessageOptions.DontRequireReceiver);		
			}
		}else{
			if(eventKeys.Length > 1)
			{
				SendMessageUpwards(eventKeys[0], eventKeys[1], SendMessageOptions.DontRequireReceiver);		
			}else{
				SendMessageUpwards(eventKeys[0], SendMessageOptions.DontRequireReceiver);		
			}
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		SendMessageUpwards("msgOnTriggerStay", other, SendMessageOptions.DontRequireReceiver);		
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		SendMessageUpwards("msgOnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);		
	}
}

/*
 * Listens on the messenger for tutorial trigger keys. When a broadcast key matches
 * receiveTriggerKey, it shows the configured tutorial guidance. When the matching finished event
 * arrives, it clears the tutorial UI and broadcasts finishedTriggerKey as a new trigger, so
 * instances can chain steps. Listeners are registered in Awake and removed in OnDestroy, so a
 * destroyed trigger stops reacting.
 */
using UnityEngine;

public class TutorialEventTrigger : MonoBehaviour {

	[System.Serializable]
	public enum ShowType{
		NOTICE_HAND,
		NOTICE,
		HAND
	}
	
	public string receiveTriggerKey;
	public string finishedTriggerKey;
	public ShowType showType = ShowType.NOTICE_HAND;
	public bool isDeleteLast = true;
	public string noticeKey;
	public int tutorialIdx = 0;
	public int noticeId = 0;
	public bool isShowMask = true;
	public Vector3 noticePos = new Vector3(0,0,0);
	public Vector3 handPos = new Vector3(0,0,0);
	public Vector3 handRotate = new Vector3(0,0,0);

	private Transform mTrans;
	void Awake(){
		mTrans = transform;
		Messenger.AddListener<string>(GameEvents.EVT_TUTORIAL_EVENTTRIGGER.ToString(),msgReceiveTrigger);
		Messenger.AddListener<string>(GameEvents.EVT_TUTORIAL_EVENTTRIGGERFINISHED.ToString(),msgReceiveTriggerFinished);
	}
	
	void OnDestroy(){
		Messenger.RemoveListener<string>(GameEvents.EVT_TUTORIAL_EVENTTRIGGER.ToString(),msgReceiveTrigger);
		Messenger.RemoveListener<string>(GameEvents.EVT_TUTORIAL_EVENTTRIGGERFINISHED.ToString(),msgReceiveTriggerFinished);
	}
	
	void msgReceiveTrigger(string triggerKey){
		if (triggerKey==receiveTriggerKey) {
			switch (showType) {
						case ShowType.HAND://显示手势
						break;
						
						case ShowType.NOTICE://显示公告
						break;
						
						case ShowType.NOTICE_HAND://显示公告与手势
						if(isShowMask){
							TurManger.instance.MaskBackground(gameObject);
						}
						// The notice and hand are both anchored to this object's transform, at the
						// offsets configured in the inspector.
						TurManger.instance.CreateTurNotice(mTrans,noticePos,null,false,isDeleteLast,tutorialIdx,noticeId,0,200);
						TurManger.instance.CreateTurNoticeHand(mTrans,handPos,handRotate);
						break;
			}
		}
	}
	
	void msgReceiveTriggerFinished(string triggerKey){
		if (triggerKey==receiveTriggerKey) {
			onFinished();
		}
	}
	
	public void onFinished(){
		// An empty finishedTriggerKey marks the last step: nothing is cleared and no further
		// trigger is sent.
		if (!string.IsNullOrEmpty(finishedTriggerKey)) {
			TurManger.instance.cleanAll(true,true);
			// Broadcasting on the trigger event itself starts whichever instance has this key as
			// its receiveTriggerKey.
			Messenger.Broadcast<string>(GameEvents.EVT_TUTORIAL_EVENTTRIGGER.ToString (), finishedTriggerKey, false);
		}
	}
}

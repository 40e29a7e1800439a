/*
 * A pooled pickup in the battle scene. triggerInit shows it, subscribes to remove and battle-over
 * messages, and may add a minimap marker. When a valid tank touches it, it plays a pickup sound,
 * hides, and sends the trigger request with the tank's id. A matching remove message hides it as
 * well, and battle-over hands it straight back to the pool through hideAnimationFinished.
 */
using UnityEngine;

using com.yd.server.app.crazytank.protocol;

public class SceneTrigger : ObjectCache {
	public Animator aniamtor;
	public Collider mCollider;
	
	private string triggerId_;
	private string _itemno;
	private bool isHide_ = false;
	
	private long curTriggerId;
	/// <summary>
	/// One static counter counts downward from -90000 for both getNewTriggerId and triggerInit, so
	/// their ids never repeat within the process. A curTriggerId of 0 means no minimap marker.
	/// </summary>
	private static long sLocalSceneTrigger = -90000L;
	// Use this for initialization
	void Start () {
	}
	
	void OnDestroy() {
		Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(), msgTriggerRemove);
		Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
	}
	
	public static long getNewTriggerId() {
		return sLocalSceneTrigger--;
	}
	
	#region 	"ObjectCache"
	public override void objInit(string key) {
		base.objInit(key);
		
		objEnable();
	}
	
	public override void objEnable() {
		base.objEnable();
		curTriggerId = 0;
		_itemno = string.Empty;
	}
	
	public override void objDisable(Transform poolroot) {
		// triggerInit adds these listeners on every reuse, so they are removed here while the
		// instance sits in the pool.
		Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(), msgTriggerRemove);
		Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
		
		base.objDisable(poolroot);
		curTriggerId = 0;
		_itemno = string.Empty;
	}
	#endregion
	
	public void triggerInit(bool attachToMinimap, string triggerId, string itemno) {
		gameObject.SetActive(true);
		triggerId_ = triggerId;
		_itemno = itemno;
		isHide_ = false;
		Messenger.AddListener<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(), msgTriggerRemove);
		Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
		
		aniamtor.applyRootMotion = false;
		mCollider.enabled = true;
		aniamtor.Play("Show");
		if (null != MiniMap.instance && attachToMinimap) {
			curTriggerId = sLocalSceneTrigger--;
			MiniMap.instance.msgSceneTriggerEnter(curTriggerId, mTrans.position);
		}
	}
	
	public void msgOnTriggerStay (Collider other) {
		if (!isHide_) {
			msgOnTriggerEnter(other);
		}
	}

	/// <summary>
	/// A tank qualifies if it is alive and is either the local player's tank or controlled by the
	/// local player. It is refused a temporary-equip item while its current weapon is already a
	/// temporary equip.
	/// </summary>
	private bool isValidTrigger(TankAvatar tank)
	{
		if(null == tank || tank.isDead)
			return false;
		
		bool legalUser =  tank.entityId == Player.instance.getPlayerEntityId();
		
		if(!legalUser)
		{
			RoomUser canControl = Player.instance.roomHandle.rmGetMember(tank.entityId);
			if(null != canControl)
			{
				legalUser = canControl.controlby == Player.instance.getPlayerEntityId();
			}
		}
		
		if(legalUser && !string.IsNullOrEmpty(_itemno))
		{
			if(HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(_itemno)) && null != tank.fireHandle )
			{
				if(!string.IsNullOrEmpty(tank.fireHandle.m_fireData.equipno))
				{
					if(HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(tank.fireHandle.m_fireData.equipno)))
					{
						legalUser = false;
					}
				}
			}
		}
		return legalUser;
	}
	
	public void msgOnTriggerEnter(Collider other) {
		// The collider sits on a direct child of the tank root, so the TankAvatar is looked up on
		// the parent.
		if (isHide_ || null == other.transform) {
			return;
		}
		
		Transform root = other.transform.parent;
		if (null == root) {
			return;
		}
		
		TankAvatar pTank = root.GetComponent<TankAvatar>();

		if (null == pTank) {
			return;
		}

		if (isValidTrigger(pTank) &&
			!string.IsNullOrEmpty(triggerId_)) {
			TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_battle", "room_trigger", delegate(UnityEngine.Object arg1) {
				AudioClip pClip = arg1 as AudioClip;
				
				Messenger.Broadcast <string, Vector3, AudioClip,  Transform, Callback<SceneAudioCache> >
				(GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(), gameObject.name + "_fire", mTrans.position, pClip, null, delegate(SceneAudioCache audioCache){ 
					audioCache.delayDestroyManual.ddmStart(pClip.length);
					audioCache.audioVol.reset(1.0f, false);
					audioCache.audioSrc.Play();	
				});
			});
			// Hiding disables the collider and sets isHide_, so later stay events cannot send a
			// second request for this trigger.
			impHide();
			Player.instance.roomHandle.sevRoomTriggerRequest(
				pTank.entityId,
				triggerId_
			);
		}
	}
	
	void msgTriggerRemove(string triggerId) {
		if (triggerId_ == triggerId) {
			impHide();
		}
	}
	
	/// <summary>
	/// The remove message and a local pickup can both call this. The guard makes the minimap leave
	/// and the hide broadcast happen once per triggerInit.
	/// </summary>
	void impHide() {
		if (isHide_)
			return;
		
		mCollider.enabled = false;
		isHide_ = true;
		
		if (null != MiniMap.instance && curTriggerId != 0) {
			MiniMap.instance.msgSceneTriggerLeave(curTriggerId);
		}

		aniamtor.Play("Hide");
		Messenger.Broadcast<string>(GameEvents.EVT_BATTLE_TRIGGER_HIDE.ToString(), triggerId_, true);
	}
	
	void msgBattleOver(long mvp) {
		hideAnimationFinished();
	}
	
	public void showAnimationFinished() {
	}
	
	public void hideAnimationFinished() {
		ObjectCachePool.instance.Store<SceneTrigger>(this);
	}

	public void onTest(int i)
	{
		Logger.Log ("i = " + i,"white");
	}
}

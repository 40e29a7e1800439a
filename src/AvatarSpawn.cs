/*
 * Scene marker that spawns offline tank avatars at its own position and rotation. A spawn starts
 * when one of its trigger messages is broadcast, or when FSM_TRIGGER_SPAWN is called. It also
 * starts when the room finishes initializing, if spawnWhenInRoom and offline sending are both set.
 * maxSpawnCount caps the spawns, and delayTime can delay them. Each spawn's fsmNodes go into the
 * static s_fsmNodes map under the id the spawn call returns. sGetFSMNode reads that map and
 * sCleanFSMNode empties it.
 */
using UnityEngine;
using System.Collections.Generic;
using CFSM;

public class AvatarSpawn : MonoBehaviour {
	public enum AvatarType{
		Tank,
	}
	public AvatarType avatarType = AvatarType.Tank;
	public float delayTime = 0.0f;
	public string pveNpcId;
	public bool spawnWhenInRoom;
	
	public FSMNode[] fsmNodes;
	
	public string[] messageTrigger;
	public string[] messageFSMTrigger;
	public string teamId = "0";
	
	private Transform mTrans;
	public int maxSpawnCount = 1;
	private int curSpawnCount = 0;
	
	private bool spawning = false;
	
	
	public static Dictionary<long,FSMNode[]> s_fsmNodes = new Dictionary<long, FSMNode[]>();
	/// <summary>
	/// Returns null for ids spawned without FSM nodes, or cleared since.
	/// </summary>
	public static FSMNode[] sGetFSMNode(long entityId)
	{
		FSMNode[] res;
		if ( s_fsmNodes.TryGetValue(entityId , out res) )
		{
			return res;
		}
		return null;
	}
	
	public static void sCleanFSMNode()
	{
		s_fsmNodes.Clear();
	}
	
	void Awake () {
		mTrans = this.transform;
		// Listeners are added here and removed in OnDestroy from the same arrays, so both arrays
		// must hold the same names at destroy time as they did in Awake.
		msgInit();

		Messenger.AddListener( GameEvents.EVT_ROOM_INIT_FINISHED.ToString(), msgRoomInitFinished );
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void OnDestroy()
	{
		msgFini();
		Messenger.RemoveListener( GameEvents.EVT_ROOM_INIT_FINISHED.ToString(), msgRoomInitFinished );
		CancelInvoke("onSpawnNow");
	}
	
	private void msgInit()
	{
		for( int i=0; i<messageTrigger.Length; ++i ){
			Messenger.AddListener( messageTrigger[ i ], onSpawn);
		}
		for( int i=0; i<messageFSMTrigger.Length; ++i ){
			Messenger.AddListener<string>( messageFSMTrigger[ i ], onSetFSMTrigger);
		}
	}
	
	private void msgFini()
	{
		for( int i=0; i<messageTrigger.Length; ++i ){
			Messenger.RemoveListener( messageTrigger[ i ], onSpawn);
		}
		for( int i=0; i<messageFSMTrigger.Length; ++i ){
			Messenger.RemoveListener<string>( messageFSMTrigger[ i ], onSetFSMTrigger);
		}
	}
	
	private void onSetFSMTrigger( string fsmStateId )
	{
	}
	
	private void msgRoomInitFinished()
	{
		if ( spawnWhenInRoom && GameNet.instance.userOfflineSend ) {
			onSpawn();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void onSpawn()
	{
		if( curSpawnCount >= maxSpawnCount ){
			return;
		}

		if ( delayTime == 0.0f ) {
			onSpawnNow();
        }
		else{
			Invoke("onSpawnNow", delayTime);
        }
	}
	
	void onSpawnNow()
	{
		// Checked again because several delayed invokes can queue up before the first one spawns
		// and raises the count.
		if( curSpawnCount >= maxSpawnCount ){
			return;
		}

		switch( avatarType ) {
		case AvatarType.Tank:
			onSpawnTank();
			break;
		}
	}
	
	private long spawnAvatarId;
	
	
	void onSpawnTank(){
		++curSpawnCount;
		// teamId must parse as a long. The callback turns off the new entity's AI once it exists.
		spawnAvatarId = GameRoom.instance.roombase.offlineOtherTankEnterWorld( pveNpcId, long.Parse( teamId ), mTrans.position, mTrans.eulerAngles, (long uid)=>{
            TankAvatar tavatar = (TankAvatar)EntityManager.instance.getEntity( uid );
            tavatar.activeAI(false);
        });
		if ( fsmNodes != null && fsmNodes.Length > 0 ) {
			s_fsmNodes[ spawnAvatarId ] = fsmNodes;
		}
	}
	
	public void FSM_TRIGGER_SPAWN(){
		onSpawn();
	}
}

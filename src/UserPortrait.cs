/*
 * Floating marker for one battle unit, picked by userId. It shows name, legion, health bar, buffs
 * and flag, green for teammates and red otherwise. Each frame it sits over the unit on the UI
 * canvas, or at the bottom edge when the unit is behind the playerTrans reference. Messenger
 * events drive hit animations, health, respawn, restart, hiding and kills. Kills also add or
 * remove revenge markers, one on the minimap and one following the unit on screen, returned to the
 * pool on clear or destroy. uptInit binds the unit before tracking does anything.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using com.yd.server.app.crazytank.protocol;

public class UserPortrait : MonoBehaviour {
    /// <summary>
    /// Serves both as the resource name for loading the prefab and as the pool key for its
    /// instances.
    /// </summary>
    private const string BattleRevengeImgKey = "BattleRevengeImgObj";

    public CanvasGroup canvasGroup;
	public Transform playerTrans;
	public Vector3 offset = new Vector3(0.0f, 1f,0);
	
	public float maxScale = 0.5f;
	public float maxScaleDistance = 15.0f;
	public float minScaleDistance = 6.0f;
	public float moveSpeed = 3.0f;
	public long userId;
    public UISliderRun hpSlider;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject downArrow;
    public Image[] ArrowIcons;
    public Text nameObj;
    public Image HpFront;
    public Image LSide;
    public Image RSide;
	public BuffGroup buffGroup; 
	public Image countryImg;
	public Image revengeImg;
	public Image sliderbg;
	public Image sliderhp;

	public Text LegionnameObj;

	public GameObject pickDDRoot;
	public Image pickDDImage;
	public Image pickCoinImage;
	public GameObject container;

	/// <summary>
	/// Clamp bounds packed as (left x, right x, top y, bottom y) in local canvas units. ResetPos
	/// rebuilds them from half the screen minus half this element's size.
	/// </summary>
	protected Vector4 uiLimitPos = Vector4.zero;
	protected Vector2 halfScreen = Vector2.zero;
	protected float horizontalDistance;
	
	protected Transform mTrans_;
	protected Vector3 targetScreenPos;
	protected Vector3 targetWPos;

    private Vector2 screenSize = Vector2.zero;

    private GameObject RevengePrefabObj;
    private ObjectCache miniCacheObj;
    private ObjectCache screenCacheObj;

	/// <summary>
	/// Scale that maps the unit's sideways offset to screen x while it is behind. Zero means unset;
	/// every in-front frame resets it, so the next behind frame recomputes it.
	/// </summary>
	private float maxDistance = 0;              // 最大偏移距离
	private float limitShowDistance;
	private Color red_color = new Color(0.82f, 0.184f, 0.16f);
	private Color green_color = new Color(0f,1f,0f);
    private string curRevengeMinMapGUID = string.Empty;

    void Awake () {
		mTrans_ = transform;
        // Screen size is read once. halfScreen then gives the distance from the canvas centre to
        // each edge.
        if (screenSize == Vector2.zero)
        {
            screenSize = UIRoot.instance.ScreenSize();
        }

        halfScreen.x = screenSize.x / 2f;
        halfScreen.y = screenSize.y / 2f;

		Messenger.AddListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamage);
		Messenger.AddListener<long>(GameEvents.EVT_BATTLE_BORN.ToString(), TankBorn);
		Messenger.AddListener(GameEvents.EVT_BATTLE_RESTART.ToString(), Restart);
		Messenger.AddListener<long, int, float> (GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString (), tankBloodUpdate);
		Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),msgKill);
        Messenger.AddListener<long,bool>(GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE.ToString(),msgAvatarHideNotice);
        hpSlider.CanGoBack = true;
		hpSlider.setPoint (1);
		// The configured view distance replaces the inspector value of minScaleDistance.
		minScaleDistance = DataAccessor.instance.configGetData ().dtcGetViewBlood ();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable () {
        ResetPos(false);
	}

	void OnDestroy(){
		Messenger.RemoveListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamage);
		Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_BORN.ToString (),TankBorn);
		Messenger.RemoveListener(GameEvents.EVT_BATTLE_RESTART.ToString (),Restart);
		Messenger.RemoveListener<long, int, float> (GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString (), tankBloodUpdate);
		Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),msgKill);
        Messenger.RemoveListener<long,bool>(GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE.ToString(),msgAvatarHideNotice);
        onCleanScreenCacheObj();
    }
    
    void msgAvatarHideNotice(long id,bool isHide)
    {
        if (id == userId)
            canvasGroup.alpha = isHide ? 0 : 1;
    }

	void msgDamage(long uId, long sourceId, int damage, int targetcurhp, bool critical){
		// Ignores events until an id is bound (0) and events for other units. The hit animation
		// plays only if the unit survives the hit.
		if (userId == 0 || userId != uId)
			return;
		if (targetcurhp > 0)
			GetComponent<Animator>().Play("BeHit");
	}
	
	void tankBloodUpdate(long tankid,int blood, float maxHealth){
		if (tankid != userId) 
			return;
		// Health fraction for the slider. For example, 30 of 120 gives 0.25.
		hpSlider.RValue = (int)blood *1f/ maxHealth;
		// Units with negative ids are hidden and have their buffs cleared as soon as health
		// reaches zero, without waiting for a kill message.
		if(userId < 0 && blood == 0){
			hpSlider.setPoint(0);
			gameObject.SetActive(false);
			buffGroup.bufClean();
		}
	}
	
	void TankBorn(long tankid){
		if (userId == 0 || userId != tankid)
			return;
		hpSlider.setPoint (1);
		transform.gameObject.SetActive (true);
		RoomUser roomUser = null;
		// Legion name and team colour are refreshed from the room roster. If the user is not
		// listed, the previous values stay.
		if (Player.instance.roomHandle.users.TryGetValue (userId, out roomUser)) {
			if(!string.IsNullOrEmpty(roomUser.legionname)){
				LegionnameObj.text = string.Format ("[ {0} ]",roomUser.legionname); 
			}else{
				LegionnameObj.text = null;
			}
			// Team id 0 counts as no team, so such users always get red even when the player's
			// team id is also 0.
			if (roomUser.teamid == Player.instance.roomHandle.RumGetPlayerTeamId () && roomUser.teamid != 0) {
				HpFront.color = green_color;
				nameObj.color = green_color;
				for(int i=0;i<ArrowIcons.Length; ++i)
				{
					ArrowIcons[i].color = green_color;
				}
			} else {
				HpFront.color = red_color;
				nameObj.color = red_color;
				for(int i=0;i<ArrowIcons.Length; ++i)
				{
					ArrowIcons[i].color = red_color;
				}
			}
		}
	}
	
	void Restart(){
		hpSlider.setPoint(1);
		gameObject.SetActive(true);
		RoomUser roomUser = null;
		if (Player.instance.roomHandle.users.TryGetValue (userId, out roomUser)) {
			if (roomUser.teamid == Player.instance.roomHandle.RumGetPlayerTeamId () && roomUser.teamid != 0) {
				HpFront.color = green_color;
				nameObj.color = green_color;
				for(int i=0;i<ArrowIcons.Length; ++i)
				{
					ArrowIcons[i].color = green_color;
				}
			} else {
				HpFront.color = red_color;
				nameObj.color = red_color;
				for(int i=0;i<ArrowIcons.Length; ++i)
				{
					ArrowIcons[i].color = red_color;
				}
			}
		}
	}
	
	/// <summary>
	/// Binds this marker to a unit. It stores the id used to filter every event, passes it to the
	/// buff group, and sets name, legion and team colour. It then loads the flag asynchronously and
	/// places the marker at once without easing.
	/// </summary>
	public void uptInit(long uId, Transform player, string name,string country, long teamId, int lv = 0){
        userId = uId;
		buffGroup.receiveTrankId = userId;
        playerTrans = player;
        nameObj.text = name;
		RoomUser roomUser = null;
		// Legion text changes only when the roster entry exists and marks its legion name as
		// specified; otherwise the old text stays.
		if (Player.instance.roomHandle.users.TryGetValue (userId, out roomUser) && roomUser.legionnameSpecified) {
			if(!string.IsNullOrEmpty(roomUser.legionname)){
				LegionnameObj.text = string.Format ("[ {0} ]",roomUser.legionname);
			}else{
				LegionnameObj.text = null;
			}
		}
        if (teamId == Player.instance.roomHandle.RumGetPlayerTeamId() && teamId != 0) {
            HpFront.color = this.green_color;
			nameObj.color = this.green_color;
			for(int i=0;i<ArrowIcons.Length; ++i)
			{
				ArrowIcons[i].color = green_color;
			}
		}
        else {
            HpFront.color = this.red_color;
			nameObj.color = this.red_color;
			for(int i=0;i<ArrowIcons.Length; ++i)
			{
				ArrowIcons[i].color = red_color;
			}
		}

		// The flag stays hidden until its sprite arrives. The callback checks the image still
		// exists, since the marker may be destroyed before loading finishes.
		countryImg.enabled = false;
		TankUtils.tkuLoadFlag(country,(Sprite arg1)=>{
			if(countryImg !=null){
				countryImg.sprite = arg1;
				countryImg.enabled = true;
			}
		});

        ResetPos(false);
	}
    
	void Update () {
        // Per-frame placement eases the vertical position. OnEnable and uptInit snap it instead.
        ResetPos(true);
    }

    //忽略y坐标
    private Vector3 ignoreY(Vector3 position)
    {
        return new Vector3(position.x, 0, position.z);
    }

    public void ResetPos(bool isLerp)
    {
        var avatar = Player.instance.avatar as TankAvatar;
        var e = EntityManager.instance.getEntity(userId);
        Vector3 size = ((RectTransform) mTrans_).sizeDelta/2; //sizeDelta带有缩放信息
		uiLimitPos = new Vector4(-halfScreen.x + size.x, halfScreen.x - size.x, halfScreen.y - size.y, -halfScreen.y + size.y);
        
        // Dead or unknown units leave the marker where it is. With no reference transform yet, the
        // local avatar's turret is adopted and placement waits until the next call.
        if (e == null || e.isDead) return;
        if(playerTrans == null) 
		{
			if(avatar!=null)
				playerTrans = avatar.getTurretTransform();
			return;
		}
        var avatarPos = e.getHpPoint();
        var toAvatarDir = ignoreY(avatarPos) - ignoreY(playerTrans.position);  // 角色到avatar的方向
        var toAvatarDistance = toAvatarDir.magnitude; // 角色到avatar的距离
        // The scope view doubles the distance limit.
        limitShowDistance = CameraSmoothFollow.instance.curScope ? minScaleDistance*2f : minScaleDistance;

        // Only the content container follows AreaViewHelper's in-view set. The marker itself keeps
        // being positioned while hidden.
        if (AreaViewHelper.userInViews.Contains(userId))
        {
            if (!container.activeInHierarchy)
                container.SetActive(true);
        }
        else
        {
            if (container.activeInHierarchy)
                container.SetActive(false);
        }

        // A positive dot means the unit is in front of the reference's facing. The cross product's
        // y tells which side it lies on: positive is to the right.
        var dotProduct = Vector3.Dot(playerTrans.forward, avatarPos - playerTrans.position);
        var crossDir = Vector3.Cross(playerTrans.forward, avatarPos - playerTrans.position).y;

        if (dotProduct > 0)
        {
            // 如果点在前方，使用原理投影
            targetScreenPos = Camera.main.WorldToScreenPoint(avatarPos);
            // The main-camera screen point is moved to the canvas depth and passed through the UI
            // camera to get a world point on the canvas.
            targetScreenPos.z = mTrans_.position.z;
            targetWPos = UIRoot.instance.UICamera.ScreenToWorldPoint(targetScreenPos);
            targetScreenPos = UIRoot.instance.UICamera.WorldToScreenPoint(targetWPos);

            Vector3 lastpos;
            lastpos = mTrans_.localPosition;
            mTrans_.position = targetWPos;
            // Reset so the next switch to behind recomputes the scale from where the marker sits
            // at that moment.
            maxDistance = 0;

            // Only y is clamped. x may pass the bounds, and then the matching edge arrow shows
            // instead.
            if (mTrans_.localPosition.x <= uiLimitPos.x)
            {
                leftArrow.SetActive(true);
                rightArrow.SetActive(false);
            }
            else if (mTrans_.localPosition.x >= uiLimitPos.y)
            {
                leftArrow.SetActive(false);
                rightArrow.SetActive(true);
            }
            else
            {
                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
            }


            var yPos = Mathf.Min(uiLimitPos.z, Mathf.Max(uiLimitPos.w, mTrans_.localPosition.y));
            // Lerp with moveSpeed·deltaTime eases y toward the clamped target. For example, 3 ×
            // 0.016 covers about 5% of the gap per frame.
            mTrans_.localPosition = new Vector3(mTrans_.localPosition.x, isLerp ? Mathf.Lerp(lastpos.y, yPos, moveSpeed * Time.deltaTime) : yPos, mTrans_.localPosition.z);

            downArrow.SetActive(false);
        }
        else
        {
            // 如果点在后面，做平滑移动

            leftArrow.SetActive(false);
            rightArrow.SetActive(false);
            downArrow.SetActive(true);

            // Turns the flat direction into a frame where the reference faces +Z, so dir.x is the
            // unit's sideways offset.
            var rotation = Quaternion.FromToRotation(ignoreY(playerTrans.forward), Vector3.forward);
            var dir = rotation * toAvatarDir;
            var xAxis = Mathf.Abs(dir.x);

            // Chosen so x does not jump on switching to behind. For example, x at 0.5·halfScreen
            // with offset 4 gives maxDistance 8, and offset 4 then maps back to 0.5·halfScreen.
            // The floor of 1 stops tiny offsets from reaching the edge.
            if (maxDistance == 0)
            {
                if (mTrans_.localPosition.x != 0)
                    maxDistance = Mathf.Max(1, xAxis / (Mathf.Abs(mTrans_.localPosition.x) / halfScreen.x));
                else
                    maxDistance = 1;

            }
            // x grows with the sideways offset and pins to the screen edge once the offset reaches
            // maxDistance. y eases or snaps to the bottom edge.
            if (crossDir > 0)
            {
                mTrans_.localPosition = new Vector3(halfScreen.x * Mathf.Min(maxDistance, xAxis) / maxDistance, isLerp ? Mathf.Lerp(mTrans_.localPosition.y, -halfScreen.y, moveSpeed * Time.deltaTime) : -halfScreen.y, 0);
            }
            else
            {
                mTrans_.localPosition = new Vector3(-halfScreen.x * Mathf.Min(maxDistance, xAxis) / maxDistance, isLerp ? Mathf.Lerp(mTrans_.localPosition.y, -halfScreen.y, moveSpeed * Time.deltaTime) : -halfScreen.y, 0);
            }
        }
    }

    void msgKill(RMKillMsg rmkillMsg)
    {
        // The revenge marker shows when this marker's unit kills the local player. It clears when
        // someone else kills the local player, or when the local player takes revenge on this
        // unit.
        if (rmkillMsg.killerId == Player.instance.user.id)
        {
			if(rmkillMsg.revenge&&rmkillMsg.killedId == userId){
				set_Revenge(false);
            }
        } 
		else if(rmkillMsg.killedId == Player.instance.user.id){
			if(rmkillMsg.killerId == userId){
				set_Revenge(true);
			}else{
				set_Revenge(false);
			}
		}
        // After any kill, the marker hides and clears buffs if the killed tank or AI tank maps to
        // this room member.
        var killedEntity = EntityManager.instance.getEntity(rmkillMsg.killedId);
        if (killedEntity == null)
            return;
        var type = killedEntity.chrGetType();
        if (type == "tank"||type=="aitank")
        {
            var room = Player.instance.roomHandle;
            var m = room.rmGetMember(killedEntity.entityId);
            if (m.id == userId)
            {
                hpSlider.setPoint(0);
                gameObject.SetActive(false);
				buffGroup.bufClean();
            }
        }
    }

    private void set_Revenge(bool revenge)
    {
		if(revengeImg != null){
			revengeImg.enabled = revenge;
		}
		if (revenge) {
            // Creation is skipped while either marker exists, so repeated revenge events don't
            // stack. The prefab is loaded once and then reused.
            if (miniCacheObj != null || screenCacheObj != null)
                return;
            if (RevengePrefabObj == null)
                RevengePrefabObj = TankUtils.tkuGetLocalObjectHolderRes<GameObject>("Prefab/UI/CacheObj/", BattleRevengeImgKey);
            if (RevengePrefabObj != null)
            {
                var entity = EntityManager.instance.getEntity(userId);
                miniCacheObj = ObjectCachePool.instance.ocpNew<ObjectCache>(BattleRevengeImgKey, RevengePrefabObj, null, Vector3.zero);
                // The minimap copy has its follow target cleared and its follow script disabled,
                // since the minimap places it. The returned GUID is kept so the point can be
                // removed later.
                UIScreenFollow3D uiFollowScript = miniCacheObj.GetComponent<UIScreenFollow3D>();
                if (uiFollowScript != null)
                {
                    uiFollowScript.uifSetTarget();
                    uiFollowScript.enabled = false;
                }
                curRevengeMinMapGUID = MiniMap.instance.CreatePointToMinimap(miniCacheObj.transform,Vector3.zero,userId.ToString(), entity as Avatar);

                // The screen copy is added to the background window layer and follows the unit's
                // transform.
                screenCacheObj = ObjectCachePool.instance.ocpNew<ObjectCache>(BattleRevengeImgKey, RevengePrefabObj, null, Vector3.zero);
                uiFollowScript = screenCacheObj.GetComponent<UIScreenFollow3D>();
                if (uiFollowScript != null)
                {
                    UIManager.UIAddUI(uiFollowScript.gameObject,WindowType.WT_BG);
                    uiFollowScript.uifSetTarget(entity.getTransform);
                    uiFollowScript.enabled = true;
                }

                
            }
        }
		else{
            onCleanScreenCacheObj();
        }
    }

    private void onCleanScreenCacheObj()
    {
        // The minimap point is removed before the null checks below, so this runs on every clear,
        // including from OnDestroy.
        MiniMap.instance.RemovePointFromMinimap(curRevengeMinMapGUID);
        if (miniCacheObj != null)
        {
            ObjectCachePool.instance.Store(miniCacheObj);
            miniCacheObj = null;
        }
        if (screenCacheObj != null)
        {
            UIScreenFollow3D uiFollowScript = screenCacheObj.GetComponent<UIScreenFollow3D>();
            if (uiFollowScript != null)
            {
                // The follow script is disabled and its target cleared before pooling, so a reused
                // instance starts without an old target.
                uiFollowScript.enabled = false;
                uiFollowScript.uifSetTarget();
            }
            ObjectCachePool.instance.Store(screenCacheObj);
            screenCacheObj = null;
        }
    }

}

/*
 * Shows the player's tank in the garage and lets equipment be previewed on it. Chassis (paperdoll
 * part 2) and turret (part 1) model changes go through `padSetModel` and then
 * `chrUpdatePaperdoll`, which assembles the turret onto the chassis. Paint (part 3) only swaps a
 * texture on the chassis renderer. `bUpdatePapderdoll_` marks a rebuild in flight, and
 * `tryEquipno`/`lastTryEquipno` record which preview started it so a finished rebuild can notice
 * it was overtaken. `onEnter` and `gatResetEquip` bring the display back to the currently equipped
 * set, and message events set off previews, resets and refreshes.
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class GarageAvatar : Avatar 
{
	private uint pdTimerId_ = 0;
	/// <summary>
	/// True while a model rebuild or, during a reset, a paint load is pending; other model previews
	/// and `onEnter` rebuilds are skipped while it is set.
	/// </summary>
	public bool bUpdatePapderdoll_ = false;
	/// <summary>
	/// Equip number being previewed. A reset sets it to null when models change and to empty when
	/// nothing changes; the rebuild callback checks for null specifically.
	/// </summary>
	public string tryEquipno = null;
	/// <summary>
	/// The preview that started the pending rebuild. It is cleared when the rebuild finishes, and a
	/// mismatch with `tryEquipno` at that point means the rebuild was overtaken.
	/// </summary>
	public string lastTryEquipno = null;
	/// <summary>
	/// Asset name of the paint in use or requested; comparing against it avoids reloading the same
	/// texture.
	/// </summary>
	public string coatingAsset = string.Empty;
	private bool isFirstEnter_ = true;
	public string tryChassisEquipno = string.Empty;
	public string tryTurretEquipno = string.Empty;
	public string tryPaintEquipno = string.Empty;
	private string PaintEquipNo; 
	
	public GarageAvatar()
	{
	}

	private void Awake()
	{
		chmOnAwake();

		Messenger.AddListener(GameEvents.EVT_EQP_EXPIRE.ToString(), msgEquipExpire);
		Messenger.AddListener<string>(GameEvents.EVT_EQP_TRY.ToString(), gatTryEquip);
		Messenger.AddListener(GameEvents.EVT_EQP_TRY_OVER.ToString(), gatResetEquip);
		
		// Uses the player's user id as this entity's id, so the visibility and lock lookups
		// inherited from `Avatar` refer to the player.
		entityId_ = Player.instance.user.id;
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(GameEvents.EVT_EQP_EXPIRE.ToString(), msgEquipExpire);
		Messenger.RemoveListener<string>(GameEvents.EVT_EQP_TRY.ToString(), gatTryEquip);
		Messenger.RemoveListener(GameEvents.EVT_EQP_TRY_OVER.ToString(), gatResetEquip);

		chmOnDestroy();
	}

	/// <summary>
	/// Rebuilds the chassis and turret models asynchronously and then assembles them.
	/// bUpdatePapderdoll_ works as the busy flag and is cleared on a finished or superseded
	/// rebuild. The early return for a missing chassis or turret also clears it.
	/// </summary>
	public override void chrUpdatePaperdoll()
	{
		Messenger.Broadcast(GameEvents.EVT_PLAYER_PD_UPDATE_START.ToString(), false);
        
		chmGetPaperdollHandle().padRefresh(()=>{
			// Unity's overloaded null check: the refresh can finish after this avatar has been
			// destroyed.
			if(this == null)
			{
				return;
			}
			// Example: "A" starts a rebuild, then a reset sets `tryEquipno` to null while
			// `lastTryEquipno` stays "A". On completion "A" is put back and `gatResetEquip` runs
			// again, so the trial paths are compared with the equipped set and reloaded.
			if(!string.IsNullOrEmpty(lastTryEquipno) && lastTryEquipno != tryEquipno){
				bUpdatePapderdoll_ = false;
				if(tryEquipno == null){
					tryEquipno = lastTryEquipno;
					lastTryEquipno = null;
					gatResetEquip();
				}
				return;
			}
			
			HelperUtils.setBoxCollider(Player.instance.avatar.gameObject, false);
			GameObject chassis_ = chmGetPaperdollHandle().spdGetModel(2);
			GameObject turret_ = chmGetPaperdollHandle().spdGetModel(1);
			if(chassis_ == null || turret_ == null)
			{
				bUpdatePapderdoll_ = false;
				lastTryEquipno = null;
				gatFinishUpdate();
				return;
			}
			
			ChassisController chassis = chassis_.GetComponent<ChassisController>();
            // A kinematic body without gravity keeps the display chassis at the pose set below
            // instead of being moved by physics.
            Rigidbody rigidbody = chassis_.GetComponent<Rigidbody>();
            rigidbody.useGravity = false;
            rigidbody.isKinematic = true;
			TurretController turret = turret_.GetComponent<TurretController>();
			
			Transform chassisTransform = chassis_.transform;
			Transform turretTransform = turret_.transform;
			Transform turretBasePoint = chassis.GetTurretBasePoint();
			
			// The chassis's local pose is zeroed here and kept by `SetParent(mTrans, false)`
			// further down, so the tank sits at this avatar's origin.
			chassisTransform.localPosition = Vector3.zero;
			chassisTransform.localEulerAngles = Vector3.zero;
			chassisTransform.localScale = Vector3.one;
			
			// Parented with false so the turret keeps its own local pose relative to the chassis
			// base point; the chassis gives a uniform scale for the turret's tank type.
			turretTransform.SetParent(turretBasePoint, false);
			var tfScale = chassis.getTurretScale(turret.tankType);
			turretTransform.localScale = new Vector3(tfScale, tfScale, tfScale);
			
			chassis.tankRender.OnRenderInit(chassis_, 14);
            turret.turretSetOperateType(1);
            // The paint loads asynchronously; the callback skips a destroyed chassis or a missing
            // texture.
            TankUtils.tkuGetObjectHolderRes<Texture>("paints", coatingAsset, delegate(Texture arg1)
            {
                if (chassis == null || arg1 == null)
                {
                    return;
                }
                chassis.tankRender.setPaint(arg1);
            }, false);
			
			FireControlEx fireCtrl_ = turret_.GetComponentInChildren<FireControlEx>();
			if(fireCtrl_ != null)
			{
				// The display turret's ammo count is filled and a round is loaded at once.
				fireCtrl_.m_fireData.leftBulletCount = 999;
				fireCtrl_.loadBulletNow();
			}
            
			chassisTransform.SetParent(mTrans, false);
			
			// The finish event goes out before the busy flag clears, so listeners may still see a
			// rebuild as in progress.
			gatFinishUpdate();
			bUpdatePapderdoll_ = false;
			lastTryEquipno = null;
			Logger.Log("update paperdoll finished.");
		}, false);
	}

	/// <summary>
	/// Repeating the current preview does nothing.
	/// </summary>
	public void gatTryEquip(string equipno)
	{
		Logger.Log(string.Format("gatTryEquip tryEquipno = {0} equipno = {1}", tryEquipno, equipno));

		if(tryEquipno == equipno)
		{
			return;
		}

		string itemType = HelperUtils.hlpGetItemType(equipno);
		int pdPartId = ClientConfig.ITM_TYPE_TO_PD_PART_ID[itemType];
        // Paint ignores the busy flag and never rebuilds: it sets the preview fields and applies
        // the texture to whatever chassis exists when the load completes.
        if (pdPartId == 3)
        {
            tryPaintEquipno = equipno;
			tryEquipno = equipno;
            lastTryEquipno = equipno;
            coatingAsset = DataAccessor.instance.eqpGetData().eqpGetEquip(tryEquipno).assets;
			TankUtils.tkuGetObjectHolderRes<Texture>("paints", coatingAsset, delegate(Texture arg1)
			{
				GameObject chassis_ = chmGetPaperdollHandle().spdGetModel(2);
				if(chassis_ == null)
				{
					// possible the garage avatar had been destroyed.
					return;
				}
				ChassisController chassisController = chassis_.GetComponent<ChassisController>();
                chassisController.tankRender.setPaint(arg1);
			}, false);
		}
		else 
		{
            // A model preview asked for during a rebuild is dropped, not queued.
            if (bUpdatePapderdoll_)
            {
                return;
            }

			string modelPath = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).assets;
			// State is updated and a rebuild started only when `padSetModel` returns true;
			// otherwise no preview field changes.
			if(chmGetPaperdollHandle().padSetModel(pdPartId,modelPath))
			{
				bUpdatePapderdoll_ = true;
				if(pdPartId == 1)
					tryTurretEquipno = equipno;
				else if(pdPartId == 2)
					tryChassisEquipno = equipno;
				tryEquipno = equipno;
				lastTryEquipno = equipno;
				
				chrUpdatePaperdoll();
			}
		}
	}

    /// <summary>
    /// Applies chassis, turret and paint together with at most one rebuild. Each changed part
    /// overwrites `tryEquipno`, so the last changed part wins; for example, a chassis and paint
    /// change leaves `Equip2No`. A null `Equip2No` skips paint. It uses the paperdoll of
    /// `Player.instance.avatar` and does not check or set the busy flag.
    /// </summary>
    public void TryAllEquip(string Equip0No, string Equip1No, string Equip2No)
    {
        Logger.Log(string.Format("Equip0No = {0}, Equip1No = {1}, Equip2No = {2}", Equip0No, Equip1No, Equip2No), "red");
        PaintEquipNo = Equip2No;
        bool b = false;
        string equip_model = DataAccessor.instance.eqpGetData().eqpGetEquip(Equip0No).assets;
        if (Player.instance.avatar.chmGetPaperdollHandle().spdGetModelPath(2) != equip_model)
        {
            Player.instance.avatar.chmGetPaperdollHandle().padSetModel(2, equip_model);
            tryEquipno = Equip0No;
            lastTryEquipno = Equip0No;
            tryChassisEquipno = Equip0No;
            b = true;
        }
        equip_model = DataAccessor.instance.eqpGetData().eqpGetEquip(Equip1No).assets;
        if (Player.instance.avatar.chmGetPaperdollHandle().spdGetModelPath(1) != equip_model)
        {
            Player.instance.avatar.chmGetPaperdollHandle().padSetModel(1, equip_model);
            tryEquipno = Equip1No;
            lastTryEquipno = Equip1No;
            tryTurretEquipno = Equip1No;
            b = true;
        }
        if (Equip2No != null)
        {
            string vCoatnigModel = DataAccessor.instance.eqpGetData().eqpGetEquip(Equip2No).assets;
            if (vCoatnigModel != coatingAsset)
            {
                coatingAsset = vCoatnigModel;
                tryPaintEquipno = Equip2No;
                tryEquipno = Equip2No;
                lastTryEquipno = Equip2No;
                b = true;    
            }            
        }
        if (b)
            chrUpdatePaperdoll();
    }

	public bool gatTryIsBusy()
	{
		return bUpdatePapderdoll_;
	}

	public void gatResetEquip()
	{
        Debug.Log("gatResetEquip------ tryEquipno = " + tryEquipno);
		
		// Needs exactly three non-null equips in chassis, turret, paint order; otherwise it
		// returns before clearing any preview field.
		Equip[] equips = Player.instance.eqcHandle.eqcGetCurTankEquips(true);

        bool b = equips.Length == 3 && equips[0] != null && equips[1] != null && equips[2] != null;

        if (!b)
        {
            return;
        }
		
        tryTurretEquipno = string.Empty;
        tryChassisEquipno = string.Empty;
        tryPaintEquipno = string.Empty;

        bool bNeedUpdate = false;
		string equip_model = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[0].equipno).assets;
		if(paperdollHandle.spdGetModelPath(2) != equip_model)
		{
			paperdollHandle.padSetModel(2, equip_model);
            bNeedUpdate = true;
		}
		
		equip_model = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[1].equipno).assets;
		if(paperdollHandle.spdGetModelPath(1) != equip_model)
		{
			paperdollHandle.padSetModel(1, equip_model);
            bNeedUpdate = true;
		}

        // On a model change the equipped paint is only recorded, because the rebuild applies
        // `coatingAsset` itself.
        if (bNeedUpdate)
        {
            bUpdatePapderdoll_ = true; 
            tryEquipno = null;
            lastTryEquipno = null;

            string vCoatnigModel = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[2].equipno).assets;
            coatingAsset = vCoatnigModel;
            chrUpdatePaperdoll();	    
        } else
        {
            string vCoatnigModel = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[2].equipno).assets;
            if (coatingAsset != vCoatnigModel)
            {
                coatingAsset = vCoatnigModel;
                GameObject chassis_ = chmGetPaperdollHandle().spdGetModel(2);
                GameObject turret_ = chmGetPaperdollHandle().spdGetModel(1);
                // `coatingAsset` is already updated here, so a later reset with the same paint
                // treats it as applied even though no texture was loaded.
                if (chassis_ == null || turret_ == null)
                {
                    return;
                }
                ChassisController chassisControl = chassis_.GetComponent<ChassisController>();
                tryEquipno = null;
                // Busy only until the texture callback, which clears the flag whether or not the
                // chassis still exists.
                bUpdatePapderdoll_ = true;

                TankUtils.tkuGetObjectHolderRes<Texture>("paints", coatingAsset, delegate(Texture arg1)
                {
                    if (chassisControl != null)
                    {
                        chassisControl.tankRender.setPaint(arg1);
                    }
                    bUpdatePapderdoll_ = false;
                    lastTryEquipno = null;
                }, false);
            } else
            {
                tryEquipno = string.Empty;
                lastTryEquipno = null;
            }            
        }
	}

	/// <summary>
	/// An expired item may be on display, so the equipped set is shown again through `onEnter`.
	/// </summary>
	private void msgEquipExpire()
	{
		onEnter();
	}
	
	private void msgEquipUpdate()
	{
		if(!string.IsNullOrEmpty(tryEquipno))
		{
			Equip equip = Player.instance.eqcHandle.eqcGetEquip(tryEquipno);
			// A preview that is now equipped (`used == 1`) is just forgotten without a rebuild;
			// any other case returns to the equipped set.
			if(equip != null && equip.used == 1)
			{
				tryEquipno = null;
				lastTryEquipno = null;
			}
			else {
				gatResetEquip();
			}
		}
		else {
			gatResetEquip();
		}
	}

	public void onEnter()
	{
		// Asks for equips with true only when `SettingUtil.curShowSWeaponShopno` is null or empty.
		Equip[] equips = Player.instance.eqcHandle.eqcGetCurTankEquips(string.IsNullOrEmpty(SettingUtil.curShowSWeaponShopno));
		if(equips.Length == 3 && equips[0] != null && equips[1] != null  && equips[2] != null)
		{
			string vCoatnigModel = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[2].equipno).assets;
			string equip_model = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[0].equipno).assets;
			bool bNeedUpdate = false;
            bool bCoatnigChanged = coatingAsset != vCoatnigModel;
            // Recorded before any rebuild so that `chrUpdatePaperdoll` paints the new coating.
            coatingAsset = vCoatnigModel;
			if(paperdollHandle.spdGetModelPath(2) != equip_model)
			{
				bNeedUpdate = true;
				paperdollHandle.padSetModel(2, equip_model);
			}
			
			equip_model = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[1].equipno).assets;
			if(paperdollHandle.spdGetModelPath(1) != equip_model)
			{
				bNeedUpdate = true;
				paperdollHandle.padSetModel(1, equip_model);
			}

			
			if(bNeedUpdate)
			{
				// If a rebuild is already running, the new paths are still set but no second
				// rebuild starts.
				if(bUpdatePapderdoll_)
				{
					return;
				}
				
				bUpdatePapderdoll_ = true;
				chrUpdatePaperdoll();
			}
            else if (bCoatnigChanged) {
                TankUtils.tkuGetObjectHolderRes<Texture>("paints", coatingAsset, delegate(Texture arg1)
                {
                    GameObject chassis_ = chmGetPaperdollHandle().spdGetModel(2);
                    if (chassis_ == null)
                    {
                        return;
                    }
                    ChassisController chassisControl = chassis_.GetComponent<ChassisController>();
                    chassisControl.tankRender.setPaint(arg1);
                }, false);
            }
		}
		else {
			// Without a full equip set, the finish still runs, so the garage panel opens and the
			// finish event is sent.
			gatFinishUpdate();
		}
	}

	/// <summary>
	/// The garage panel opens only after the first model is ready, and only once; each rebuild then
	/// sends its finish event.
	/// </summary>
	void gatFinishUpdate()
	{
			if(isFirstEnter_)
			{
				isFirstEnter_ = false;
                UIManager.UIMShowPanel("GaragePanel");
			}
		Messenger.Broadcast(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), true);
	}
}

/*
 * UI preview tank built from paperdoll parts. avtResetEquip and avtPreviewEquip pick chassis,
 * turret and paint assets, give the model paths to the paperdoll handle, then call
 * chrUpdatePaperdoll. Its refresh callback puts the loaded models under this object, applies the
 * paint, and runs the stored callback once. bUpdatePapderdoll_ is true from the request until
 * assembly finishes. coatingAsset carries the paint asset from the equip methods to that callback.
 */
using UnityEngine;
using System;

public class UIAvatar : Avatar 
{
	public bool bUpdatePapderdoll_ = false;

	Callback callback_;

	void Awake()
	{
		chmOnAwake();
		isDead = true;
	}
	
	void OnDestroy()
	{
		// All loaded part models are unloaded before the base teardown runs.
		paperdollHandle.padUnloadAllModels(null);
		chmOnDestroy();
	}

	public void SetCallBack(Callback cb)
	{
		callback_ = cb;
	}

	public string coatingAsset = string.Empty;
	public override void chrUpdatePaperdoll()
	{
		chmGetPaperdollHandle().padRefresh(delegate()
		{	
			GameObject chassModel = chmGetPaperdollHandle().spdGetModel(PaperdollHandle.PD_CHASSIS);
			GameObject turretModel = chmGetPaperdollHandle().spdGetModel(PaperdollHandle.PD_TURRET);
			
			// If either part is missing, assembly stops here. bUpdatePapderdoll_ stays true and
			// the stored callback is kept.
			if ( chassModel == null || turretModel == null ) {
				return;
			}
			
			ChassisController chassCtrol = chassModel.GetComponent<ChassisController>();
			TurretController  turretCtrol = turretModel.GetComponentInChildren<TurretController>();
			
			Transform chassT = chassModel.transform;
			Transform turretT = turretModel.transform;
			chassT.localPosition = Vector3.zero;
			chassT.localEulerAngles = Vector3.zero;
			// The chassis sits at this object's origin, and the turret goes on the chassis's
			// turret base point. Both keep their local values because worldPositionStays is false.
			chassT.SetParent(mTrans, false);
			Transform basePoint = chassModel.GetComponent<ChassisController>().GetTurretBasePoint();
			turretT.SetParent(basePoint, false);
			
			// The chassis gives a uniform scale for this turret's tank type, e.g. 0.8 makes the
			// turret 80% size on all axes.
			float turretScale = chassCtrol.getTurretScale(turretCtrol.tankType);
			turretT.localScale = new Vector3(turretScale, turretScale,turretScale);

			chassCtrol.tankRender.OnRenderInit(chassModel, 14);	


			turretCtrol.isUpdate = true;

			//paint
			TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("paints", coatingAsset, delegate(UnityEngine.Object arg1) {
				chassCtrol.tankRender.setPaint(arg1 as Texture);
			});
			
			FireControlEx fcx = turretModel.GetComponentInChildren<FireControlEx>();
			if (fcx != null)
			{
				fcx.loadBulletNow();
			}

			bUpdatePapderdoll_ = false;
			
			Rigidbody rigidb = chassCtrol.GetComponent<Rigidbody>();
			// Kinematic and with gravity off, the preview chassis is not moved by physics.
			rigidb.useGravity = false;
			rigidb.isKinematic = true;
			
			Logger.Log("update paperdoll finished.", "white");
			
			if (callback_ != null)
			{
				// Cleared after one call so a later refresh does not run it again.
				callback_();
				callback_ = null;
			}
		});
	}

	public void avtResetEquip()
	{
		//normal hull & turret
		string resPathHull = string.Empty;
		string resPathTurret = string.Empty;
		string resPathPaint = string.Empty;
		string battleType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType( Player.instance.roomHandle.roomno );
		// The tutorial battle type uses the first chassis, turret and paint of the NPC entry
		// pve_tank_1. Every other room uses the player's current tank equips.
		if ( battleType == "TUTORIAL_FB" )
		{
			PveNpcInfo pveNpcData = DataAccessor.instance.pveNpcGetData().npcGet( "pve_tank_1" );
			resPathHull = pveNpcData.getEquips( "chassis" )[ 0 ].ToString();
			resPathTurret = pveNpcData.getEquips( "turret" )[ 0 ].ToString();
			resPathPaint = pveNpcData.getEquips( "paint" )[ 0 ].ToString();
		}
		else
		{
			com.yd.server.app.crazytank.protocol.Equip[] _equips = Player.instance.eqcHandle.eqcGetCurTankEquips( true );
			resPathHull = _equips[ ClientConfig.IDX_CHASSIS ].equipno;
			resPathTurret = _equips[ ClientConfig.IDX_TURRET ].equipno;
			resPathPaint = _equips[ ClientConfig.IDX_PAINT ].equipno;
		}
	
		resPathHull = DataAccessor.instance.eqpGetData().eqpGetEquip( resPathHull ).assets;
		paperdollHandle.padSetModel(PaperdollHandle.PD_CHASSIS, resPathHull, false);
		
		resPathTurret = DataAccessor.instance.eqpGetData().eqpGetEquip( resPathTurret ).assets;
		paperdollHandle.padSetModel(PaperdollHandle.PD_TURRET, resPathTurret, false);

		// The paint is not applied here. The refresh callback reads coatingAsset, so it must be
		// set before chrUpdatePaperdoll.
		coatingAsset = DataAccessor.instance.eqpGetData().eqpGetEquip( resPathPaint ).assets;

		bUpdatePapderdoll_ = true;
		chrUpdatePaperdoll();
	}

	public void avtPreviewEquip(string equipno , Callback callback)
	{
		callback_ = callback;

		com.yd.server.app.crazytank.protocol.Equip[] equips = Player.instance.eqcHandle.eqcGetCurTankEquips( true );
		string itemType = HelperUtils.hlpGetItemType( equipno );
		// equipno only picks the branch through its item type. The assets come from the current
		// tank equips.
		int partID = ClientConfig.ITM_TYPE_TO_PD_PART_ID[ itemType ];
		if ( partID == PaperdollHandle.PD_PAINT ) {
			coatingAsset = DataAccessor.instance.eqpGetData().eqpGetEquip( equips[ ClientConfig.IDX_PAINT ].equipno ).assets;
			
			TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("paints", coatingAsset, delegate(UnityEngine.Object arg1) {
				GameObject chassModel = chmGetPaperdollHandle().spdGetModel(2);//PaperdollHandle.PD_CHASSIS
				GameObject turrentModel = chmGetPaperdollHandle().spdGetModel(1);//PaperdollHandle.PD_TURRET

				Material paintMat = chassModel.GetComponent<ChassisController>().PaintMaterial;
				Material turrentPaintMat = turrentModel.GetComponent<TurretController>().PaintMaterial;
				TankUtils.tkuSetPaintTexture(paintMat, turrentPaintMat, arg1 as Texture);
				// This branch never calls callback_, so it stays stored until a later
				// chrUpdatePaperdoll finishes.
				bUpdatePapderdoll_ = false;
			});
		} else {
			bool bPreModelChanged = false;
			string resPath = DataAccessor.instance.eqpGetData().eqpGetEquip( equips[ ClientConfig.IDX_CHASSIS ].equipno ).assets;
			if ( paperdollHandle.spdGetModelPath( PaperdollHandle.PD_CHASSIS ) != resPath ) 
			{//PaperdollHandle.PD_CHASSIS
				paperdollHandle.padSetModel(PaperdollHandle.PD_CHASSIS, resPath, false);
				bPreModelChanged = true;
			}
			
			resPath = DataAccessor.instance.eqpGetData().eqpGetEquip( equips[ ClientConfig.IDX_TURRET ].equipno ).assets;
			if ( paperdollHandle.spdGetModelPath( PaperdollHandle.PD_TURRET ) != resPath ) 
			{//PaperdollHandle.PD_TURRET
				paperdollHandle.padSetModel(PaperdollHandle.PD_TURRET, resPath, false);
				bPreModelChanged = true;
			}
			
			// Only parts whose asset path changed are reloaded. If neither changed, there is no
			// refresh and the stored callback waits.
			if ( bPreModelChanged )
			{
				bUpdatePapderdoll_ = true;
				chrUpdatePaperdoll();
			}
		}
	}
}

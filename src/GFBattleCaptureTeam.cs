/*
 * Battle frame for capture mode. gfLoad clears the static capture-point registry and shows the
 * loading panel. OnLevelWasLoaded requests the flag model and places a scaled copy at each scene
 * capture point that has config, registering its material under the capture id, then runs the base
 * battle setup. onCaptureTeamChanged later tints a registered material by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class GFBattleCaptureTeam : BattleGameFrame {

	static private Color s_unCaptureColor = new Color(139f/255f, 78f/255f, 0, 1f);
	static private Dictionary<string, Material> s_capturePoints = new Dictionary<string, Material>();
	public GFBattleCaptureTeam ()
	{
	}

	public override void gfLoad()
	{
		s_capturePoints.Clear ();
		AssetBundleManager.focusHoldAllBundles = true;
		AssetBundleManager.m_Variants = "sd";
		
		UIManager.UIMShowLoading("LoadLevelPanel",new System.Collections.Generic.Dictionary<string, string>(){{"showProcess",bool.TrueString},{"sceneId",Player.instance.roomHandle.sceneId}});
	}

	static public void onCaptureTeamChanged(string captureId, Color color)
	{
		// White stands for uncaptured and is swapped for s_unCaptureColor.
		if(color == Color.white)
		{
			color = s_unCaptureColor;
		}
		
		Material captureMaterial = null;
		// Ids without a registered material are ignored; registered ones get the color at alpha
		// 0.5.
		if(s_capturePoints.TryGetValue(captureId, out captureMaterial))
		{
			color.a = 0.5f;
			captureMaterial.SetColor("_TintColor", color);
		}
	}
	
	public override void gfUnload()
	{
		s_capturePoints.Clear ();
	}

	public override void OnLevelWasLoaded(string levelName)
	{
		TankUtils.tkuGetObjectHolderRes<GameObject>("scene_capture_mod_flag","scope",delegate(GameObject arg1) {
			if(arg1 != null && Player.instance.roomHandle != null && !string.IsNullOrEmpty (Player.instance.roomHandle.sceneId) ){
				SceneInfo sceneInfo = DataAccessor.instance.sceGetData().dtsGetInfo (Player.instance.roomHandle.sceneId);
				DataCapture dataCapture = DataAccessor.instance.getData<DataCapture> ("capture");
				if(sceneInfo != null && sceneInfo.capturepoints != null) {
					for(int i=0; i<sceneInfo.capturepoints.Length; ++i)
					{
						BattleCaptureModInfo captureInfo = dataCapture.getModInfo(sceneInfo.capturepoints[i].Key);
						if(captureInfo != null)
						{
							GameObject mod = GameObject.Instantiate(arg1) as GameObject;
							Transform modTrans = mod.transform;
							modTrans.position = sceneInfo.capturepoints[i].Value;
							// The radius scales x and z, and the height stays 1.
							modTrans.localScale = new Vector3(captureInfo.radius, 1, captureInfo.radius);
							MeshRenderer mRender = mod.GetComponentInChildren<MeshRenderer>();
							Logger.Log(string.Format (" mRender = {0}",mRender.name),"red");
							if(mRender != null){
								// Renderer.materials returns a copy of the array, so the replaced
								// first entry takes effect only when it is assigned back below.
								Material[] materials = mRender.materials;
								ResHolder.getMaterial(captureInfo.id, out materials[0], materials[0]);
								s_capturePoints[captureInfo.id] = materials[0];
								mRender.materials = materials;
								// Starts each new model in the uncaptured color.
								GFBattleCaptureTeam.onCaptureTeamChanged(captureInfo.id, Color.white);
							}
						}
					}
				}
				
			}
		},true);
		base.OnLevelWasLoaded (levelName);
	}
}

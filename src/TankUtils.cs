/*
 * Exposes static tank helpers to Lua scripts. They swap a placeholder bullet for a prefab copy,
 * load flag sprites and paint materials. They also read combat stats for one part, destroy or cull
 * objects, and gate battle entry on the current tank's equipment. Most methods pass their
 * arguments straight to other game services and return the result unchanged. Each stat getter
 * resolves a part through EquipWrapper.getPart from status, suit tank id and part list, then
 * returns one field of it. The class keeps no state, and TankUtilsWrap registers each public
 * method with Lua under the same name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LorbebexGame.TankProtocol.Assets.QApi;
using System.Collections.Generic;
using LuaInterface;
using com.yd.liblog;
using com.yd.server.app.crazytank.protocol;
[LorbebexGame.TankProtocol.Assets.QApi.QLua]
public class TankUtils {

    /// <summary>
    /// Empty constructor; every helper is static, and the Lua-side New in TankUtilsWrap calls this
    /// with no arguments.
    /// </summary>
    public TankUtils() {
            
        
    }

    //切换子弹模型
    public static GameObject tkuLoadBullet(Transform tankTransform, string status, GameObject defaultGo){   //载入坦克子弹
        Transform bulletTransform = TankBaseLauncher.FindBulletPrefabTransform(tankTransform,status);
        // With no prefab for this tank and status, the placeholder comes back untouched and
        // nothing is created or destroyed.
        if(bulletTransform == null)
            return defaultGo;
        GameObject bulletObj = UnityEngine.GameObject.Instantiate(bulletTransform.gameObject) as GameObject;
        // Parent is assigned before scale so the copied localScale is relative to the same parent
        // as the placeholder, giving the same world size; position and rotation are world-space
        // values.
        bulletObj.transform.parent = defaultGo.transform.parent;
        bulletObj.transform.position = defaultGo.transform.position;
        bulletObj.transform.localScale = defaultGo.transform.localScale;
        bulletObj.transform.rotation = defaultGo.transform.rotation;
        // The placeholder is destroyed here, so callers must switch to the returned object instead
        // of keeping their old reference.
        UnityEngine.GameObject.Destroy(defaultGo);
        return bulletObj;
    }


    //加载旗帜
    public static void tkuLoadFlag( string logoUrl, Callback<Sprite> callback )
    {
		try{
			var app = com.yd.server.app.crazytank.AppClient.Current;
			// The success flag from LoadFlag is not passed on; callback receives only the sprite
			// argument.
			AppResMgr.LoadFlag(app, logoUrl, delegate(bool success, Sprite sprite)
			{
				callback(sprite);
			});
		}catch(Exception e) {
            // Exceptions raised inside this try are logged through LogUtils.e rather than thrown
            // to the caller.
            LogUtils.e(e.ToString());
		}
		
    }

    public static void tkuSetPaintTexture(Material martialPaint, Material martialTank, Texture tex){   //设置坦克贴图
      TankPainting.SetPaintTexture(martialPaint, martialTank, tex);
    }
    
    public static void tkuSetPaintColor(Material martialPaint, Material martialTank, Color col){   //设置坦克贴图
      TankPainting.SetPaintColor(martialPaint, martialTank, col);

    }

    // 读取坦克攻击距离
    public static int tkuGetfirerange(string status, int suitTankId, List<EquipPart> list){          //坦克射程
        // Each stat getter below calls EquipWrapper.getPart again with the same three arguments
        // and reads one field, so reading five stats resolves the part five times.
        return EquipWrapper.getPart(status, suitTankId, list ).firerange;
    }

    // 读取坦克攻击时间间隔(ms)
    public static int tkuGetfireinterval(string status, int suitTankId, List<EquipPart> list){
        return EquipWrapper.getPart(status, suitTankId, list  ).fireinterval;
    }

    // 读取坦克攻击力
    public static int tkuGetattack(string status, int suitTankId, List<EquipPart> list){           //坦克攻击力
        return EquipWrapper.getPart(status, suitTankId, list  ).attack;
    }

    // 读取坦克单次生命增量
    public static int tkuGethit(string status, int suitTankId, List<EquipPart> list){
        return EquipWrapper.getPart(status, suitTankId, list ).hit;
    }

    // 读取坦克炮台的旋转
    public static int tkuGetturretrotation(string status, int suitTankId, List<EquipPart> list){
        return EquipWrapper.getPart(status, suitTankId, list  ).turretrotation;
    }

    public static int tkuGetarmor(string status, int suitTankId, List<EquipPart> list){   //坦克护甲厚度
        return EquipWrapper.getPart(status, suitTankId, list ).armor;
    }

    // 读取坦克生命上限
    public static int tkuGethealthpoint(string status, int suitTankId, List<EquipPart> list){       //坦克健康值
        return EquipWrapper.getPart(status, suitTankId, list ).HP;
    }

    // 读取坦克的移动速度(m/s)
    public static int tkuGetspeed(string status, int suitTankId, List<EquipPart> list){
        return EquipWrapper.getPart(status, suitTankId, list ).speed;
    }

    // 读取坦克底盘的旋转角度
    public static int tkuGetchassisrotation(string status, int suitTankId, List<EquipPart> list){
        return EquipWrapper.getPart(status, suitTankId, list ).chassisrotation;
    }
   
    public static void tkuDestroy(UnityEngine.Object obj,bool checkIsSaveDraw = false)
    {
      // The keep-check runs only when checkIsSaveDraw is true, so with the default false every
      // object is destroyed. TankPool.CheckIsSaveDraw is asked by obj.name, so objects sharing a
      // name get the same answer.
      if(checkIsSaveDraw && TankPool.CheckIsSaveDraw(obj.name)){
        return ;
      }else{
        GameObject.Destroy(obj);
      }
       
    }
    
    public static void tkuSetLayer(GameObject gameobject, bool bNGUI, int layer){
        QMethodUtil.QSetGameObjectLayer(gameobject, bNGUI, layer);
    }
    
    public static void tkuSetCanvasRenderCull(CanvasRenderer[] holders, bool cull){
        foreach (CanvasRenderer holder in holders) {
            // Null entries are skipped; every other renderer gets the same cull value.
            if (null == holder) {
                continue;
            }

            holder.cull = cull;
        }
    }
    public static void tkuSetCanvasRenderCull(GameObject go, bool cull){
        // Passing true includes inactive children, so renderers on objects that are hidden right
        // now also get the cull value.
        CanvasRenderer[] canvasRenderers = go.GetComponentsInChildren<CanvasRenderer>(true); //包含boss的影子
        tkuSetCanvasRenderCull(canvasRenderers, cull);
    }

    //获取当前battleScene所在的groupPoint
    public static Vector3 tkuGetCurrentGroupPoint( Vector3 def){
        return AppMap.Instance.TryGetCurGroupPos(def);
    }

    //预加载资源
    public static void tkuPreloadObjects(Callback<float> callback){
    }

    //预加载车库资源
    public static void tkuPreloadGarageObjects(Callback<float> callback){
    }

    //选装备状态进入战斗要限定范围
    public static void tkuGoBattleLimitByUseEquip(Callback callback){
        var app = com.yd.server.app.crazytank.AppClient.Current;
        // Session and CurrentSelfTank are dereferenced directly, so this needs a session with a
        // selected tank.
        var currentSelfTank = app.Session.CurrentSelfTank;

        var useEquip = app.Session.Snapshot.Me.GetTankEquips(currentSelfTank.TankId).UseEquip;
        // A UseEquip of 0 blocks entry: a localized notice opens whose confirm action goes to the
        // equipment summary, and callback is not called on this path.
        if (useEquip == 0)
        {
            WarnPanel3.Open( LocalizeModule.instance.getText("ok"), LocalizeModule.instance.getText("task_equip_upgrade_tip_notice"), 
                delegate() {
                    Globals.GoSummaryEquip();
                }
            );

        }
        else if (callback!=null)
        {
            // On the allowed path a null callback is skipped.
            callback();
        }
    }

    public static bool tkuCanShowShopEquip(string status){
        // Returns true for any status; the argument is not read, and tkuCanShowShopSkin below
        // behaves the same way.
        return true;
        
    }

    public static bool tkuCanShowShopSkin(string status){
        return true;
        
    }

    public static string tkuGetTmpFolder(){
        return ResPath.tmp;
    }


    //切换UI字体文件
    public static void tkuResetUIFont()
    {
        string fontPath = "scenesUi.unity3d";

        // changeFont runs inside the preload callback, so the swap waits for the bundle's font;
        // the loaded font argument itself is not used.
        FontProvider.preloadFont(fontPath, delegate(Font font)
        {
            FontProvider.changeFont();
        });
    }
}

/*
 * Gives Lua scripts a flat set of static entry points into game systems written in C#: asset
 * loading, player and room state, shop, quest and activity requests, audio, settings and window
 * navigation. Most members pass their arguments to a singleton such as Player.instance,
 * DataAccessor.instance or HelperUtils and return its result unchanged. The asset, flag and
 * currency methods take a LuaFunction and wrap it in a C# lambda that they hand to an asynchronous
 * or gating helper. When that lambda runs, it calls the Lua function through Util.CallMethodP,
 * then disposes it and clears the reference. The class declares no fields, so all shared state
 * lives in the singletons it reaches.
 */
using System.Collections.Generic;
using LuaInterface;
using System.Reflection;
using System;


namespace LuaFramework
{
    public static class LuaHelper
    {
        /// <summary>
        /// Takes an ObjectCache for key from the shared pool, built from prefab under parent at
        /// localposition; ObjectCacheStore hands instances back to the same pool singleton.
        /// </summary>
        public static ObjectCache ObjectCacheNew(string key, UnityEngine.GameObject prefab, UnityEngine.Transform parent, UnityEngine.Vector3 localposition)
        {
            return ObjectCachePool.instance.ocpNewDefault(key, prefab, parent, localposition);
        }

        /// <summary>
        /// Returns oc to the pool that ObjectCacheNew draws from, stored under the ObjectCache type
        /// argument.
        /// </summary>
        public static void ObjectCacheStore(ObjectCache oc)
        {
            ObjectCachePool.instance.Store<ObjectCache>(oc);
        }

        public static void LoadUIPrefab(string bundleName, string assetName, LuaFunction func)
        {
            // Bundle names are lowercased before lookup while assetName is passed as given, so
            // "UI/Main" and "ui/main" reach the same bundle; the empty check keeps ToLower from
            // being called on a null name.
            if (!string.IsNullOrEmpty(bundleName))
            {
                bundleName = bundleName.ToLower();
            }

            // The lambda captures the func parameter itself, so setting it to null after Dispose
            // makes any later run of this same callback skip the Lua call instead of reaching a
            // disposed function.
            TankUtils.tkuGetObjectHolderRes<UnityEngine.GameObject>(bundleName, assetName, (UnityEngine.GameObject obj) =>
                    {
                        if (func != null)
                        {
                            // The loaded object is the only real argument; the four trailing nulls
                            // fill the remaining parameter slots of CallMethodP.
                            Util.CallMethodP(func, obj, null, null, null, null);
                            func.Dispose();
                            func = null;
                        }
                    }
                );
        }

        /// <summary>
        /// Uses the same lowercase, load and call-once pattern as LoadUIPrefab, typed to Sprite.
        /// </summary>
        public static void LoadUISprite(string bundleName, string assetName, LuaFunction func)
        {
            if (!string.IsNullOrEmpty(bundleName))
            {
                bundleName = bundleName.ToLower();
            }

            TankUtils.tkuGetObjectHolderRes<UnityEngine.Sprite>(bundleName, assetName, (UnityEngine.Sprite arg1) =>
                    {
                        if (func != null)
                        {
                            Util.CallMethodP(func, arg1, null, null, null, null);
                            func.Dispose();
                            func = null;
                        }
                    }
                );
        }


        /// <summary>
        /// Uses the same pattern for an AudioClip; the clip reaches Lua as the single argument.
        /// </summary>
        public static void LoadAudioClip(string bundleName, string assetName, LuaFunction func)
        {
            if (!string.IsNullOrEmpty(bundleName))
            {
                bundleName = bundleName.ToLower();
            }

            TankUtils.tkuGetObjectHolderRes<UnityEngine.AudioClip>(bundleName, assetName, (UnityEngine.AudioClip arg1) =>
                    {
                        if (func != null)
                        {
                            Util.CallMethodP(func, arg1, null, null, null, null);
                            func.Dispose();
                            func = null;
                        }
                    }
                );
        }

        /// <summary>
        /// Loads a GameObject through the same holder helper, hands it to func, then disposes func
        /// and clears the captured reference.
        /// </summary>
        public static void LoadPrefab(string bundleName, string assetName, LuaFunction func)
        {
            if (!string.IsNullOrEmpty(bundleName))
            {
                bundleName = bundleName.ToLower();
            }

            TankUtils.tkuGetObjectHolderRes<UnityEngine.GameObject>(bundleName, assetName, (UnityEngine.GameObject arg1) =>
                    {
                        Util.CallMethodP(func, arg1, null, null, null, null);
                        func.Dispose();
                        func = null;
                    }
                );
        }

        /// <summary>
        /// Works like LoadPrefab, typed to Texture.
        /// </summary>
        public static void LoadTexture(string bundleName, string assetName, LuaFunction func)
        {
            if (!string.IsNullOrEmpty(bundleName))
            {
                bundleName = bundleName.ToLower();
            }

            TankUtils.tkuGetObjectHolderRes<UnityEngine.Texture>(bundleName, assetName, (UnityEngine.Texture arg1) =>
                    {
                        Util.CallMethodP(func, arg1, null, null, null, null);
                        func.Dispose();
                        func = null;
                    }
                );
        }

        //在Resouces下面加载紧有bundle的情况下加载其他不需要打入bundle的资源
        public static string LoadTextFromResources(string path)
        {
            // Starts as empty so that a missing TextAsset at path yields "" rather than null;
            // Resources.Load returns null when nothing exists at that path.
            string txt = string.Empty;
            UnityEngine.TextAsset asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>(path);
            if (asset != null)
            {
                txt = asset.text;
            }

            return txt;
        }

        public static string GetCurContry()
        {
            return GameManager.instance.getCurCountry();
        }

        public static UnityEngine.Sprite GetVipSmallIconSprite(int vip)
        {
            return HelperUtils.GetVipSmallIconSprite(vip);
        }

        /// <summary>
        /// 加载国旗，需要释放回调，否侧sprite内存不释放
        /// 记得在回调里调用lua函数  ::lua 释放sprite即可//Destroy(sprite);sprite = nil;return; 
        /// </summary>
        /// <param name="country">国家简称</param>
        /// <param name="callback">Lambda表达式异步回调</param>
        public static void LoadFlag(string country, LuaFunction callback)
        {
            // The sprite arrives in the lambda, and the null check on the captured callback,
            // together with clearing it after Dispose, limits each closure to one Lua call.
            TankUtils.tkuLoadFlag(country, (UnityEngine.Sprite arg1) =>
            {
                if (callback != null)
                {
                    Util.CallMethodP(callback, arg1, null, null, null, null);
                    callback.Dispose();
                    callback = null;
                }
            });
        }

        public static void CallActiveGoTo(string activeno, int adtype)
        {
            // Resolves a delegate for the activity number and ad type; when none is returned the
            // call does nothing, so unknown ids have no effect.
            var func = HelperUtils.hlpGetActiveGoToMethod(activeno, adtype);
            if (func != null)
            {
                func();
            }
        }

        public static double GetExpression(string formulaString, Dictionary<object, object> formulaParams = null)
        {
            // formulaParams defaults to null and is passed on unchanged, so callers may omit it.
            return HelperUtils.hlpExpression(formulaString, formulaParams);
        }
        /// <summary>
        /// 领取每周坦克通票
        /// </summary>
        public static void GetCardReward(string activeid)
        {
            Player.instance.activeHandle.actGetWeekCardRewardRequest(activeid);
        }

        /// <summary>
        /// 获取当前服务器时间
        /// </summary>
        public static long GetCurSeverTime()
        {
            return Player.instance.plyGetCurSeverTime();
        }

        /// <summary>
        /// 请求IAP数据
        /// </summary>
        public static void RequestIAPData()
        {
            // Reads the country from GameManager, so this call equals RequestIAPDataByCountry with
            // the result of GetCurContry.
            ChannelManager.requestIAPData(GameManager.instance.getCurCountry());
        }

        /// <summary>
        /// 请求IAP数据
        /// </summary>
        public static void RequestIAPDataByCountry(string country)
        {
            ChannelManager.requestIAPData(country);            
        }

        /// <summary>
        /// 获取Public类型 tb_public表 Type  Gameview,New
        /// </summary>
        public static string getCurPublicType()
        {
            return ChannelHelper.instance.publicType;
        }

        public static void GameRecord(string key, string ext, bool saveNow)
        {
            // Passes saveNow through to the event recorder as given.
            GameManager.instance.eventRecord.record(key, ext, saveNow);
        }

        /// <summary>
        /// IAP发起购买
        /// </summary>
        public static void BuyIAP(string iapid)
        {
            ChannelManager.requestBuyItem(iapid);
        }

        /// <summary>
        /// 房间是否启动
        /// </summary>
        public static bool roomIsStart()
        {
            return Player.instance.roomHandle.isStart;
        }

        public static bool questCanFinish(string questId)
        {
            return Player.instance.questHandle.canFinishQuest(questId);
        }
        public static bool questIsFinish(string questId)
        {
            return Player.instance.questHandle.IsFinishQuest(questId);
        }

        public static int getNoticeActiveCostIdx(string activeId,string type)
        {
            return Player.instance.activeHandle.getNoticeActiveCostIdx(activeId, type);
        }

        public static string getPlayerUserTermScoreMaxID()
        {
            return HelperUtils.scoreIdMaxGet();
        }

        public static string GetTypeName(string type)
        {
            // Starts from string.Empty; the out argument is then assigned by
            // HelperUtils.GetTypeName, and that value is returned.
            string typeName = string.Empty;
            HelperUtils.GetTypeName(type, out typeName);
            return typeName;
        }

        public static void playUISound(string key)
        {
            // Broadcasts under the name of EVT_PLAY_UI_AUDIO with the sound key as payload, so
            // only listeners registered under that name receive it; playUISound2 calls HelperUtils
            // directly instead.
            Messenger.Broadcast(GameEvents.EVT_PLAY_UI_AUDIO.ToString(), key);
        }

        public static int getPlayerVip()
        {
            // Returns 0 when no user object exists yet, so the caller gets a number without
            // checking for nil.
            return Player.instance.user != null ? Player.instance.user.vip : 0;
        }
        public static bool isvipopen()
        {
            return HelperUtils.hlpGetPlyVipIsOn();
        }

        public static string GetCountDownTimeString(int leftTime,string type)
        {
            string timeString = string.Empty;
            // The type string selects the formatter by exact, case-sensitive match; any other
            // value, null included, matches no case and returns "". Each _O variant passes true to
            // the same helper as its plain twin, so "HMS_O" calls
            // hlpGetCountDownTimeStringHMS(leftTime, true) while "HMS" relies on the helper's
            // default.
            switch (type)
            {
                case "D":
                    timeString = HelperUtils.hlpGetCountDownTimeStringD(leftTime);
                    break;
                case "HM":
                    timeString = HelperUtils.hlpGetCountDownTimeStringHM(leftTime);
                    break;
                case "DHMS":
                    timeString = HelperUtils.hlpGetCountDownTimeStringDHMS(leftTime);
                    break;
                case "HMS_O":
                    timeString = HelperUtils.hlpGetCountDownTimeStringHMS(leftTime, true);
                    break;
                case "HMS":
                    timeString = HelperUtils.hlpGetCountDownTimeStringHMS(leftTime);
                    break;
                // "HM_0_2" and "HM_2" share the "%h%m" format and differ only in the boolean, true
                // versus false; "ALL_3" uses "%d%h%m%s" with the extra arguments false and 3.
                case "HM_0_2":
                    timeString = HelperUtils.hlpGetCountDownTimeFormatString(leftTime, true,"%h%m");
                    break;
                case "HM_2":
                    timeString = HelperUtils.hlpGetCountDownTimeFormatString(leftTime,false,"%h%m");
                    break;
                case "ALL_3":
                    timeString = HelperUtils.hlpGetCountDownTimeFormatString(leftTime, false, "%d%h%m%s", false, 3);
                    break;
                case "BIG_O":
                    timeString = HelperUtils.hlpGetCountDownTimeStringBig(leftTime, true);
                    break;
                case "BIG":
                    timeString = HelperUtils.hlpGetCountDownTimeStringBig(leftTime);
                    break;
                case "BIGE":
                    timeString = HelperUtils.hlpGetCountDownTimeStringBigE(leftTime);
                    break;
                case "BIGE_O":
                    timeString = HelperUtils.hlpGetCountDownTimeStringBigE(leftTime, true);
                    break;
            }
            return timeString;
        }

        /// <summary>
        /// 花费钻石
        /// </summary>
        /// <param name="needDDCount">需要钻石</param>
        /// <param name="callback">回调 OK时执行，用户取消则不执行</param>
        public static void AttemptCostDD(long needDDCount, LuaFunction callback)
        {
            // The lambda runs only when hlpBuyDDLimit invokes it; the Lua callback then gets no
            // arguments and is disposed, and the captured variable is cleared.
            HelperUtils.hlpBuyDDLimit(needDDCount, () => 
                    {
                        Util.CallMethodP(callback, null, null, null, null, null);
                        callback.Dispose();
                        callback = null;
                    });
        }

        /// <summary>
        /// 花费金币
        /// </summary>
        /// <param name="needcoincount">需要的金币数量</param>
        /// <param name="callback">买卖成功后的回调</param>
        public static void AttemptCostCoin(long needcoincount, LuaFunction callback = null)
        {
            // callback defaults to null and the check allows a caller to pass none;
            // hlpBuyCoinLimit is still called, so the coin check runs even without a callback.
            HelperUtils.hlpBuyCoinLimit(needcoincount, () => 
                    {
                        if (callback != null)
                        {
                            Util.CallMethodP(callback, null, null, null, null, null);
                            callback.Dispose();
                            callback = null;
                        }
                    });
        }

        /// <summary>
        /// 刷新商店限购物品
        /// </summary>
        public static void RefreshLimitItem()
        {
            Player.instance.itmHandle.sevBuyLimitRefreshRequest();
        }

        /// <summary>
        /// 购买限购物品
        /// </summary>
        /// <param name="limitno">物品uiId如：PHAR 金币</param>
        public static void BuyLimitItemRequest(string limitno)
        {
            Player.instance.itmHandle.sevBuyLimitRequest(limitno);
        }

        /// <summary>
        /// 购买物品
        /// </summary>
        /// <param name="shopno">商店编号</param>
        /// <param name="Count">个数</param>
        /// <param name="ShopPrice">价格</param>
        /// <param name="isdd">是否钻石购买</param>
        public static void BuyItemRequest(string shopno, int Count, int ShopPrice, bool isdd)
        {
            // isdd picks which currency helper gates the purchase. In both branches the server
            // request is built from the same four arguments and is sent only from inside the
            // helper's callback, so nothing is requested unless the helper invokes it. ShopPrice
            // is both the amount given to the helper and the price sent to the server.
            if (isdd)
            {
                HelperUtils.hlpBuyDDLimit(ShopPrice, () =>
                        Player.instance.itmHandle.sevBuyItemRequest(shopno, Count, ShopPrice, isdd)
                    );
            }
            else
            {
                HelperUtils.hlpBuyCoinLimit(ShopPrice, () =>
                                                       Player.instance.itmHandle.sevBuyItemRequest(shopno, Count, ShopPrice, isdd)
                                                        );
            }


        }

        /// <summary>
        /// 购买装备
        /// </summary>
        public static void BuyEquipRequest(string shopno, int Count, int ShopPrice, bool isdd)
        {
            Player.instance.eqcHandle.eqphBuyEquipRequest(shopno, Count, ShopPrice, isdd);
        }

        /// <summary>
        /// 装备组装前组装配件加速
        /// </summary>
        public static void EquipPartLvSpeedRequest(string equipId, string partid, string itemno, int itemnum)
        {
            Player.instance.eqcHandle.eqphEquipPartLvSpeedRequest(equipId, partid, itemno, itemnum);
        }

        public static void actGetCommonActiveRewardRequest(string id, string info)
        {
            Player.instance.activeHandle.actGetCommonActiveRewardRequest(id, info);
        }

        /// <summary>
        /// 领取连续登陆奖励
        /// </summary>
        public static void actGetContinueRewardRequest()
        {
            Player.instance.activeHandle.actGetContinueRewardRequest();
        }


        public static string actGetItemType(string itemid)
        {
            return HelperUtils.hlpGetItemType(itemid);
        }

        public static void actActiveCfgListRequest()
        {
            Player.instance.activeHandle.actActiveCfgListRequest();
        }


        public static void qstGetQuestRewardRequest(string QstNo)
        {
            Player.instance.questHandle.qstGetQuestRewardRequest(QstNo);
        }

        /// <summary>
        /// 获取与IAP有关的信息，如：价格等
        /// </summary>
        /// <param name="iapid">在IAP表的id</param>
        public static IapInfo getiapinfo(string iapid)
        {
            // Fetches the IAP data from DataAccessor on each call and looks up iapid in it.
            return DataAccessor.instance.iapGetData().IapGetInfo(iapid);
        }

        /// <summary>
        /// 签到活动
        /// </summary>
        public static void actSignRequest(int day, bool isExtra)
        {
            // isExtra routes the same day number to the extra sign-in request instead of the
            // normal one.
            if (isExtra)
            {
                Player.instance.activeHandle.actSignExtraRequest(day);
            }
            else
            {
                Player.instance.activeHandle.actSignRequest(day);
            }
        }

        /// <summary>
        /// 领取加工厂奖励
        /// </summary>
        public static void actGetGoldFactoryRewardRequest()
        {
            Player.instance.activeHandle.actGetGoldFactoryRewardRequest();
        }

        /// <summary>
        /// 领取豪华局奖励
        /// </summary>
        public static void actGetTermRewardRequest(int lv)
        {
            // Passes lv as the level argument of actGetTermScoreRewardRequest.
            Player.instance.activeHandle.actGetTermScoreRewardRequest(lv);
        }

        /// <summary>
        /// 领取累计消费奖励
        /// </summary>
        public static void actGetTotalCostRewardRequest(string activeId, int idx, string ext,int num)
        {
            Player.instance.activeHandle.actGetTotalCostRewardRequest(activeId, idx, ext, num);
        }

        public static void exitRequest()
        {
            Logger.LogError("1", "red");
            Player.instance.roomHandle.sevRoomOutRequest();
        }

        /// <summary>
        /// 类型注册 
        /// </summary>
        public static Type GetType(string classname)
        {
            // Searches only the executing assembly, so classname must be a full,
            // namespace-qualified name; Assembly.GetType returns null for an unknown name, and
            // that null is returned to the caller.
            Assembly assb = Assembly.GetExecutingAssembly();
            Type t = null;
            t = assb.GetType(classname);
            if (t == null)
            {
                t = assb.GetType(classname);
            }

            return t;
        }
        #region 管理器相关
        /// <summary>
        /// 获取窗口管理器
        /// </summary>
        public static PanelManager GetPanelManager()
        {
            // Each manager is fetched from AppFacade by a string key that matches its generic type
            // name.
            return AppFacade.Instance.GetManager<PanelManager>("PanelManager");
        }

        public static NetworkManager GetNetManager()
        {
            return AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        }

        public static SoundManager GetSoundManager()
        {
            return AppFacade.Instance.GetManager<SoundManager>("SoundManager");
        }
        #endregion


        /// <summary>
        /// 设置消息目前是否为显示状态，遮罩状态返回Promptly
        /// </summary>
        public static void MessageNoticeisOpen(bool isOpen)
        {
            // Writes the flag on the MessageNotice singleton directly, so other code reading
            // isOpen sees the change at once.
            MessageNotice.instance.isOpen = isOpen;
        }


        public static int dtcGetNeedKillCount()
        {
            return DataAccessor.instance.configGetData().dtcGetNeedKillCount();
        }

        public static void InputUtilsJoystick(UIJoystick jst)
        {
            // Stores the joystick in the static InputUtils.joystick field and replaces any earlier
            // one; passing null clears it.
            InputUtils.joystick = jst;
        }


        /// <summary>
        /// 获取军衔id
        /// </summary>
        public static string getPlayerUserMilitaryRankID()
        {
            // Reads Player.instance.user.militaryrank directly, so a loaded user is required;
            // MilitaryIdSelect further down does the same lookup for any rank value.
            return DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank);
        }

        /// <summary>
        /// 获取段位Id
        /// </summary>
        public static string getPlayerUserTermScoreID()
        {
            return HelperUtils.scoreIdGet();
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public static void AudioManagerAdmStop(string audioName)
        {
            AudioManager.instance.admStop(audioName);
        }


        /// <summary>
        /// 获取弹框玩家 跟据是否显示队伍区分：玩家信息，局内玩家列表
        /// </summary>
        public static System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.RoomUser> RumGetPopUser(long teamId)
        {
            // Returns null when the room handler is absent rather than throwing; otherwise it
            // returns the handler's list with the second argument fixed to true.
            if (Player.instance.roomHandle == null)
            {
                return null;
            }
            return Player.instance.roomHandle.RumGetPopUser(teamId, true);
        }
        /// <summary>
        /// 获取玩家坦克TankAvatar
        /// </summary>
        public static TankAvatar GetPlayerTankAvatar()
        {
            // This is a direct cast: if avatar holds another type, an InvalidCastException is
            // thrown, while a null avatar comes back as null. GetPlayerTankPlayer casts the same
            // object to TankPlayer.
            return (TankAvatar)Player.instance.avatar;
        }

        public static TankPlayer GetPlayerTankPlayer()
        {
            return (TankPlayer)Player.instance.avatar;
        }

        public static string GetRoomId()
        {
            return Player.instance.roomHandle.roomno;
        }

        /// <summary>
        /// 通过唯一EntityId获取Entity对象
        /// </summary>
        public static Entity getEntity(long entityID)
        {
            return EntityManager.instance.getEntity(entityID);
        }

        /// <summary>
        /// 设置里索敌是否开启
        /// </summary>
        public static bool SettingUtilisSimpleOperate()
        {
            // isSimpleOperate is called as a method here, while SettingUtilisScopeLeftHand reads
            // isScopeLeftHand as a member; SettingUtilsetSimpleOperate further down writes the
            // first setting.
            return SettingUtil.isSimpleOperate();
        }

        /// <summary>
        /// 是否开启瞄准镜左手模式
        /// </summary>
        public static bool SettingUtilisScopeLeftHand()
        {
            return SettingUtil.isScopeLeftHand;
        }


        public static List<string> dtcGetWeatherParticleSupport(string typeWeather)
        {
            return DataAccessor.instance.configGetData().dtcGetWeatherParticleSupport("snow");
        }

        /// <summary>
        /// 获取小地图中心位置
        /// </summary>
        public static UnityEngine.Vector3 MiniMapcentertPointPosition3D()
        {
            return MiniMap.instance.centertPointPosition3D();
        }

        /// <summary>
        /// 获取加载的场景Id
        /// </summary>
        public static string GetSceneId()
        {
            return Player.instance.roomHandle.sceneId;
        }


        public static int GetRoomLeftTime()
        {
            // Subtracts the current server room time from the room end time and divides by 1000
            // with integer division, which truncates. An end of 125000 and a current time of 65500
            // give a difference of 59500 and a result of 59. Once the end has passed the result is
            // zero or negative, so a difference of -1500 gives -1.
            return (int)((Player.instance.roomHandle.roomEndTime - Player.instance.roomHandle.rmGetCurSevRmTime()) / 1000L);
        }

        public static long GetRoomCurSevRmTime()
        {
            return Player.instance.roomHandle.rmGetCurSevRmTime();
        }

        public static string hlpGetCountDownTimeStringMS(int showLeftTime, bool isOriginal)
        {
            return HelperUtils.hlpGetCountDownTimeStringMS(showLeftTime, isOriginal);
        }

        public static void playAudioClip(string key, UnityEngine.AudioClip ac)
        {
            // The five type arguments fix the payload as the key, the clip and three booleans, and
            // all three booleans are passed as false here.
            Messenger.Broadcast<string, UnityEngine.AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), key, ac, false, false, false);
        }

        public static void LuaDebug(string str)
        {
            Logger.LogError(str, "red");
        }

        public static void AreaViewHelperUpdatePlayerView()
        {
            AreaViewHelper.UpdatePlayerView();
        }

        public static void SettingUtilsetSimpleOperate(bool issingle)
        {
            SettingUtil.setSimpleOperate(issingle);
        }

        public static void HelperUtilshlpIsTempEquip(int equipno)
        {
            HelperUtils.hlpIsTempEquip(equipno);
        }


        public static Dictionary<string, TutorialInfo> getChildTurDic()
        {
            return DataAccessor.instance.tutGetData().getChildTurDic();
        }

        public static void gmmGC(bool unloadUnusedAssets, bool gc, float delayTime)
        {
            GameManager.instance.gmmGC(true, true, 1.0f);
        }



        public static bool IsRoomState(RoomCaster.RoomState state)
        {
            // Compares the room handler's current state with state by plain equality.
            return Player.instance.roomHandle.roomState == state;
        }


        public static bool IsTurProfect()
        {
            // Returns true while the player's level is at or below the configured protection
            // level; with a limit of 5, level 5 gives true and level 6 gives false. A loaded user
            // is needed.
            return Player.instance.user.lv <= DataAccessor.instance.configGetData().dtcGetCNewUserProtectLv();
        }


        public static void CameraSmoothFollowcsfSwitchScope(bool state)
        {
            CameraSmoothFollow.instance.csfSwitchScope(state);
        }


        public static bool IsOpenCstoLua(string key)
        {
            // Calls the Lua function LuaConfig.GetConfigStatus with key and returns its result as
            // a bool, so the switch being read is held on the Lua side.
            return Util.CallMethodPRetBool(null, "LuaConfig.GetConfigStatus", key);
        }

        public static string[] getTurImageList(int turIdxId)
        {
            return DataAccessor.instance.tutGetData().getTurImageList(turIdxId).ToArray();
        }
        public static float GetScreenRatio()
        {
            // Multiplying by 1.0f makes the division floating-point; without it, 1920/1080 would
            // give the integer 1 instead of about 1.778. A zero height yields infinity rather than
            // an exception.
            return (UnityEngine.Screen.width * 1.0f) / (UnityEngine.Screen.height);
        }

        public static UnityEngine.Vector3 hlpRoomV3ToV3(com.yd.server.app.crazytank.protocol.RoomVector3f position)
        {
            return HelperUtils.hlpRoomV3ToV3(position);
        }

        /// <summary>
        /// 获取新任务ID
        /// </summary>
        public static string getNewTriggerId()
        {
            return SceneTrigger.getNewTriggerId().ToString();
        }

        /// <summary>
        /// 设置UISounfl经过main线程设置，区别于getUISound
        /// </summary>
        public static void playUISound2(string key, string path)
        {
            // Unlike playUISound, this passes both key and path straight to HelperUtils without
            // going through the messenger.
            HelperUtils.playUISound(key, path);
        }
        /// <summary>
        /// 通知事件系统注意这里不带下划线
        /// </summary>
        public static void LuaBrocastInt(string key, int value)
        {
            // The key is used as the event name verbatim, unlike the methods that pass a
            // GameEvents value through ToString, so the caller must supply the exact registered
            // name.
            Messenger.Broadcast<int>(key, value);
        }

        public static void SetIsGoGar(int value)
        {
            Player.instance.teamHandle.IsGoGar = value;
        }

        public static void rmMemberLeave()
        {
            // Passes the local player's own user id as the leaving member, with true as the second
            // argument.
            Player.instance.roomHandle.rmMemberLeave(Player.instance.user.id, true);
        }

        /// <summary>
        /// 通过军衔数值获取图标的id
        /// </summary>
        public static string MilitaryIdSelect(long militaryrank)
        {
            return DataAccessor.instance.mltGetData().MilitaryIdSelect(militaryrank);
        }


        /// <summary>
        /// 是否有效房间状态
        /// </summary>
        public static bool isValidRoomState()
        {
            return RoomCaster.isValidRoomState();
        }


        /// <summary>
        /// 是否关注了
        /// </summary>
        public static bool isFocusedFriend(long lastUserId)
        {
            return Player.instance.socHandle.isFocusedFriend(lastUserId);
        }

        /// <summary>
        /// 是否已经关注该玩家了
        /// </summary>
        public static bool ApplyFriendListContains(long lastUserId)
        {
            // Checks the id against SocialManager's ApplyFriendList; isFocusedFriend above asks
            // the social handler instead.
            return SocialManager.instance.ApplyFriendList.Contains(lastUserId);
        }


        /// <summary>
        /// 发送请求好友邀请
        /// </summary>
        public static void sevFriendApplyRequest(long lastUserId)
        {
            Player.instance.socHandle.sevFriendApplyRequest(lastUserId);
        }


        /// <summary>
        /// 获得设置表的必赢分数
        /// </summary>
        public static int dtcGetBattleWinningNum(int count)
        {
            return DataAccessor.instance.configGetData().dtcGetBattleWinningNum(count);
        }

        /// <summary>
        /// 是否拥有军团
        /// </summary>
        public static bool IsHaveLegion()
        {
            // Any non-null legion returned by GetCurLegin counts as having one.
            return Player.instance.legionHandle.GetCurLegin() != null ? true : false;
        }

        public static bool isGuided()
        {
            // Returns true only when the last tutorial GUID is nonzero and tutorials are not being
            // ignored; a GUID of 0 always gives false.
            return TurManger.instance.getLastTutorialGUID() != 0 && !TurManger.instance.isIgnoreTutorial();
        }



        /// <summary>
        /// 领取任务奖励
        /// </summary>
        public static void FinishQuest(string QuestNo)
        {
            Player.instance.questHandle.qstGetQuestRewardRequest(QuestNo);
        }

        /// <summary>
        /// 任务界面，点击出现的界面
        /// </summary>
        public static void GoToQuest(string QuestNo)
        {
            // The click sound plays before any lookup, so it is heard even when no window is
            // found.
            HelperUtils.playUISound("ui_button_click");
            // The quest's goto target is a window name. When a WindowInfo exists for that name, a
            // window is opened; otherwise the name falls to the special cases at the end.
            string whName = DataAccessor.instance.questGetData().getGotoWindow(QuestNo);
            WindowInfo wi = DataAccessor.instance.windowGetData().winGetInfo(whName);
            if (wi != null)
            {
                // The quest window is closed before the target window is opened.
                UIManager.UIMCloseWindow("QuestMaxWindow",true);
                // Only windows whose IsMax equals 1 look up tip parameters; any other value opens
                // the window with no parameters.
                if (wi.IsMax == 1)
                {
                    Dictionary<string, object> pm = new Dictionary<string, object>();
                    // GetTip fills pm through its out parameter; when it returns false, the window
                    // opens with null parameters.
                    if (DataAccessor.instance.windowGetData().GetTip(wi.WindowId, out pm))
                    {
                        object mod = string.Empty ;
                        // A "mod" entry gates the opening: the Lua check
                        // GameHelper.CheckTeamModLimit is called with "random" and the mod string,
                        // and when it returns false nothing opens, although the quest window has
                        // already been closed. Without a "mod" entry, the window opens directly
                        // with pm.
                        if (pm.TryGetValue("mod", out mod))
                        {
                            if (Util.CallMethodPRet<bool>("GameHelper.CheckTeamModLimit", "random", mod.ToString(), null))
                            {
                                // Lua windows open through LuaUIManager.Open with the name and
                                // parameters; all others go to UIManager as a zoom-tweened
                                // WT_WINDOW, with the same flags in every branch.
                                if (wi.isLuaWindow)
                                {
                                    Util.CallMethodP("LuaUIManager.Open", wi.WindowName, pm, null, null, null, null);
                                }
                                else
                                {
                                    UIManager.UIMShowWindow(wi.WindowName, pm, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true);
                                }
                            }
                        }else
                        {
                            if (wi.isLuaWindow)
                            {
                                Util.CallMethodP("LuaUIManager.Open", wi.WindowName, pm, null, null, null, null);
                            }
                            else
                            {
                                UIManager.UIMShowWindow(wi.WindowName, pm, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true);
                            }
                        }

                        
                    }
                    else
                    {
                        if (wi.isLuaWindow)
                        {
                            Util.CallMethodP("LuaUIManager.Open", wi.WindowName, null, null, null, null, null);
                        }
                        else
                        {
                            UIManager.UIMShowWindow(wi.WindowName, null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true);
                        }
                    }
                }
                else
                {
                    if (wi.isLuaWindow)
                    {
                        Util.CallMethodP("LuaUIManager.Open", wi.WindowName, null, null, null, null, null);
                    }
                    else
                    {
                        UIManager.UIMShowWindow(wi.WindowName, null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true);
                    }
                }
            }
            else
            {
                // Only "facebook" has a fallback: it closes the current window and broadcasts
                // EVT_GP_PLY_SHOWANI with true. Any other unmatched name does nothing beyond the
                // click sound.
                switch (whName)
                {
                    case "facebook":
                        UIManager.UIMCloseWindow();
                        Messenger.Broadcast<bool>(GameEvents.EVT_GP_PLY_SHOWANI.ToString(), true);
                        break;
                }
            }
        }

        public static void qstGetQuestTimeRequest()
        {
            Player.instance.questHandle.qstGetQuestTimeRequest();
        }
        
        /// <summary>
        /// 弹出飘舞文字提示
        /// </summary>
        public static void SendPopMsg(string msg)
        {
            // Broadcasts the message text under the name of EVT_UI_MESSAGE_POP.
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), msg);
        }
        /// <summary>
        /// 领取在线奖励
        /// </summary>
        public static void GetDayOnLineReward()
        {
            Player.instance.activeHandle.actGetDayOnlineRewardRequest();
        }
    }
}

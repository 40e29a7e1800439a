/*
 * Makes C# types and delegate constructors visible to Lua scripts by filling a LuaState with a
 * tree of tables that mirrors the C# namespaces. Bind runs once over the state: it opens the root
 * module, calls every wrapper's Register inside the module that matches its namespace, and
 * registers the delegate constructor functions defined below by name. BeginModule and EndModule
 * act as a stack, so each opened module must be closed before a sibling is opened, or later
 * registrations land in the wrong table. Each constructor, when called from Lua with a function
 * and an optional table, builds a C# delegate through DelegateFactory and pushes it back onto the
 * Lua stack.
 */
using System;
using LuaInterface;

public static class LuaBinder
{
	/// <summary>
	/// Builds the whole Lua-visible namespace tree in one pass. The module stack opened by
	/// BeginModule(null) stays open until the method's final EndModule, and every nested
	/// BeginModule in between is closed in reverse order.
	/// </summary>
	public static void Bind(LuaState L)
	{
		// Unscaled real time since startup, read before and after registration. It is used only
		// for the cost figure logged at the end, so it does not affect binding.
		float startTime = UnityEngine.Time.realtimeSinceStartup;
		// A null name opens the root table, so every type registered before a nested BeginModule,
		// from the Debugger wrapper through EntityWrap, is reachable from Lua by its bare name.
		L.BeginModule(null);
		LuaInterface_DebuggerWrap.Register(L);
		TimerManagerWrap.Register(L);
		UIManagerWrap.Register(L);
		WindowTypeWrap.Register(L);
		TweenTypeWrap.Register(L);
		TankUtilsWrap.Register(L);
		ItemPanelWrap.Register(L);
		GameEventsWrap.Register(L);
		DataTankTreeWrap.Register(L);
		UINoticePointWrap.Register(L);
		UINoticeBaseWrap.Register(L);
		LocalizationWrap.Register(L);
		ObjectCacheWrap.Register(L);
		ScrollSelectControlVWrap.Register(L);
		AdIconContentWrap.Register(L);
		FunctionTriggerHelperWrap.Register(L);
		LuaTankAvatarWrap.Register(L);
		PathNodeWrap.Register(L);
		TurretControllerWrap.Register(L);
		ChassisControllerWrap.Register(L);
		IapInfoWrap.Register(L);
		TurMangerWrap.Register(L);
		TankAvatarWrap.Register(L);
		BuffDataWrap.Register(L);
		FireControlExWrap.Register(L);
		BuffGroupWrap.Register(L);
		FightingTeamRankWindowWrap.Register(L);
		UISliderRunWrap.Register(L);
		CDComponentWrap.Register(L);
		UIJoystickWrap.Register(L);
		WindowStateWrap.Register(L);
		LockDataWrap.Register(L);
		ClientConfigWrap.Register(L);
		RMKillMsgWrap.Register(L);
		TutorialInfoWrap.Register(L);
		EntityManagerWrap.Register(L);
		PVPPanelItemWrap.Register(L);
		DamageDirHelperWrap.Register(L);
		TankPlayerWrap.Register(L);
		SettingUtilWrap.Register(L);
		MiniMapWrap.Register(L);
		ParticleManagerWrap.Register(L);
		TutorialSceneWrap.Register(L);
		UIRootWrap.Register(L);
		BattlePanelToResultDataWrap.Register(L);
		GameLogicProtocolRequestWrap.Register(L);
		ViewWrap.Register(L);
		BaseWrap.Register(L);
		ManagerWrap.Register(L);
		WindowWrap.Register(L);
		JsonDataObjBaseWrap.Register(L);
		AvatarWrap.Register(L);
		EntityWrap.Register(L);
		// Each of these global names is a Lua-callable function that returns a C# delegate of the
		// named type wrapping a Lua function. Lua code calls it to get a callback it can hand to
		// C# members that take that delegate type.
		L.RegFunction("Callback_UnityEngine_GameObject", new LuaCSFunction(Callback_UnityEngine_GameObject));
		L.RegFunction("Callback", new LuaCSFunction(Callback));
		L.RegFunction("Callback_UnityEngine_Sprite", new LuaCSFunction(Callback_UnityEngine_Sprite));
		L.RegFunction("Callback_float", new LuaCSFunction(Callback_float));
		L.RegFunction("CallbackRetBool", new LuaCSFunction(CallbackRetBool));
		L.RegFunction("Callback_Entity", new LuaCSFunction(Callback_Entity));
		// Opens System inside the root. The three EndModule calls after the Generic block close
		// Generic, Collections and System in that order, so the UnityEngine module that follows is
		// a sibling of System rather than a child.
		L.BeginModule("System");
		System_DelegateWrap.Register(L);
		// Lua reaches this as System.Action(f). The returned delegate is a plain System.Action
		// with no parameters and no result.
		L.RegFunction("Action", new LuaCSFunction(System_Action));
		L.RegFunction("Action_com_yd_server_app_crazytank_protocol_ClientActive", new LuaCSFunction(System_Action_com_yd_server_app_crazytank_protocol_ClientActive));
		L.RegFunction("Action_com_yd_server_app_crazytank_protocol_Active", new LuaCSFunction(System_Action_com_yd_server_app_crazytank_protocol_Active));
		L.RegFunction("Action_NotiData", new LuaCSFunction(System_Action_NotiData));
		L.RegFunction("Predicate_com_yd_server_app_crazytank_protocol_ClientActive", new LuaCSFunction(System_Predicate_com_yd_server_app_crazytank_protocol_ClientActive));
		L.RegFunction("Comparison_com_yd_server_app_crazytank_protocol_ClientActive", new LuaCSFunction(System_Comparison_com_yd_server_app_crazytank_protocol_ClientActive));
		L.RegFunction("Predicate_com_yd_server_app_crazytank_protocol_Active", new LuaCSFunction(System_Predicate_com_yd_server_app_crazytank_protocol_Active));
		L.RegFunction("Comparison_com_yd_server_app_crazytank_protocol_Active", new LuaCSFunction(System_Comparison_com_yd_server_app_crazytank_protocol_Active));
		// Collections and Generic are opened back to back, so the dictionary and list wrappers
		// appear to Lua as System.Collections.Generic.<name>.
		L.BeginModule("Collections");
		L.BeginModule("Generic");
		System_Collections_Generic_Dictionary_object_objectWrap.Register(L);
		System_Collections_Generic_Dictionary_string_stringWrap.Register(L);
		System_Collections_Generic_List_com_yd_server_app_crazytank_protocol_ClientActiveWrap.Register(L);
		System_Collections_Generic_List_com_yd_server_app_crazytank_protocol_ActiveWrap.Register(L);
		System_Collections_Generic_List_com_yd_server_app_crazytank_protocol_ChestWrap.Register(L);
		// Closes Generic. The next two calls close Collections and then System.
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// Opens UnityEngine as a child of the root, because System was fully closed above. The
		// engine wrappers registered here are reached from Lua as UnityEngine.<Type>.
		L.BeginModule("UnityEngine");
		UnityEngine_ComponentWrap.Register(L);
		UnityEngine_TransformWrap.Register(L);
		UnityEngine_MaterialWrap.Register(L);
		UnityEngine_LightWrap.Register(L);
		UnityEngine_RigidbodyWrap.Register(L);
		UnityEngine_CameraWrap.Register(L);
		UnityEngine_AudioSourceWrap.Register(L);
		UnityEngine_BehaviourWrap.Register(L);
		UnityEngine_MonoBehaviourWrap.Register(L);
		UnityEngine_GameObjectWrap.Register(L);
		UnityEngine_TrackedReferenceWrap.Register(L);
		UnityEngine_ApplicationWrap.Register(L);
		UnityEngine_PhysicsWrap.Register(L);
		UnityEngine_ColliderWrap.Register(L);
		UnityEngine_TimeWrap.Register(L);
		UnityEngine_TextureWrap.Register(L);
		UnityEngine_Texture2DWrap.Register(L);
		UnityEngine_ShaderWrap.Register(L);
		UnityEngine_RendererWrap.Register(L);
		UnityEngine_WWWWrap.Register(L);
		UnityEngine_DebugWrap.Register(L);
		UnityEngine_ScreenWrap.Register(L);
		UnityEngine_CameraClearFlagsWrap.Register(L);
		UnityEngine_AudioClipWrap.Register(L);
		UnityEngine_AssetBundleWrap.Register(L);
		UnityEngine_ParticleSystemWrap.Register(L);
		UnityEngine_AsyncOperationWrap.Register(L);
		UnityEngine_LightTypeWrap.Register(L);
		UnityEngine_SleepTimeoutWrap.Register(L);
		UnityEngine_AnimatorWrap.Register(L);
		UnityEngine_InputWrap.Register(L);
		UnityEngine_KeyCodeWrap.Register(L);
		UnityEngine_SkinnedMeshRendererWrap.Register(L);
		UnityEngine_SpaceWrap.Register(L);
		UnityEngine_MeshRendererWrap.Register(L);
		UnityEngine_ParticleEmitterWrap.Register(L);
		UnityEngine_ParticleRendererWrap.Register(L);
		UnityEngine_ParticleAnimatorWrap.Register(L);
		UnityEngine_BoxColliderWrap.Register(L);
		UnityEngine_MeshColliderWrap.Register(L);
		UnityEngine_SphereColliderWrap.Register(L);
		UnityEngine_CharacterControllerWrap.Register(L);
		UnityEngine_CapsuleColliderWrap.Register(L);
		UnityEngine_PlayerPrefsWrap.Register(L);
		UnityEngine_AnimationWrap.Register(L);
		UnityEngine_AnimationClipWrap.Register(L);
		UnityEngine_AnimationStateWrap.Register(L);
		UnityEngine_AnimationBlendModeWrap.Register(L);
		UnityEngine_QueueModeWrap.Register(L);
		UnityEngine_PlayModeWrap.Register(L);
		UnityEngine_WrapModeWrap.Register(L);
		UnityEngine_QualitySettingsWrap.Register(L);
		UnityEngine_RenderSettingsWrap.Register(L);
		UnityEngine_BlendWeightsWrap.Register(L);
		UnityEngine_RenderTextureWrap.Register(L);
		UnityEngine_RectTransformWrap.Register(L);
		UnityEngine_NavMeshAgentWrap.Register(L);
		UnityEngine_NavMeshObstacleWrap.Register(L);
		UnityEngine_CanvasGroupWrap.Register(L);
		// UI is nested inside UnityEngine and closed right after its wrappers, so Lua sees
		// UnityEngine.UI.Text and the other UI types, while EventSystems opens as a sibling of UI.
		L.BeginModule("UI");
		UnityEngine_UI_TextWrap.Register(L);
		UnityEngine_UI_ToggleWrap.Register(L);
		UnityEngine_UI_ToggleGroupWrap.Register(L);
		UnityEngine_UI_ImageWrap.Register(L);
		UnityEngine_UI_ButtonWrap.Register(L);
		UnityEngine_UI_ScrollRectWrap.Register(L);
		UnityEngine_UI_SliderWrap.Register(L);
		UnityEngine_UI_GraphicRegistryWrap.Register(L);
		UnityEngine_UI_RawImageWrap.Register(L);
		UnityEngine_UI_MaskableGraphicWrap.Register(L);
		UnityEngine_UI_GraphicWrap.Register(L);
		UnityEngine_UI_SelectableWrap.Register(L);
		L.EndModule();
		L.BeginModule("EventSystems");
		UnityEngine_EventSystems_EventTriggerWrap.Register(L);
		UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
		L.EndModule();
		// Two levels are opened here and closed by the two EndModule calls that follow, giving
		// UnityEngine.Experimental.Director.DirectorPlayer.
		L.BeginModule("Experimental");
		L.BeginModule("Director");
		UnityEngine_Experimental_Director_DirectorPlayerWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.BeginModule("Events");
		// The delegate constructor is reached as UnityEngine.Events.UnityAction(f). The delegate
		// it builds takes no arguments.
		L.RegFunction("UnityAction", new LuaCSFunction(UnityEngine_Events_UnityAction));
		L.EndModule();
		// This opens a module under the same name as the Camera type registered above. It holds
		// only the nested delegate constructor, which Lua reaches as
		// UnityEngine.Camera.CameraCallback.
		L.BeginModule("Camera");
		L.RegFunction("CameraCallback", new LuaCSFunction(UnityEngine_Camera_CameraCallback));
		L.EndModule();
		// Holds the two delegate constructors for Application's nested callback types. The module
		// is closed before AudioClip opens, so those two callbacks are not placed under
		// Application.
		L.BeginModule("Application");
		L.RegFunction("LogCallback", new LuaCSFunction(UnityEngine_Application_LogCallback));
		L.RegFunction("AdvertisingIdentifierCallback", new LuaCSFunction(UnityEngine_Application_AdvertisingIdentifierCallback));
		L.EndModule();
		L.BeginModule("AudioClip");
		L.RegFunction("PCMReaderCallback", new LuaCSFunction(UnityEngine_AudioClip_PCMReaderCallback));
		L.RegFunction("PCMSetPositionCallback", new LuaCSFunction(UnityEngine_AudioClip_PCMSetPositionCallback));
		L.EndModule();
		// Holds RectTransform's nested ReapplyDrivenProperties delegate constructor. The EndModule
		// after this block closes RectTransform, and the next one closes UnityEngine itself.
		L.BeginModule("RectTransform");
		L.RegFunction("ReapplyDrivenProperties", new LuaCSFunction(UnityEngine_RectTransform_ReapplyDrivenProperties));
		L.EndModule();
		L.EndModule();
		// LuaFramework is opened at root level because UnityEngine was closed just before. Its
		// wrappers are reached as LuaFramework.<Type>.
		L.BeginModule("LuaFramework");
		LuaFramework_UtilWrap.Register(L);
		LuaFramework_AppConstWrap.Register(L);
		LuaFramework_LuaHelperWrap.Register(L);
		LuaFramework_ByteBufferWrap.Register(L);
		LuaFramework_LuaBehaviourWrap.Register(L);
		LuaFramework_PanelManagerWrap.Register(L);
		LuaFramework_SoundManagerWrap.Register(L);
		LuaFramework_ThreadManagerWrap.Register(L);
		LuaFramework_NetworkManagerWrap.Register(L);
		LuaFramework_UIElementInfoWrap.Register(L);
		LuaFramework_LuaWindowWrap.Register(L);
		LuaFramework_LuaCommonUIWrap.Register(L);
		LuaFramework_LuaUICacheObjectWrap.Register(L);
		L.EndModule();
		// Opens six nested modules, one per segment of the protocol namespace. They are closed by
		// the six consecutive EndModule calls after the protocol wrappers, which returns the stack
		// to the root.
		L.BeginModule("com");
		L.BeginModule("yd");
		L.BeginModule("server");
		L.BeginModule("app");
		L.BeginModule("crazytank");
		L.BeginModule("protocol");
		com_yd_server_app_crazytank_protocol_ClientActiveWrap.Register(L);
		com_yd_server_app_crazytank_protocol_ActiveWrap.Register(L);
		com_yd_server_app_crazytank_protocol_RoomUserWrap.Register(L);
		com_yd_server_app_crazytank_protocol_QueueUserWrap.Register(L);
		com_yd_server_app_crazytank_protocol_RoomTankWrap.Register(L);
		com_yd_server_app_crazytank_protocol_RoomBuildingWrap.Register(L);
		com_yd_server_app_crazytank_protocol_RoomTriggerWrap.Register(L);
		com_yd_server_app_crazytank_protocol_EquipWrap.Register(L);
		com_yd_server_app_crazytank_protocol_EquipPartWrap.Register(L);
		com_yd_server_app_crazytank_protocol_RoomVector3fWrap.Register(L);
		com_yd_server_app_crazytank_protocol_RoomRewardWrap.Register(L);
		com_yd_server_app_crazytank_protocol_ItemWrap.Register(L);
		com_yd_server_app_crazytank_protocol_QuestWrap.Register(L);
		com_yd_server_app_crazytank_protocol_ChestWrap.Register(L);
		com_yd_server_app_crazytank_protocol_UlegionWrap.Register(L);
		com_yd_server_app_crazytank_protocol_UserWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// FireControlExWrap was registered in the root earlier, and this module of the same name
		// holds its nested FireBaseData type. Lua therefore reaches that type as
		// FireControlEx.FireBaseData.
		L.BeginModule("FireControlEx");
		FireControlEx_FireBaseDataWrap.Register(L);
		L.EndModule();
		// Holds the nested RoomState type, reached from Lua as RoomCaster.RoomState.
		L.BeginModule("RoomCaster");
		RoomCaster_RoomStateWrap.Register(L);
		L.EndModule();
		// Closes the root table opened by BeginModule(null). An unmatched Begin or End anywhere
		// above would leave the module stack unbalanced for any later binding on this state.
		L.EndModule();
		// Logs the elapsed seconds. For example, a start of 2.50 and an end of 2.65 gives a logged
		// cost of about 0.15.
		Debugger.Log("Register lua type cost time: {0}", UnityEngine.Time.realtimeSinceStartup - startTime);
	}

	/// <summary>
	/// The attribute lets the static method be used as a native function pointer under
	/// ahead-of-time compilation, which Lua needs in order to call it through LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Callback_UnityEngine_GameObject(IntPtr L)
	{
		try
		{
			// The number of values on the Lua stack is the number of arguments the Lua caller
			// passed.
			int count = LuaDLL.lua_gettop(L);

			// Exactly one argument takes the plain path. Any other count takes the else path: zero
			// arguments fail the function check there, and a third or later argument is ignored.
			// For example, Callback_UnityEngine_GameObject(f) gives count 1, and
			// Callback_UnityEngine_GameObject(f, obj) gives count 2 with obj as self.
			if (count == 1)
			{
				// Requires argument 1 to be a Lua function before a delegate is built around it.
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Asks DelegateFactory for a delegate of the exact type Callback<GameObject>, so
				// C# code expecting that type can invoke the Lua function.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<UnityEngine.GameObject>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// The second argument must be a Lua table. It is handed to the factory together
				// with the function so that the delegate is tied to that table.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<UnityEngine.GameObject>), func, self);
				ToLua.Push(L, arg0);
			}
			// Reports one return value to Lua, the delegate pushed in either branch.
			return 1;
		}
		catch (Exception e)
		{
			// Turns any C# exception raised above into a Lua error, so the failure stays on the
			// Lua side instead of passing through the native call boundary.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Callback(IntPtr L)
	{
		try
		{
			// Same argument rule as the GameObject version: one argument means a bare function,
			// and two mean a function plus a self table.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Builds the non-generic Callback delegate type around the Lua function.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Callback_UnityEngine_Sprite(IntPtr L)
	{
		try
		{
			// Counts arguments to choose between the function-only form and the
			// function-plus-table form.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// The only difference from the GameObject constructor is the delegate type, here
				// Callback<Sprite>.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<UnityEngine.Sprite>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<UnityEngine.Sprite>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Callback_float(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Builds Callback<float> around the Lua function. The argument handling matches
				// the other constructors.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<float>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				// The table from argument 2 is tied to the delegate alongside the function.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<float>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallbackRetBool(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Builds the CallbackRetBool delegate type. Its result comes from whatever the Lua
				// function returns when the delegate is invoked.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(CallbackRetBool), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(CallbackRetBool), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Callback_Entity(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Builds Callback<Entity>, so C# code expecting that callback type can be handed a
				// Lua function.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<Entity>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(Callback<Entity>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Action(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// System.Action takes no parameters and returns nothing, so the Lua function is
				// called with no delegate arguments.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Action_com_yd_server_app_crazytank_protocol_ClientActive(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Action<ClientActive> passes one ClientActive value to the Lua function on each
				// invocation.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<com.yd.server.app.crazytank.protocol.ClientActive>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<com.yd.server.app.crazytank.protocol.ClientActive>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Action_com_yd_server_app_crazytank_protocol_Active(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Same pattern as the ClientActive action, with the delegate typed for Active
				// values.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<com.yd.server.app.crazytank.protocol.Active>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<com.yd.server.app.crazytank.protocol.Active>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Action_NotiData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Builds an Action<NotiData>, which passes one NotiData value to the Lua function
				// on each invocation.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<NotiData>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<NotiData>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Predicate_com_yd_server_app_crazytank_protocol_ClientActive(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Predicate<ClientActive> must return a bool, so the wrapped Lua function's result
				// is used as that bool when C# calls the predicate, for example from a
				// List<ClientActive> lookup.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Comparison_com_yd_server_app_crazytank_protocol_ClientActive(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// Comparison<ClientActive> returns an int that is negative, zero or positive. A
				// Lua function wrapped here can be passed to List<ClientActive>.Sort through the
				// list wrapper registered in System.Collections.Generic.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<com.yd.server.app.crazytank.protocol.ClientActive>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<com.yd.server.app.crazytank.protocol.ClientActive>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Predicate_com_yd_server_app_crazytank_protocol_Active(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// The Predicate counterpart for Active values, with the bool result taken from the
				// Lua function.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.Active>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.Active>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int System_Comparison_com_yd_server_app_crazytank_protocol_Active(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// The Comparison counterpart for Active values, suitable for sorting a
				// List<Active>.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<com.yd.server.app.crazytank.protocol.Active>), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<com.yd.server.app.crazytank.protocol.Active>), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityEngine_Events_UnityAction(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// UnityAction takes no arguments. Delegates of this type are the form that
				// UnityEvent listeners such as button clicks accept.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityEngine_Camera_CameraCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// CameraCallback receives the Camera being processed as its single argument.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityEngine_Application_LogCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// LogCallback receives the log message, the stack trace and the LogType, so a Lua
				// function wrapped here is called with those three values.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// AdvertisingIdentifierCallback receives the identifier string, a tracking-enabled
				// flag and an error message string.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityEngine_AudioClip_PCMReaderCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// PCMReaderCallback receives a float array for the callee to fill with sample
				// data, so the Lua function is called with that array.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMReaderCallback), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityEngine_AudioClip_PCMSetPositionCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// PCMSetPositionCallback receives the new sample position as an int.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// ReapplyDrivenProperties receives the RectTransform whose driven properties need
				// reapplying.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), func);
				ToLua.Push(L, arg0);
			}
			else 
			{	
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				// The two-argument form, like every constructor here, requires argument 2 to be a
				// table; a non-table second argument fails the check and reaches the catch below.
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), func, self);
				ToLua.Push(L, arg0);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

/// <summary>
/// Exposes the GameEvents enum to Lua through the ToLua bridge as a read-only table of named
/// members plus one conversion function. Register is called with a LuaState and opens an enum scope
/// for GameEvents. It then binds each Lua key to a static getter, adds IntToEnum, and closes the
/// scope, so every registration has to stay between BeginEnum and EndEnum. When Lua reads a key,
/// the bridge calls the matching getter with the raw state pointer; the getter pushes the
/// GameEvents member and reports one result. IntToEnum goes the other way, turning a Lua number
/// into a GameEvents value, and the class keeps no state of its own.
/// </summary>
public class GameEventsWrap
{
	/// <summary>
	/// Binds the GameEvents table in the given state. Adding a member takes three matching edits:
	/// the member in GameEvents, a getter below, and a RegVar line here whose string is the Lua
	/// key. Only this call pairs a key with its getter. A member without a RegVar line still exists
	/// in C# but cannot be read from Lua, and a getter without one is never reached.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the registration scope for the GameEvents type. The RegVar and RegFunction calls
		// that follow attach to that scope until EndEnum closes it, so none of them may be moved
		// outside the bracket.
		L.BeginEnum(typeof(GameEvents));
		// Each RegVar passes three things: the Lua key, the getter the bridge calls when Lua reads
		// that key, and null for the setter. With a null setter Lua gets no write path, so scripts
		// can read these members but cannot reassign them. Throughout this method the key text
		// equals the C# member name, so Lua uses the same spelling as C#.
		L.RegVar("EVT_GLOBAL_GAME_START", get_EVT_GLOBAL_GAME_START, null);
		L.RegVar("EVT_GLOBAL_RESOURCE_READY", get_EVT_GLOBAL_RESOURCE_READY, null);
		L.RegVar("EVT_GLOBAL_GAMEFRAME_LOADED", get_EVT_GLOBAL_GAMEFRAME_LOADED, null);
		L.RegVar("EVT_GLOBAL_SCENE_LOADED", get_EVT_GLOBAL_SCENE_LOADED, null);
		L.RegVar("EVT_GLOBAL_GAMEPLAY_FINISHED", get_EVT_GLOBAL_GAMEPLAY_FINISHED, null);
		// The keys are not sorted by prefix. Each is bound by its own name, so their order has no
		// effect on lookup and a new key can go anywhere inside the bracket.
		L.RegVar("EVT_LOGIN_SERVER", get_EVT_LOGIN_SERVER, null);
		L.RegVar("EVT_ITM_NOTIFY", get_EVT_ITM_NOTIFY, null);
		L.RegVar("EVT_GET_PRODUCT_LIST", get_EVT_GET_PRODUCT_LIST, null);
		// The EVT_GP_ keys run from here to EVT_GP_FOOD_EAT. EVT_GP_PROCESS_UPDATE and
		// EVT_GP_PLY_SHOWANI are registered elsewhere in the list, so a search by prefix has to
		// cover all of it.
		L.RegVar("EVT_GP_STARTED", get_EVT_GP_STARTED, null);
		L.RegVar("EVT_GP_READY", get_EVT_GP_READY, null);
		L.RegVar("EVT_GP_SUCCESS", get_EVT_GP_SUCCESS, null);
		L.RegVar("EVT_GP_UNLOAD", get_EVT_GP_UNLOAD, null);
		L.RegVar("EVT_GP_RELEASE", get_EVT_GP_RELEASE, null);
		L.RegVar("EVT_GP_FINISHED", get_EVT_GP_FINISHED, null);
		L.RegVar("EVT_GP_FOOD_EAT", get_EVT_GP_FOOD_EAT, null);
		// EVT_AVT_TELEPORT sits inside the EVT_GP_ run but has its own prefix and its own getter;
		// it is not part of that group in any way the code checks.
		L.RegVar("EVT_AVT_TELEPORT", get_EVT_AVT_TELEPORT, null);
		L.RegVar("EVT_GP_PROCESS_UPDATE", get_EVT_GP_PROCESS_UPDATE, null);
		L.RegVar("EVT_TUT_UI_RESPOND", get_EVT_TUT_UI_RESPOND, null);
		// Four EVT_PLAYER_ keys follow. EVT_PLAYER_EFFECT_SPEED_LINE, registered among the battle
		// keys, shares the prefix but is bound separately.
		L.RegVar("EVT_PLAYER_ENTER_SCENE", get_EVT_PLAYER_ENTER_SCENE, null);
		L.RegVar("EVT_PLAYER_READY", get_EVT_PLAYER_READY, null);
		L.RegVar("EVT_PLAYER_PD_UPDATE_START", get_EVT_PLAYER_PD_UPDATE_START, null);
		L.RegVar("EVT_PLAYER_PD_UPDATE_FINISH", get_EVT_PLAYER_PD_UPDATE_FINISH, null);
		L.RegVar("EVT_SCENE_ANIMATION", get_EVT_SCENE_ANIMATION, null);
		L.RegVar("EVT_DEVICE_OWNTIME_UPDATE", get_EVT_DEVICE_OWNTIME_UPDATE, null);
		L.RegVar("EVT_DEVICE_LVUPTIME_UPDATE", get_EVT_DEVICE_LVUPTIME_UPDATE, null);
		L.RegVar("EVT_COMPARE_PROPERTY", get_EVT_COMPARE_PROPERTY, null);
		// EVT_RANK_WORLD_UPDATE, EVT_RANK_UPDATE and EVT_LEGION_RANK_UPDATE are three separate
		// keys. EVT_BATTLE_RANK_UPDATE, registered further down, is a fourth, and Lua code must
		// name the exact one it wants.
		L.RegVar("EVT_RANK_WORLD_UPDATE", get_EVT_RANK_WORLD_UPDATE, null);
		L.RegVar("EVT_RANK_UPDATE", get_EVT_RANK_UPDATE, null);
		L.RegVar("EVT_LEGION_RANK_UPDATE", get_EVT_LEGION_RANK_UPDATE, null);
		L.RegVar("EVT_RANK_LEFT", get_EVT_RANK_LEFT, null);
		L.RegVar("EVT_VIP_BAG_UPDATE", get_EVT_VIP_BAG_UPDATE, null);
		// The EVT_MAIL_ keys start here. EVT_MAIL_NEW_SYSNOTICE_BROADCASE and the later
		// EVT_NEW_SYSNOTICE_BROADCASE are different keys bound to different members, so handling
		// one does not cover the other.
		L.RegVar("EVT_MAIL_CONTENT_SHOW", get_EVT_MAIL_CONTENT_SHOW, null);
		L.RegVar("EVT_MAIL_UPDATE", get_EVT_MAIL_UPDATE, null);
		L.RegVar("EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT", get_EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT, null);
		L.RegVar("EVT_MAIL_GET_SYSNOTICE_RESPONSE", get_EVT_MAIL_GET_SYSNOTICE_RESPONSE, null);
		L.RegVar("EVT_MAIL_NEW_SYSNOTICE_BROADCASE", get_EVT_MAIL_NEW_SYSNOTICE_BROADCASE, null);
		L.RegVar("EVT_MAIL_SYSNOTICE_REWARD_UPDATE", get_EVT_MAIL_SYSNOTICE_REWARD_UPDATE, null);
		L.RegVar("EVT_MAIL_NEW_NOTICE", get_EVT_MAIL_NEW_NOTICE, null);
		L.RegVar("EVT_MAIL_SYSNOTICE_READ", get_EVT_MAIL_SYSNOTICE_READ, null);
		// The chat keys are interleaved with EVT_AGAIN_SEND, which has no EVT_CHAT_ prefix.
		// EVT_CHAT_UPDATE and its _WORLD, _TEAM and _PTP variants are four distinct keys.
		L.RegVar("EVT_CHAT_UPDATE", get_EVT_CHAT_UPDATE, null);
		L.RegVar("EVT_CHAT_UPDATE_WORLD", get_EVT_CHAT_UPDATE_WORLD, null);
		L.RegVar("EVT_AGAIN_SEND", get_EVT_AGAIN_SEND, null);
		L.RegVar("EVT_CHAT_UPDATE_TEAM", get_EVT_CHAT_UPDATE_TEAM, null);
		L.RegVar("EVT_CHAT_NEW", get_EVT_CHAT_NEW, null);
		L.RegVar("EVT_CHAT_CONTENT_SHOW", get_EVT_CHAT_CONTENT_SHOW, null);
		L.RegVar("EVT_CHAT_UPDATE_PTP", get_EVT_CHAT_UPDATE_PTP, null);
		L.RegVar("EVT_CHAT_OPEN_PTP", get_EVT_CHAT_OPEN_PTP, null);
		L.RegVar("EVT_CHAT_SELECT_PTP", get_EVT_CHAT_SELECT_PTP, null);
		// EVT_SKIN_UPDATE and EVT_TRY_SKIN use different word orders, but each is simply its own
		// key; nothing groups them.
		L.RegVar("EVT_SKIN_UPDATE", get_EVT_SKIN_UPDATE, null);
		L.RegVar("EVT_TRY_SKIN", get_EVT_TRY_SKIN, null);
		// EVT_EQP_ and the EVT_EQUIP_ keys registered later are different prefixes for different
		// members; neither is an alias of the other.
		L.RegVar("EVT_EQP_UPDATE", get_EVT_EQP_UPDATE, null);
		L.RegVar("EVT_EQP_EXPIRE", get_EVT_EQP_EXPIRE, null);
		L.RegVar("EVT_EQP_TRY", get_EVT_EQP_TRY, null);
		L.RegVar("EVT_EQP_TRY_OVER", get_EVT_EQP_TRY_OVER, null);
		L.RegVar("EVT_TUR_RETURN", get_EVT_TUR_RETURN, null);
		L.RegVar("EVT_WEAPON_CD", get_EVT_WEAPON_CD, null);
		// In the EVT_ITM_ keys the spelling EVT_ITM_REFREASH_WINDOW and EVT_ITM_REFREASH_ITEM is
		// the member name itself. Lua must use it exactly as written, or the read finds no
		// registered getter.
		L.RegVar("EVT_ITM_UPDATE", get_EVT_ITM_UPDATE, null);
		L.RegVar("EVT_ITM_AUTO_BUY", get_EVT_ITM_AUTO_BUY, null);
		L.RegVar("EVT_ITM_REFREASH_WINDOW", get_EVT_ITM_REFREASH_WINDOW, null);
		L.RegVar("EVT_ITM_REFREASH_ITEM", get_EVT_ITM_REFREASH_ITEM, null);
		L.RegVar("EVT_ITM_CONSUME_ITEM", get_EVT_ITM_CONSUME_ITEM, null);
		L.RegVar("EVT_ITM_CONSUME_ITEM_NOTICE", get_EVT_ITM_CONSUME_ITEM_NOTICE, null);
		L.RegVar("EVT_ITM_SHOP_BUY", get_EVT_ITM_SHOP_BUY, null);
		L.RegVar("EVT_DRV_UPDATE", get_EVT_DRV_UPDATE, null);
		// EVT_WINDOW_EQUIP_CLOSE and EVT_EQUIP_CLOSE, two lines apart, are separate keys and
		// separate members.
		L.RegVar("EVT_WINDOW_EQUIP_CLOSE", get_EVT_WINDOW_EQUIP_CLOSE, null);
		L.RegVar("EVT_EQUIP_OPEN", get_EVT_EQUIP_OPEN, null);
		L.RegVar("EVT_EQUIP_CLOSE", get_EVT_EQUIP_CLOSE, null);
		// The EVT_PLY_ keys run through EVT_PLY_ORIGINAL_PICTURE_UPDATE. EVT_OTHER_PLY_UPDATE,
		// right after, has a different leading word and is bound on its own.
		L.RegVar("EVT_PLY_DD_UPDATE", get_EVT_PLY_DD_UPDATE, null);
		L.RegVar("EVT_PLY_BATTLE_NOTICE", get_EVT_PLY_BATTLE_NOTICE, null);
		L.RegVar("EVT_PLY_COIN_UPDATE", get_EVT_PLY_COIN_UPDATE, null);
		L.RegVar("EVT_PLY_EDAL_UPDATE", get_EVT_PLY_EDAL_UPDATE, null);
		L.RegVar("EVT_PLY_CHESTKEY_UPDATE", get_EVT_PLY_CHESTKEY_UPDATE, null);
		L.RegVar("EVT_PLY_ECC_UPDATE", get_EVT_PLY_ECC_UPDATE, null);
		L.RegVar("EVT_PLY_POWER_UPDATE", get_EVT_PLY_POWER_UPDATE, null);
		L.RegVar("EVT_PLY_SIGN_UPDATE", get_EVT_PLY_SIGN_UPDATE, null);
		L.RegVar("EVT_PLY_NICKNAME_UPDATE", get_EVT_PLY_NICKNAME_UPDATE, null);
		L.RegVar("EVT_PLY_PICTURE_UPDATE", get_EVT_PLY_PICTURE_UPDATE, null);
		L.RegVar("EVT_PLY_ORIGINAL_PICTURE_UPDATE", get_EVT_PLY_ORIGINAL_PICTURE_UPDATE, null);
		L.RegVar("EVT_OTHER_PLY_UPDATE", get_EVT_OTHER_PLY_UPDATE, null);
		// The key is spelled EVT_GOLD_REWRAD_RESPONSE, matching the member, and Lua must use that
		// spelling.
		L.RegVar("EVT_GOLD_REWRAD_RESPONSE", get_EVT_GOLD_REWRAD_RESPONSE, null);
		// The largest group, the EVT_BATTLE_ keys, starts here. EVT_MONEY_UPDATE_NOTICE and
		// EVT_PLAYER_EFFECT_SPEED_LINE appear inside it without the prefix, and a few battle keys,
		// such as EVT_BATTLE_RANK_UPDATE, are registered much later.
		L.RegVar("EVT_BATTLE_RESTART", get_EVT_BATTLE_RESTART, null);
		L.RegVar("EVT_BATTLE_INFO_RESET", get_EVT_BATTLE_INFO_RESET, null);
		L.RegVar("EVT_BATTLE_ENTER", get_EVT_BATTLE_ENTER, null);
		L.RegVar("EVT_BATTLE_LEAVE", get_EVT_BATTLE_LEAVE, null);
		L.RegVar("EVT_BATTLE_LEAVE_MSG", get_EVT_BATTLE_LEAVE_MSG, null);
		L.RegVar("EVT_BATTLE_BUILDING_INIT", get_EVT_BATTLE_BUILDING_INIT, null);
		// The key EVT_BATTLE_CREAT_FRONT_TANK is spelled as the member is; a Lua lookup under any
		// other spelling finds no getter.
		L.RegVar("EVT_BATTLE_CREAT_FRONT_TANK", get_EVT_BATTLE_CREAT_FRONT_TANK, null);
		L.RegVar("EVT_BATTLE_RESULT", get_EVT_BATTLE_RESULT, null);
		L.RegVar("EVT_BATTLE_CLEAN", get_EVT_BATTLE_CLEAN, null);
		L.RegVar("EVT_BATTLE_TANK_MOVE", get_EVT_BATTLE_TANK_MOVE, null);
		L.RegVar("EVT_BATTLE_TANK_MOVE_RESET", get_EVT_BATTLE_TANK_MOVE_RESET, null);
		// EVT_BATTLE_FIRE, EVT_BATTLE_FIRE_RELOAD, EVT_BATTLE_PLAYER_FIRE and
		// EVT_BATTLE_FIRE_BULLET_UPDATE are four independent keys despite their shared words.
		L.RegVar("EVT_BATTLE_FIRE", get_EVT_BATTLE_FIRE, null);
		L.RegVar("EVT_BATTLE_DAMAGE_UPDATE", get_EVT_BATTLE_DAMAGE_UPDATE, null);
		L.RegVar("EVT_BATTLE_DAMAGE_UPDATE_INFO", get_EVT_BATTLE_DAMAGE_UPDATE_INFO, null);
		L.RegVar("EVT_BATTLE_FIRE_RELOAD", get_EVT_BATTLE_FIRE_RELOAD, null);
		L.RegVar("EVT_BATTLE_TANK_LEVELUP", get_EVT_BATTLE_TANK_LEVELUP, null);
		L.RegVar("EVT_BATTLE_BLOOD_UPDATE", get_EVT_BATTLE_BLOOD_UPDATE, null);
		L.RegVar("EVT_BATTLE_TRIGGER_ADD", get_EVT_BATTLE_TRIGGER_ADD, null);
		L.RegVar("EVT_BATTLE_TRIGGER_REMOVE", get_EVT_BATTLE_TRIGGER_REMOVE, null);
		L.RegVar("EVT_BATTLE_TRIGGER_HIDE", get_EVT_BATTLE_TRIGGER_HIDE, null);
		L.RegVar("EVT_BATTLE_BUILDING_ENTER", get_EVT_BATTLE_BUILDING_ENTER, null);
		L.RegVar("EVT_BATTLE_MSG_NEW", get_EVT_BATTLE_MSG_NEW, null);
		L.RegVar("EVT_BATTLE_UPDATE_WIN_REWARD", get_EVT_BATTLE_UPDATE_WIN_REWARD, null);
		L.RegVar("EVT_BATTLE_REVIVE_SELF", get_EVT_BATTLE_REVIVE_SELF, null);
		L.RegVar("EVT_BATTLE_REVIVE_OTHER", get_EVT_BATTLE_REVIVE_OTHER, null);
		// EVT_BATTLE_KILL, EVT_BATTLE_KILLBLOOD_UPDATE and EVT_BATTLE_KILL_REWARD_NOTICE differ
		// from each other, and from EVT_KILL_REWARD_NOTICE registered later.
		L.RegVar("EVT_BATTLE_KILL", get_EVT_BATTLE_KILL, null);
		L.RegVar("EVT_BATTLE_KILLBLOOD_UPDATE", get_EVT_BATTLE_KILLBLOOD_UPDATE, null);
		L.RegVar("EVT_BATTLE_PLAYER_DEAD", get_EVT_BATTLE_PLAYER_DEAD, null);
		L.RegVar("EVT_BATTLE_OVER", get_EVT_BATTLE_OVER, null);
		L.RegVar("EVT_BATTLE_BORN", get_EVT_BATTLE_BORN, null);
		L.RegVar("EVT_BATTLE_BULLET_HIT", get_EVT_BATTLE_BULLET_HIT, null);
		L.RegVar("EVT_BATTLE_BULLET_DESTROY", get_EVT_BATTLE_BULLET_DESTROY, null);
		L.RegVar("EVT_BATTLE_FLAG_GET", get_EVT_BATTLE_FLAG_GET, null);
		L.RegVar("EVT_BATTLE_PLAYER_FIRE", get_EVT_BATTLE_PLAYER_FIRE, null);
		L.RegVar("EVT_BATTLE_FIRE_BULLET_UPDATE", get_EVT_BATTLE_FIRE_BULLET_UPDATE, null);
		L.RegVar("EVT_BATTLE_KILL_REWARD_NOTICE", get_EVT_BATTLE_KILL_REWARD_NOTICE, null);
		L.RegVar("EVT_BATTLE_DAMAGE_NOTICE", get_EVT_BATTLE_DAMAGE_NOTICE, null);
		// EVT_MONEY_UPDATE_NOTICE and EVT_PLAYER_EFFECT_SPEED_LINE sit between battle keys but are
		// bound under their own names.
		L.RegVar("EVT_MONEY_UPDATE_NOTICE", get_EVT_MONEY_UPDATE_NOTICE, null);
		L.RegVar("EVT_PLAYER_EFFECT_SPEED_LINE", get_EVT_PLAYER_EFFECT_SPEED_LINE, null);
		L.RegVar("EVT_BATTLE_OPERATE_SIMPLE", get_EVT_BATTLE_OPERATE_SIMPLE, null);
		L.RegVar("EVT_BATTLE_SCOPE_LEFTHAND", get_EVT_BATTLE_SCOPE_LEFTHAND, null);
		L.RegVar("EVT_BATTLE_PICK_DD_CHANGED", get_EVT_BATTLE_PICK_DD_CHANGED, null);
		L.RegVar("EVT_BATTLE_PICK_SET_MAX_COUNT", get_EVT_BATTLE_PICK_SET_MAX_COUNT, null);
		// EVT_BATTLE_WAIT_WEAPON_CD and the earlier EVT_WEAPON_CD are separate keys.
		L.RegVar("EVT_BATTLE_WAIT_WEAPON_CD", get_EVT_BATTLE_WAIT_WEAPON_CD, null);
		L.RegVar("EVT_BATTLE_NEW_USER_NOTICE", get_EVT_BATTLE_NEW_USER_NOTICE, null);
		L.RegVar("EVT_BATTLE_REAL_START", get_EVT_BATTLE_REAL_START, null);
		// The EVT_ROOM_ keys run to EVT_ROOM_DATACHANGE_UPDATE. EVT_ROOM_OPEN_NOTICE is registered
		// far below, outside this run.
		L.RegVar("EVT_ROOM_BUFF_ADD", get_EVT_ROOM_BUFF_ADD, null);
		L.RegVar("EVT_ROOM_BUFF_REMOVE", get_EVT_ROOM_BUFF_REMOVE, null);
		L.RegVar("EVT_ROOM_BUFF_TRIGGER", get_EVT_ROOM_BUFF_TRIGGER, null);
		L.RegVar("EVT_ROOM_AVATAR_HIDE_NOTICE", get_EVT_ROOM_AVATAR_HIDE_NOTICE, null);
		L.RegVar("EVT_ROOM_INIT_FINISHED", get_EVT_ROOM_INIT_FINISHED, null);
		L.RegVar("EVT_ROOM_SEVTIME_UPDATE", get_EVT_ROOM_SEVTIME_UPDATE, null);
		L.RegVar("EVT_ROOM_OVER_REWARD", get_EVT_ROOM_OVER_REWARD, null);
		L.RegVar("EVT_ROOM_PLAYER_INFO_UPDATE", get_EVT_ROOM_PLAYER_INFO_UPDATE, null);
		L.RegVar("EVT_ROOM_NPC_INFO_UPDATE", get_EVT_ROOM_NPC_INFO_UPDATE, null);
		L.RegVar("EVT_ROOM_TYPE_LIST_UPDATE", get_EVT_ROOM_TYPE_LIST_UPDATE, null);
		L.RegVar("EVT_ROOM_DATACHANGE_UPDATE", get_EVT_ROOM_DATACHANGE_UPDATE, null);
		// The friend and social keys start here. EVT_SOCIAL_INVITE and the EVT_SOCIAL_FB_ keys
		// further down share a prefix but are registered apart.
		L.RegVar("EVT_FRIEND_ONLINE", get_EVT_FRIEND_ONLINE, null);
		L.RegVar("EVT_FRIEND_INROOM", get_EVT_FRIEND_INROOM, null);
		L.RegVar("EVT_SOCIAL_INVITE", get_EVT_SOCIAL_INVITE, null);
		L.RegVar("EVT_NEW_SYSNOTICE_BROADCASE", get_EVT_NEW_SYSNOTICE_BROADCASE, null);
		L.RegVar("EVT_ACCESSORY_UPDATE", get_EVT_ACCESSORY_UPDATE, null);
		// The EVT_ACTIVE_ keys run to EVT_ACTIVE_TERM_GETREWARD. EVT_ACTIVE_UPDATE and its many
		// _UPDATE_ variants are each separate keys; reading one never yields another.
		L.RegVar("EVT_ACTIVE_UPDATE", get_EVT_ACTIVE_UPDATE, null);
		L.RegVar("EVT_ACTIVE_ONLINE_REWARD", get_EVT_ACTIVE_ONLINE_REWARD, null);
		L.RegVar("EVT_ACTIVE_UPDATE_CLIENT", get_EVT_ACTIVE_UPDATE_CLIENT, null);
		L.RegVar("EVT_ACTIVE_UPDATE_START", get_EVT_ACTIVE_UPDATE_START, null);
		L.RegVar("EVT_ACTIVE_UPDATE_REFRESH", get_EVT_ACTIVE_UPDATE_REFRESH, null);
		L.RegVar("EVT_ACTIVE_UPDATE_BUY", get_EVT_ACTIVE_UPDATE_BUY, null);
		L.RegVar("EVT_ACTIVE_UPDATE_DISCOUNTOVER", get_EVT_ACTIVE_UPDATE_DISCOUNTOVER, null);
		// EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER is spelled as the member is and differs from
		// EVT_ACTIVE_UPDATE_DISCOUNTOVER just above.
		L.RegVar("EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER", get_EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER, null);
		L.RegVar("EVT_ACTIVE_UPDATE_LIMIT", get_EVT_ACTIVE_UPDATE_LIMIT, null);
		L.RegVar("EVT_ACTIVE_UPDATE_BATTLEINLIMITOVER", get_EVT_ACTIVE_UPDATE_BATTLEINLIMITOVER, null);
		// The key EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER must be used with exactly this spelling
		// from Lua.
		L.RegVar("EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER", get_EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER, null);
		L.RegVar("EVT_ACTIVE_UPDATE_SCENEREWARD_OVER", get_EVT_ACTIVE_UPDATE_SCENEREWARD_OVER, null);
		L.RegVar("EVT_ACTIVE_UPDATE_SCENEMATCH_OVER", get_EVT_ACTIVE_UPDATE_SCENEMATCH_OVER, null);
		L.RegVar("EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER", get_EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER, null);
		L.RegVar("EVT_ACTIVE_COLLECT_REWARD", get_EVT_ACTIVE_COLLECT_REWARD, null);
		L.RegVar("EVT_ACTIVE_CONDITION_REWARD", get_EVT_ACTIVE_CONDITION_REWARD, null);
		L.RegVar("EVT_ACTIVE_TERM_GETREWARD", get_EVT_ACTIVE_TERM_GETREWARD, null);
		L.RegVar("EVT_BUG_RESPONSE", get_EVT_BUG_RESPONSE, null);
		// The EVT_UI_ keys follow. EVT_UI_LOCK_SHOW is registered later, away from this run.
		L.RegVar("EVT_UI_PORTRAIT_CREATE", get_EVT_UI_PORTRAIT_CREATE, null);
		L.RegVar("EVT_UI_ATLAS_REBUILD", get_EVT_UI_ATLAS_REBUILD, null);
		L.RegVar("EVT_UI_HID_FIGHTING", get_EVT_UI_HID_FIGHTING, null);
		L.RegVar("EVT_UI_OUT_FIGHTING", get_EVT_UI_OUT_FIGHTING, null);
		L.RegVar("EVT_UI_MESSAGE_POP", get_EVT_UI_MESSAGE_POP, null);
		L.RegVar("EVT_UI_NOTICE_DRIVER_SKILL", get_EVT_UI_NOTICE_DRIVER_SKILL, null);
		L.RegVar("EVT_UI_NOTICE_LIMIT_MSG", get_EVT_UI_NOTICE_LIMIT_MSG, null);
		// EVT_WINDOW_HID and EVT_WINDOW_SHOW are a pair of keys. EVT_WINDOW_NAME_OPEN and
		// EVT_WINDOW_NAME_CLOSE, further down, are a separate pair.
		L.RegVar("EVT_WINDOW_HID", get_EVT_WINDOW_HID, null);
		L.RegVar("EVT_WINDOW_SHOW", get_EVT_WINDOW_SHOW, null);
		L.RegVar("EVT_SCENE_WILLIN", get_EVT_SCENE_WILLIN, null);
		// The audio keys include EVT_PLAY_UI_AUDIO, whose name starts with PLAY rather than AUDIO.
		// Lua code that looks for an EVT_AUDIO_ prefix would miss it.
		L.RegVar("EVT_AUDIO_PLAY", get_EVT_AUDIO_PLAY, null);
		L.RegVar("EVT_PLAY_UI_AUDIO", get_EVT_PLAY_UI_AUDIO, null);
		L.RegVar("EVT_AUDIO_STOP", get_EVT_AUDIO_STOP, null);
		L.RegVar("EVT_AUDIO_SCENE_PLAY", get_EVT_AUDIO_SCENE_PLAY, null);
		L.RegVar("EVT_AUDIO_SETTING_CHANGED", get_EVT_AUDIO_SETTING_CHANGED, null);
		// The account and social-login keys are interleaved here; each is bound under its own
		// name.
		L.RegVar("EVT_ACCOUNT_BIND_ACCOUNT", get_EVT_ACCOUNT_BIND_ACCOUNT, null);
		L.RegVar("EVT_SOCIAL_FB_LOGIN", get_EVT_SOCIAL_FB_LOGIN, null);
		L.RegVar("EVT_SOCIAL_FB_LOGOUT", get_EVT_SOCIAL_FB_LOGOUT, null);
		L.RegVar("EVT_ACCOUNT_BIND_FB", get_EVT_ACCOUNT_BIND_FB, null);
		L.RegVar("EVT_ACCOUNT_REVERT", get_EVT_ACCOUNT_REVERT, null);
		L.RegVar("EVT_SOCIAL_FOCUS_UPDATE", get_EVT_SOCIAL_FOCUS_UPDATE, null);
		L.RegVar("EVT_SOCIAL_FB_FRIEND_INIT", get_EVT_SOCIAL_FB_FRIEND_INIT, null);
		// EVT_LANG_CHANGE and EVT_VIBRATE_UPDATE stand alone, with no related keys elsewhere in
		// the list.
		L.RegVar("EVT_LANG_CHANGE", get_EVT_LANG_CHANGE, null);
		L.RegVar("EVT_VIBRATE_UPDATE", get_EVT_VIBRATE_UPDATE, null);
		L.RegVar("EVT_SET_FIGHT_ITEM_UPDATE", get_EVT_SET_FIGHT_ITEM_UPDATE, null);
		// The EVT_EQUIP_PART_ keys and EVT_EQUIP_REBUY_SEND extend the EVT_EQUIP_ names registered
		// earlier.
		L.RegVar("EVT_EQUIP_PART_LV_SELECT", get_EVT_EQUIP_PART_LV_SELECT, null);
		L.RegVar("EVT_EQUIP_PART_TIME_OVER", get_EVT_EQUIP_PART_TIME_OVER, null);
		L.RegVar("EVT_EQUIP_PART_NOTICE_UPDATE", get_EVT_EQUIP_PART_NOTICE_UPDATE, null);
		L.RegVar("EVT_EQUIP_PART_SELECT", get_EVT_EQUIP_PART_SELECT, null);
		L.RegVar("EVT_EQUIP_REBUY_SEND", get_EVT_EQUIP_REBUY_SEND, null);
		// The EVT_USER_ keys run to EVT_USER_LGOLDCUP_UPDATE. EVT_VIP_GET_REWRAD_RESPONSE and
		// EVT_USERINFO_SIGNING_UPDATE sit among them under other prefixes, and both spellings are
		// the member names.
		L.RegVar("EVT_USER_VIP_UPDATE", get_EVT_USER_VIP_UPDATE, null);
		L.RegVar("EVT_VIP_GET_REWRAD_RESPONSE", get_EVT_VIP_GET_REWRAD_RESPONSE, null);
		L.RegVar("EVT_USER_BUYDOLLOR_UPDATE", get_EVT_USER_BUYDOLLOR_UPDATE, null);
		L.RegVar("EVT_USER_SIGN_UPDATE", get_EVT_USER_SIGN_UPDATE, null);
		L.RegVar("EVT_USERINFO_SIGNING_UPDATE", get_EVT_USERINFO_SIGNING_UPDATE, null);
		L.RegVar("EVT_USER_INVITE_UPDATE", get_EVT_USER_INVITE_UPDATE, null);
		L.RegVar("EVT_USER_SCORE_UPDATE", get_EVT_USER_SCORE_UPDATE, null);
		L.RegVar("EVT_USER_LV_UPDATE", get_EVT_USER_LV_UPDATE, null);
		L.RegVar("EVT_USER_DAYSCORE_UPDATE", get_EVT_USER_DAYSCORE_UPDATE, null);
		L.RegVar("EVT_USER_TERMLV_UPDATE", get_EVT_USER_TERMLV_UPDATE, null);
		L.RegVar("EVT_USER_GOLDCUP_UPDATE", get_EVT_USER_GOLDCUP_UPDATE, null);
		L.RegVar("EVT_USER_LGOLDCUP_UPDATE", get_EVT_USER_LGOLDCUP_UPDATE, null);
		// The quest and driver keys follow. The EVT_DRIVER_ keys differ from the EVT_DRV_UPDATE
		// key registered earlier.
		L.RegVar("EVT_QUEST_UPDATE", get_EVT_QUEST_UPDATE, null);
		L.RegVar("EVT_QUEST_TIME_UPDATE", get_EVT_QUEST_TIME_UPDATE, null);
		L.RegVar("EVT_DRIVER_EXP_CHOOSE", get_EVT_DRIVER_EXP_CHOOSE, null);
		L.RegVar("EVT_DRIVER_EXP_CHOOSE_MAKESURE", get_EVT_DRIVER_EXP_CHOOSE_MAKESURE, null);
		L.RegVar("EVT_DRIVER_EXP_CARD_DEL", get_EVT_DRIVER_EXP_CARD_DEL, null);
		L.RegVar("EVT_DRIVER_STARUP_CHOOSE", get_EVT_DRIVER_STARUP_CHOOSE, null);
		L.RegVar("EVT_DRIVER_STARUP_CHOOSE_DEL", get_EVT_DRIVER_STARUP_CHOOSE_DEL, null);
		L.RegVar("EVT_DRIVER_STARUP_CHOOSE_MAKESURE", get_EVT_DRIVER_STARUP_CHOOSE_MAKESURE, null);
		L.RegVar("EVT_DRIVER_SELECT", get_EVT_DRIVER_SELECT, null);
		L.RegVar("EVT_DRIVER_SKILL_SELECT", get_EVT_DRIVER_SKILL_SELECT, null);
		// EVT_MAX_WINDOW_CLOSE and EVT_MAX_WINDOW_CLOSE_DEVICE are two keys; one is not a variant
		// selected by an argument.
		L.RegVar("EVT_MAX_WINDOW_CLOSE", get_EVT_MAX_WINDOW_CLOSE, null);
		L.RegVar("EVT_MAX_WINDOW_CLOSE_DEVICE", get_EVT_MAX_WINDOW_CLOSE_DEVICE, null);
		// EVT_SCORE_UPDATE differs from EVT_USER_SCORE_UPDATE and from EVT_USER_DAYSCORE_UPDATE
		// above.
		L.RegVar("EVT_SCORE_UPDATE", get_EVT_SCORE_UPDATE, null);
		L.RegVar("EVT_BATTLE_RANK_UPDATE", get_EVT_BATTLE_RANK_UPDATE, null);
		L.RegVar("EVT_TRANSMIT_ITEMNO", get_EVT_TRANSMIT_ITEMNO, null);
		L.RegVar("EVT_UI_LOCK_SHOW", get_EVT_UI_LOCK_SHOW, null);
		L.RegVar("EVT_GARAGE_EQUIPITEM_OUT", get_EVT_GARAGE_EQUIPITEM_OUT, null);
		L.RegVar("EVT_WINDOW_NAME_OPEN", get_EVT_WINDOW_NAME_OPEN, null);
		L.RegVar("EVT_WINDOW_NAME_CLOSE", get_EVT_WINDOW_NAME_CLOSE, null);
		// EVT_SHOP_DRIVER_REWAEDS and EVT_ACCESSORY_ITME_CLICK are spelled exactly as the members
		// are, and Lua must match them.
		L.RegVar("EVT_SHOP_DRIVER_REWAEDS", get_EVT_SHOP_DRIVER_REWAEDS, null);
		L.RegVar("EVT_ACCESSORY_ITME_CLICK", get_EVT_ACCESSORY_ITME_CLICK, null);
		L.RegVar("EVT_NOTICE_CANNEXT", get_EVT_NOTICE_CANNEXT, null);
		L.RegVar("EVT_FORM_LIST", get_EVT_FORM_LIST, null);
		L.RegVar("EVT_FRIEND_LIST", get_EVT_FRIEND_LIST, null);
		L.RegVar("EVT_FRIEND_SENDREWARD_LIST_UPDATE", get_EVT_FRIEND_SENDREWARD_LIST_UPDATE, null);
		// The notice keys follow. EVT_KILL_REWARD_NOTICE here and EVT_BATTLE_KILL_REWARD_NOTICE
		// above are different keys.
		L.RegVar("EVT_TRIGGER_DROP_NOTICE", get_EVT_TRIGGER_DROP_NOTICE, null);
		L.RegVar("EVT_TAKE_BIG_ATTACK_NOTICE", get_EVT_TAKE_BIG_ATTACK_NOTICE, null);
		L.RegVar("EVT_SWEAPON_KILL_NOTICE", get_EVT_SWEAPON_KILL_NOTICE, null);
		L.RegVar("EVT_TEN_KILL_NOTICE", get_EVT_TEN_KILL_NOTICE, null);
		L.RegVar("EVT_KILL_REWARD_NOTICE", get_EVT_KILL_REWARD_NOTICE, null);
		// EVT_RUDUCE_TIME and EVT_REMOVE_TIME are separate keys; the first is spelled as its
		// member.
		L.RegVar("EVT_RUDUCE_TIME", get_EVT_RUDUCE_TIME, null);
		L.RegVar("EVT_MEMBER_LEAVE", get_EVT_MEMBER_LEAVE, null);
		L.RegVar("EVT_REMOVE_TIME", get_EVT_REMOVE_TIME, null);
		// EVT_SUPERWEAPON_CHANGE and EVT_SUPERWEAPON_CHANGE2 are distinct members. Lua has to
		// choose one by name, and reading one never returns the other.
		L.RegVar("EVT_SUPERWEAPON_CHANGE", get_EVT_SUPERWEAPON_CHANGE, null);
		L.RegVar("EVT_SUPERWEAPON_CHANGE2", get_EVT_SUPERWEAPON_CHANGE2, null);
		L.RegVar("EVT_CHANGE_CAMERA_VIEW", get_EVT_CHANGE_CAMERA_VIEW, null);
		L.RegVar("EVT_GP_PLY_SHOWANI", get_EVT_GP_PLY_SHOWANI, null);
		L.RegVar("EVT_ADACTIVE_SELECT", get_EVT_ADACTIVE_SELECT, null);
		L.RegVar("EVT_ITEM_SELECT", get_EVT_ITEM_SELECT, null);
		L.RegVar("EVT_LEVELUP_EQUIP_ITEM_SELECT", get_EVT_LEVELUP_EQUIP_ITEM_SELECT, null);
		L.RegVar("EVT_CHANGE_COUNTRY", get_EVT_CHANGE_COUNTRY, null);
		L.RegVar("EVT_CREATE_CHANGE_COUNTRY", get_EVT_CREATE_CHANGE_COUNTRY, null);
		L.RegVar("EVT_ROOM_OPEN_NOTICE", get_EVT_ROOM_OPEN_NOTICE, null);
		// The translate keys come as plain, _2 and _LEGION variants. Each variant is its own key
		// and getter.
		L.RegVar("EVT_TRANSLATE_CONTENT_CHAT", get_EVT_TRANSLATE_CONTENT_CHAT, null);
		L.RegVar("EVT_TRANSLATE_CONTENT_CHAT_2", get_EVT_TRANSLATE_CONTENT_CHAT_2, null);
		L.RegVar("EVT_TRANSLATE_CONTENT_CHAT_2_LEGION", get_EVT_TRANSLATE_CONTENT_CHAT_2_LEGION, null);
		L.RegVar("EVT_TRANSLATE_LOADING", get_EVT_TRANSLATE_LOADING, null);
		L.RegVar("EVT_TRANSLATE_LOADING_LEGION", get_EVT_TRANSLATE_LOADING_LEGION, null);
		L.RegVar("EVT_CHANGE_TEAM_LEADERID", get_EVT_CHANGE_TEAM_LEADERID, null);
		L.RegVar("EVT_SELECT_SIGNIN_TAP", get_EVT_SELECT_SIGNIN_TAP, null);
		L.RegVar("EVT_NOTICE_UPDATE", get_EVT_NOTICE_UPDATE, null);
		L.RegVar("EVT_NOTICE_INIT", get_EVT_NOTICE_INIT, null);
		L.RegVar("EVT_FIGHTMOD_TEAM_TAP", get_EVT_FIGHTMOD_TEAM_TAP, null);
		// The EVT_TUTORIAL_ keys run to EVT_TUTORIAL_SHOWRESULT. EVT_TUTORIAL_SHOW_SUPPER_WEAPON
		// and EVT_TUTORIAL_AOTHER_TWO are spelled as their members. EVT_TUT_UI_RESPOND, near the
		// top, uses a shorter prefix.
		L.RegVar("EVT_TUTORIAL_USE_ITEM_ATTACK", get_EVT_TUTORIAL_USE_ITEM_ATTACK, null);
		L.RegVar("EVT_TUTORIAL_USE_ITEM_HEALTH", get_EVT_TUTORIAL_USE_ITEM_HEALTH, null);
		L.RegVar("EVT_TUTORIAL_ATTACK_FIRST", get_EVT_TUTORIAL_ATTACK_FIRST, null);
		L.RegVar("EVT_TUTORIAL_SHOW_SUPPER_WEAPON", get_EVT_TUTORIAL_SHOW_SUPPER_WEAPON, null);
		L.RegVar("EVT_TUTORIAL_ATTACK_OTHER", get_EVT_TUTORIAL_ATTACK_OTHER, null);
		L.RegVar("EVT_TUTORIAL_RETURN", get_EVT_TUTORIAL_RETURN, null);
		L.RegVar("EVT_TUTORIAL_ONE_TANK", get_EVT_TUTORIAL_ONE_TANK, null);
		L.RegVar("EVT_TUTORIAL_NOTICE_POSITION", get_EVT_TUTORIAL_NOTICE_POSITION, null);
		L.RegVar("EVT_TUTORIAL_AOTHER_TWO", get_EVT_TUTORIAL_AOTHER_TWO, null);
		L.RegVar("EVT_TUTORIAL_LOCK_PLAYER", get_EVT_TUTORIAL_LOCK_PLAYER, null);
		L.RegVar("EVT_TUTORIAL_UNLOCK_PLAYER", get_EVT_TUTORIAL_UNLOCK_PLAYER, null);
		L.RegVar("EVT_TUTORIAL_OVER", get_EVT_TUTORIAL_OVER, null);
		L.RegVar("EVT_TUTORIAL_BATTLEOVER_TEAMOUT", get_EVT_TUTORIAL_BATTLEOVER_TEAMOUT, null);
		L.RegVar("EVT_TUTORIAL_OP2", get_EVT_TUTORIAL_OP2, null);
		// EVT_TUTORIAL_TRIGGER, EVT_TUTORIAL_TRIGGER_KEY, EVT_TUTORIAL_EVENTTRIGGER and
		// EVT_TUTORIAL_EVENTTRIGGERFINISHED are four separate keys.
		L.RegVar("EVT_TUTORIAL_TRIGGER", get_EVT_TUTORIAL_TRIGGER, null);
		L.RegVar("EVT_TUTORIAL_TRIGGER_KEY", get_EVT_TUTORIAL_TRIGGER_KEY, null);
		L.RegVar("EVT_TUTORIAL_EVENTTRIGGER", get_EVT_TUTORIAL_EVENTTRIGGER, null);
		L.RegVar("EVT_TUTORIAL_EVENTTRIGGERFINISHED", get_EVT_TUTORIAL_EVENTTRIGGERFINISHED, null);
		L.RegVar("EVT_TUTORIAL_SHOWRESULT", get_EVT_TUTORIAL_SHOWRESULT, null);
		L.RegVar("EVT_AI_STOP", get_EVT_AI_STOP, null);
		L.RegVar("EVT_AI_FOCUS_STOP", get_EVT_AI_FOCUS_STOP, null);
		// The EVT_FOUCE_ keys are spelled that way in the enum, and Lua must use the same prefix.
		L.RegVar("EVT_FOUCE_TANK_CREATE_TEAM", get_EVT_FOUCE_TANK_CREATE_TEAM, null);
		L.RegVar("EVT_FOUCE_TANK_PART_CHANGE", get_EVT_FOUCE_TANK_PART_CHANGE, null);
		L.RegVar("EVT_FOUCE_TANK_PART_CHANGE_FINISH", get_EVT_FOUCE_TANK_PART_CHANGE_FINISH, null);
		L.RegVar("EVT_FOUCE_STATE_UPDATE", get_EVT_FOUCE_STATE_UPDATE, null);
		L.RegVar("EVT_FOUCE_RANDOM_PLAYER", get_EVT_FOUCE_RANDOM_PLAYER, null);
		L.RegVar("EVT_FOUCE_INVITE_PLAYER", get_EVT_FOUCE_INVITE_PLAYER, null);
		L.RegVar("EVT_FOUCE_SEND_INVITE_PLAYER", get_EVT_FOUCE_SEND_INVITE_PLAYER, null);
		L.RegVar("EVT_FOUCE_PLAYER_STATE_UPDATE", get_EVT_FOUCE_PLAYER_STATE_UPDATE, null);
		// The EVT_TIME_NOTICE_ keys end with a _GOLDCUP_OVER and an _LGOLDCUP_OVER pair, which are
		// two keys.
		L.RegVar("EVT_TIME_NOTICE_SYSTEM_TIME_OVER", get_EVT_TIME_NOTICE_SYSTEM_TIME_OVER, null);
		L.RegVar("EVT_TIME_NOTICE_EQUIP_OWN_OVER", get_EVT_TIME_NOTICE_EQUIP_OWN_OVER, null);
		L.RegVar("EVT_TIME_NOTICE_EQUIP_LVUP_OVER", get_EVT_TIME_NOTICE_EQUIP_LVUP_OVER, null);
		L.RegVar("EVT_TIME_NOTICE_DRIVER_LVUP_OVER", get_EVT_TIME_NOTICE_DRIVER_LVUP_OVER, null);
		L.RegVar("EVT_TIME_NOTICE_ACTIVE_OVER", get_EVT_TIME_NOTICE_ACTIVE_OVER, null);
		L.RegVar("EVT_TIME_NOTICE_ACTIVE_START", get_EVT_TIME_NOTICE_ACTIVE_START, null);
		L.RegVar("EVT_TIME_NOTICE_MATCH_ACTIVE_OVER", get_EVT_TIME_NOTICE_MATCH_ACTIVE_OVER, null);
		L.RegVar("EVT_TIME_NOTICE_MATCH_ACTIVE_START", get_EVT_TIME_NOTICE_MATCH_ACTIVE_START, null);
		L.RegVar("EVT_TIME_NOTICE_LGOLDCUP_OVER", get_EVT_TIME_NOTICE_LGOLDCUP_OVER, null);
		L.RegVar("EVT_TIME_NOTICE_GOLDCUP_OVER", get_EVT_TIME_NOTICE_GOLDCUP_OVER, null);
		// The EVT_CURLEGION_ and EVT_LEGIN_ keys use different prefixes from
		// EVT_LEGION_RANK_UPDATE above. Lua must use each prefix exactly as registered.
		L.RegVar("EVT_CURLEGION_UPDATE", get_EVT_CURLEGION_UPDATE, null);
		L.RegVar("EVT_CURLEGION_UPDATE_INFO", get_EVT_CURLEGION_UPDATE_INFO, null);
		L.RegVar("EVT_CURLEGION_MEMBER_UPDATE", get_EVT_CURLEGION_MEMBER_UPDATE, null);
		L.RegVar("EVT_CURLEGION_MEMBER_UPDATE_MY", get_EVT_CURLEGION_MEMBER_UPDATE_MY, null);
		L.RegVar("EVT_CURLEGION_MEMBER_LIST_UPDATE", get_EVT_CURLEGION_MEMBER_LIST_UPDATE, null);
		L.RegVar("EVT_LEGIN_COMLIST_UPDATE", get_EVT_LEGIN_COMLIST_UPDATE, null);
		L.RegVar("EVT_LEGIN_JOIN_LEGION_REQ_SENDED", get_EVT_LEGIN_JOIN_LEGION_REQ_SENDED, null);
		L.RegVar("EVT_LEGIN_SEARCH_RESULT", get_EVT_LEGIN_SEARCH_RESULT, null);
		L.RegVar("EVT_LEGIN_LOOK_LEGION", get_EVT_LEGIN_LOOK_LEGION, null);
		L.RegVar("EVT_LEGIN_LOOK_LEGION_OVER", get_EVT_LEGIN_LOOK_LEGION_OVER, null);
		L.RegVar("EVT_LEGIN_JOINED_LEGION", get_EVT_LEGIN_JOINED_LEGION, null);
		L.RegVar("EVT_LEGIN_EVENT_UPDATE", get_EVT_LEGIN_EVENT_UPDATE, null);
		L.RegVar("EVT_LEGIN_DONATE_UPDATE", get_EVT_LEGIN_DONATE_UPDATE, null);
		// EVT_LEGIN_LEGIN_NAME_UPDATE repeats LEGIN in its name; the key is that exact string.
		L.RegVar("EVT_LEGIN_LEGIN_NAME_UPDATE", get_EVT_LEGIN_LEGIN_NAME_UPDATE, null);
		L.RegVar("EVT_LEGIN_NOTICE", get_EVT_LEGIN_NOTICE, null);
		// The EVT_MOD_CAPTURE_ keys close the list of variables; only the function registration
		// and the scope close follow.
		L.RegVar("EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED", get_EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED, null);
		L.RegVar("EVT_MOD_CAPTURE_SCORE_CHANGED", get_EVT_MOD_CAPTURE_SCORE_CHANGED, null);
		L.RegVar("EVT_MOD_CAPTURE_CURAREA_UPDATE", get_EVT_MOD_CAPTURE_CURAREA_UPDATE, null);
		L.RegVar("EVT_MOD_CAPTURE_AREA_UPDATE", get_EVT_MOD_CAPTURE_AREA_UPDATE, null);
		// Registered with RegFunction rather than RegVar, so Lua calls IntToEnum with an argument
		// instead of reading it as a value. It is the only entry in this table that takes input
		// from Lua.
		L.RegFunction("IntToEnum", IntToEnum);
		// Closes the GameEvents scope opened by BeginEnum. Registrations placed after this call
		// would not attach to the GameEvents table.
		L.EndEnum();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method so runtimes that compile ahead of time can give
	/// native Lua a callable pointer to it. Without the attribute, native calls into the getter can
	/// fail on those runtimes. Every getter here and IntToEnum carry the same attribute, and the
	/// method stays static because no instance exists to call through.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GLOBAL_GAME_START(System.IntPtr L)
	{
		// L is the raw lua_State pointer supplied by the bridge. The getter reads nothing from it
		// and only pushes one value on top. The Push overload is chosen by the argument's static
		// type, GameEvents.
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GLOBAL_GAME_START);
		// A Lua C function returns how many values it left on the stack, and 1 makes the pushed
		// member the result of the read. Returning 0 would give Lua nothing, and a larger count
		// would also return whatever sat below it on the stack.
		return 1;
	}

	/// <summary>
	/// Same shape as the getter above: Register reaches it only through the delegate passed for the
	/// key EVT_GLOBAL_RESOURCE_READY.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GLOBAL_RESOURCE_READY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GLOBAL_RESOURCE_READY);
		return 1;
	}

	/// <summary>
	/// Enum members are constants, so every Lua read of EVT_GLOBAL_GAMEFRAME_LOADED pushes the same
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GLOBAL_GAMEFRAME_LOADED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GLOBAL_GAMEFRAME_LOADED);
		return 1;
	}

	/// <summary>
	/// Any arguments a caller leaves on the stack are ignored; the getter adds one value and takes
	/// none away.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GLOBAL_SCENE_LOADED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GLOBAL_SCENE_LOADED);
		return 1;
	}

	/// <summary>
	/// Renaming this member in GameEvents breaks compilation here. Renaming only the string in
	/// Register instead changes the Lua key silently, and scripts find out at run time.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GLOBAL_GAMEPLAY_FINISHED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GLOBAL_GAMEPLAY_FINISHED);
		return 1;
	}

	/// <summary>
	/// Backs EVT_LOGIN_SERVER. No other key shares this getter, so removing it means deleting both
	/// this method and its RegVar line.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LOGIN_SERVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LOGIN_SERVER);
		return 1;
	}

	/// <summary>
	/// EVT_ITM_NOTIFY is registered far from the other EVT_ITM_ keys, but its getter works the same
	/// way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_NOTIFY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_NOTIFY);
		return 1;
	}

	/// <summary>
	/// Pushes EVT_GET_PRODUCT_LIST and returns one result; the bridge hands that result back to the
	/// Lua expression that read the key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GET_PRODUCT_LIST(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GET_PRODUCT_LIST);
		return 1;
	}

	/// <summary>
	/// EVT_GP_STARTED, EVT_GP_READY and EVT_GP_SUCCESS each have a getter. Nothing here orders or
	/// links them; each read is independent.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_STARTED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_STARTED);
		return 1;
	}

	/// <summary>
	/// Backs EVT_GP_READY and has no dependence on any earlier read, so Lua may read the keys in
	/// any order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_READY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_READY);
		return 1;
	}

	/// <summary>
	/// Backs EVT_GP_SUCCESS; like the others it has no side effects, so repeated reads are
	/// harmless.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_SUCCESS(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_SUCCESS);
		return 1;
	}

	/// <summary>
	/// EVT_GP_UNLOAD and EVT_GP_RELEASE are separate members with separate getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_UNLOAD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_UNLOAD);
		return 1;
	}

	/// <summary>
	/// Backs EVT_GP_RELEASE. The getter does not touch the state beyond one push, so calling it
	/// during other Lua work leaves that work's stack intact below the result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_RELEASE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_RELEASE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_GP_FINISHED, which is a different key from EVT_GLOBAL_GAMEPLAY_FINISHED near the
	/// top.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_FINISHED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_FINISHED);
		return 1;
	}

	/// <summary>
	/// Backs EVT_GP_FOOD_EAT, the last key of the first EVT_GP_ run.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_FOOD_EAT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_FOOD_EAT);
		return 1;
	}

	/// <summary>
	/// EVT_AVT_TELEPORT has its own getter even though its key sits between EVT_GP_ keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AVT_TELEPORT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AVT_TELEPORT);
		return 1;
	}

	/// <summary>
	/// EVT_GP_PROCESS_UPDATE is read through this getter regardless of where its RegVar line sits
	/// in Register.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_PROCESS_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_PROCESS_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_TUT_UI_RESPOND. The key keeps the short TUT prefix, not TUTORIAL, and Lua must
	/// match it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUT_UI_RESPOND(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUT_UI_RESPOND);
		return 1;
	}

	/// <summary>
	/// EVT_PLAYER_ENTER_SCENE and EVT_PLAYER_READY are independent reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLAYER_ENTER_SCENE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLAYER_ENTER_SCENE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLAYER_READY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLAYER_READY);
		return 1;
	}

	/// <summary>
	/// EVT_PLAYER_PD_UPDATE_START and EVT_PLAYER_PD_UPDATE_FINISH are two keys. This method only
	/// reports the member, so nothing pairs a start with a finish.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLAYER_PD_UPDATE_START(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLAYER_PD_UPDATE_START);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLAYER_PD_UPDATE_FINISH(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLAYER_PD_UPDATE_FINISH);
		return 1;
	}

	/// <summary>
	/// Backs EVT_SCENE_ANIMATION, which differs from EVT_SCENE_WILLIN and EVT_GLOBAL_SCENE_LOADED.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SCENE_ANIMATION(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SCENE_ANIMATION);
		return 1;
	}

	/// <summary>
	/// EVT_DEVICE_OWNTIME_UPDATE and EVT_DEVICE_LVUPTIME_UPDATE are read through two getters that
	/// push different members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DEVICE_OWNTIME_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DEVICE_OWNTIME_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DEVICE_LVUPTIME_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DEVICE_LVUPTIME_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_COMPARE_PROPERTY; it takes no property from Lua and compares nothing itself, it
	/// only pushes the member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_COMPARE_PROPERTY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_COMPARE_PROPERTY);
		return 1;
	}

	/// <summary>
	/// Backs EVT_RANK_WORLD_UPDATE, one of several rank keys, each with its own getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_RANK_WORLD_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_RANK_WORLD_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_RANK_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_RANK_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGION_RANK_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGION_RANK_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_RANK_LEFT, a key that shares only the RANK word with the update keys above it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_RANK_LEFT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_RANK_LEFT);
		return 1;
	}

	/// <summary>
	/// Backs EVT_VIP_BAG_UPDATE; the VIP keys further down are separate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_VIP_BAG_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_VIP_BAG_UPDATE);
		return 1;
	}

	/// <summary>
	/// The EVT_MAIL_ getters start here and follow the same push-one, return-one pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_CONTENT_SHOW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_CONTENT_SHOW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT; the key must be written out in full from Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_GET_SYSNOTICE_RESPONSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_MAIL_NEW_SYSNOTICE_BROADCASE. The member without the MAIL word has its own getter
	/// further down.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_NEW_SYSNOTICE_BROADCASE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_SYSNOTICE_REWARD_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_SYSNOTICE_REWARD_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_NEW_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_NEW_NOTICE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_MAIL_SYSNOTICE_READ, the last mail key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAIL_SYSNOTICE_READ(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAIL_SYSNOTICE_READ);
		return 1;
	}

	/// <summary>
	/// The chat getters begin here; EVT_CHAT_UPDATE is the plain variant, separate from the _WORLD,
	/// _TEAM and _PTP ones.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_UPDATE_WORLD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_UPDATE_WORLD);
		return 1;
	}

	/// <summary>
	/// Backs EVT_AGAIN_SEND. The key carries no chat prefix even though its RegVar line sits among
	/// the chat keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AGAIN_SEND(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AGAIN_SEND);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_UPDATE_TEAM(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_UPDATE_TEAM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_NEW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_NEW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_CONTENT_SHOW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_CONTENT_SHOW);
		return 1;
	}

	/// <summary>
	/// EVT_CHAT_UPDATE_PTP, EVT_CHAT_OPEN_PTP and EVT_CHAT_SELECT_PTP each push their own member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_UPDATE_PTP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_UPDATE_PTP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_OPEN_PTP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_OPEN_PTP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHAT_SELECT_PTP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHAT_SELECT_PTP);
		return 1;
	}

	/// <summary>
	/// Backs EVT_SKIN_UPDATE; EVT_TRY_SKIN below is its own key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SKIN_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SKIN_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRY_SKIN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRY_SKIN);
		return 1;
	}

	/// <summary>
	/// The EVT_EQP_ getters start here; none of them is shared with the EVT_EQUIP_ keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQP_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQP_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQP_EXPIRE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQP_EXPIRE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQP_TRY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQP_TRY);
		return 1;
	}

	/// <summary>
	/// Backs EVT_EQP_TRY_OVER, separate from EVT_EQP_TRY above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQP_TRY_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQP_TRY_OVER);
		return 1;
	}

	/// <summary>
	/// Backs EVT_TUR_RETURN, distinct from EVT_TUTORIAL_RETURN further down.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUR_RETURN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUR_RETURN);
		return 1;
	}

	/// <summary>
	/// Backs EVT_WEAPON_CD; the battle-prefixed EVT_BATTLE_WAIT_WEAPON_CD has another getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_WEAPON_CD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_WEAPON_CD);
		return 1;
	}

	/// <summary>
	/// The EVT_ITM_ getters start here; they read members, not item data.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_AUTO_BUY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_AUTO_BUY);
		return 1;
	}

	/// <summary>
	/// The getter name and key both carry REFREASH exactly as the member does, so all three must
	/// change together if the member is renamed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_REFREASH_WINDOW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_REFREASH_WINDOW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_REFREASH_ITEM(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_REFREASH_ITEM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_CONSUME_ITEM(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_CONSUME_ITEM);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ITM_CONSUME_ITEM_NOTICE, which differs from EVT_ITM_CONSUME_ITEM directly above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_CONSUME_ITEM_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_CONSUME_ITEM_NOTICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITM_SHOP_BUY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITM_SHOP_BUY);
		return 1;
	}

	/// <summary>
	/// Backs EVT_DRV_UPDATE, whose prefix differs from the EVT_DRIVER_ keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRV_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRV_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_WINDOW_EQUIP_CLOSE; EVT_EQUIP_CLOSE two getters below pushes a different member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_WINDOW_EQUIP_CLOSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_WINDOW_EQUIP_CLOSE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQUIP_OPEN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQUIP_OPEN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQUIP_CLOSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQUIP_CLOSE);
		return 1;
	}

	/// <summary>
	/// The EVT_PLY_ getters start here, one member per key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_DD_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_DD_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_BATTLE_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_BATTLE_NOTICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_COIN_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_COIN_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_PLY_EDAL_UPDATE; the key text is the member name as written.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_EDAL_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_EDAL_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_CHESTKEY_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_CHESTKEY_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_ECC_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_ECC_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_POWER_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_POWER_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_PLY_SIGN_UPDATE, which is not EVT_USER_SIGN_UPDATE or EVT_USERINFO_SIGNING_UPDATE.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_SIGN_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_SIGN_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_NICKNAME_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_NICKNAME_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_PICTURE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_PICTURE_UPDATE);
		return 1;
	}

	/// <summary>
	/// EVT_PLY_PICTURE_UPDATE and EVT_PLY_ORIGINAL_PICTURE_UPDATE are two getters for two members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLY_ORIGINAL_PICTURE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLY_ORIGINAL_PICTURE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_OTHER_PLY_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_OTHER_PLY_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs the key spelled EVT_GOLD_REWRAD_RESPONSE; a Lua read with any other spelling does not
	/// reach this method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GOLD_REWRAD_RESPONSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GOLD_REWRAD_RESPONSE);
		return 1;
	}

	/// <summary>
	/// The battle getters begin with EVT_BATTLE_RESTART and follow the same shape as every other
	/// getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_RESTART(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_RESTART);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_INFO_RESET(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_INFO_RESET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_ENTER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_ENTER);
		return 1;
	}

	/// <summary>
	/// EVT_BATTLE_LEAVE and EVT_BATTLE_LEAVE_MSG push different members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_LEAVE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_LEAVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_LEAVE_MSG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_LEAVE_MSG);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_BUILDING_INIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_BUILDING_INIT);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_CREAT_FRONT_TANK, with the getter name matching the member spelling.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_CREAT_FRONT_TANK(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_CREAT_FRONT_TANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_RESULT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_RESULT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_CLEAN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_CLEAN);
		return 1;
	}

	/// <summary>
	/// EVT_BATTLE_TANK_MOVE and EVT_BATTLE_TANK_MOVE_RESET are two keys read independently.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_TANK_MOVE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_TANK_MOVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_TANK_MOVE_RESET(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_TANK_MOVE_RESET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_FIRE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_FIRE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_DAMAGE_UPDATE; EVT_BATTLE_DAMAGE_UPDATE_INFO and EVT_BATTLE_DAMAGE_NOTICE
	/// have their own getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_DAMAGE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_DAMAGE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_DAMAGE_UPDATE_INFO(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_DAMAGE_UPDATE_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_FIRE_RELOAD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_FIRE_RELOAD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_TANK_LEVELUP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_TANK_LEVELUP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_BLOOD_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_BLOOD_UPDATE);
		return 1;
	}

	/// <summary>
	/// The trigger add, remove and hide keys each resolve to their own member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_TRIGGER_ADD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_TRIGGER_ADD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_TRIGGER_REMOVE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_TRIGGER_REMOVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_TRIGGER_HIDE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_TRIGGER_HIDE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_BUILDING_ENTER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_BUILDING_ENTER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_MSG_NEW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_MSG_NEW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_UPDATE_WIN_REWARD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_UPDATE_WIN_REWARD);
		return 1;
	}

	/// <summary>
	/// EVT_BATTLE_REVIVE_SELF and EVT_BATTLE_REVIVE_OTHER are two getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_REVIVE_SELF(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_REVIVE_SELF);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_REVIVE_OTHER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_REVIVE_OTHER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_KILL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_KILL);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_KILLBLOOD_UPDATE, spelled as one word after KILL.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_KILLBLOOD_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_KILLBLOOD_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_PLAYER_DEAD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_PLAYER_DEAD);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_OVER, which differs from EVT_BATTLE_RESULT and EVT_BATTLE_CLEAN above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_BORN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_BORN);
		return 1;
	}

	/// <summary>
	/// EVT_BATTLE_BULLET_HIT and EVT_BATTLE_BULLET_DESTROY push separate members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_BULLET_HIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_BULLET_HIT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_BULLET_DESTROY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_BULLET_DESTROY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_FLAG_GET(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_FLAG_GET);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_PLAYER_FIRE, not EVT_BATTLE_FIRE.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_PLAYER_FIRE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_PLAYER_FIRE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_FIRE_BULLET_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_FIRE_BULLET_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_KILL_REWARD_NOTICE; EVT_KILL_REWARD_NOTICE later is another getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_KILL_REWARD_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_KILL_REWARD_NOTICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_DAMAGE_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_DAMAGE_NOTICE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_MONEY_UPDATE_NOTICE, a key without the battle prefix that still sits in the battle
	/// run.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MONEY_UPDATE_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MONEY_UPDATE_NOTICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLAYER_EFFECT_SPEED_LINE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLAYER_EFFECT_SPEED_LINE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_OPERATE_SIMPLE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_OPERATE_SIMPLE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_SCOPE_LEFTHAND(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_SCOPE_LEFTHAND);
		return 1;
	}

	/// <summary>
	/// EVT_BATTLE_PICK_DD_CHANGED and EVT_BATTLE_PICK_SET_MAX_COUNT are separate keys; this getter
	/// takes no count from Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_PICK_DD_CHANGED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_PICK_DD_CHANGED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_PICK_SET_MAX_COUNT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_PICK_SET_MAX_COUNT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_WAIT_WEAPON_CD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_WAIT_WEAPON_CD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_NEW_USER_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_NEW_USER_NOTICE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_REAL_START, distinct from EVT_BATTLE_ENTER and EVT_BATTLE_BORN.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_REAL_START(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_REAL_START);
		return 1;
	}

	/// <summary>
	/// The EVT_ROOM_ getters start here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_BUFF_ADD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_BUFF_ADD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_BUFF_REMOVE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_BUFF_REMOVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_BUFF_TRIGGER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_BUFF_TRIGGER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_AVATAR_HIDE_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_INIT_FINISHED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_INIT_FINISHED);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ROOM_SEVTIME_UPDATE; the key is the member name as written.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_SEVTIME_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_SEVTIME_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_OVER_REWARD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_OVER_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_PLAYER_INFO_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_PLAYER_INFO_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_NPC_INFO_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_NPC_INFO_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_TYPE_LIST_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_TYPE_LIST_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ROOM_DATACHANGE_UPDATE, the last key in the first room run.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_DATACHANGE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_DATACHANGE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FRIEND_ONLINE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FRIEND_ONLINE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FRIEND_INROOM(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FRIEND_INROOM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SOCIAL_INVITE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SOCIAL_INVITE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_NEW_SYSNOTICE_BROADCASE, which differs from the mail-prefixed member with a
	/// similar name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_NEW_SYSNOTICE_BROADCASE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_NEW_SYSNOTICE_BROADCASE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACCESSORY_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACCESSORY_UPDATE);
		return 1;
	}

	/// <summary>
	/// The EVT_ACTIVE_ getters start here, each pushing one member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_ONLINE_REWARD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_ONLINE_REWARD);
		return 1;
	}

	/// <summary>
	/// EVT_ACTIVE_UPDATE_CLIENT is its own key, separate from EVT_ACTIVE_UPDATE.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_CLIENT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_CLIENT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_START(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_START);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_REFRESH(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_REFRESH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_BUY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_BUY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_DISCOUNTOVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER; the getter name follows the member spelling
	/// exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_LIMIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_LIMIT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_BATTLEINLIMITOVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_BATTLEINLIMITOVER);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER with the member's spelling.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_SCENEREWARD_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_SCENEREWARD_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_SCENEMATCH_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_SCENEMATCH_OVER);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER, a different member from the recharge-reward one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_COLLECT_REWARD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_COLLECT_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_CONDITION_REWARD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_CONDITION_REWARD);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ACTIVE_TERM_GETREWARD, the last EVT_ACTIVE_ key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACTIVE_TERM_GETREWARD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACTIVE_TERM_GETREWARD);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BUG_RESPONSE; it only reports the member and carries no response data.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BUG_RESPONSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BUG_RESPONSE);
		return 1;
	}

	/// <summary>
	/// The EVT_UI_ getters start here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_PORTRAIT_CREATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_PORTRAIT_CREATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_ATLAS_REBUILD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_ATLAS_REBUILD);
		return 1;
	}

	/// <summary>
	/// EVT_UI_HID_FIGHTING and EVT_UI_OUT_FIGHTING push two members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_HID_FIGHTING(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_HID_FIGHTING);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_OUT_FIGHTING(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_OUT_FIGHTING);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_MESSAGE_POP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_MESSAGE_POP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_NOTICE_DRIVER_SKILL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_NOTICE_DRIVER_SKILL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_NOTICE_LIMIT_MSG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_NOTICE_LIMIT_MSG);
		return 1;
	}

	/// <summary>
	/// EVT_WINDOW_HID and EVT_WINDOW_SHOW are two getters, not one with a flag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_WINDOW_HID(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_WINDOW_HID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_WINDOW_SHOW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_WINDOW_SHOW);
		return 1;
	}

	/// <summary>
	/// Backs EVT_SCENE_WILLIN, registered between the window and audio keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SCENE_WILLIN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SCENE_WILLIN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AUDIO_PLAY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AUDIO_PLAY);
		return 1;
	}

	/// <summary>
	/// Backs EVT_PLAY_UI_AUDIO, which does not use the EVT_AUDIO_ prefix.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_PLAY_UI_AUDIO(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_PLAY_UI_AUDIO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AUDIO_STOP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AUDIO_STOP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AUDIO_SCENE_PLAY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AUDIO_SCENE_PLAY);
		return 1;
	}

	/// <summary>
	/// Backs EVT_AUDIO_SETTING_CHANGED, the last audio key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AUDIO_SETTING_CHANGED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AUDIO_SETTING_CHANGED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACCOUNT_BIND_ACCOUNT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACCOUNT_BIND_ACCOUNT);
		return 1;
	}

	/// <summary>
	/// EVT_SOCIAL_FB_LOGIN and EVT_SOCIAL_FB_LOGOUT push separate members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SOCIAL_FB_LOGIN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SOCIAL_FB_LOGIN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SOCIAL_FB_LOGOUT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SOCIAL_FB_LOGOUT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACCOUNT_BIND_FB(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACCOUNT_BIND_FB);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ACCOUNT_REVERT; the account keys do not share a getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACCOUNT_REVERT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACCOUNT_REVERT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SOCIAL_FOCUS_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SOCIAL_FOCUS_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SOCIAL_FB_FRIEND_INIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SOCIAL_FB_FRIEND_INIT);
		return 1;
	}

	/// <summary>
	/// Backs EVT_LANG_CHANGE with the same one-push pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LANG_CHANGE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LANG_CHANGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_VIBRATE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_VIBRATE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SET_FIGHT_ITEM_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SET_FIGHT_ITEM_UPDATE);
		return 1;
	}

	/// <summary>
	/// The EVT_EQUIP_PART_ getters start here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQUIP_PART_LV_SELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQUIP_PART_LV_SELECT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQUIP_PART_TIME_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQUIP_PART_TIME_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQUIP_PART_NOTICE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQUIP_PART_NOTICE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQUIP_PART_SELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQUIP_PART_SELECT);
		return 1;
	}

	/// <summary>
	/// Backs EVT_EQUIP_REBUY_SEND; like every getter here, it sends nothing itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_EQUIP_REBUY_SEND(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_EQUIP_REBUY_SEND);
		return 1;
	}

	/// <summary>
	/// The EVT_USER_ getters start here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_VIP_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_VIP_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_VIP_GET_REWRAD_RESPONSE, spelled as its member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_VIP_GET_REWRAD_RESPONSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_VIP_GET_REWRAD_RESPONSE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_USER_BUYDOLLOR_UPDATE, spelled as its member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_BUYDOLLOR_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_BUYDOLLOR_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_SIGN_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_SIGN_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USERINFO_SIGNING_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USERINFO_SIGNING_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_INVITE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_INVITE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_SCORE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_SCORE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_LV_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_LV_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_DAYSCORE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_DAYSCORE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_TERMLV_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_TERMLV_UPDATE);
		return 1;
	}

	/// <summary>
	/// EVT_USER_GOLDCUP_UPDATE and EVT_USER_LGOLDCUP_UPDATE are two getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_GOLDCUP_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_GOLDCUP_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_USER_LGOLDCUP_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_USER_LGOLDCUP_UPDATE);
		return 1;
	}

	/// <summary>
	/// EVT_QUEST_UPDATE and EVT_QUEST_TIME_UPDATE push separate members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_QUEST_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_QUEST_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_QUEST_TIME_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_QUEST_TIME_UPDATE);
		return 1;
	}

	/// <summary>
	/// The EVT_DRIVER_ getters start here; they are unrelated to EVT_DRV_UPDATE.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_EXP_CHOOSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_EXP_CHOOSE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_EXP_CHOOSE_MAKESURE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_EXP_CHOOSE_MAKESURE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_EXP_CARD_DEL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_EXP_CARD_DEL);
		return 1;
	}

	/// <summary>
	/// The three STARUP getters push separate members for the choose, delete and confirm keys as
	/// named.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_STARUP_CHOOSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_STARUP_CHOOSE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_STARUP_CHOOSE_DEL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_STARUP_CHOOSE_DEL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_STARUP_CHOOSE_MAKESURE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_STARUP_CHOOSE_MAKESURE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_SELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_SELECT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_DRIVER_SKILL_SELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_DRIVER_SKILL_SELECT);
		return 1;
	}

	/// <summary>
	/// EVT_MAX_WINDOW_CLOSE and its _DEVICE form have separate getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAX_WINDOW_CLOSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAX_WINDOW_CLOSE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MAX_WINDOW_CLOSE_DEVICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MAX_WINDOW_CLOSE_DEVICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SCORE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SCORE_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_BATTLE_RANK_UPDATE, placed outside the battle run but bound the same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_BATTLE_RANK_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_BATTLE_RANK_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_TRANSMIT_ITEMNO; the getter takes no item number from Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRANSMIT_ITEMNO(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRANSMIT_ITEMNO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_UI_LOCK_SHOW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_UI_LOCK_SHOW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GARAGE_EQUIPITEM_OUT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GARAGE_EQUIPITEM_OUT);
		return 1;
	}

	/// <summary>
	/// EVT_WINDOW_NAME_OPEN and EVT_WINDOW_NAME_CLOSE are two getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_WINDOW_NAME_OPEN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_WINDOW_NAME_OPEN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_WINDOW_NAME_CLOSE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_WINDOW_NAME_CLOSE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_SHOP_DRIVER_REWAEDS, spelled as its member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SHOP_DRIVER_REWAEDS(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SHOP_DRIVER_REWAEDS);
		return 1;
	}

	/// <summary>
	/// Backs EVT_ACCESSORY_ITME_CLICK, spelled as its member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ACCESSORY_ITME_CLICK(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ACCESSORY_ITME_CLICK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_NOTICE_CANNEXT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_NOTICE_CANNEXT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FORM_LIST(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FORM_LIST);
		return 1;
	}

	/// <summary>
	/// EVT_FRIEND_LIST and EVT_FRIEND_SENDREWARD_LIST_UPDATE are separate keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FRIEND_LIST(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FRIEND_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FRIEND_SENDREWARD_LIST_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FRIEND_SENDREWARD_LIST_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRIGGER_DROP_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRIGGER_DROP_NOTICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TAKE_BIG_ATTACK_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TAKE_BIG_ATTACK_NOTICE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_SWEAPON_KILL_NOTICE; the key has no relation in code to the EVT_SUPERWEAPON_ keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SWEAPON_KILL_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SWEAPON_KILL_NOTICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TEN_KILL_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TEN_KILL_NOTICE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_KILL_REWARD_NOTICE, not the battle-prefixed key of similar name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_KILL_REWARD_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_KILL_REWARD_NOTICE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_RUDUCE_TIME, spelled as its member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_RUDUCE_TIME(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_RUDUCE_TIME);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MEMBER_LEAVE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MEMBER_LEAVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_REMOVE_TIME(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_REMOVE_TIME);
		return 1;
	}

	/// <summary>
	/// Backs EVT_SUPERWEAPON_CHANGE; the member ending in 2 has the next getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SUPERWEAPON_CHANGE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SUPERWEAPON_CHANGE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_SUPERWEAPON_CHANGE2, a separate member despite the shared stem.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SUPERWEAPON_CHANGE2(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SUPERWEAPON_CHANGE2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHANGE_CAMERA_VIEW(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHANGE_CAMERA_VIEW);
		return 1;
	}

	/// <summary>
	/// Backs EVT_GP_PLY_SHOWANI, an EVT_GP_ key registered far from the others.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_GP_PLY_SHOWANI(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_GP_PLY_SHOWANI);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ADACTIVE_SELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ADACTIVE_SELECT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ITEM_SELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ITEM_SELECT);
		return 1;
	}

	/// <summary>
	/// Backs EVT_LEVELUP_EQUIP_ITEM_SELECT, distinct from EVT_ITEM_SELECT above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEVELUP_EQUIP_ITEM_SELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEVELUP_EQUIP_ITEM_SELECT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHANGE_COUNTRY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHANGE_COUNTRY);
		return 1;
	}

	/// <summary>
	/// EVT_CHANGE_COUNTRY and EVT_CREATE_CHANGE_COUNTRY push two members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CREATE_CHANGE_COUNTRY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CREATE_CHANGE_COUNTRY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_ROOM_OPEN_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_ROOM_OPEN_NOTICE);
		return 1;
	}

	/// <summary>
	/// The translate getters start here, with plain, _2 and _LEGION forms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRANSLATE_CONTENT_CHAT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRANSLATE_CONTENT_CHAT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRANSLATE_CONTENT_CHAT_2(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRANSLATE_CONTENT_CHAT_2_LEGION(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2_LEGION);
		return 1;
	}

	/// <summary>
	/// EVT_TRANSLATE_LOADING and EVT_TRANSLATE_LOADING_LEGION are two getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRANSLATE_LOADING(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRANSLATE_LOADING);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TRANSLATE_LOADING_LEGION(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TRANSLATE_LOADING_LEGION);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CHANGE_TEAM_LEADERID(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CHANGE_TEAM_LEADERID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_SELECT_SIGNIN_TAP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_SELECT_SIGNIN_TAP);
		return 1;
	}

	/// <summary>
	/// EVT_NOTICE_UPDATE and EVT_NOTICE_INIT push separate members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_NOTICE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_NOTICE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_NOTICE_INIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_NOTICE_INIT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FIGHTMOD_TEAM_TAP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FIGHTMOD_TEAM_TAP);
		return 1;
	}

	/// <summary>
	/// The EVT_TUTORIAL_ getters start here, one per key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_USE_ITEM_ATTACK(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_USE_ITEM_ATTACK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_USE_ITEM_HEALTH(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_USE_ITEM_HEALTH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_ATTACK_FIRST(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_ATTACK_FIRST);
		return 1;
	}

	/// <summary>
	/// Backs EVT_TUTORIAL_SHOW_SUPPER_WEAPON, spelled as its member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_SHOW_SUPPER_WEAPON(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_SHOW_SUPPER_WEAPON);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_ATTACK_OTHER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_ATTACK_OTHER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_RETURN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_RETURN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_ONE_TANK(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_ONE_TANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_NOTICE_POSITION(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_NOTICE_POSITION);
		return 1;
	}

	/// <summary>
	/// Backs EVT_TUTORIAL_AOTHER_TWO, spelled as its member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_AOTHER_TWO(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_AOTHER_TWO);
		return 1;
	}

	/// <summary>
	/// EVT_TUTORIAL_LOCK_PLAYER and EVT_TUTORIAL_UNLOCK_PLAYER are two getters; nothing here tracks
	/// a locked state.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_LOCK_PLAYER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_LOCK_PLAYER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_UNLOCK_PLAYER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_UNLOCK_PLAYER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_BATTLEOVER_TEAMOUT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_BATTLEOVER_TEAMOUT);
		return 1;
	}

	/// <summary>
	/// Backs EVT_TUTORIAL_OP2, with the digit as part of the key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_OP2(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_OP2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_TRIGGER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_TRIGGER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_TRIGGER_KEY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_TRIGGER_KEY);
		return 1;
	}

	/// <summary>
	/// EVT_TUTORIAL_EVENTTRIGGER and EVT_TUTORIAL_EVENTTRIGGERFINISHED have separate getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_EVENTTRIGGER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_EVENTTRIGGER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_EVENTTRIGGERFINISHED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_EVENTTRIGGERFINISHED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TUTORIAL_SHOWRESULT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TUTORIAL_SHOWRESULT);
		return 1;
	}

	/// <summary>
	/// EVT_AI_STOP and EVT_AI_FOCUS_STOP push two members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AI_STOP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AI_STOP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_AI_FOCUS_STOP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_AI_FOCUS_STOP);
		return 1;
	}

	/// <summary>
	/// The EVT_FOUCE_ getters start here, spelled as the members are.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_TANK_CREATE_TEAM(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_TANK_CREATE_TEAM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_TANK_PART_CHANGE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_TANK_PART_CHANGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_TANK_PART_CHANGE_FINISH(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_TANK_PART_CHANGE_FINISH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_STATE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_STATE_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_RANDOM_PLAYER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_RANDOM_PLAYER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_INVITE_PLAYER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_INVITE_PLAYER);
		return 1;
	}

	/// <summary>
	/// EVT_FOUCE_INVITE_PLAYER and EVT_FOUCE_SEND_INVITE_PLAYER are separate keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_SEND_INVITE_PLAYER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_SEND_INVITE_PLAYER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_FOUCE_PLAYER_STATE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_FOUCE_PLAYER_STATE_UPDATE);
		return 1;
	}

	/// <summary>
	/// The EVT_TIME_NOTICE_ getters start here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_SYSTEM_TIME_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_SYSTEM_TIME_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_EQUIP_OWN_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_EQUIP_OWN_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_EQUIP_LVUP_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_EQUIP_LVUP_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_DRIVER_LVUP_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_DRIVER_LVUP_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_ACTIVE_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_ACTIVE_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_ACTIVE_START(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_ACTIVE_START);
		return 1;
	}

	/// <summary>
	/// The MATCH_ACTIVE over and start getters differ from the plain ACTIVE ones above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_MATCH_ACTIVE_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_MATCH_ACTIVE_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_MATCH_ACTIVE_START(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_MATCH_ACTIVE_START);
		return 1;
	}

	/// <summary>
	/// EVT_TIME_NOTICE_LGOLDCUP_OVER and EVT_TIME_NOTICE_GOLDCUP_OVER are two getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_LGOLDCUP_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_TIME_NOTICE_GOLDCUP_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER);
		return 1;
	}

	/// <summary>
	/// The EVT_CURLEGION_ getters start here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CURLEGION_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CURLEGION_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CURLEGION_UPDATE_INFO(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CURLEGION_UPDATE_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CURLEGION_MEMBER_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CURLEGION_MEMBER_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_CURLEGION_MEMBER_UPDATE_MY, separate from the plain member-update key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CURLEGION_MEMBER_UPDATE_MY(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CURLEGION_MEMBER_UPDATE_MY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_CURLEGION_MEMBER_LIST_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_CURLEGION_MEMBER_LIST_UPDATE);
		return 1;
	}

	/// <summary>
	/// The EVT_LEGIN_ getters start here, using the LEGIN spelling of the members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_COMLIST_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_COMLIST_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_JOIN_LEGION_REQ_SENDED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_JOIN_LEGION_REQ_SENDED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_SEARCH_RESULT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_SEARCH_RESULT);
		return 1;
	}

	/// <summary>
	/// EVT_LEGIN_LOOK_LEGION and EVT_LEGIN_LOOK_LEGION_OVER push two members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_LOOK_LEGION(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_LOOK_LEGION);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_LOOK_LEGION_OVER(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_LOOK_LEGION_OVER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_JOINED_LEGION(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_JOINED_LEGION);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_EVENT_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_EVENT_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_DONATE_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_DONATE_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_LEGIN_LEGIN_NAME_UPDATE with the doubled word as in the member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_LEGIN_NAME_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_LEGIN_NAME_UPDATE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_LEGIN_NOTICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_LEGIN_NOTICE);
		return 1;
	}

	/// <summary>
	/// The EVT_MOD_CAPTURE_ getters start here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MOD_CAPTURE_SCORE_CHANGED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MOD_CAPTURE_SCORE_CHANGED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MOD_CAPTURE_CURAREA_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MOD_CAPTURE_CURAREA_UPDATE);
		return 1;
	}

	/// <summary>
	/// Backs EVT_MOD_CAPTURE_AREA_UPDATE, the last variable getter; IntToEnum follows.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EVT_MOD_CAPTURE_AREA_UPDATE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, GameEvents.EVT_MOD_CAPTURE_AREA_UPDATE);
		return 1;
	}

	/// <summary>
	/// Lets Lua build a GameEvents value from a plain number, the reverse of the getters above. It
	/// reads one argument and pushes one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber reads stack slot 1 as a double, and a value Lua cannot convert reads as 0.
		// The C# cast truncates toward zero, so 3.9 becomes 3 and -2.7 becomes -2. A double
		// outside the int range gives an unspecified int in an unchecked context.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The cast does no range check, so a number that names no member still becomes a
		// GameEvents value carrying that number. Passing 0 gives whichever member, if any, has
		// value 0.
		GameEvents o = (GameEvents)arg0;
		// Pushes the converted value with the same Push overload the getters use, so it reaches
		// Lua in the same form as a member read by key.
		LuaInterface.ToLua.Push(L, o);
		// One result, the converted value. The original argument stays below it on the stack and
		// is not returned.
		return 1;
	}
}

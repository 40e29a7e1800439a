/*
 * Stores player settings in Unity's PlayerPrefs and caches the rest in static fields that battle
 * code reads through small getters. Booleans are saved as 1 or 0 and the auto-login type as its
 * enum name. Init starts event recording and applies the saved quality level. Login resets
 * per-account preferences when the account differs from the last stored one, then pulls lock and
 * aim tuning from Lua functions into the static fields. Until Login runs, those getters return the
 * field initializers. The scope-hand and operate-mode setters also broadcast the new value through
 * Messenger.
 */
using UnityEngine;
using System;

public class SettingUtil
{
    #region Emum
    /// <summary>
    /// Saved by name through ToString, so renaming a member makes an already stored value read back
    /// as ALT_NONE.
    /// </summary>
    public enum AutoLoginType
    {
        ALT_NONE = 0,       //不登陆
        ALT_FB,             //FB账号登陆
        ALT_ACCOUNT,        //业务账号登陆
        ALT_GUEST1,         //游客1
        ALT_GUEST2,         //游客2
        ALT_INTERNAL_PLATFORM,	//内部平台
    }
    #endregion

    #region Field Definitions
    /// <summary>
    /// Whether this key exists decides, in QualityInit, if the game is on its first run.
    /// </summary>
    const string PPF_SET_QUALITY_LOW = "PPF_SET_QUALITY_LOW";
    /// <summary>
    /// The stored key text differs from the constant's name, and saved data depends on the text, so
    /// changing it loses the last account id.
    /// </summary>
    const string PPF_LAST_ACCID = "PPF_SET_LAST_ACCID";

    public const string PPF_KEY_FHT_OPERATE = "PREFS_KEY_FHT_OPERATE";
    public const string PPF_KEY_SHOW_SWEAPON = "PREFS_KEY_SHOW_SWEAPONV2";
    public const string PPF_KEY_GUEST_ACCID = "PPF_KEY_GUEST_ACCID";
    public const string PPF_KEY_AUTO_LOGIN = "PPF_KEY_AUTO_LOGIN";
    public const string PPF_KEY_REVERSE_INVERSION = "PPF_KEY_REVERSE_INVERSION";
    public const string PPF_SET_QUALITY_INCREAS = "PPF_SET_QUALITY_INCREAS";
    public const string PPF_SET_SCOPE_LEFT_HAND = "PPF_SET_SCOPE_LEFT_HAND";

    public const string PPF_SET_LAST_SHARE_USER = "PPF_SET_LAST_SHARE_USER";
    public const string PPF_SET_LAST_GAME_VERSION = "PPF_SET_LAST_GAME_VERSION";
    public const string PPF_SET_USE_LOCK_FIGHT = "PPF_SET_USE_LOCK_FIGHT";

    /// <summary>
    /// Only AgreeChat writes this, and only to true; nothing in this class sets it back to false.
    /// </summary>
    public static bool IsAgree = false;
    #endregion

    #region Properties Definitions
    /// <summary>
    /// Filled from Lua on each Login; isControlAutoLock picks one of the two depending on the
    /// operate mode.
    /// </summary>
    public static bool isControl1AutoLock = false;
    public static bool isControl2AutoLock = false;

    /// <summary>
    /// Mirrors PPF_SET_USE_LOCK_FIGHT, loaded in Login with a default of 1 and changed through
    /// ReSetControlAutoLock.
    /// </summary>
    public static bool isControlAutoLockCs = true;

    public static bool isCloseBattleParticle = false;

    /// <summary>
    /// The setter turns null into String.Empty, and the getter defaults to String.Empty, so reads
    /// never return null.
    /// </summary>
    public static string curShowSWeaponShopno
    {
        get { return PlayerPrefs.GetString(SettingUtil.PPF_KEY_SHOW_SWEAPON, String.Empty); }
        set { PlayerPrefs.SetString(SettingUtil.PPF_KEY_SHOW_SWEAPON, String.IsNullOrEmpty(value) ? String.Empty : value); }
    }

    public static string guestAccountId
    {
        get { return PlayerPrefs.GetString(SettingUtil.PPF_KEY_GUEST_ACCID, String.Empty); }
        set { PlayerPrefs.SetString(SettingUtil.PPF_KEY_GUEST_ACCID, value); }
    }

    public static string lastShareUserId
    {
        get { return PlayerPrefs.GetString(SettingUtil.PPF_SET_LAST_SHARE_USER, String.Empty); }
        set { PlayerPrefs.SetString(SettingUtil.PPF_SET_LAST_SHARE_USER, value); }
    }

    public static string lastGameVersion
    {
        get { return PlayerPrefs.GetString(SettingUtil.PPF_SET_LAST_GAME_VERSION, String.Empty); }
        set { PlayerPrefs.SetString(SettingUtil.PPF_SET_LAST_GAME_VERSION, value); }
    }

    /// <summary>
    /// Compares the decimal text of userId with the stored id, e.g. 42 matches only a stored "42";
    /// an empty stored value matches no id.
    /// </summary>
    public static bool isSharedFB(long userId)
    {
        string id = userId.ToString();

        if (id == lastShareUserId)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only one sharing user is tracked: starting a share for another user overwrites it, and
    /// ending clears it whatever id is passed.
    /// </summary>
    public static void setShareFBStatus(long userId, bool beginShare)
    {
        if (beginShare)
        {
            lastShareUserId = userId.ToString();
        }
        else
        {
            lastShareUserId = String.Empty;
        }
    }

    public static bool isReverseInversion
    {
        get { return true; }
        set { PlayerPrefs.SetInt(SettingUtil.PPF_KEY_REVERSE_INVERSION, value ? 1 : 0); }
    }

    public static bool isScopeLeftHand
    {
        // Missing key reads as 0, so the default is false.
        get { return (PlayerPrefs.GetInt(SettingUtil.PPF_SET_SCOPE_LEFT_HAND, 0) == 1); }
        set
        {
            // The preference is written before the broadcast, so listeners that read
            // isScopeLeftHand see the new value.
            PlayerPrefs.SetInt(SettingUtil.PPF_SET_SCOPE_LEFT_HAND, value ? 1 : 0);
            Messenger.Broadcast<bool>(GameEvents.EVT_BATTLE_SCOPE_LEFTHAND.ToString(), value, false);
        }
    }

    public static SettingUtil.AutoLoginType autoLoginType
    {
        get
        {
            // Empty or unknown text gives ALT_NONE. Enum.IsDefined with a string checks member
            // names exactly and case-sensitively, so Parse only sees valid names: "ALT_GUEST1"
            // gives ALT_GUEST1, while "alt_guest1" or "3" give ALT_NONE.
            string temptType = PlayerPrefs.GetString(SettingUtil.PPF_KEY_AUTO_LOGIN, String.Empty);
            if (String.IsNullOrEmpty(temptType))
            {
                return SettingUtil.AutoLoginType.ALT_NONE;
            }
            if (Enum.IsDefined(typeof(SettingUtil.AutoLoginType), temptType))
            {
                return (SettingUtil.AutoLoginType)Enum.Parse(typeof(SettingUtil.AutoLoginType), temptType);
            }

            return SettingUtil.AutoLoginType.ALT_NONE;
        }

        set
        {
            Logger.Log("login type = " + value, "white");
            PlayerPrefs.SetString(SettingUtil.PPF_KEY_AUTO_LOGIN, value.ToString());
        }
    }
    #endregion

    #region Lock Screen
    /// <summary>
    /// Defaults used until Login overwrites them with values from Lua.
    /// </summary>
    public static float lockRectValue = 1f;
    public static float multiLockRectValue = 2f;

    public static float lockDefaultAngle = 4;
    public static float multiLockDefaultAngle = 30f;

    public static float aiNavAgentRadius = 0.2f;

    /// <summary>
    /// init setting util
    /// </summary>
	public static void Init()
    {
        // Recording is started only when the channel's publicType equals the dev environment name;
        // the user id and platform are still set in every environment.
        if (ChannelHelper.instance.publicType == TankLoader.CLIENT_ENV_TYPE.dev.ToString())
        {
            GameManager.instance.eventRecord.start();
        }

        // Uses the account from the previous session, which is empty before any Login has ever
        // run.
        string accId = PlayerPrefs.GetString(PPF_LAST_ACCID, String.Empty);

        GameManager.instance.eventRecord.setUserId(accId);
        GameManager.instance.eventRecord.setPlatform(ChannelHelper.instance.ptName);

        QualityInit();
    }

    /// <summary>
    /// fini setting util
    /// </summary>
	public static void Fini()
    {
        LuaFramework.Util.CallMethodP("GameSetting.Fini", null, null, null, null, null, null);
    }

    public static void Login(string accId)
    {
        string lastId = PlayerPrefs.GetString(PPF_LAST_ACCID, String.Empty);
        // A missing last id or a different account resets operate mode, reverse inversion, the
        // shown super weapon and the Lua settings, and stores the new account id; the same account
        // keeps its preferences.
        if (String.IsNullOrEmpty(lastId) || !lastId.Equals(accId))
        {
			// Uses whatever setDefaultOperate has set, so that call must come before Login for it
			// to affect the reset.
			PlayerPrefs.SetInt(SettingUtil.PPF_KEY_FHT_OPERATE, default_simple_operate);
            PlayerPrefs.SetInt(SettingUtil.PPF_KEY_REVERSE_INVERSION, 0);
            PlayerPrefs.SetString(PPF_LAST_ACCID, accId);
            PlayerPrefs.SetString("ReadGMNotice", String.Empty);
            //reset lua
            SettingUtil.curShowSWeaponShopno = String.Empty;
			LuaFramework.Util.CallMethodP("GameSetting.ResetDefaultGameSetting", null, null, null, null, null, null);
        }

        // Runs on every login, after any reset.
        GameManager.instance.eventRecord.setUserId(accId);
        GameManager.instance.eventRecord.record("Login", String.Format("userid:{0}", accId), false);

        // Re-read on each login, so values changed in Lua take effect at the next Login.
        isControl1AutoLock = LuaFramework.Util.CallMethodPRet<bool>("LuaConfig.IsControl1AutoLock", null, null, null);
        isControl2AutoLock = LuaFramework.Util.CallMethodPRet<bool>("LuaConfig.IsControl2AutoLock", null, null, null);

		lockRectValue = LuaFramework.Util.CallMethodPRet<float>("GameSetting.GetLockRectValue", null, null, null);
		multiLockRectValue = LuaFramework.Util.CallMethodPRet<float>("GameSetting.getMultiLockRectValue", null, null, null);
		lockDefaultAngle = LuaFramework.Util.CallMethodPRet<float>("GameSetting.GetLockDefaultAngle", null, null, null);
		multiLockDefaultAngle = LuaFramework.Util.CallMethodPRet<float>("GameSetting.GetMultiLockDefaultAngle", null, null, null);
        aiNavAgentRadius = LuaFramework.Util.CallMethodPRet<float>("GameSetting.GetAINavAgentRadius", null, null, null);
        // Missing key reads as 1, so lock fighting is on until the player turns it off.
        isControlAutoLockCs = PlayerPrefs.GetInt(SettingUtil.PPF_SET_USE_LOCK_FIGHT, 1) == 1;
        isCloseBattleParticle = LuaFramework.Util.CallMethodPRet<bool>("GameSetting.isCloseBattleParticle", null, null, null);
	}

	public static float getLockRectValue()
	{
		return lockRectValue;
	}

	/// <summary>
	/// Any maxLock above 1 uses the multi-lock angle, e.g. 3 gives multiLockDefaultAngle (30 before
	/// Login); 1, 0 and negatives use lockDefaultAngle.
	/// </summary>
	public static float getLockDefaultAngle(int maxLock)
	{
		if(maxLock > 1)
		{
			return multiLockDefaultAngle;
		}

		return lockDefaultAngle;
	}

	public static float getMultiLockRectValue()
	{
		return multiLockRectValue;
	}

	/// <summary>
	/// Both the Lua flag for the current operate mode and the player's toggle must be true, e.g.
	/// simple mode with isControl1AutoLock true but the toggle off gives false.
	/// </summary>
	public static bool isControlAutoLock()
	{
        if (isSimpleOperate())
        {
            return isControl1AutoLock && isControlAutoLockCs;
        }

        return isControl2AutoLock && isControlAutoLockCs;
	}
	#endregion

	#region Quality Manager
	/// <summary>
	/// On first run the device picks the quality, then the low flag is saved as 1 only if the level
	/// is 0, and the increase flag starts at 0. Later runs reapply the saved flag, which forces
	/// level 0 or 2 instead of the device choice.
	/// </summary>
	private static void QualityInit()
	{
        Debug.Log("systemMemorySize = " + SystemInfo.systemMemorySize);
		if (!PlayerPrefs.HasKey(PPF_SET_QUALITY_LOW))
		{
            DeviceInterface.DevSetFitQuality();
			
			//save to prefal
			PlayerPrefs.SetInt(PPF_SET_QUALITY_LOW, (QualitySettings.GetQualityLevel() == 0) ? 1 : 0);
            PlayerPrefs.SetInt(PPF_SET_QUALITY_INCREAS, 0);
		}
		else
		{
			SetQualityLow(SettingUtil.GetQualityLow());
		}
	}

    public static void ReSetControlAutoLock(bool isuse)
    {
        // Returns early when nothing changes, so no preference is written.
        if (isControlAutoLockCs == isuse)
        {
            return;
        }

        if (isuse)
        {
            PlayerPrefs.SetInt(PPF_SET_USE_LOCK_FIGHT, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PPF_SET_USE_LOCK_FIGHT, 0);
        }

        isControlAutoLockCs = isuse;
    }

    public static void SetQAIncreas(bool isIncreas)
    {
        if (isIncreas)
        {
            PlayerPrefs.SetInt(SettingUtil.PPF_SET_QUALITY_INCREAS, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SettingUtil.PPF_SET_QUALITY_INCREAS, 0);
        }

        // Lets the active post effect re-check its resources so it picks up the new flag; skipped
        // when none is current.
        if (UnityStandardAssets.ImageEffects.PostEffectsBase.current != null)
        {
            UnityStandardAssets.ImageEffects.PostEffectsBase.current.CheckResources();
        }
    }

    public static bool isQAIncreas()
    {
        return PlayerPrefs.GetInt(SettingUtil.PPF_SET_QUALITY_INCREAS, 0) == 1;
    }

    public static void SetQualityLow(bool isUseLow)
	{
		if(isUseLow)
		{
			PlayerPrefs.SetInt(PPF_SET_QUALITY_LOW, 1);
			// Low uses level 0 without applying expensive changes; otherwise level 2 with them
			// applied.
			QualitySettings.SetQualityLevel(0 , false);
		}
		else
		{
			PlayerPrefs.SetInt(PPF_SET_QUALITY_LOW, 0);
			QualitySettings.SetQualityLevel(2 , true);
		}
    }

    public static bool GetQualityLow()
    {
        return (PlayerPrefs.GetInt(PPF_SET_QUALITY_LOW, 0) == 1);
    }

    public static void AgreeChat()
    {
        // Compares the id saved under "ChatRule" with the current user's id; on a mismatch IsAgree
        // is left as it was.
        if (HelperUtils.hlpObjectToLong(PlayerPrefs.GetString("ChatRule")).Equals(Player.instance.user.id))
        {
            IsAgree = true;
        }
    }
    #endregion

    #region Operate Setting
    /// <summary>
    /// Fallback for isSimpleOperate when nothing is saved, and the value Login writes on an account
    /// change; 1 means simple.
    /// </summary>
    public static int default_simple_operate = 1;
    public static void setDefaultOperate(int defaultMode)
    {
        default_simple_operate = defaultMode;
    }

	public static bool isSimpleOperate()
	{
		return (PlayerPrefs.GetInt(PPF_KEY_FHT_OPERATE, default_simple_operate) == 1);
	}
	
	public static void setSimpleOperate(bool isSimple)
	{
		PlayerPrefs.SetInt(PPF_KEY_FHT_OPERATE, isSimple ? 1 : 0);
		// Saves first and then broadcasts, so isSimpleOperate already returns the new mode when
		// listeners run.
		Messenger.Broadcast<bool>(GameEvents.EVT_BATTLE_OPERATE_SIMPLE.ToString(), isSimple, true);
	}
	#endregion
}

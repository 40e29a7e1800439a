public partial class com_yd_server_app_crazytank_protocol_UserWrap
{
	/// <summary>
	/// Makes the User type usable from Lua. Between BeginClass and EndClass, it registers a
	/// constructor, a string conversion, and one Lua field per data member, each bound to a static
	/// get_ and set_ callback of this class. Lua code then reads or writes a field by name, and the
	/// matching callback runs against the User instance on the stack.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for User, with System.Object as its base. Every RegFunction and
		// RegVar call must come after this and before EndClass, or it attaches to whatever class
		// is currently open instead of User.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.User), typeof(System.Object));
		// Lua code creates instances with User.New(), which routes to the constructor callback
		// below.
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_User);
		// Binds the __tostring metamethod, so tostring(user) in Lua goes through tolua's generic
		// object-to-string conversion.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// The Lua field name string is what scripts index by, and it must match the getter and
		// setter pair passed with it. A typo here leaves the C# property unreachable under the
		// intended name.
		L.RegVar("id", get_id, set_id);
		L.RegVar("name", get_name, set_name);
		// Each optional member is followed by a boolean companion field ending in Specified,
		// registered as its own readable and writable Lua field. Checked against this list, only
		// id, lv, photo, nickname, country, vip and termscore have no companion registered.
		L.RegVar("nameSpecified", get_nameSpecified, set_nameSpecified);
		L.RegVar("lv", get_lv, set_lv);
		L.RegVar("exp", get_exp, set_exp);
		L.RegVar("expSpecified", get_expSpecified, set_expSpecified);
		L.RegVar("photo", get_photo, set_photo);
		L.RegVar("ptfrom", get_ptfrom, set_ptfrom);
		L.RegVar("ptfromSpecified", get_ptfromSpecified, set_ptfromSpecified);
		L.RegVar("nickname", get_nickname, set_nickname);
		L.RegVar("country", get_country, set_country);
		L.RegVar("vip", get_vip, set_vip);
		L.RegVar("uright", get_uright, set_uright);
		L.RegVar("urightSpecified", get_urightSpecified, set_urightSpecified);
		L.RegVar("crystal", get_crystal, set_crystal);
		L.RegVar("crystalSpecified", get_crystalSpecified, set_crystalSpecified);
		L.RegVar("power", get_power, set_power);
		L.RegVar("powerSpecified", get_powerSpecified, set_powerSpecified);
		L.RegVar("powertime", get_powertime, set_powertime);
		L.RegVar("powertimeSpecified", get_powertimeSpecified, set_powertimeSpecified);
		L.RegVar("gender", get_gender, set_gender);
		L.RegVar("genderSpecified", get_genderSpecified, set_genderSpecified);
		L.RegVar("gv", get_gv, set_gv);
		L.RegVar("gvSpecified", get_gvSpecified, set_gvSpecified);
		L.RegVar("email", get_email, set_email);
		L.RegVar("emailSpecified", get_emailSpecified, set_emailSpecified);
		L.RegVar("guide", get_guide, set_guide);
		L.RegVar("guideSpecified", get_guideSpecified, set_guideSpecified);
		L.RegVar("nochat", get_nochat, set_nochat);
		L.RegVar("nochatSpecified", get_nochatSpecified, set_nochatSpecified);
		L.RegVar("invite", get_invite, set_invite);
		L.RegVar("inviteSpecified", get_inviteSpecified, set_inviteSpecified);
		L.RegVar("phototime", get_phototime, set_phototime);
		L.RegVar("phototimeSpecified", get_phototimeSpecified, set_phototimeSpecified);
		L.RegVar("roomid", get_roomid, set_roomid);
		L.RegVar("roomidSpecified", get_roomidSpecified, set_roomidSpecified);
		L.RegVar("join", get_join, set_join);
		L.RegVar("joinSpecified", get_joinSpecified, set_joinSpecified);
		L.RegVar("record", get_record, set_record);
		L.RegVar("recordSpecified", get_recordSpecified, set_recordSpecified);
		L.RegVar("nrecord", get_nrecord, set_nrecord);
		L.RegVar("nrecordSpecified", get_nrecordSpecified, set_nrecordSpecified);
		L.RegVar("lrecord", get_lrecord, set_lrecord);
		L.RegVar("lrecordSpecified", get_lrecordSpecified, set_lrecordSpecified);
		L.RegVar("help", get_help, set_help);
		L.RegVar("helpSpecified", get_helpSpecified, set_helpSpecified);
		L.RegVar("die", get_die, set_die);
		L.RegVar("dieSpecified", get_dieSpecified, set_dieSpecified);
		L.RegVar("score", get_score, set_score);
		L.RegVar("scoreSpecified", get_scoreSpecified, set_scoreSpecified);
		L.RegVar("dollar", get_dollar, set_dollar);
		L.RegVar("dollarSpecified", get_dollarSpecified, set_dollarSpecified);
		L.RegVar("termscore", get_termscore, set_termscore);
		L.RegVar("prizetime", get_prizetime, set_prizetime);
		L.RegVar("prizetimeSpecified", get_prizetimeSpecified, set_prizetimeSpecified);
		L.RegVar("hprizetime", get_hprizetime, set_hprizetime);
		L.RegVar("hprizetimeSpecified", get_hprizetimeSpecified, set_hprizetimeSpecified);
		L.RegVar("vipexp", get_vipexp, set_vipexp);
		L.RegVar("vipexpSpecified", get_vipexpSpecified, set_vipexpSpecified);
		L.RegVar("buypower", get_buypower, set_buypower);
		L.RegVar("buypowerSpecified", get_buypowerSpecified, set_buypowerSpecified);
		L.RegVar("fight", get_fight, set_fight);
		L.RegVar("fightSpecified", get_fightSpecified, set_fightSpecified);
		L.RegVar("team", get_team, set_team);
		L.RegVar("teamSpecified", get_teamSpecified, set_teamSpecified);
		L.RegVar("viprelive", get_viprelive, set_viprelive);
		L.RegVar("vipreliveSpecified", get_vipreliveSpecified, set_vipreliveSpecified);
		L.RegVar("online", get_online, set_online);
		L.RegVar("onlineSpecified", get_onlineSpecified, set_onlineSpecified);
		L.RegVar("logic", get_logic, set_logic);
		L.RegVar("logicSpecified", get_logicSpecified, set_logicSpecified);
		L.RegVar("sid", get_sid, set_sid);
		L.RegVar("sidSpecified", get_sidSpecified, set_sidSpecified);
		L.RegVar("mvp", get_mvp, set_mvp);
		L.RegVar("mvpSpecified", get_mvpSpecified, set_mvpSpecified);
		L.RegVar("critical", get_critical, set_critical);
		L.RegVar("criticalSpecified", get_criticalSpecified, set_criticalSpecified);
		L.RegVar("userposition", get_userposition, set_userposition);
		L.RegVar("userpositionSpecified", get_userpositionSpecified, set_userpositionSpecified);
		L.RegVar("sign", get_sign, set_sign);
		L.RegVar("signSpecified", get_signSpecified, set_signSpecified);
		L.RegVar("viptime", get_viptime, set_viptime);
		L.RegVar("viptimeSpecified", get_viptimeSpecified, set_viptimeSpecified);
		L.RegVar("ace", get_ace, set_ace);
		L.RegVar("aceSpecified", get_aceSpecified, set_aceSpecified);
		L.RegVar("powerfree", get_powerfree, set_powerfree);
		L.RegVar("powerfreeSpecified", get_powerfreeSpecified, set_powerfreeSpecified);
		L.RegVar("matchday", get_matchday, set_matchday);
		L.RegVar("matchdaySpecified", get_matchdaySpecified, set_matchdaySpecified);
		L.RegVar("matchweek", get_matchweek, set_matchweek);
		L.RegVar("matchweekSpecified", get_matchweekSpecified, set_matchweekSpecified);
		L.RegVar("matchmonth", get_matchmonth, set_matchmonth);
		L.RegVar("matchmonthSpecified", get_matchmonthSpecified, set_matchmonthSpecified);
		L.RegVar("queue", get_queue, set_queue);
		L.RegVar("queueSpecified", get_queueSpecified, set_queueSpecified);
		L.RegVar("militaryrank", get_militaryrank, set_militaryrank);
		L.RegVar("militaryrankSpecified", get_militaryrankSpecified, set_militaryrankSpecified);
		L.RegVar("termlv", get_termlv, set_termlv);
		L.RegVar("termlvSpecified", get_termlvSpecified, set_termlvSpecified);
		L.RegVar("goldcup", get_goldcup, set_goldcup);
		L.RegVar("goldcupSpecified", get_goldcupSpecified, set_goldcupSpecified);
		L.RegVar("goldcuptime", get_goldcuptime, set_goldcuptime);
		L.RegVar("goldcuptimeSpecified", get_goldcuptimeSpecified, set_goldcuptimeSpecified);
		L.RegVar("lgoldcup", get_lgoldcup, set_lgoldcup);
		L.RegVar("lgoldcupSpecified", get_lgoldcupSpecified, set_lgoldcupSpecified);
		L.RegVar("lgoldcuptime", get_lgoldcuptime, set_lgoldcuptime);
		L.RegVar("lgoldcuptimeSpecified", get_lgoldcuptimeSpecified, set_lgoldcuptimeSpecified);
		L.RegVar("invitenum", get_invitenum, set_invitenum);
		L.RegVar("invitenumSpecified", get_invitenumSpecified, set_invitenumSpecified);
		L.RegVar("invitemilitarynum", get_invitemilitarynum, set_invitemilitarynum);
		L.RegVar("invitemilitarynumSpecified", get_invitemilitarynumSpecified, set_invitemilitarynumSpecified);
		L.RegVar("toltime", get_toltime, set_toltime);
		L.RegVar("toltimeSpecified", get_toltimeSpecified, set_toltimeSpecified);
		L.RegVar("powerlimit", get_powerlimit, set_powerlimit);
		L.RegVar("powerlimitSpecified", get_powerlimitSpecified, set_powerlimitSpecified);
		L.RegVar("maxtermlv", get_maxtermlv, set_maxtermlv);
		L.RegVar("maxtermlvSpecified", get_maxtermlvSpecified, set_maxtermlvSpecified);
		L.RegVar("dscore", get_dscore, set_dscore);
		L.RegVar("dscoreSpecified", get_dscoreSpecified, set_dscoreSpecified);
		L.RegVar("logindate", get_logindate, set_logindate);
		L.RegVar("logindateSpecified", get_logindateSpecified, set_logindateSpecified);
		L.RegVar("calllv", get_calllv, set_calllv);
		L.RegVar("calllvSpecified", get_calllvSpecified, set_calllvSpecified);
		L.RegVar("nmaxtermlv", get_nmaxtermlv, set_nmaxtermlv);
		L.RegVar("nmaxtermlvSpecified", get_nmaxtermlvSpecified, set_nmaxtermlvSpecified);
		L.RegVar("maxcalllv", get_maxcalllv, set_maxcalllv);
		L.RegVar("maxcalllvSpecified", get_maxcalllvSpecified, set_maxcalllvSpecified);
		L.RegVar("medal", get_medal, set_medal);
		L.RegVar("medalSpecified", get_medalSpecified, set_medalSpecified);
		L.RegVar("weekmedal", get_weekmedal, set_weekmedal);
		L.RegVar("weekmedalSpecified", get_weekmedalSpecified, set_weekmedalSpecified);
		L.RegVar("chestkey", get_chestkey, set_chestkey);
		L.RegVar("chestkeySpecified", get_chestkeySpecified, set_chestkeySpecified);
		L.RegVar("chestkeytime", get_chestkeytime, set_chestkeytime);
		L.RegVar("chestkeytimeSpecified", get_chestkeytimeSpecified, set_chestkeytimeSpecified);
		L.RegVar("chestkeylimit", get_chestkeylimit, set_chestkeylimit);
		L.RegVar("chestkeylimitSpecified", get_chestkeylimitSpecified, set_chestkeylimitSpecified);
		L.RegVar("dscorelimit", get_dscorelimit, set_dscorelimit);
		L.RegVar("dscorelimitSpecified", get_dscorelimitSpecified, set_dscorelimitSpecified);
		L.RegVar("dreward", get_dreward, set_dreward);
		L.RegVar("drewardSpecified", get_drewardSpecified, set_drewardSpecified);
		L.RegVar("drewardlimit", get_drewardlimit, set_drewardlimit);
		L.RegVar("drewardlimitSpecified", get_drewardlimitSpecified, set_drewardlimitSpecified);
		// Closes the User class table. Anything registered after this point no longer belongs to
		// User.
		L.EndClass();
	}

	/// <summary>
	/// Native Lua calls this static method as a callback. Under ahead-of-time compilation, the
	/// callback attribute is what allows a managed static method to be invoked that way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _Createcom_yd_server_app_crazytank_protocol_User(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the Lua stack, which is the number of
			// arguments passed to New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is exposed. For example, User.New() gives a count
			// of 0 and pushes a new object, while User.New(5) gives a count of 1 and raises the
			// error below.
			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.User obj = new com.yd.server.app.crazytank.protocol.User();
				// Pushes the new C# object onto the Lua stack as a userdata so scripts can hold
				// it. Returning 1 tells Lua that one result was left on the stack.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Raises a Lua error naming the constructor. The returned int only satisfies the
				// callback signature, because control does not continue normally in Lua after a
				// throw.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.User.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts any managed exception into a Lua error, so it is not left to propagate out
			// of a native callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Shows the pattern every getter follows: stack slot 1 holds the object being indexed, it is
	/// fetched and cast to User, the member is read, and the value is pushed as the single return
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_id(System.IntPtr L)
	{
		// o is declared outside the try so the catch block can tell whether the failure happened
		// because the indexed value was nil.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 holds some other type, the cast throws InvalidCastException. If it holds
			// nil, the cast succeeds with null, and reading obj.id then throws
			// NullReferenceException. Both cases land in the catch.
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			long ret = obj.id;
			// id is a long, so it is pushed with tolua's 64-bit integer push rather than
			// lua_pushinteger, which the int fields such as lv use.
			LuaInterface.LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When the object was nil, the vague exception text is replaced with a Lua-style
			// message naming the field. For example, indexing id on a nil value reports "attempt
			// to index id on a nil value". Otherwise the exception's own message is passed
			// through.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same retrieval as get_id, with the object taken from stack slot 1.
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			string ret = obj.name;
			// String members use lua_pushstring, so Lua receives a string value rather than a
			// userdata.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_nameSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Reads the companion flag for name. It is a separate bool member, exposed as its own
			// field rather than derived from name here.
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.nameSpecified;
			// Bool members are pushed with lua_pushboolean, so Lua receives true or false.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The nil-object message names nameSpecified, keeping error text specific to the field
			// that was indexed.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nameSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lv(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// lv is an int, so it goes through lua_pushinteger rather than the 64-bit push used
			// for id and exp.
			int ret = obj.lv;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The error handling is identical to the other getters; only the field named in the
			// message changes.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_exp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// exp is a long like id, so it uses the 64-bit push on the next line.
			long ret = obj.exp;
			LuaInterface.LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index exp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_expSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Reads the companion flag for exp and returns it as a Lua boolean.
			bool ret = obj.expSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index expSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_photo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// photo is a string with no Specified companion registered, so Lua sees only its
			// value.
			string ret = obj.photo;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index photo on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ptfrom(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// ptfrom is a string member, pushed as a Lua string like name and photo.
			string ret = obj.ptfrom;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ptfrom on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ptfromSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Companion flag for ptfrom, returned as a Lua boolean.
			bool ret = obj.ptfromSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ptfromSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_nickname(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// nickname is a string with no Specified companion, read straight from the object.
			string ret = obj.nickname;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickname on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_country(System.IntPtr L)
	{
		object o = null;

		try
		{
			// As in every getter, the object must be in slot 1. A call like user.country passes
			// the userdata there automatically.
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// country is a string with no Specified companion, pushed as a Lua string.
			string ret = obj.country;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// If country is read on a nil value, the error reports "attempt to index country on a
			// nil value" instead of a raw null-reference message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index country on a nil value" : e.Message);
		}
	}
}

/// <summary>
/// Exposes System.Collections.Generic.List&lt;ClientActive&gt; to Lua through the LuaInterface
/// runtime. Register opens a class entry, maps each Lua-visible name to a static callback and
/// closes the entry. Each callback reads its receiver and arguments from the Lua stack, calls the
/// matching List member and pushes any result. It then returns how many values it pushed, which is
/// the count Lua takes as return values. Members with a single signature check an exact argument
/// count; overloaded members choose a branch by stack size and argument types and raise a Lua error
/// when none fits. C# exceptions thrown inside a callback are caught and turned into Lua errors so
/// they do not unwind across the native boundary.
/// </summary>
public class System_Collections_Generic_List_com_yd_server_app_crazytank_protocol_ClientActiveWrap
{
	/// <summary>
	/// Must run against a LuaState before any script touches the type. A List member with no entry
	/// between BeginClass and EndClass cannot be called from Lua, however many callbacks exist
	/// further down.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// The third argument is the class name scripts see. The base type passed here is
		// System.Object rather than any collection interface.
		L.BeginClass(typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Object), "List_com_yd_server_app_crazytank_protocol_ClientActive");
		// Each RegFunction pairs a Lua name with a static callback of the LuaCSFunction shape: it
		// takes the raw state pointer and returns the number of results it pushed.
		L.RegFunction("Add", Add);
		L.RegFunction("AddRange", AddRange);
		L.RegFunction("AsReadOnly", AsReadOnly);
		L.RegFunction("BinarySearch", BinarySearch);
		L.RegFunction("Clear", Clear);
		L.RegFunction("Contains", Contains);
		L.RegFunction("CopyTo", CopyTo);
		L.RegFunction("Exists", Exists);
		L.RegFunction("Find", Find);
		L.RegFunction("FindAll", FindAll);
		L.RegFunction("FindIndex", FindIndex);
		L.RegFunction("FindLast", FindLast);
		L.RegFunction("FindLastIndex", FindLastIndex);
		L.RegFunction("ForEach", ForEach);
		// The enumerator callback is registered like any other method; iterating still means
		// calling MoveNext and Current on the returned object from Lua.
		L.RegFunction("GetEnumerator", GetEnumerator);
		L.RegFunction("GetRange", GetRange);
		L.RegFunction("IndexOf", IndexOf);
		L.RegFunction("Insert", Insert);
		L.RegFunction("InsertRange", InsertRange);
		L.RegFunction("LastIndexOf", LastIndexOf);
		L.RegFunction("Remove", Remove);
		L.RegFunction("RemoveAll", RemoveAll);
		L.RegFunction("RemoveAt", RemoveAt);
		L.RegFunction("RemoveRange", RemoveRange);
		L.RegFunction("Reverse", Reverse);
		L.RegFunction("Sort", Sort);
		L.RegFunction("ToArray", ToArray);
		L.RegFunction("TrimExcess", TrimExcess);
		L.RegFunction("TrueForAll", TrueForAll);
		// The dotted name is a runtime hook, separate from the plain method name. Both route to
		// get_Item, so an index read behaves the same whether it comes through the hook or through
		// an explicit get_Item call.
		L.RegFunction(".geti", get_Item);
		L.RegFunction("get_Item", get_Item);
		// Index writes, like reads, have two entry names that share one callback, set_Item.
		L.RegFunction(".seti", set_Item);
		L.RegFunction("set_Item", set_Item);
		// Scripts construct lists through New, which dispatches on argument count and type to one
		// of three List constructors.
		L.RegFunction("New", _CreateSystem_Collections_Generic_List_com_yd_server_app_crazytank_protocol_ClientActive);
		// Registers a read-only variable named "this" whose getter is _this; the null setter means
		// assignment to it has no handler here.
		L.RegVar("this", _this, null);
		// Uses the library's shared __tostring implementation rather than a list-specific one.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Capacity gets both a getter and a setter. Count gets only a getter because List<T>.Count
		// has no setter.
		L.RegVar("Capacity", get_Capacity, set_Capacity);
		L.RegVar("Count", get_Count, null);
		// Closes the class entry opened by BeginClass; every registration above must sit between
		// these two calls to attach to this class.
		L.EndClass();
	}
	
	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as callable from native Lua code,
	/// which ahead-of-time compiled runtimes require for reverse P/Invoke. Constructor dispatcher:
	/// it looks at how many values are on the stack and which types they have, then builds a list
	/// in one of three ways and pushes it as a single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSystem_Collections_Generic_List_com_yd_server_app_crazytank_protocol_ClientActive(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, because on entry the stack holds exactly
			// the call's arguments.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// No arguments: an empty list with the default initial capacity.
			if (count == 0)
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = new System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Int32)))
			{
				// The cast from the Lua number truncates toward zero, so 16.9 becomes 16. A
				// negative value makes the List constructor throw ArgumentOutOfRangeException,
				// which the catch below turns into a Lua error.
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = new System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = (System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive>));
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = new System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Reached for two or more arguments, or for one argument that is neither an
				// integer nor a matching enumerable. The message names the overload set that
				// failed.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.New");
			}
		}
		catch(System.Exception e)
		{
			// Converts any exception raised while building the list into a Lua error instead of
			// letting it escape into native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter half of the pair that _this binds. The index goes straight to the List indexer with
	/// no adjustment, so it is zero-based: 0 reads the first element, and Count or a negative value
	/// throws ArgumentOutOfRangeException, which surfaces as a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _get_this(System.IntPtr L)
	{
		try
		{
			// Requires exactly two stack values, the list and the index; any other count fails
			// before the list is read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			com.yd.server.app.crazytank.protocol.ClientActive o = obj[arg0];
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Setter half of the pair that _this binds. It replaces the element at a zero-based index and
	/// cannot grow the list: writing at index Count throws instead of appending.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _set_this(System.IntPtr L)
	{
		try
		{
			// Requires exactly three stack values: list, index and new element.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			com.yd.server.app.crazytank.protocol.ClientActive arg1 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.CheckObject(L, 3, typeof(com.yd.server.app.crazytank.protocol.ClientActive));
			obj[arg0] = arg1;
			// Returns zero because an assignment gives no value back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter for the registered "this" variable. It copies the receiver at stack slot 1 to the top
	/// and hands that copy, together with the _get_this/_set_this pair, to tolua_bindthis. The
	/// single returned value is what that call leaves on the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _this(System.IntPtr L)
	{
		try {
			LuaInterface.LuaDLL.lua_pushvalue(L, 1);
			LuaInterface.LuaDLL.tolua_bindthis(L, _get_this, _set_this);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Appends one element at index Count. If Count equals Capacity, the list grows its storage
	/// first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			// CheckObject validates slot 2 against ClientActive before the cast, so a value of the
			// wrong type is rejected here rather than inside List.Add.
			com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.CheckObject(L, 2, typeof(com.yd.server.app.crazytank.protocol.ClientActive));
			obj.Add(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Appends every element of a C# IEnumerable&lt;ClientActive&gt; in enumeration order, after
	/// the current last element.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = (System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive>));
			obj.AddRange(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns a ReadOnlyCollection that wraps this list rather than copying it. Later Add or
	/// Remove calls through the list remain visible through the wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AsReadOnly(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Collections.ObjectModel.ReadOnlyCollection<com.yd.server.app.crazytank.protocol.ClientActive> o = obj.AsReadOnly();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads are chosen by argument count: 2 (item), 3 (item and comparer) and 5 (index,
	/// count, item, comparer). Each branch uses ToObject rather than CheckObject because CheckTypes
	/// has already validated every slot.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BinarySearch(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// With no comparer, List uses the default comparer for ClientActive. If that type has
			// no IComparable implementation, List throws InvalidOperationException, which reaches
			// Lua as an error.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				// The list must already be sorted by the same ordering. A hit returns the
				// element's index. A miss returns the bitwise complement of the insertion point:
				// searching b in sorted [a, c] gives insertion point 1, so the result is -2.
				int o = obj.BinarySearch(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive), typeof(System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive> arg1 = (System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 3);
				int o = obj.BinarySearch(arg0,arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(System.Int32), typeof(com.yd.server.app.crazytank.protocol.ClientActive), typeof(System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				// lua_tonumber is used without a check here because CheckTypes has already
				// confirmed the slot holds an Int32-compatible value. The cast still truncates
				// fractions.
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				com.yd.server.app.crazytank.protocol.ClientActive arg2 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 4);
				System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive> arg3 = (System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 5);
				int o = obj.BinarySearch(arg0,arg1,arg2,arg3);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				// Any count other than 2, 3 or 5, or a type mismatch in any slot, ends here with a
				// Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.BinarySearch");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Sets Count to zero and keeps Capacity, so a later Add can reuse the already allocated
	/// storage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			obj.Clear();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Compares with the default equality comparer for ClientActive, which calls Equals. Two
	/// distinct objects count as equal only if that type's Equals says so.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Contains(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.CheckObject(L, 2, typeof(com.yd.server.app.crazytank.protocol.ClientActive));
			// The bool result is pushed as a Lua boolean.
			bool o = obj.Contains(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads are chosen by count. The 2-argument form copies the whole list to the array
	/// starting at 0. The 3-argument form adds a start offset in the array. The 5-argument form
	/// takes source index, array, array offset and element count, in that order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CopyTo(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive[])))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				// The destination is obtained through CheckObjectArray. List.CopyTo throws
				// ArgumentException when the array cannot hold all copied elements past the
				// offset.
				com.yd.server.app.crazytank.protocol.ClientActive[] arg0 = LuaInterface.ToLua.CheckObjectArray<com.yd.server.app.crazytank.protocol.ClientActive>(L, 2);
				obj.CopyTo(arg0);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive[]), typeof(System.Int32)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive[] arg0 = LuaInterface.ToLua.CheckObjectArray<com.yd.server.app.crazytank.protocol.ClientActive>(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				// For example, a list of 3 elements copied with offset 2 needs an array of length
				// at least 5.
				obj.CopyTo(arg0,arg1);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(com.yd.server.app.crazytank.protocol.ClientActive[]), typeof(System.Int32), typeof(System.Int32)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				com.yd.server.app.crazytank.protocol.ClientActive[] arg1 = LuaInterface.ToLua.CheckObjectArray<com.yd.server.app.crazytank.protocol.ClientActive>(L, 3);
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				System.Int32 arg3 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				obj.CopyTo(arg0,arg1,arg2,arg3);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.CopyTo");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts slot 2 into a Predicate&lt;ClientActive&gt;, asks List.Exists whether any element
	/// satisfies it and pushes the bool. An empty list gives false without calling the predicate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Exists(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
			// The Lua type of slot 2 decides how the predicate is built; this pattern repeats in
			// every callback below that takes a delegate.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function must already be a C# Predicate<ClientActive>;
				// CheckObject rejects anything else with a Lua error.
				arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>));
			}
			else
			{
				// A Lua function is wrapped through DelegateFactory into a real Predicate, so List
				// can call back into Lua once per element it tests.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
			}

			bool o = obj.Exists(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the first element, in index order, for which the predicate is true. If none matches,
	/// List.Find returns the default value of ClientActive, and that is what gets pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Find(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
			}

			com.yd.server.app.crazytank.protocol.ClientActive o = obj.Find(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Collects every matching element, in original order, into a new List&lt;ClientActive&gt; that
	/// is pushed back as the same wrapped list type. An empty match set gives an empty list rather
	/// than nil.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
			}

			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> o = obj.FindAll(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three overloads are chosen by count. The search covers the whole list (2), from a start
	/// index to the end (3), or a start index plus a count (4). The result is a zero-based index,
	/// or -1 when nothing matches.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindIndex(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Unlike the single-signature callbacks, each branch here checks all slot types with
			// CheckTypes first and then reads the predicate with ToObject or through
			// DelegateFactory.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 2);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
				}

				int o = obj.FindIndex(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg1 = null;
				LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg1 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
				}

				int o = obj.FindIndex(arg0,arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(System.Int32), typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg2 = null;
				LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg2 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 4);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
				}

				int o = obj.FindIndex(arg0,arg1,arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.FindIndex");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Scans from the last element backward and returns the first match found, that is, the highest
	/// matching index. It falls back to the default value of ClientActive when nothing matches.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindLast(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
			}

			com.yd.server.app.crazytank.protocol.ClientActive o = obj.FindLast(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backward version of FindIndex. The returned index is still counted from the front, and -1
	/// means no match.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindLastIndex(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 2);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
				}

				int o = obj.FindLastIndex(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg1 = null;
				LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg1 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
				}

				int o = obj.FindLastIndex(arg0,arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(System.Int32), typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg2 = null;
				LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg2 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 4);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
				}

				int o = obj.FindLastIndex(arg0,arg1,arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.FindLastIndex");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Runs an Action&lt;ClientActive&gt; on each element in index order. A Lua function is wrapped
	/// through DelegateFactory, so each element costs one call into Lua. Nothing is pushed, so zero
	/// is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ForEach(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Action<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<com.yd.server.app.crazytank.protocol.ClientActive>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Action<com.yd.server.app.crazytank.protocol.ClientActive>;
			}

			obj.ForEach(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// List&lt;T&gt;.Enumerator is a struct; it is handed to ToLua.Push rather than PushObject. Lua
	/// drives it through the MoveNext and Current members of the pushed object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumerator(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.Enumerator o = obj.GetEnumerator();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns a new list holding a shallow copy of count elements from index. For a list of 5, (1,
	/// 3) yields elements 1, 2 and 3. If index+count exceeds Count, List throws ArgumentException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> o = obj.GetRange(arg0,arg1);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Searches forward using the default equality comparer. The forms are whole list (2), from a
	/// start index (3), and start index plus count (4). The result is -1 when the item is absent.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IndexOf(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				int o = obj.IndexOf(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive), typeof(System.Int32)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int o = obj.IndexOf(arg0,arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive), typeof(System.Int32), typeof(System.Int32)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				int o = obj.IndexOf(arg0,arg1,arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.IndexOf");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Inserts at a zero-based index and shifts later elements up by one. Index Count is allowed
	/// and acts like Add; anything above Count throws ArgumentOutOfRangeException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Insert(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			com.yd.server.app.crazytank.protocol.ClientActive arg1 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.CheckObject(L, 3, typeof(com.yd.server.app.crazytank.protocol.ClientActive));
			obj.Insert(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Inserts every element of the enumerable at the given index, keeping their order. As with
	/// Insert, index Count appends.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InsertRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive> arg1 = (System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.IEnumerable<com.yd.server.app.crazytank.protocol.ClientActive>));
			obj.InsertRange(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Searches backward with the default equality comparer and returns the highest matching index,
	/// or -1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LastIndexOf(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				int o = obj.LastIndexOf(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive), typeof(System.Int32)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int o = obj.LastIndexOf(arg0,arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(com.yd.server.app.crazytank.protocol.ClientActive), typeof(System.Int32), typeof(System.Int32)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.ToObject(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				int o = obj.LastIndexOf(arg0,arg1,arg2);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.LastIndexOf");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes only the first occurrence found by equality. It pushes true when an element was
	/// removed and false when none matched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			com.yd.server.app.crazytank.protocol.ClientActive arg0 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.CheckObject(L, 2, typeof(com.yd.server.app.crazytank.protocol.ClientActive));
			bool o = obj.Remove(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes every element the predicate accepts and pushes how many were removed, 0 when none
	/// match. The remaining elements keep their relative order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
			}

			int o = obj.RemoveAll(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes the element at a zero-based index and shifts later ones down, so each later
	/// element's index drops by one. An index outside 0 to Count-1 throws.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.RemoveAt(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Removes count elements starting at index. For a list of 6, (2, 3) removes positions 2, 3 and
	/// 4 and leaves Count 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveRange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.RemoveRange(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One argument reverses the whole list. Three arguments reverse only count elements from
	/// index: on [a,b,c,d,e], (1, 3) gives [a,d,c,b,e].
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				obj.Reverse();
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(System.Int32)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.Reverse(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.Reverse");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four overloads are chosen by count and type: default ordering (1), Comparison delegate (2),
	/// IComparer (2) and ranged with IComparer (4). List.Sort is not stable, so equal elements may
	/// change relative order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Sort(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The default-ordering form needs ClientActive to be comparable; otherwise List throws
			// InvalidOperationException, which is reported to Lua.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				obj.Sort();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Comparison<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Comparison<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg0 = (System.Comparison<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 2);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					// A Lua function used here must return a negative number, zero or a positive
					// number, like a C# Comparison, because List.Sort calls it for every
					// comparison it makes.
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Comparison<com.yd.server.app.crazytank.protocol.ClientActive>;
				}

				obj.Sort(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = (System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 2);
				obj.Sort(arg0);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>), typeof(System.Int32), typeof(System.Int32), typeof(System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)))
			{
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 1);
				System.Int32 arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Int32 arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive> arg2 = (System.Collections.Generic.IComparer<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.ToObject(L, 4);
				obj.Sort(arg0,arg1,arg2);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>.Sort");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Copies the elements into a new array of length Count and pushes it. Later changes to the
	/// list do not affect that array.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToArray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			com.yd.server.app.crazytank.protocol.ClientActive[] o = obj.ToArray();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// May shrink Capacity down to Count to release unused storage; List leaves capacity unchanged
	/// when the list is already nearly full. Pushes nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrimExcess(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			obj.TrimExcess();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes true only if the predicate holds for every element. On an empty list it is true
	/// without the predicate being called.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrueForAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>), func) as System.Predicate<com.yd.server.app.crazytank.protocol.ClientActive>;
			}

			bool o = obj.TrueForAll(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The same logic as _get_this, reached through the .geti hook or an explicit get_Item call.
	/// The index is zero-based and is passed to the indexer unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			com.yd.server.app.crazytank.protocol.ClientActive o = obj[arg0];
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The same logic as _set_this, reached through .seti or set_Item. It replaces an existing slot
	/// and throws for index Count or beyond.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Item(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>));
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			com.yd.server.app.crazytank.protocol.ClientActive arg1 = (com.yd.server.app.crazytank.protocol.ClientActive)LuaInterface.ToLua.CheckObject(L, 3, typeof(com.yd.server.app.crazytank.protocol.ClientActive));
			obj[arg0] = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Property getter registered with RegVar. The receiver is read with ToObject instead of
	/// CheckObject and is kept in o outside the try block.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Capacity(System.IntPtr L)
	{
		// Declared outside the try block so the catch can tell a nil receiver apart from any other
		// failure.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 holds a non-list object, this cast throws InvalidCastException, and its
			// own message is passed on to Lua.
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)o;
			int ret = obj.Capacity;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// A null receiver makes the property access throw NullReferenceException. It is
			// reported with a Lua-style nil-index message instead of the .NET text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Read-only counterpart to Capacity with the same nil-receiver reporting. Count is the number
	/// of stored elements and never exceeds Capacity.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)o;
			int ret = obj.Count;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Count on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets the list's backing storage size. A value below Count throws
	/// ArgumentOutOfRangeException: with Count 3, setting 2 fails while setting 3 succeeds. Setting
	/// it equal to the current Capacity does nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Capacity(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.ClientActive>)o;
			// luaL_checknumber raises a Lua error if slot 2 is not a number; the cast then
			// truncates, so 7.9 becomes 7.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Capacity = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			// As in the getters, a nil receiver gets the nil-index message, and every other
			// exception keeps its own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}
}

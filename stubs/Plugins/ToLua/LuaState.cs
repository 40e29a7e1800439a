// Stand-in for the ToLua runtime: LuaState, a real Lua 5.4 state (KeraLua's native lua54) with ToLua's class registration.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>
    /// One Lua state. The wraps fill it through BeginModule/BeginClass/RegFunction/RegVar; the
    /// LuaFramework core runs chunks, modules and functions in it.
    ///
    /// A registered C# function reaches Lua as a C closure of one dispatcher, wrapped in a Lua
    /// guard: when the function returns the error marker (toluaL_exception, luaL_throw), the
    /// guard raises the message in Lua. C# never raises a Lua error itself.
    ///
    /// Each Type has one class table, created when first named (as a class or as a base), so a
    /// base registered after its subclass still serves it. The class table is the metatable of
    /// the type's userdata; its own metatable is the base's class table. It holds the functions,
    /// a ".get" and a ".set" table of property accessors, and __index/__newindex/__gc.
    /// </summary>
    public class LuaState : IDisposable
    {
        const string Bootstrap = @"
local ERR, gc = ...
local type, rawget, rawset, rawequal, getmetatable, setmetatable, error, tostring =
      type, rawget, rawset, rawequal, getmetatable, setmetatable, error, tostring

local function check(...)
    if ... == ERR then
        local _, msg = ...
        error(msg, 2)
    end
    return ...
end

local function guard(f)
    return function(...) return check(f(...)) end
end

local root = {}

local function index(obj, key)
    local cls = obj
    if type(obj) == 'userdata' then cls = getmetatable(obj) end
    local c = cls
    while c ~= nil and not rawequal(c, root) do
        local v = rawget(c, key)
        if v ~= nil then return v end
        local get = rawget(c, '.get')
        local f = get and get[key]
        if f then
            local r, msg = f(obj)
            if r == ERR then error(msg, 2) end
            return r
        end
        c = getmetatable(c)
    end
    if type(key) == 'number' then
        c = cls
        while c ~= nil and not rawequal(c, root) do
            local f = rawget(c, '.geti')
            if f then
                local r, msg = f(obj, key)
                if r == ERR then error(msg, 2) end
                return r
            end
            c = getmetatable(c)
        end
    end
    if type(obj) == 'userdata' then
        error(""field or property '"" .. tostring(key) .. ""' does not exist"", 2)
    end
    return nil
end

local function newindex(obj, key, value)
    local cls = obj
    if type(obj) == 'userdata' then cls = getmetatable(obj) end
    local c = cls
    while c ~= nil and not rawequal(c, root) do
        local set = rawget(c, '.set')
        local f = set and set[key]
        if f then
            local r, msg = f(obj, value)
            if r == ERR then error(msg, 2) end
            return
        end
        local get = rawget(c, '.get')
        if get and get[key] then
            error(""property '"" .. tostring(key) .. ""' is read-only"", 2)
        end
        c = getmetatable(c)
    end
    if type(key) == 'number' then
        c = cls
        while c ~= nil and not rawequal(c, root) do
            local f = rawget(c, '.seti')
            if f then
                local r, msg = f(obj, key, value)
                if r == ERR then error(msg, 2) end
                return
            end
            c = getmetatable(c)
        end
    end
    if type(obj) == 'userdata' then
        error(""field or property '"" .. tostring(key) .. ""' does not exist"", 2)
    end
    rawset(obj, key, value)
end

root.__index = index
root.__newindex = newindex

local function newclass()
    local c = { ['.get'] = {}, ['.set'] = {} }
    c.__index = index
    c.__newindex = newindex
    c.__gc = gc
    return setmetatable(c, root)
end

local function makethis(obj, get, set)
    return setmetatable({}, {
        __index = function(_, k)
            local r, msg = get(obj, k)
            if r == ERR then error(msg, 2) end
            return r
        end,
        __newindex = function(_, k, v)
            if set == nil then error('the indexer is read-only', 2) end
            local r, msg = set(obj, k, v)
            if r == ERR then error(msg, 2) end
        end,
    })
end

local function getpath(name)
    local v = _G
    for part in string.gmatch(name, '[^%.]+') do
        if type(v) ~= 'table' then return nil end
        v = v[part]
    end
    return v
end

return {
    ubox = setmetatable({}, { __mode = 'v' }),
    root = root,
    newclass = newclass,
    guard = guard,
    makethis = makethis,
    getpath = getpath,
    traceback = function(msg) return debug.traceback(tostring(msg), 2) end,
    gettable = function(t, k) return t[k] end,
    collect = function() collectgarbage('collect') end,
    addsearcher = function(f) table.insert(package.searchers, 2, guard(f)) end,
}
";

        // ---- states, found from any lua_State* (threads copy the main thread's extra space) ----

        static readonly List<LuaState> states = new List<LuaState> { null };
        static readonly Stack<int> freeSlots = new Stack<int>();

        internal static LuaState Get(IntPtr L)
        {
            int slot = (int)Marshal.ReadIntPtr(L - IntPtr.Size);
            return states[slot];
        }

        // ---- C# functions callable from Lua: one dispatcher, the function's id as upvalue ----

        static LuaCSFunction[] functions = new LuaCSFunction[256];
        static int functionCount;
        // By method: delegates of static methods all hash alike, so they make a poor key themselves.
        static readonly Dictionary<System.Reflection.MethodInfo, int> functionIds = new Dictionary<System.Reflection.MethodInfo, int>();
        static readonly object functionLock = new object();
        static readonly IntPtr dispatcher = DispatcherPointer();

        static unsafe IntPtr DispatcherPointer()
        {
            return (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, int>)&Dispatch;
        }

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Dispatch(IntPtr L)
        {
            try
            {
                int isnum;
                int id = (int)LuaDLL.lua_tointegerx(L, LuaDLL.LUA_REGISTRYINDEX - 1, out isnum);
                return functions[id](L);
            }
            catch (Exception e)
            {
                // A wrap without its own try (enum getters, IntToEnum) still must not let an
                // exception reach native code.
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        static int FunctionId(LuaCSFunction f)
        {
            lock (functionLock)
            {
                int id;
                bool shared = f.Target == null;
                if (shared && functionIds.TryGetValue(f.Method, out id))
                {
                    return id;
                }
                if (functionCount == functions.Length)
                {
                    Array.Resize(ref functions, functions.Length * 2);
                }
                id = functionCount++;
                functions[id] = f;
                if (shared)
                {
                    functionIds[f.Method] = id;
                }
                return id;
            }
        }

        internal static void PushCFunction(IntPtr L, LuaCSFunction f)
        {
            LuaDLL.lua_pushinteger(L, FunctionId(f));
            LuaDLL.lua_pushcclosure(L, dispatcher, 1);
        }

        // ---- the state ----

        internal IntPtr L;
        internal readonly ObjectTranslator translator = new ObjectTranslator();
        readonly int slot;
        readonly int uboxRef, rootRef, newclassRef, guardRef, makethisRef, getpathRef, tracebackRef, gettableRef, collectRef, globalsRef;
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> metatableOf = new Dictionary<Type, int>();
        readonly List<int> context = new List<int>();
        readonly List<bool> contextOwned = new List<bool>();
        readonly List<Func<string, byte[]>> loaders = new List<Func<string, byte[]>>();

        /// <summary>A new state with the standard libraries open.</summary>
        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            if (L == IntPtr.Zero)
            {
                throw new LuaException("cannot create a Lua state");
            }
            lock (states)
            {
                if (freeSlots.Count > 0)
                {
                    slot = freeSlots.Pop();
                    states[slot] = this;
                }
                else
                {
                    slot = states.Count;
                    states.Add(this);
                }
            }
            Marshal.WriteIntPtr(L - IntPtr.Size, (IntPtr)slot);
            LuaDLL.luaL_openlibs(L);

            Load(Encoding.UTF8.GetBytes(Bootstrap), "=tolua");
            LuaDLL.lua_pushlightuserdata(L, LuaDLL.ErrorMarker);
            PushCFunction(L, Collect);
            if (LuaDLL.lua_pcallk(L, 2, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                throw new LuaException(LuaDLL.lua_tostring(L, -1));
            }
            uboxRef = FieldRef("ubox");
            rootRef = FieldRef("root");
            newclassRef = FieldRef("newclass");
            guardRef = FieldRef("guard");
            makethisRef = FieldRef("makethis");
            getpathRef = FieldRef("getpath");
            tracebackRef = FieldRef("traceback");
            gettableRef = FieldRef("gettable");
            collectRef = FieldRef("collect");
            LuaDLL.lua_pushstring(L, "addsearcher");
            LuaDLL.lua_rawget(L, -2);
            PushCFunction(L, Searcher);
            PCall(1, 0);
            LuaDLL.lua_pop(L, 1);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            globalsRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        int FieldRef(string name)
        {
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, -2);
            return LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        void Load(byte[] chunk, string chunkName)
        {
            byte[] name = Encoding.UTF8.GetBytes(chunkName + "\0");
            if (LuaDLL.luaL_loadbufferx(L, chunk, (UIntPtr)chunk.Length, name, IntPtr.Zero) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_pop(L, 1);
                throw new LuaException(msg);
            }
        }

        /// <summary>Calls the function under its nargs arguments on the top of the stack, in protected mode.</summary>
        void PCall(int nargs, int nresults)
        {
            if (LuaDLL.lua_pcallk(L, nargs, nresults, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_pop(L, 1);
                throw new LuaException(msg);
            }
        }

        /// <summary>
        /// Ends a call begun at top: the traceback handler at top + 1, the function at top + 2 and
        /// nargs arguments above it. Returns the results, converted; a Lua error becomes a
        /// LuaException with the Lua message and traceback.
        /// </summary>
        internal object[] EndCall(int top, int nargs)
        {
            if (LuaDLL.lua_pcallk(L, nargs, LuaDLL.LUA_MULTRET, top + 1, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1) ?? "error object is not a string";
                LuaDLL.lua_settop(L, top);
                throw new LuaException(msg);
            }
            int count = LuaDLL.lua_gettop(L) - top - 1;
            object[] results = new object[count];
            for (int i = 0; i < count; i++)
            {
                results[i] = ToLua.ToObject(L, top + 2 + i);
            }
            LuaDLL.lua_settop(L, top);
            return results;
        }

        /// <summary>Pushes the traceback handler; returns the stack top under it.</summary>
        internal int BeginCall(int nargs)
        {
            CheckOpen();
            LuaDLL.lua_checkstack(L, nargs + 8);
            int top = LuaDLL.lua_gettop(L);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, tracebackRef);
            return top;
        }

        internal object[] CallRef(int reference, object[] args)
        {
            int nargs = args == null ? 0 : args.Length;
            int top = BeginCall(nargs);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
            for (int i = 0; i < nargs; i++)
            {
                ToLua.Push(L, args[i]);
            }
            return EndCall(top, nargs);
        }

        object CallHelper(int helperRef, object a, object b, int nargs)
        {
            int top = BeginCall(nargs);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, helperRef);
            if (nargs > 0)
            {
                ToLua.Push(L, a);
            }
            if (nargs > 1)
            {
                ToLua.Push(L, b);
            }
            object[] r = EndCall(top, nargs);
            return r.Length > 0 ? r[0] : null;
        }

        internal object GetField(LuaTable table, object key)
        {
            return CallHelper(gettableRef, table, key, 2);
        }

        /// <summary>Handles can outlive their state (LuaManager.Close): using one then is an error, not a crash.</summary>
        internal void CheckOpen()
        {
            if (L == IntPtr.Zero)
            {
                throw new LuaException("the Lua state is closed");
            }
        }

        internal int MakeRef(IntPtr L, int idx)
        {
            LuaDLL.lua_pushvalue(L, idx);
            return LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        internal void Unref(int reference)
        {
            if (L != IntPtr.Zero)
            {
                LuaDLL.luaL_unref(L, LuaDLL.LUA_REGISTRYINDEX, reference);
            }
        }

        // ---- what the LuaFramework core calls ----

        /// <summary>Called once the wraps are bound; every Begin must have met its End by then.</summary>
        public void Start()
        {
            if (context.Count != 0)
            {
                throw new LuaException("LuaState.Start: " + context.Count + " module(s) or class(es) left open by the binder");
            }
        }

        /// <summary>
        /// Adds a source of modules: require(name) asks each loader in turn with the module name
        /// (e.g. "Controller.GaragePart") and runs the first chunk that is not null.
        /// </summary>
        public void AddLoader(Func<string, byte[]> loader)
        {
            loaders.Add(loader);
        }

        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            int top = BeginCall(0);
            try
            {
                Load(Encoding.UTF8.GetBytes(chunk), "@" + chunkName);
            }
            catch
            {
                LuaDLL.lua_settop(L, top);
                throw;
            }
            return EndCall(top, 0);
        }

        public void Require(string module)
        {
            int top = BeginCall(1);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, globalsRef);
            LuaDLL.lua_pushstring(L, "require");
            LuaDLL.lua_rawget(L, -2);
            LuaDLL.lua_remove(L, -2);
            LuaDLL.lua_pushstring(L, module);
            EndCall(top, 1);
        }

        /// <summary>The function at a dotted path from the globals ("GameSetting.Init"), or null.</summary>
        public LuaFunction GetFunction(string dottedName)
        {
            return GetPath(dottedName, LuaTypes.LUA_TFUNCTION) as LuaFunction;
        }

        object GetPath(string dottedName, LuaTypes wanted)
        {
            int top = BeginCall(1);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, getpathRef);
            LuaDLL.lua_pushstring(L, dottedName);
            if (LuaDLL.lua_pcallk(L, 1, 1, top + 1, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, top);
                throw new LuaException(msg);
            }
            object result = LuaDLL.lua_type(L, -1) == wanted ? ToLua.ToObject(L, -1) : null;
            LuaDLL.lua_settop(L, top);
            return result;
        }

        /// <summary>A full garbage collection.</summary>
        public void LuaGC()
        {
            CallHelper(collectRef, null, null, 0);
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero)
            {
                return;
            }
            // Finalizers of the userdata run here and still find this state through its slot.
            LuaDLL.lua_close(L);
            L = IntPtr.Zero;
            lock (states)
            {
                states[slot] = null;
                freeSlots.Push(slot);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Searcher(IntPtr L)
        {
            LuaState state = Get(L);
            string name = LuaDLL.lua_tostring(L, 1);
            if (name == null)
            {
                return 0;
            }
            foreach (Func<string, byte[]> loader in state.loaders)
            {
                byte[] chunk = loader(name);
                if (chunk == null)
                {
                    continue;
                }
                byte[] chunkName = Encoding.UTF8.GetBytes("@" + name + "\0");
                if (LuaDLL.luaL_loadbufferx(L, chunk, (UIntPtr)chunk.Length, chunkName, IntPtr.Zero) != 0)
                {
                    return LuaDLL.luaL_throw(L, "error loading module '" + name + "':\n\t" + LuaDLL.lua_tostring(L, -1));
                }
                LuaDLL.lua_pushstring(L, name);
                return 2;
            }
            LuaDLL.lua_pushstring(L, "\n\tno loader has '" + name + "'");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Collect(IntPtr L)
        {
            int id;
            if (ToLua.TryGetId(L, 1, out id))
            {
                Get(L).translator.Remove(id);
            }
            return 0;
        }

        // ---- userdata ----

        /// <summary>Pushes o (not null) as a userdata of its class.</summary>
        internal void PushUserdata(IntPtr L, object o)
        {
            int id;
            bool shares = ObjectTranslator.Shares(o);
            if (shares && translator.TryGetId(o, out id))
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, uboxRef);
                if (LuaDLL.lua_rawgeti(L, -1, id) == (int)LuaTypes.LUA_TUSERDATA)
                {
                    LuaDLL.lua_remove(L, -2);
                    return;
                }
                // Its userdata was collected and waits for __gc: the object gets a new one.
                LuaDLL.lua_pop(L, 2);
            }
            id = translator.Add(o);
            IntPtr p = LuaDLL.lua_newuserdatauv(L, (UIntPtr)4, 0);
            Marshal.WriteInt32(p, id);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, MetatableOf(o.GetType()));
            LuaDLL.lua_setmetatable(L, -2);
            if (shares)
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, uboxRef);
                LuaDLL.lua_pushvalue(L, -2);
                LuaDLL.lua_rawseti(L, -2, id);
                LuaDLL.lua_pop(L, 1);
            }
        }

        /// <summary>The class table of the nearest registered type along t's base chain.</summary>
        int MetatableOf(Type t)
        {
            int reference;
            if (metatableOf.TryGetValue(t, out reference))
            {
                return reference;
            }
            Type k = t;
            while (k != null && !classRefs.TryGetValue(k, out reference))
            {
                k = k.BaseType;
            }
            if (k == null)
            {
                reference = ClassRef(typeof(object));
            }
            metatableOf[t] = reference;
            return reference;
        }

        internal void BindThis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        {
            int objIdx = LuaDLL.lua_gettop(L);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, makethisRef);
            LuaDLL.lua_pushvalue(L, objIdx);
            PushCFunction(L, get);
            if (set != null)
            {
                PushCFunction(L, set);
            }
            else
            {
                LuaDLL.lua_pushnil(L);
            }
            if (LuaDLL.lua_pcallk(L, 3, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, objIdx);
                throw new LuaException(msg);
            }
            LuaDLL.lua_remove(L, objIdx);
        }

        // ---- registration (LuaBinder and the wraps) ----

        /// <summary>The class table of t, created (without a base yet) when first named.</summary>
        int ClassRef(Type t)
        {
            int reference;
            if (!classRefs.TryGetValue(t, out reference))
            {
                reference = NewClassRef();
                classRefs[t] = reference;
                metatableOf.Clear();
            }
            return reference;
        }

        int NewClassRef()
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, newclassRef);
            PCall(0, 1);
            return LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        void PushContext()
        {
            if (context.Count == 0)
            {
                throw new LuaException("no module or class is open");
            }
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, context[context.Count - 1]);
        }

        void Open(int reference, bool owned)
        {
            context.Add(reference);
            contextOwned.Add(owned);
        }

        void Close()
        {
            if (context.Count == 0)
            {
                throw new LuaException("End without a matching Begin");
            }
            int last = context.Count - 1;
            if (contextOwned[last])
            {
                LuaDLL.luaL_unref(L, LuaDLL.LUA_REGISTRYINDEX, context[last]);
            }
            context.RemoveAt(last);
            contextOwned.RemoveAt(last);
        }

        /// <summary>Stores the table of reference under name in the open module.</summary>
        void Publish(string name, int reference)
        {
            PushContext();
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>Opens a module of the open one (null: the globals), reusing a table already there.</summary>
        public void BeginModule(string name)
        {
            if (name == null)
            {
                Open(globalsRef, false);
                return;
            }
            PushContext();
            LuaDLL.lua_pushstring(L, name);
            if (LuaDLL.lua_rawget(L, -2) != (int)LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_createtable(L, 0, 0);
                LuaDLL.lua_pushstring(L, name);
                LuaDLL.lua_pushvalue(L, -2);
                LuaDLL.lua_rawset(L, -4);
            }
            Open(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), true);
            LuaDLL.lua_pop(L, 1);
        }

        public void EndModule()
        {
            Close();
        }

        /// <summary>Opens the class table of t, with baseType's class table as its base.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            int reference = ClassRef(t);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, baseType == null ? rootRef : ClassRef(baseType));
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_pop(L, 1);
            Publish(name ?? t.Name, reference);
            Open(reference, false);
        }

        public void EndClass()
        {
            Close();
        }

        public void BeginEnum(Type t)
        {
            BeginClass(t, null);
        }

        public void EndEnum()
        {
            Close();
        }

        /// <summary>A table of static functions and properties, not tied to a type.</summary>
        public void BeginStaticLibs(string name)
        {
            int reference = NewClassRef();
            Publish(name, reference);
            Open(reference, true);
        }

        public void EndStaticLibs()
        {
            Close();
        }

        /// <summary>
        /// Sets a function in the open class or module. Names starting with '.' (".geti",
        /// ".seti") are hooks that __index/__newindex call and guard themselves.
        /// </summary>
        public void RegFunction(string name, LuaCSFunction func)
        {
            PushContext();
            LuaDLL.lua_pushstring(L, name);
            if (name.StartsWith("."))
            {
                PushCFunction(L, func);
            }
            else
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, guardRef);
                PushCFunction(L, func);
                PCall(1, 1);
            }
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>A property of the open class: get(obj) reads it, set(obj, value) writes it (null: read-only).</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            PushContext();
            SetAccessor(".get", name, get);
            SetAccessor(".set", name, set);
            LuaDLL.lua_pop(L, 1);
        }

        void SetAccessor(string table, string name, LuaCSFunction f)
        {
            if (f == null)
            {
                return;
            }
            LuaDLL.lua_pushstring(L, table);
            if (LuaDLL.lua_rawget(L, -2) != (int)LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pop(L, 1);
                throw new LuaException("RegVar '" + name + "' outside a class");
            }
            LuaDLL.lua_pushstring(L, name);
            PushCFunction(L, f);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pop(L, 1);
        }
    }
}

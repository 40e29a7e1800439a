// Stand-in for the ToLua runtime: LuaTable and its dictionary and array views, C# handles on a Lua table.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LuaInterface
{
    public class LuaTable : IDisposable
    {
        internal readonly LuaState state;
        internal int reference;

        internal LuaTable(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        internal void Push(IntPtr L)
        {
            if (reference == 0)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
        }

        /// <summary>t[key] as Lua reads it (metamethods included).</summary>
        public object this[string key]
        {
            // Only reading by string key is here; the LuaTable of ToLua also lets values be
            // assigned through t[key] and read and written by an int index.
            get { return state.GetField(this, key); }
        }

        public LuaFunction GetLuaFunction(string name)
        {
            object o = this[name];
            LuaFunction f = o as LuaFunction;
            if (f == null && o is IDisposable)
            {
                ((IDisposable)o).Dispose();
            }
            return f;
        }

        public LuaDictTable ToDictTable()
        {
            return new LuaDictTable(new LuaTable(state, Duplicate()));
        }

        public LuaArrayTable ToArrayTable()
        {
            return new LuaArrayTable(new LuaTable(state, Duplicate()));
        }

        /// <summary>The values t[1] .. t[#t].</summary>
        public object[] ToArray()
        {
            state.CheckOpen();
            IntPtr L = state.L;
            Push(L);
            int n = (int)(ulong)LuaDLL.lua_rawlen(L, -1);
            object[] values = new object[n];
            for (int i = 0; i < n; i++)
            {
                LuaDLL.lua_rawgeti(L, -1, i + 1);
                values[i] = ToLua.ToObject(L, -1);
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_pop(L, 1);
            return values;
        }

        int Duplicate()
        {
            state.CheckOpen();
            Push(state.L);
            return LuaDLL.luaL_ref(state.L, LuaDLL.LUA_REGISTRYINDEX);
        }

        public void Dispose()
        {
            if (reference != 0)
            {
                state.Unref(reference);
                reference = 0;
            }
        }

        internal static T Convert<T>(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            if (value == null)
            {
                return default(T);
            }
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (t.IsEnum)
            {
                return (T)Enum.ToObject(t, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            return (T)System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The key/value view of a Lua table.</summary>
    public class LuaDictTable : IDisposable
    {
        readonly LuaTable table;

        internal LuaDictTable(LuaTable table)
        {
            this.table = table;
        }

        public object this[string key]
        {
            get { return table[key]; }
        }

        /// <summary>Every pair of the table, keys and values converted to K and V (a Lua 2 read as int 2, 2 as "2").</summary>
        public Dictionary<K, V> ToDictionary<K, V>()
        {
            Dictionary<K, V> dict = new Dictionary<K, V>();
            ForEachPair((key, value) => dict[LuaTable.Convert<K>(key)] = LuaTable.Convert<V>(value));
            return dict;
        }

        /// <summary>As ToDictionary, for values that are handles themselves (e.g. nested tables as LuaTable).</summary>
        public Dictionary<K, V> ToDictionary2<K, V>()
        {
            return ToDictionary<K, V>();
        }

        void ForEachPair(Action<object, object> action)
        {
            table.state.CheckOpen();
            IntPtr L = table.state.L;
            List<KeyValuePair<object, object>> pairs = new List<KeyValuePair<object, object>>();
            table.Push(L);
            int t = LuaDLL.lua_gettop(L);
            LuaDLL.lua_pushnil(L);
            while (LuaDLL.lua_next(L, t) != 0)
            {
                pairs.Add(new KeyValuePair<object, object>(ToLua.ToObject(L, -2), ToLua.ToObject(L, -1)));
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_pop(L, 1);
            foreach (KeyValuePair<object, object> pair in pairs)
            {
                action(pair.Key, pair.Value);
            }
        }

        public void Dispose()
        {
            table.Dispose();
        }
    }

    /// <summary>The sequence view (t[1] .. t[#t]) of a Lua table.</summary>
    public class LuaArrayTable : IDisposable
    {
        readonly LuaTable table;

        internal LuaArrayTable(LuaTable table)
        {
            this.table = table;
        }

        public int Length
        {
            get
            {
                table.state.CheckOpen();
                IntPtr L = table.state.L;
                table.Push(L);
                int n = (int)(ulong)LuaDLL.lua_rawlen(L, -1);
                LuaDLL.lua_pop(L, 1);
                return n;
            }
        }

        public void ForEach(Action<object> action)
        {
            foreach (object o in table.ToArray())
            {
                action(o);
            }
        }

        public void Dispose()
        {
            table.Dispose();
        }
    }
}

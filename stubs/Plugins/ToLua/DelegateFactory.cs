// Stand-in for the ToLua runtime: DelegateFactory, which makes a typed C# delegate call a Lua function.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;

public static class DelegateFactory
{
    /// <summary>A delegate of type t whose invocation calls func with its arguments.</summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        return CreateDelegate(t, func, null);
    }

    /// <summary>A delegate of type t that calls func(self, ...), method style.</summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
    {
        if (func == null)
        {
            return null;
        }
        MethodInfo invoke = t.GetMethod("Invoke");
        ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        LuaCall target = new LuaCall(func, self);
        Expression args = Expression.NewArrayInit(typeof(object), parameters.Select(p => (Expression)Expression.Convert(p, typeof(object))));
        Expression body = Expression.Call(Expression.Constant(target), typeof(LuaCall).GetMethod("Invoke"), args);
        if (invoke.ReturnType != typeof(void))
        {
            body = Expression.Call(typeof(LuaCall).GetMethod("Result").MakeGenericMethod(invoke.ReturnType), body);
        }
        return Expression.Lambda(t, body, parameters).Compile();
    }

    /// <summary>The Lua end of a delegate made by CreateDelegate.</summary>
    sealed class LuaCall
    {
        readonly LuaFunction func;
        readonly LuaTable self;

        internal LuaCall(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }

        public object[] Invoke(object[] args)
        {
            if (self == null)
            {
                return func.Call(args);
            }
            object[] withSelf = new object[args.Length + 1];
            withSelf[0] = self;
            Array.Copy(args, 0, withSelf, 1, args.Length);
            return func.Call(withSelf);
        }

        public static T Result<T>(object[] results)
        {
            return results.Length == 0 ? default(T) : LuaTable.Convert<T>(results[0]);
        }
    }
}

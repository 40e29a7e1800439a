// Lua reaching the game's objects through the generated wraps that LuaBinder registers, on a real Lua state.
using LuaInterface;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LuaBindingTests
{
    [Fact]
    public void LuaCallsATanksMethodsAndFields()
    {
        LuaState lua = new LuaState();
        try
        {
            LuaBinder.Bind(lua);
            lua.Start();
            TankPlayer tank = new GameObject("tank").AddComponent<TankPlayer>();
            lua.DoString(@"
function Probe(t)
    t.hDir = t.hDir + 7
    t.bulletLoadTime = 3.25
    return t:chrGetType(), t:move2()
end", "probe");

            object[] r = lua.GetFunction("Probe").Call(tank);

            Assert.Equal(7, tank.hDir);
            Assert.Equal(3.25f, tank.bulletLoadTime);
            Assert.Equal(tank.chrGetType(), r[0]);
            Assert.Equal(false, r[1]);
        }
        finally
        {
            lua.Dispose();
        }
    }
}

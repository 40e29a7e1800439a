/*
 * After Util.CheckEnvironment passes, adds an AppView to the GameObject named GlobalGenerator, if
 * it exists.
 */
using UnityEngine;
using LuaFramework;

public class StartUpCommand : ControllerCommand {
    public override void Execute(IMessage message) {
        if (!Util.CheckEnvironment()) return;
        GameObject go = GameObject.Find("GlobalGenerator");
        if (go != null) {
            AppView app = go.AddComponent<AppView>();
        }
    }
}

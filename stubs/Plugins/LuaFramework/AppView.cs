// Stand-in for the LuaFramework core: the view that StartUpCommand puts on the GlobalGenerator object.
using UnityEngine;

/// <summary>
/// The application's view; it takes every message with View's default, ignoring it.
/// </summary>
public class AppView : View
{
}

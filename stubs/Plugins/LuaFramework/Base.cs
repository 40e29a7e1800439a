// Stand-in for the LuaFramework core: the base of the framework's managers and views, and the manager marker interface.
using UnityEngine;

/// <summary>
/// The component base that Manager and View (src) build on.
/// </summary>
public class Base : MonoBehaviour
{
}

/// <summary>
/// Marks a component that AppFacade keeps as a manager.
/// </summary>
public interface IManager
{
}

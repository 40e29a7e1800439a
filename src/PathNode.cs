/*
 * Keeps a shared static list of the world positions of PathNode objects, added in Start and
 * removed in OnDestroy. OnDrawGizmos marks each node with a small red sphere in the editor.
 */
using UnityEngine;
using LuaInterface;

using System.Collections.Generic;

/// <summary>
/// 路径点
/// 功能：记录各个AI位置点的坐标
/// </summary>
public class PathNode : MonoBehaviour
{
    private static List<Vector3> sAllNodes = new List<Vector3>();

    public static List<Vector3> GetAllNodes()
    {
        return sAllNodes;
    }

    public static int GetNodeCount()
    {
        return sAllNodes.Count;
    }

    [NoToLua]
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.1f);
    }

    [NoToLua]
    void Start()
    {
        sAllNodes.Add(this.transform.position);
    }

    [NoToLua]
    private void OnDestroy()
    {
        sAllNodes.Remove(this.transform.position);
    }
}

/*
 * Copies every skinned mesh under a source object onto a separate skeleton. Each
 * SkinnedMeshRenderer is cloned into a new child of pdRoot, its bones are looked up by name in
 * pdRoot's hierarchy, and the clones are returned in renderer order.
 */
using UnityEngine;
using System.Collections.Generic;

public static class SkinnedMeshUtils
{
    public static List<GameObject> AddSkinnedMeshTo(GameObject obj, Texture texObj, Transform pdRoot)
    {
        List<GameObject> rt = new List<GameObject>();
        SkinnedMeshRenderer[] skinnedMeshes = obj.GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (SkinnedMeshRenderer skinnedMesh in skinnedMeshes)
        {
            rt.Add(ProcessBonedObject(skinnedMesh, texObj, pdRoot));
        }

        return rt;
    }

    private static GameObject ProcessBonedObject(SkinnedMeshRenderer ThisRenderer, Texture texObj, Transform pdRoot)
    {
        GameObject clone = new GameObject(ThisRenderer.gameObject.name);

        var pdRootTf = pdRoot.transform;
        clone.transform.parent = pdRootTf;
        SkinnedMeshRenderer skinnedMesh = clone.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;

        // Bones are matched only by name; a bone with no same-named transform under pdRoot stays
        // null in the array.
        Transform[] transformArr = new Transform[ThisRenderer.bones.Length];
        for (int i = 0; i < ThisRenderer.bones.Length; i++)
        {
            transformArr[i] = FindChildByName(ThisRenderer.bones[i].name, pdRootTf);
        }
        skinnedMesh.bones = transformArr;

        skinnedMesh.sharedMesh = ThisRenderer.sharedMesh;
        // Reading Renderer.materials yields per-renderer material instances, so setting
        // mainTexture below changes only this clone's materials and not shared assets.
        skinnedMesh.materials = ThisRenderer.materials;
        skinnedMesh.receiveShadows = false;
        skinnedMesh.castShadows = true;
        skinnedMesh.updateWhenOffscreen = true;
        if (texObj != null)
        {
            foreach (Material mat in skinnedMesh.materials)
            {
                mat.mainTexture = texObj;
            }
        }

        return clone;
    }

    /// <summary>
    /// Depth-first search that starts at the node itself. The first match in child order wins, so
    /// duplicate bone names resolve to the one found first, and null comes back when nothing
    /// matches.
    /// </summary>
    private static Transform FindChildByName(string ThisName, Transform ThisGObj)
    {
        if (ThisGObj.name == ThisName)
        {
            return ThisGObj.transform;
        }

        foreach (Transform child in ThisGObj)
        {
            var subChild = FindChildByName(ThisName, child);
            if (subChild != null) return subChild;
        }
        return null;
    }
}

/*
 * Caches one material copy per key in a static map: getMaterial returns the stored copy or
 * instantiates one from matSrc, and cleanAll destroys every cached copy and empties the map.
 */
using UnityEngine;

using System.Collections.Generic;

public class ResHolder : MonoBehaviour
{
    private static Dictionary<string, Material> matMap = new Dictionary<string, Material>();

    /// <summary>
    /// 由一个材质创建出一个子材质，需要用名字来区分创建出来的子材质
    /// </summary>
    /// <param name="matKey">matSrc创建出的新材质的名字</param>
    /// <param name="matSrc">创建新材质的原材料</param>
    /// <param name="mat">该方法生成的新材质</param>
    public static void getMaterial(string matKey, out Material mat, Material matSrc = null)
    {
        // A null source yields null even if a copy is already cached under matKey.
        if (matSrc == null)
        {
            mat = null;
            return;
        }

        bool bGetSuccess = matMap.TryGetValue(matKey, out mat);
        // A stored entry that is missing or already destroyed is rebuilt from matSrc. On a hit
        // matSrc is ignored, so a second call with the same key but another source still returns
        // the first copy.
        if (!bGetSuccess || mat == null)
        {
            mat = Instantiate(matSrc);
            if (bGetSuccess)
            {
                matMap[matKey] = mat;
            }
            else
            {
                matMap.Add(matKey, mat);
            }
        }
    }

    public static void cleanAll()
    {
        string[] keys = new string[matMap.Count];
        matMap.Keys.CopyTo(keys, 0);

        for (int i = 0; i < keys.Length; ++i)
        {
            GameObject.Destroy(matMap[keys[i]]);
        }

        matMap.Clear();
    }
}

/*
 * Plays a configured particle effect by key: Play finds the first entry whose key matches, loads
 * its resPath through TankLoader and attaches the prefab at the position and rotation of the
 * entry's hp transform.
 */
#pragma warning disable

using UnityEngine;

[System.Serializable]
public class ParticleTriggerInfo{
    public string key;
    public string resPath;
    public Transform hp;
}

public class ParticleTrigger : MonoBehaviour {
    public ParticleTriggerInfo[] particles;
    public void Play(string key)
    {
        for(int i=0;i<particles.Length;i++)
        {
            if (particles[i].key == key)
            {
                // The callback reads particles[i]. The break right after this call leaves i at the
                // matched index, so the later callback still sees the right entry.
                TankLoader.instance.Load<Object>(particles[i].resPath, particles[i].resPath,
                    (success, arg1, resObj) =>
                    {
                        if (!success){
                            return;
                        }

                        GameObject tmpprefab = null;
                        // The loader may hand back a whole AssetBundle, in which case the prefab
                        // is loaded from it by the same path; otherwise the object is used
                        // directly.
                        if (resObj.GetType() == typeof(AssetBundle))
                        {
                            tmpprefab = ((AssetBundle)resObj).LoadAsset(particles[i].resPath) as GameObject;
                        }
                        else
                        {
                            tmpprefab = resObj as GameObject;
                        }

                        ParticleManager.ptmAttach(tmpprefab, particles[i].hp.position, particles[i].hp.eulerAngles, 0, null);
                    },
                    needCache: false);
                break;
            }
        }
    }
}

// The game's ObjectCachePool class, written from its callers (ParticleManager, ItemPanel users, BuffGroup, LoadLevelPanel, LuaHelper...).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of ObjectCache objects keyed by name (callers use the prefab's name). ocpNew hands out a stored
/// object of that key or makes a new one from the prefab; Store takes an object back. The pool lives on
/// its own GameObject, which survives scene loads and is the root that stored objects move under.
/// </summary>
public class ObjectCachePool : MonoBehaviour
{
    private static ObjectCachePool instance_;

    /// <summary>
    /// Stored (free) objects per key, the last stored handed out first.
    /// </summary>
    private Dictionary<string, List<ObjectCache>> pools_ = new Dictionary<string, List<ObjectCache>>();

    public static ObjectCachePool instance
    {
        get
        {
            if (instance_ == null)
            {
                GameObject go = new GameObject("ObjectCachePool");
                DontDestroyOnLoad(go);
                instance_ = go.AddComponent<ObjectCachePool>();
            }
            return instance_;
        }
    }

    void Awake()
    {
        if (instance_ == null)
        {
            instance_ = this;
        }
    }

    /// <summary>
    /// Hands out a T of this key: a stored one if there is one, otherwise a new copy of prefab (given a T
    /// if the prefab has none), initialised with the key. Either way it is put under parent (local layout
    /// kept) at localPosition and enabled.
    /// </summary>
    public T ocpNew<T>(string key, GameObject prefab, Transform parent = null, Vector3 localPosition = default(Vector3)) where T : ObjectCache
    {
        T result = takeStored<T>(key);
        if (result == null)
        {
            if (prefab == null)
            {
                Debug.LogErrorFormat("ObjectCachePool: no prefab for {0}", key);
                return null;
            }
            GameObject go = Instantiate<GameObject>(prefab);
            result = go.GetComponent<T>();
            if (result == null)
            {
                result = go.AddComponent<T>();
            }
            result.objInit(key);
        }
        Transform trans = result.mTrans;
        trans.SetParent(parent, false);
        trans.localPosition = localPosition;
        result.objEnable();
        return result;
    }

    /// <summary>
    /// The same for any prefab: it gets a plain ObjectCache if it has none, so it can be stored later.
    /// </summary>
    public GameObject ocpNew(string key, GameObject prefab, Transform parent = null, Vector3 localPosition = default(Vector3))
    {
        ObjectCache cache = ocpNew<ObjectCache>(key, prefab, parent, localPosition);
        return cache != null ? cache.gameObject : null;
    }

    /// <summary>
    /// ocpNew without a type argument, for Lua.
    /// </summary>
    public ObjectCache ocpNewDefault(string key, GameObject prefab, Transform parent, Vector3 localposition)
    {
        return ocpNew<ObjectCache>(key, prefab, parent, localposition);
    }

    /// <summary>
    /// Takes obj back: it is disabled and kept for the next ocpNew of its key. With toPoolRoot it moves
    /// under the pool's root, otherwise it stays under its parent. The pool refuses (false) a null or
    /// destroyed object and one it never handed out; an object already stored stays stored (true).
    /// </summary>
    public bool Store<T>(T obj, bool toPoolRoot = true) where T : ObjectCache
    {
        ObjectCache cache = obj;
        if (cache == null || string.IsNullOrEmpty(cache.objKey))
        {
            return false;
        }
        List<ObjectCache> stored = getStored(cache.objKey);
        if (!cache.isUsing && stored.Contains(cache))
        {
            return true;
        }
        cache.objDisable(toPoolRoot ? transform : null);
        stored.Add(cache);
        return true;
    }

    /// <summary>
    /// Forgets stored objects that were destroyed meanwhile (for instance with the scene they stayed in).
    /// </summary>
    public void ocpCheck()
    {
        foreach (List<ObjectCache> stored in pools_.Values)
        {
            stored.RemoveAll(delegate (ObjectCache cache)
            {
                return cache == null;
            });
        }
    }

    /// <summary>
    /// Destroys every stored object and empties the pool; objects handed out are left alone.
    /// </summary>
    public void ocpRelease()
    {
        foreach (List<ObjectCache> stored in pools_.Values)
        {
            for (int i = 0; i < stored.Count; ++i)
            {
                if (stored[i] != null)
                {
                    Destroy(stored[i].gameObject);
                }
            }
        }
        pools_.Clear();
    }

    private List<ObjectCache> getStored(string key)
    {
        List<ObjectCache> stored;
        if (!pools_.TryGetValue(key, out stored))
        {
            stored = new List<ObjectCache>();
            pools_[key] = stored;
        }
        return stored;
    }

    private T takeStored<T>(string key) where T : ObjectCache
    {
        List<ObjectCache> stored;
        if (string.IsNullOrEmpty(key) || !pools_.TryGetValue(key, out stored))
        {
            return null;
        }
        for (int i = stored.Count - 1; i >= 0; --i)
        {
            ObjectCache cache = stored[i];
            if (cache == null)
            {
                stored.RemoveAt(i);
                continue;
            }
            T result = cache as T;
            if (result == null)
            {
                result = cache.GetComponent<T>();
            }
            if (result != null)
            {
                stored.RemoveAt(i);
                return result;
            }
        }
        return null;
    }
}

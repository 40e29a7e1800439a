/*
 * Scene-wide registry of Entity components. Awake keeps the first instance and destroys later
 * ones. Entities register through pushEntity and leave through popEntity, and lookups prune
 * destroyed entries as they go. A separate static list records visible entity ids, and popEntity
 * saves each removed entity's last position in DestroyEntityPosMap. release destroys all tracked
 * objects and restarts ids from -1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EntityManager : MonoBehaviour
{
    private static EntityManager instance_ = null;
    /// <summary>
    /// Decremented before each use, so ids run -1, -2, -3 and start below zero.
    /// </summary>
    private long s_identify_id = 0;
    List<long> allEntities = new List<long>();
    public List<Entity> entities = new List<Entity>();
    public Dictionary<long, Vector3> DestroyEntityPosMap = new Dictionary<long, Vector3>();
    /// <summary>
    /// Frame number of the last rebuild of allEntities; -1 forces a rebuild on the first call.
    /// </summary>
    int allEntitiesUpdate = -1;

    static List<long> visibleEntitys_ = new List<long>();
    // Use this for initialization
    void Awake()
    {
        if (instance_ != null)
        {
            Logger.LogError("Entity Manager have exist.", "red");
            // Destroys the whole duplicate GameObject, not just this component.
            GameObject.Destroy(this.gameObject);
            return;
        }
        else
        {
            instance_ = this;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static EntityManager instance
    {
        get { return instance_; }
    }

    public static void PushVisibleEntity(long entityId)
    {
        if (!visibleEntitys_.Contains(entityId))
        {
            visibleEntitys_.Add(entityId);
        }
    }

    public static void PopVisibleEntity(long entityId)
    {
        visibleEntitys_.Remove(entityId);
    }

    public static long[] VisibleEntities()
    {
        return visibleEntitys_.ToArray();
    }

    public long[] getAllEntities()
    {
        // Rebuilt at most once per frame; later calls in the same frame return a copy of the
        // cached id list, even if entities changed since.
        if (allEntitiesUpdate == Time.frameCount)
        {
            return allEntities.ToArray();
        }

        allEntitiesUpdate = Time.frameCount;

        allEntities.Clear();
        // The index advances only when an entry is kept, because RemoveAt shifts the next entry
        // into the current slot.
        for (int i = 0; i < entities.Count; )
        {
            // Unity's overloaded equality makes destroyed components compare equal to null, which
            // is how dead entries are detected here.
            if (entities[i] != null)
            {
                allEntities.Add(entities[i].entityId);
                ++i;
            }
            else
            {
                entities.RemoveAt(i);
            }
        }
        return allEntities.ToArray();
    }

    public static bool isVisible(long entityId)
    {
        return visibleEntitys_.Contains(entityId);
    }

    public static GameObject createEntity(UnityEngine.Object resObj, Transform parent)
    {
        GameObject entObj = GameObject.Instantiate(resObj) as GameObject;
        entObj.transform.parent = parent;
        entObj.transform.localPosition = Vector3.zero;
        entObj.transform.localRotation = Quaternion.identity;
        return entObj;
    }

    public void createEntitySync(GameObject entityDummy, System.Type componentType, Callback<Entity> cb)
    {
        StartCoroutine(_createEntity(entityDummy, componentType, cb));
    }

    IEnumerator _createEntity(GameObject entityDummy, System.Type componentType, Callback<Entity> cb)
    {
        if (entityDummy == null)
        {
            entityDummy = new GameObject();
        }
        Entity en = entityDummy.AddComponent(componentType) as Entity;
        // Polls at each end of frame until the entity reports it has entered the world; if that
        // never happens, the callback never fires.
        while (!en.isEnterWorld)
        {
            yield return new WaitForEndOfFrame();
        }

        if (cb != null)
        {
            cb(en);
        }
    }

    public bool destroyEntity(long entityId)
    {
        for (int i = 0; i < entities.Count; ++i)
        {
            Entity obj = entities[i];
            if (obj.entityId == entityId)
            {
                entities.RemoveAt(i);
                Destroy(obj.gameObject);
                return true;
            }
        }
        return false;
    }

    public void pushEntity(out long entityId, Entity obj)
    {
        entityId = --s_identify_id;
        entities.Add(obj);
    }

    public void popEntity(Entity obj)
    {
        // Iterates backwards so that RemoveAt on null entries does not skip elements.
        for (int i = entities.Count - 1; i >= 0; --i)
        {
            if (entities[i] != null)
            {
                if (entities[i].entityId == obj.entityId)
                {
                    // The position is saved before removal so it can still be looked up by id
                    // after the object is gone.
                    DestroyEntityPosMap[obj.entityId] = entities[i].lastPosition;
                    entities.Remove(obj);
                    break;
                }
            }
            else
            {
                entities.RemoveAt(i);
            }
        }
    }

    public Entity getEntity(long entityId)
    {
        for (int i = entities.Count - 1; i >= 0; --i)
        {
            if (entities[i] == null)
            {
                entities.RemoveAt(i);
                continue;
            }

            if (entities[i].entityId == entityId)
            {
                return entities[i];
            }
        }
        return null;
    }

    public void release()
    {
        Debug.Log("EntityManager::release --> " + entities.Count);
        visibleEntitys_.Clear();
        // Resetting the counter means ids are handed out again from -1 after a release.
        s_identify_id = 0;
        foreach (Entity entity in entities)
        {
            if (entity != null)
            {
                Debug.Log(entity.name);
                GameObject.Destroy(entity.gameObject);
            }
        }
        entities.Clear();
        allEntities.Clear();
    }
}

/*
 * Base MonoBehaviour for world entities. It registers with EntityManager to get an id and tracks
 * whether it has entered the world. It keeps a map from paperdoll part id to ModelInfo, which
 * subclasses render through chrUpdatePaperdoll. The chm methods must run in order: chmOnAwake sets
 * the transform, id and PaperdollCaster; chmOnStart uses that caster and marks the entity as in
 * the world; chmOnDestroy unregisters it and clears the flag.
 */
using System.Collections.Generic;
using UnityEngine;
using PaperdollSpace;

public class Entity : MonoBehaviour, IEntity
{
    protected long entityId_;
    private bool isEnterWorld_;
    protected Transform mTrans = null;
    protected string masterId;
    protected AnimationCaster hAnimation;

    protected PaperdollCaster paperdollHandle = null;
    protected GameObject curPaperdollObj = null;

    public bool isEnterWorld { get { return isEnterWorld_; } }
    public bool isDead = false;
    protected bool isHide = false;
    protected Dictionary<int, ModelInfo> padPaths = new Dictionary<int, ModelInfo>();
    public AnimState defaultAnimState = AnimState.IDLE;
    public virtual Transform getTransform { get { return mTrans; } }
    /// <summary>
    /// Remembered position for when no transform is available; lastPosition reads it only while
    /// getTransform is null.
    /// </summary>
    private Vector3 mLastPosition_ = Vector3.zero;

    public virtual Vector3 getHpPoint()
    {
        return this.lastPosition;
    }

    public virtual Vector3 lastPosition
    {
        get
        {
            // Subclasses may override getTransform, so a live transform always wins over the
            // stored value.
            return getTransform != null ? getTransform.position : mLastPosition_;
        }
        set
        {
            mLastPosition_ = value;
        }
    }

    //internal function, user should not call this.
    public void chmOnAwake()
    {
        mTrans = gameObject.transform;
        curPaperdollObj = gameObject;

        // EntityManager hands out decreasing negative ids (-1, -2, ...), so this must run before
        // anything reads entityId.
        EntityManager.instance.pushEntity(out entityId_, this);
        entInitNetDefine();

        paperdollHandle = new PaperdollCaster(this);

        // Each equip item type is mapped to its paperdoll part id and given a null entry, so those
        // slots exist in padPaths before any model is set; chrGetModels returns nulls for unset
        // slots.
        for (int i = 0; i < ClientConfig.ITM_TYPE_EQUIPS.Count; ++i)
        {
            int itType = ClientConfig.ITM_TYPE_TO_PD_PART_ID[ClientConfig.ITM_TYPE_EQUIPS[i]];
            padPaths[itType] = null;
        }
    }

    public void chmOnStart()
    {
        paperdollHandle.padOnStart();

        chrOnEnterWorld();
    }

    public void chmOnDestroy()
    {
        if (EntityManager.instance != null)
        {
            EntityManager.instance.popEntity(this);
        }

        // Runs even when the manager is already gone, so isEnterWorld still becomes false.
        chrOnLeaveWorld();
    }

    public void chmOnUpdate()
    {
        
    }

    public long entityId
    {
        get { return entityId_; }
    }

    public string id
    {
        get { return masterId; }
        set { masterId = value; }
    }

    //if you get null, should not issue any other command.
    public GameObject chmGetPaperdollActiveObj()
    {
        return curPaperdollObj;
    }

    public PaperdollCaster chmGetPaperdollHandle()
    {
        return paperdollHandle;
    }

    public virtual string chrGetType() { return string.Empty; }
    public virtual void chrOnEnterWorld() { isEnterWorld_ = true; }
    public virtual void chrOnLeaveWorld() { isEnterWorld_ = false; }

    public virtual void avtActionHandleSet(Animator handle) { }
    public virtual string[] chrGetModelPaths() { return null; }
    protected virtual void entInitNetDefine() { }
    public virtual void chrUpdatePaperdoll() { }
    public virtual void chrOnBecameVisible() { }
    public virtual void chrOnBecameInvisible() { }

    public virtual void avtSyncMovement(object movementInfo, bool isReset) { }

    public string chrGetModelPath(int partId)
    {
        // A partId with no entry, or a null entry, returns an empty path.
        ModelInfo mi = null;
        if (padPaths.TryGetValue(partId, out mi) && mi != null)
        {
            return mi.modelPath;
        }
        return string.Empty;
    }

    public bool isHideModel()
    {
        return isHide;
    }

    /// <summary>
    /// Removes all slots, including the pre-seeded null ones, so chrGetModels returns an empty
    /// array afterwards.
    /// </summary>
    public void chrCleanModel()
    {
        if (padPaths.Count > 0)
        {
            padPaths.Clear();
        }
    }

    /// <summary>
    /// Render this instance the gameObject attached to the partId.
    /// </summary>
    /// <returns></returns>
    /// <param name="partId">Part number , @see PaperdollCaster.PD_PART_ID. </param> 
    /// <param name="modelPath">全路径.</param>
    /// <param name="isUpdate">true立即更新到场景  false暂不更新.</param>
    public bool chrSetModel(int partId, string modelPath, bool isUpdate = true)
    {
        ModelInfo mi = null;
        if (!string.IsNullOrEmpty(modelPath))
        {
            mi = new ModelInfo(modelPath, string.Empty, 0);
        }

        return chrSetModel(partId, mi, isUpdate);
    }

    /// <summary>
    /// Renders the gameObject attached to the partId.
    /// </summary>
    /// <returns></returns>
    /// <param name="partId">Part number , @see PaperdollCaster.PD_PART_ID. </param>
    /// <param name="modelInfo">indicates the file path and source id of the model.</param>
    /// <param name="isUpdate">true immediately refresh     false do not refresh.</param>
    public bool chrSetModel(int partId, ModelInfo modelInfo, bool isUpdate = true)
    {
        Logger.Log(string.Format("chrSetModel partId = {0}, isUpdate = {1}", partId, isUpdate), "white");
        // A null modelInfo still stores an entry, which chrGetModelPath turns into an empty path;
        // this method always returns true.
        padPaths[partId] = modelInfo;
        if (isUpdate)
        {
            chrUpdatePaperdoll();
        }
        return true;
    }

    public ModelInfo chrGetModel(int partId)
    {
        ModelInfo mi = null;
        // A missing part id yields null, the same as a slot holding null.
        padPaths.TryGetValue(partId, out mi);
        return mi;
    }

    public ModelInfo[] chrGetModels()
    {
        ModelInfo[] paths = new ModelInfo[padPaths.Count];
        // Values are copied in the dictionary's enumeration order, not sorted by part id.
        padPaths.Values.CopyTo(paths, 0);
        return paths;
    }
}

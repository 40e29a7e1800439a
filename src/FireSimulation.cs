/*
 * Drives a FireControlEx from the keyboard: Start fetches the required components, creates a child
 * lockRayPoint transform handed to lockActive, and initializes the fire control with fireBaseData.
 * Space down requests fire unless auto-fire is on, and Space up requests a stop. fsFire refreshes
 * the lock targets from targetParent's children, in hierarchy order, before requesting fire.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The attribute guarantees the GetComponent calls in Start find both controllers.
/// </summary>
[RequireComponent(typeof(FireControlEx), typeof(TurretController))]
public class FireSimulation : MonoBehaviour
{
    public Transform targetParent;
    public List<Transform> lockTargets;

    public FireControlEx.FireBaseData fireBaseData;
    protected List<string> waitBulletHit_ = new List<string>();
    private FireControlEx fireHandle;
    private TurretController turretControl;
    private Transform mTrans_;
    private Transform lockPoint;

    private void Awake()
    {
        mTrans_ = this.transform;
    }

    // Use this for initialization
    void Start()
    {
        AudioManager.instance.admSetVolumeSetting("Audio_Effect_Volume", 1f);
        PlayerPrefs.Save();
        fireHandle = GetComponent<FireControlEx>();
        turretControl = GetComponent<TurretController>();
        Messenger.AddListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), msgBulletHit);

        GameObject lockRayObj = new GameObject("lockRayPoint");
        lockPoint = lockRayObj.transform;
        lockPoint.SetParent(mTrans_);

        fireHandle.lockActive(lockPoint);
        fireHandle.Init(fireBaseData, true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!fireHandle.m_autoFire)
            {
                fireHandle.fireRequest();
            }
        }
        else if(Input.GetKeyUp(KeyCode.Space))
        {
            fireHandle.fireStopRequest();
        }
    }

    void OnDestroy()
    {
        CancelInvoke();
        // Removing the listener matches the AddListener in Start, so no callback reaches a
        // destroyed object.
        Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), msgBulletHit);
    }

    protected void msgBulletHit(string bulletId)
    {
        if (waitBulletHit_.Contains(bulletId))
        {
            waitBulletHit_.Remove(bulletId);
        }
    }
    /// <summary>
    /// 自动获取目标，自动获取机制暂时是按照挂节点的顺序获取的
    /// </summary>
    public void fsAutoLock()
    {
        // A null list is left alone; otherwise it is cleared even when targetParent is null,
        // leaving it empty.
        if (lockTargets == null)
        {
            return;
        }
        lockTargets.Clear();
        if (targetParent != null)
        {
            for (int i = 0; i < targetParent.childCount; i++)
            {
                lockTargets.Add(targetParent.GetChild(i));
            }
        }
    }

    public void fsFireReadyCallback()
    {

    }

    public void fsFire()
    {
        fsAutoLock();
        fireHandle.fireRequest();
    }

}

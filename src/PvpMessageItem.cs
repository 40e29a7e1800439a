/*
 * Shows one PVP kill message that slides down as newer ones arrive. On enable it resets to the
 * origin and broadcasts EVT_BATTLE_MSG_NEW before it subscribes, so only the messages already
 * shown move down. It then plays the "PVPMsg" animation; when that ends, playFinished tells
 * msgGroup and returns the item to the pool. FixedUpdate carries out the slide step by step.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvpMessageItem : ObjectCache {

    public Text content;
    public Text killer;
    public Text killed;
    public UnityEngine.UI.Image PvpMsgUserLv;
    public UnityEngine.UI.Image PvpMsgKillerLv;
    public UnityEngine.UI.Image PvpMsgKilledLv;
    public Animation animator;

    public PVPKillMsgGroup msgGroup;

    private float LastY;
    private float LastX;
    private float LastZ;
    private bool isrun;
    public float moveneedtime = 0.8f;
    public float mistakefloat = 2f;
    public float moveDistance = 40f;

    public override void objInit(string key)
    {
        base.objInit(key);
        if (PvpMsgUserLv != null)
        {
            PvpMsgUserLv.enabled = false;
        }
        if (PvpMsgKillerLv != null)
        {
            PvpMsgKillerLv.enabled = false;
        }
        if (PvpMsgKilledLv != null)
        {
            PvpMsgKilledLv.enabled = false;
        }
    }

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        LastY = 0f;
        Messenger.Broadcast(GameEvents.EVT_BATTLE_MSG_NEW.ToString(), false);
        Messenger.AddListener(GameEvents.EVT_BATTLE_MSG_NEW.ToString(),NewMsg);
        animator.Play("PVPMsg");
    }

    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener(GameEvents.EVT_BATTLE_MSG_NEW.ToString(), NewMsg);
        animator.Stop();
        base.objDisable(poolroot);
        
    }

    // A message destroyed while shown (with the battle's panel) stops listening too.
    void OnDestroy()
    {
        Messenger.RemoveListener(GameEvents.EVT_BATTLE_MSG_NEW.ToString(), NewMsg);
    }
    /// <summary>
    /// animator
    /// </summary>
    public void playFinished()
    {
        // An inactive item is not popped from the group or stored again.
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        LastY = 0f;
        LastX = 0f;
        LastZ = 0f;
        isrun = false;
        msgGroup.OnMsgUIPop(this);
        ObjectCachePool.instance.Store<PvpMessageItem>(this, false);
    }

    void NewMsg()
    {
        // A move already under way is not restarted; its target is pushed one more step down
        // instead.
        if (isrun)
        {
            // With moveDistance 40, a move from y 0 targets -40. A second message mid-move sets
            // LastY to -40, so the target becomes -80.
            LastY -= moveDistance;
            return;
        }
        LastY = transform.localPosition.y;
        LastZ = transform.localPosition.z;
        LastX = transform.localPosition.x;
        isrun = true;
        
    }

    void FixedUpdate()
    {
        if (isrun)
        {
            // The target is LastY - moveDistance; once within mistakefloat (2) of it, the item
            // snaps there and stops.
            if (Mathf.Abs(LastY - moveDistance - transform.localPosition.y) < mistakefloat)
            {
                transform.localPosition = new Vector3(LastX, LastY - moveDistance, LastZ);
                isrun = false;
            }
            else
            {
                // Each step moves moveDistance * fixedDeltaTime / moveneedtime, so a full move
                // takes about moveneedtime seconds: 40 * 0.02 / 0.8 = 1 unit per step with a 0.02
                // s fixed step.
                transform.localPosition= new Vector3(LastX, transform.localPosition.y - moveDistance * Time.fixedDeltaTime / moveneedtime, LastZ);
            }
        }
    }

}

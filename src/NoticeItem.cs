/*
 * A pooled notice row that scrolls left: ReFreshData fills its two texts, objEnable re-arms the
 * flags, and LateUpdate moves it by speed units per second. Once EndTrans passes ParentEndTrans
 * the row is returned to ObjectCachePool. Once EndTrans plus destance clears ParentStarTrans,
 * EVT_NOTICE_CANNEXT is broadcast a single time. LateUpdate reads ParentStarTrans and
 * ParentEndTrans, so both must be set before scrolling starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class NoticeItem : ObjectCache
{
    public Text Time;
    public Text Content;
    //结束点的坐标
    public Transform EndTrans;
    bool isSendDelMes = false;
    //  是否发送过allin命令
    bool isSendAllInMes = false;
    //滚动条开始的坐标
    [HideInInspector]
    public Transform ParentStarTrans;
    [HideInInspector]
    public Transform ParentEndTrans;
    //滚动速度
    public float speed = 2;
    //最后 字符到滚动条末尾的距离
    public float destance = 2;
    //滚动停止 
    bool isStop = true;
    public override void objEnable()
    {
        isStop = false;
        isSendDelMes = false;
        base.objEnable();
        mTrans.localScale = Vector3.one;
        isSendAllInMes = false;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }
    public void ReFreshData(NoticeInfo data)
    {
        Time.text = data.NoticeName;
        Content.text = data.NoticeContent;
    }
    void LateUpdate()
    {
        if (!isStop)
        {
            // A row whose width is zero or less neither moves nor reports anything this frame.
            if (transform.GetComponent<RectTransform>().sizeDelta.x <= 0)
            {
                return;
            }
            // Translate defaults to local space, so speed 2 moves the row 2 local units per second
            // regardless of frame rate.
            gameObject.transform.Translate(Vector3.left * speed * UnityEngine.Time.deltaTime);
            if (EndTrans.position.x < ParentEndTrans.position.x)
            {
                if (!isSendDelMes)
                {
                    isStop = true;
                }
                ObjectCachePool.instance.Store<NoticeItem>(this, false);
            }


            // isSendAllInMes limits the broadcast to once per enable; objEnable clears it when the
            // row is reused.
            if (EndTrans.position.x + destance < ParentStarTrans.position.x && !isSendAllInMes)
            {
                Messenger.Broadcast(GameEvents.EVT_NOTICE_CANNEXT.ToString(), false);
                isSendAllInMes = true;
            }
        }
    }
}

/*
 * On-screen joystick that turns pointer drags into a direction vector of length at most 1, read
 * through GetPosition. A press resets the thumb and picks the drag origin. Each drag clamps the
 * offset to radius, moves the thumb at once and refreshes the output no more often than
 * updateInterval. Release and disable zero it again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIJoystick : MonoBehaviour ,IJoyStick
{
    /// <summary>
    /// OPT_FREE measures drags from where the touch began; OPT_LOCK measures them from the thumb's
    /// resting screen point.
    /// </summary>
    public enum OPType
    {
        OPT_LOCK
        ,OPT_FREE
    }
    public Transform thumb;
    public Vector2 position_;
    public float radius = 2f;

    /// <summary>
    /// Minimum gap between output refreshes, in the units HelperUtils.hlpGetMilliseconds returns.
    /// </summary>
    public long updateInterval = 100;

    RectTransform mTrans_;
    public Vector2 thumbStartPosition;
    public Vector2 touchPosition;
    public Vector2 touchStartPosition;
    public Vector2 lastPosition_;
    public OPType curOpType = OPType.OPT_FREE;
    public BattlePVPPanel bp;
    public bool isTutorial;
    /// <summary>
    /// awake
    /// </summary>
    void Awake()
    {
        mTrans_ = GetComponent<RectTransform>();
    }   

    public Vector2 GetPosition()
    {
        return position_;
    }

    public void OnPointerDown(BaseEventData eventData)
    {
        if (isTutorial)
        {
            isTutorial = false;
            TurManger.instance.DestoryNoticeHand() ;
        }
        // reset runs before the origin is taken, so thumbStartPosition is the thumb's resting
        // point, not a dragged one.
        reset();
        PointerEventData pointEvent = eventData as PointerEventData;
        if (curOpType == OPType.OPT_FREE)
        {
          touchStartPosition = pointEvent.position;
        }
        // Passing the press to OnDrag moves the thumb on the first touch.
        OnDrag(eventData);
    }

    public void _OnPointerUp(PointerEventData eventData)
    {
        if (this.enabled && this.gameObject.activeInHierarchy)
        {
            thumb.localPosition = Vector2.zero;
            position_ = Vector2.zero;
        }
    }

    public Vector2 ignoreZ(Vector3 position)
    {
        return new Vector2(position.x, position.y);
    }

    public float nextUpdateTime_ = 0;
    public float curTime = 0;
    public float diffTime = 0;
    public void OnDrag(BaseEventData eventData)
    {
        PointerEventData pointEvent = eventData as PointerEventData;
        Vector2 drag = pointEvent.position - (curOpType == OPType.OPT_FREE ? touchStartPosition : thumbStartPosition);
        //检查瞄准距离
        lastPosition_ = Vector2.ClampMagnitude(drag, radius);

        curTime = HelperUtils.hlpGetMilliseconds();
        diffTime = nextUpdateTime_ - curTime;
        // Throttle: position_ changes only once curTime reaches nextUpdateTime_; e.g. radius 2 and
        // a drag of (4, 0) clamp to (2, 0) and give (1, 0).
        if(curTime >= nextUpdateTime_) {
            position_.x = (lastPosition_.x) / radius;
            position_.y = (lastPosition_.y) / radius;

            nextUpdateTime_ = curTime + updateInterval;
        }
        // The thumb follows every drag event even when the output is not refreshed.
        thumb.localPosition = lastPosition_;
    }
    public void OnPointerUp(BaseEventData eventData)
    {
        reset();
    }

    private void reset()
    {
        thumb.localPosition = Vector2.zero;
        position_ = Vector2.zero;
        if(UIRoot.instance != null && thumb != null)
        {
            // The thumb's screen point through the UI camera, used as the drag origin in OPT_LOCK
            // mode.
            thumbStartPosition = RectTransformUtility.WorldToScreenPoint(UIRoot.instance.UICamera, thumb.position);
        }
    }


    public void OnDisable()
    {
        reset();
    }
}

/*
 * Pooled card that animates its transform toward a target Transform using three tween runners, for
 * position, scale and rotation. onMove takes start values from its own transform and end values
 * from the target, starts all three tweens, and blocks further moves through mIsMoving until the
 * position tween reports percent 1. onRefresh stores the owning CardsPanel, focus index, data
 * length and scroll style, and snaps the transform to a target at once. Returning to the pool
 * stops the tweens and clears the moving flag; subclasses extend cardEnable, cardDisable and the
 * change callbacks.
 */
using UnityEngine;
using LuaFramework;

public class CardUI : ObjectCache
{
    public int focusPosIdx = 0;
    public int dataMaxLengthIdx = 0;
    public int curPosIdx = 0;
    public int targetPosIdx = -1;
    public CardsPanel cp = null;
    public CardsPanel.ScrollType scrollType;
    public bool isTur = false;

    protected TweenVector3 positionTw;
    protected TweenVector3 scaleTw;
    protected TweenVector3 rotationTw;

    protected virtual void Awake()
    {
        mTrans = this.transform;
        posAnimation.Init(this);
        scaleAnimation.Init(this);
        rotationAnimation.Init(this);

        positionTw.AddOnChangedCallback(onPositionChanged);
        scaleTw.AddOnChangedCallback(onScaleChanged);
        rotationTw.AddOnChangedCallback(onRotationChanged);
    }

    public Transform getTransform()
    {
        return mTrans;
    }

    private MTweenRunner<TweenVector3> posAnimation = new MTweenRunner<TweenVector3>();
    private MTweenRunner<TweenVector3> scaleAnimation = new MTweenRunner<TweenVector3>();
    private MTweenRunner<TweenVector3> rotationAnimation = new MTweenRunner<TweenVector3>();

    protected void stopAnimation()
    {
        posAnimation.StopTween();
        scaleAnimation.StopTween();
        rotationAnimation.StopTween();
    }
    
    public override void objEnable()
    {
        base.objEnable();
        cardEnable();
    }

    public virtual void cardEnable()
    {

    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        cardDisable();
    }

    public virtual void cardDisable()
    {
        // A card pooled mid-move can move again when reused. Overrides must call this base method
        // to keep that behavior.
        stopAnimation();
        mIsMoving = false;
    }

    //novice refactor patten
    public virtual void setCurPosIdx(int idx)
    {
        curPosIdx = idx;
    }

    public virtual void onPositionChanged(Vector3 pos, float percent)
    {
        mTrans.position = pos;

        // Only the position tween ends a move; scale and rotation are started with the same
        // duration.
        if (percent == 1.0f)
            onMoveFinished();
    }

    public virtual void onScaleChanged(Vector3 scale, float percent)
    {
        mTrans.localScale = scale;
    }

    public virtual void onRotationChanged(Vector3 rotation, float percent)
    {
        mTrans.localEulerAngles = rotation;
    }

    public bool mIsMoving = false;

    public void onMoveStart()
    {

    }

    public bool isMoving
    {
        get
        {
            return mIsMoving;
        }
    }

    public void onMove(Transform target, float duration)
    {
        // A move requested while one is running is dropped, not queued or retargeted.
        if (mIsMoving)
            return;

        mIsMoving = true;

        // The position tween works in world space, matching onPositionChanged, which sets
        // mTrans.position.
        positionTw.startVector3 = mTrans.position;
        positionTw.targetVector3 = target.position;
        positionTw.duration = duration;

        scaleTw.startVector3 = mTrans.localScale;
        scaleTw.targetVector3 = target.localScale;
        scaleTw.duration = duration;

        rotationTw.startVector3 = HelperUtils.hlpRemedyAngle(mTrans.localEulerAngles);
        rotationTw.targetVector3 = HelperUtils.hlpRemedyAngle(target.localEulerAngles);
        rotationTw.duration = duration;

        posAnimation.StartTween(positionTw);
        scaleAnimation.StartTween(scaleTw);
        rotationAnimation.StartTween(rotationTw);
    }

    public virtual void onMoveFinished()
    {
        mIsMoving = false;
    }

    public bool isSelect()
    {
        // The card counts as selected when its current slot index equals the focus slot index.
        return curPosIdx == focusPosIdx;
    }

    public virtual void onRefresh(object datas, Transform targetTrans, CardsPanel cp = null,
        int focusIdx = 0, int dataLength = 0, CardsPanel.ScrollType scrollStyle = CardsPanel.ScrollType.ST_ONE_POINT_HIDE_LOOP)
    {
        this.cp = cp;
        this.scrollType = scrollStyle;
        this.focusPosIdx = focusIdx;
        this.dataMaxLengthIdx = dataLength;

        // Snaps the card with no tween; this does not touch mIsMoving.
        mTrans.localPosition = targetTrans.localPosition;
        mTrans.localScale = targetTrans.localScale;
        mTrans.eulerAngles = targetTrans.eulerAngles;
    }
}

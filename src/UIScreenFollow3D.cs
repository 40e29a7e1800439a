/*
 * Places a marker on the UI layer for a 3D target, or for destPosition when there is none, judged
 * from the player's tank turret. Each physics step it measures the avatar's distance to the target
 * and, beyond limitDistance, scales the marker by that distance. A target within 90 degrees of the
 * turret's facing is projected onto the screen and held inside a circle half the screen wide. A
 * target behind is pinned to an ellipse at the screen edge in its direction. followType decides
 * where rootObj shows, and rootObj hides when there is no turret or the target is too close.
 */
using UnityEngine;

public class UIScreenFollow3D : MonoBehaviour
{
    /// <summary>
    /// FT_ALL shows rootObj both on and off screen, FT_SCREEN_OUT only off screen, and FT_SCREEN_IN
    /// only on screen; a target behind the turret counts as off screen.
    /// </summary>
    public enum FollowType
    {
        FT_ALL
        , FT_SCREEN_OUT
        , FT_SCREEN_IN
    }
    /// <summary>
    /// 目标
    /// </summary>
    public Transform targetTrans;
    public FollowType followType = FollowType.FT_ALL;

    /// <summary>
    /// 跟随目标对象ID
    /// </summary>
    public long targetId;
    /// <summary>
    /// 目标偏移
    /// </summary>
    public Vector3 offset;
    /// <summary>
    /// 是否面向摄像机
    /// </summary>
    public bool isFaceCamera;
    /// <summary>
    /// 目标
    /// </summary>
    protected Vector3 targetScreenPos;
    public Vector3 targetWPos;

    /// <summary>
    /// 目标离开屏幕的布告板
    /// </summary>
    public GameObject rootObj;

    protected Transform mTrans_;
    private Transform playerTrans;
    private Vector2 screenSize = Vector2.zero;
    protected Vector4 uiLimitPos = Vector4.zero;
    protected Vector2 halfScreen = Vector2.zero;

    /// <summary>
    /// At or below this distance the marker is hidden; scaling also starts from here.
    /// </summary>
    public float limitDistance = 1f;
    public float maxScaleDistance = 7f;
    public float minScale = 0.5f;
    public float maxScale = 1.2f;
    public float moveSpeed = 10;

    /// <summary>
    /// y轴逐渐到达希望坐标了，
    /// </summary>
    public Vector3 destPosition = Vector3.zero;
    /// <summary>
    /// Whether the target is far enough away to show; it keeps its last value during steps when the
    /// avatar is missing.
    /// </summary>
    private bool isCurShow = true;
    private float tmpDistance = 0;
    private float maxDistance;
    private Vector3 tmpScale = Vector3.zero;
    private Vector3 tmpPos = Vector3.zero;
    private Vector3 tmpScreenOutPos = new Vector3(3000f, 3000f, 0);
    /// <summary>
    /// Awake
    /// <summary>
    void Awake()
    {
        mTrans_ = transform;
        // screenSize is taken once from UIRoot; halfScreen sets the sizes of the circle and
        // ellipse used in FixedUpdate.
        if (screenSize == Vector2.zero)
        {
            screenSize = UIRoot.instance.ScreenSize();
        }
        halfScreen.x = screenSize.x / 2;
        halfScreen.y = screenSize.y / 2;
    }
    /// <summary>
    /// Start
    /// <summary>
    void Start()
    {
        var v3 = (mTrans_ as RectTransform).sizeDelta / 2f;
        // Screen bounds inset by half this element's size, in the order left, right, top, bottom;
        // a 1280x720 screen and a 100x50 element give (-590, 590, 335, -335).
        uiLimitPos = new Vector4(-halfScreen.x + v3.x, halfScreen.x - v3.x, halfScreen.y - v3.y, -halfScreen.y + v3.y);
    }

    /// <summary>
    /// Re-enables rootObj if it was hidden and always returns true; with a null target, FixedUpdate
    /// uses destPosition instead.
    /// </summary>
    public bool uifSetTarget(Transform target = null, bool onlySetDiffId = true)
    {
        targetTrans = target;
        if (rootObj != null && !rootObj.activeInHierarchy)
        {
            rootObj.SetActive(true);
        }
        return true;
    }

    /// <summary>
    /// Fetches the turret transform from the avatar, cast to TankAvatar, only while none is cached.
    /// </summary>
    Transform getPlayerTrans()
    {
        if (playerTrans == null && Player.instance.avatar != null)
        {
            TankAvatar avatar = Player.instance.avatar as TankAvatar;
            playerTrans = avatar.getTurretTransform();
        }
        return playerTrans;
    }


    void FixedUpdate()
    {
        if (isFaceCamera)
        {
            if (targetTrans == null)
            {
                targetTrans = Camera.main.transform;
            }
            mTrans_.LookAt(targetTrans.position);
        }
        else
        {
            if (Player.instance.avatar != null)
            {
                if (targetTrans != null)
                {
                    tmpDistance = Vector3.Distance(Player.instance.avatar.lastPosition, targetTrans.position);
                }
                else
                {
                    tmpDistance = Vector3.Distance(Player.instance.avatar.lastPosition, destPosition);
                }
                // This first distance check runs before the turret test, so a close target falls
                // to the hiding branch below.
                isCurShow = tmpDistance > limitDistance;
            }
            if (getPlayerTrans() != null && isCurShow)
            {
                Vector3 originV3 = Vector3.zero;
                if (Player.instance.avatar != null)
                {
                    if (targetTrans != null)
                    {
                        tmpDistance = Vector3.Distance(Player.instance.avatar.lastPosition, targetTrans.position);
                        // Turret-to-target vector, each position passed through hlpVector3IgnoreY;
                        // it serves both the ahead-or-behind test and the edge direction.
                        originV3 = HelperUtils.hlpVector3IgnoreY(targetTrans.position) - HelperUtils.hlpVector3IgnoreY(playerTrans.position);
                    }
                    else
                    {
                        tmpDistance = Vector3.Distance(Player.instance.avatar.lastPosition, destPosition);
                        originV3 = HelperUtils.hlpVector3IgnoreY(destPosition) - HelperUtils.hlpVector3IgnoreY(playerTrans.position);
                    }
                    isCurShow = tmpDistance > limitDistance;
                }

                if (targetTrans != null)
                {
                    tmpPos = targetTrans.position + offset;
                }
                else
                {
                    tmpPos = destPosition + offset;
                }
                float aimAngle = Vector3.Angle(HelperUtils.hlpVector3IgnoreY(playerTrans.forward), originV3);
                // With the defaults (limit 1, max 7, min 0.5), a distance of 4 gives 0.5 + (1 -
                // 3/6) x 0.3 = 0.65; just past limitDistance it is near 0.8, and from 7 on it is
                // clamped to 0.5.
                float scaleVal = Mathf.Clamp(minScale + (1 - (tmpDistance - limitDistance) / (maxScaleDistance - limitDistance)) * 0.3f, minScale, maxScale);
                tmpScale.x = scaleVal;
                tmpScale.y = scaleVal;
                tmpScale.z = scaleVal;
                mTrans_.localScale = tmpScale;

                // Angles run from 0 to 180, so 90 or less means the target is ahead of the turret.
                if (aimAngle <= 90)
                {
                    Vector3 startPos = mTrans_.localPosition;
                    targetScreenPos = Camera.main.WorldToScreenPoint(tmpPos);
                    targetScreenPos.z = mTrans_.position.z;
                    // The UI camera turns the main-camera screen point back into world space at
                    // the marker's current depth.
                    targetWPos = UIRoot.instance.UICamera.ScreenToWorldPoint(targetScreenPos);
                    mTrans_.position = targetWPos;
                    // On screen means inside a circle of half the screen width around the parent's
                    // origin, not the screen rectangle.
                    bool isInScreen = mTrans_.localPosition.magnitude < halfScreen.x;
                    if (isInScreen)
                    {
                        if (followType == FollowType.FT_SCREEN_OUT)
                        {
                            if (rootObj.activeInHierarchy)
                            {
                                rootObj.SetActive(false);
                            }
                        }
                        else
                        {
                            if (!rootObj.activeInHierarchy)
                            {
                                rootObj.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        if (followType == FollowType.FT_SCREEN_IN)
                        {
                            if (rootObj.activeInHierarchy)
                            {
                                rootObj.SetActive(false);
                            }
                        }
                        else
                        {
                            if (!rootObj.activeInHierarchy)
                            {
                                rootObj.SetActive(true);
                            }
                        }
                    }
                    // A marker beyond that circle is pulled back to its rim in the same direction.
                    targetScreenPos = Vector3.ClampMagnitude(mTrans_.localPosition, halfScreen.x);
                    mTrans_.localPosition = targetScreenPos;
                }
                else
                {
                    // Behind the turret: rotating by the turn from turret facing to world forward
                    // makes ahead point along +z, and z is then moved into y so ahead reads as up.
                    Quaternion q = Quaternion.FromToRotation(HelperUtils.hlpVector3IgnoreY(playerTrans.forward), Vector3.forward);
                    Vector3 dir = q * originV3;
                    dir.y = dir.z;
                    dir.z = 0;
                    dir *= halfScreen.x;
                    float dirtan = dir.y / dir.x;
                    // px is where a line of slope dirtan meets the ellipse with half-axes
                    // halfScreen.x and halfScreen.y; for 640 by 360 and slope 1, px = py = 230400
                    // / sqrt(539200), about 313.8.
                    float px = (halfScreen.x * halfScreen.y / Mathf.Sqrt(halfScreen.y * halfScreen.y + halfScreen.x * halfScreen.x * dirtan * dirtan));
                    if (px < 0) px = -px;
                    if (dirtan < 0) dirtan = -dirtan;
                    float py = px * dirtan;
                    // Signs come back from dir so the marker sits in the target's quadrant.
                    targetScreenPos.x = dir.x < 0 ? -px : px;
                    targetScreenPos.y = dir.y < 0 ? -py : py;
                    targetScreenPos.z = 0f;
                    mTrans_.localPosition = targetScreenPos;

                    if (followType == FollowType.FT_SCREEN_IN)
                    {
                        if (rootObj.activeInHierarchy)
                        {
                            rootObj.SetActive(false);
                        }
                    }
                    else
                    {
                        if (!rootObj.activeInHierarchy)
                        {
                            rootObj.SetActive(true);
                        }
                    }
                }

            }
            else
            {
                // No turret yet, or the target is within limitDistance, so the marker is hidden.
                if (rootObj.activeInHierarchy)
                {
                    rootObj.SetActive(false);
                }
            }
        }
    }
}

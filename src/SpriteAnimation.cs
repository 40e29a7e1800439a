/*
 * Plays a frame-by-frame animation on the attached Image by cycling through mSpriteNames at FPS
 * frames per second, in play mode only. Play restarts from the first frame, and Stop pauses on the
 * current one. With loopTimes above 0 the component disables itself after that many full cycles; 0
 * loops forever.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Image)), ExecuteInEditMode]
public class SpriteAnimation : MonoBehaviour
{
    [SerializeField]
    int FPS = 30;
    // 前缀
    [SerializeField]
    string prefix = string.Empty;

    [SerializeField]
    int loopTimes = 0;

    [SerializeField]
    bool isAutoPlay = false;

    //动画帧图集
    public Sprite[] mSpriteNames;

    int hasLoopTimes = 0;

    bool isPlay_;
    Image mImage;
    float mDelta = 0f;
    int mIndex = 0;

    public int frames
    {
        get
        {
            return mSpriteNames.Length;
        }
    }

    void Start()
    {
        mImage = GetComponent<Image>();

        if (isAutoPlay)
        {
            Play();
        }
    }

    void Update()
    {
        if (Application.isPlaying && FPS > 0f && isPlay_ &&
            mSpriteNames.Length > 1)
        {
            if (loopTimes > 0 && hasLoopTimes >= loopTimes)
            {
                return;
            }
            mDelta += Time.deltaTime;
            float rate = 1f / FPS;
            // At most one frame advances per Update, and the leftover time carries over to the
            // next one. At FPS 30 a frame lasts about 0.033 s.
            if (rate < mDelta)
            {
                mDelta = (rate > 0f) ? mDelta - rate : 0f;
                if (++mIndex >= (mSpriteNames.Length))
                {
                    mIndex = 0; 
                    ++hasLoopTimes;
                }
                mImage.sprite = mSpriteNames[mIndex];
                if (loopTimes > 0 && hasLoopTimes >= loopTimes)
                {
                    this.enabled = false;
                }
            }
        }
    }

    public bool Play()
    {
        hasLoopTimes = 0;
        mIndex = 0;
        this.enabled = true;
        // mImage is set in Start, so a Play call made before Start skips showing the first frame.
        if (mImage != null && mSpriteNames.Length > 0)
        {
            mImage.sprite = mSpriteNames[mIndex];
        }

        isPlay_ = true;

        return true;
    }

    public bool Stop()
    {
        isPlay_ = false;
        return true;
    }
}

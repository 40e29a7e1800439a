// The game's MTweenRunner class, written from its callers (CardUI, ScrollPageHelper, the chest and rank animations...).
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs one tween value (TweenVector3, MFloatTween) at a time on the coroutines of the MonoBehaviour
/// given to Init: each frame the value gets the part of its duration gone by, from 0 up to exactly 1
/// once at the end. A new StartTween stops the one running. On an inactive object, or with no duration,
/// the value jumps to 1 at once.
/// </summary>
internal class MTweenRunner<T> where T : IMTweenValue
{
    private MonoBehaviour owner_;
    private Coroutine running_;

    public void Init(MonoBehaviour coroutineContainer)
    {
        owner_ = coroutineContainer;
    }

    public void StartTween(T info)
    {
        StopTween();
        if (!info.ValidTarget())
        {
            return;
        }
        if (owner_ == null || !owner_.gameObject.activeInHierarchy || info.duration <= 0f)
        {
            info.TweenValue(1f);
            return;
        }
        running_ = owner_.StartCoroutine(run(info));
    }

    public void StopTween()
    {
        if (running_ != null)
        {
            if (owner_ != null)
            {
                owner_.StopCoroutine(running_);
            }
            running_ = null;
        }
    }

    private IEnumerator run(T info)
    {
        float elapsed = 0f;
        while (true)
        {
            elapsed += info.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            float percent = Mathf.Clamp01(elapsed / info.duration);
            info.TweenValue(percent);
            if (percent >= 1f)
            {
                break;
            }
            yield return null;
        }
        running_ = null;
    }
}

/*
 * UI tween contract: play and stop controls, read-only timing flags, and TweenTick, which receives
 * progress as a float percentage.
 */
using UnityEngine;

namespace GameUITween
{
    public interface IUITween
    {
        // 播放接口
        void Play();
        // 停止tween
        void Stop();

        // 是否忽略时间缩放
        bool ignoreTimeScale { get;  }

        // 获取持续时间
        float duration { get; }

        // 是否循环
        bool loop { get; }

        void TweenTick(float floatPercentage);
    }
}

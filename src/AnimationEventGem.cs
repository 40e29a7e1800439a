/*
 * Serializable record of an animation-triggered event. Its Equals treats two records as equal when
 * the trigger event, function name and exact trigger time match, ignoring eventParam.
 */
using UnityEngine;

[System.Serializable]
public class AnimationEventGem
{
    public enum ANIMATION_EVENT
    {
        SOUND_PLAY,
    };

    public ANIMATION_EVENT triggerEvent;
    public float triggerTime;
    public string functionName;
    public string eventParam;


    public bool Equals(AnimationEventGem eventGem)
    {
        bool result = true;
        result &= (triggerEvent == eventGem.triggerEvent);
        result &= (functionName == eventGem.functionName);
        result &= (triggerTime == eventGem.triggerTime);

        return result;
    }

}

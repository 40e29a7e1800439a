/*
 * Turns an AnimationEventGem into an AnimationEvent on a clip, skipping any gem already recorded
 * as equal under that clip's name.
 */
using UnityEngine;

using System.Collections.Generic;

public class AnimationEventManager
{
	private static Dictionary<string, List<AnimationEventGem>> eventGems_ = new Dictionary<string, List<AnimationEventGem>>();
	/*
	 * @param actionClip: 需要添加事件的动作
	 * @param eventGem: 目标事件
	 */
	static public void aemAddClipEvent(AnimationClip actionClip, AnimationEventGem eventGem)
	{
		bool clipEventIsExits = false;
		List<AnimationEventGem> gems;
		// Records are keyed by clip name, not clip instance, so clips sharing a name share one
		// list and a gem added to one is skipped for the other.
		if (eventGems_.TryGetValue(actionClip.name, out gems))
		{
			foreach (AnimationEventGem gemItem in gems)
			{
				if (gemItem.Equals(eventGem))
				{
					clipEventIsExits = true;
					break;
				}
			}
		}
		else
		{
			eventGems_[actionClip.name] = new List<AnimationEventGem>();
		}

		if(!clipEventIsExits)
		{
			AnimationEvent animationEvent = new AnimationEvent();

			animationEvent.time = eventGem.triggerTime;
			// The handler gets the trigger and parameter as one string; for trigger X with param 5
			// it receives "X|5".
			animationEvent.stringParameter = string.Format("{0}|{1}", eventGem.triggerEvent.ToString(), eventGem.eventParam);
			animationEvent.functionName = eventGem.functionName;
			actionClip.AddEvent(animationEvent);

			eventGems_[actionClip.name].Add(eventGem);
		}
	}
}

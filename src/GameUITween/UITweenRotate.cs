/*
 * On each tween tick, rotates every listed transform in its own local space by that entry's fixed
 * Euler step, so the turn builds up frame by frame while the runner ticks.
 */
using UnityEngine;
namespace GameUITween
{
	public class UITweenRotate : UITweenRunner 
	{
		[System.Serializable]
		public struct RotateInfo
		{
			public Transform obj;
			public Vector3   dir;
		}
		public AnimationCurve curve;
		public RotateInfo[] rotateInfo;
		public override void TweenTick (float floatPercentage)
		{
			for(int i = 0 ; i < rotateInfo.Length ; i++)
			{
                rotateInfo[i].obj.Rotate(rotateInfo[i].dir, Space.Self);
			}
		}
	}

}

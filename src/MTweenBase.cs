/*
 * Declares an axis enum and IMTweenValue, which applies a float percentage and reports its
 * duration, time-scale handling and target validity.
 */
using UnityEngine;

public enum RotationXYZ
{
	X,
	Y,
	Z,
}

//=============================================== 插值特效接口 =============================
interface IMTweenValue
{
	void TweenValue( float floatPercentage );
	bool ignoreTimeScale {get;}
	float duration {get;}
	bool ValidTarget();
}

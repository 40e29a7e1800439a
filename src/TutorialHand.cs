/*
 * Moves a UI hand repeatedly from a start to an end position. positionRun sets up a one-second
 * Vector3 tween and starts it. The change callback writes each value to the RectTransform; at 100
 * percent it jumps back to the start and restarts the same tween, giving an endless loop.
 */
using UnityEngine;

public class TutorialHand : MonoBehaviour {
	public enum HandType{
		LEFT_RIGHT
	}
	protected TweenVector3 positionTw;

	private MTweenRunner<TweenVector3> posAnimation = new MTweenRunner<TweenVector3>();


	public float moveDistance;
	
	private RectTransform mTrans;
	// Use this for initialization
	void Start () {
		mTrans = (RectTransform)transform;
	}
	
	private Vector3 mStartPos;
	private Vector3 mEndPos;
	public void positionRun(Vector3 startPos,Vector3 endPos){
		// positionRun may be called before Start has run, so the RectTransform is fetched on
		// demand.
		if (mTrans==null) {
			mTrans = (RectTransform)transform;
		}
		mStartPos = startPos;
		posAnimation.StopTween ();
		posAnimation.Init(this); 
		positionTw.duration = 1;
		positionTw.startVector3 = startPos;
		positionTw.targetVector3 = endPos;
		positionTw.AddOnChangedCallback(onPositionChanged);
		mTrans.localPosition =startPos;
		posAnimation.StartTween(positionTw);
	}
	
	public void onPositionChanged(Vector3 pos,float percent){
		if (mTrans!=null) {
			mTrans.localPosition = pos;
			if(percent == 1){
				mTrans.localPosition =  mStartPos;
				posAnimation.StartTween (positionTw);
			}
		}
	}
}

/*
 * Runs a tween as a coroutine. Play starts it, or Start does so when auto-play is set. Each frame
 * the coroutine adds scaled or unscaled delta time and hands a 0–1 progress to the overridable
 * TweenTick, where subclasses put their animation. When loop is set, elapsed time restarts at zero
 * after each pass.
 */
using UnityEngine;
using System.Collections;

namespace GameUITween
{
	public class UITweenRunner : MonoBehaviour,IUITween
	{
		[SerializeField]
		private float m_Duration;
		[SerializeField]
		private bool  m_Loop;
		[SerializeField]
		private bool m_IgnoreTimeScale;
		[SerializeField]
		private bool m_AutoPlay;
		public float duration
		{
			get{ return m_Duration;}
			set{m_Duration = value;}
		}
		public bool ignoreTimeScale
		{
			get{ return m_IgnoreTimeScale;}
			set{m_IgnoreTimeScale = value;}
		}
		public bool loop
		{
			get{ return m_Loop;}
			set{m_Loop = value;}
		}
		
		void Start()
		{
			if(m_AutoPlay)
				Play();
		}
		
		private Coroutine runner;
		
		public virtual void Play()
		{
			// A second Play does nothing while runner is held. runner is not cleared when the
			// coroutine ends by itself, so only Stop allows Play to start again.
			if (runner != null)
				return;
			runner = StartCoroutine(RunTween());
		}
		public virtual void Stop()
		{
			StopCoroutine(runner);
			runner = null;
		}
		public IEnumerator RunTween()
		{
			float elapsedTime = 0;
			do
			{
				// A zero duration ends the run at once, before any division by duration.
				if(duration == 0f)
					break;
				
				elapsedTime = 0;
				while(elapsedTime < duration) 
				{
					elapsedTime += ignoreTimeScale?Time.unscaledDeltaTime:Time.deltaTime;
					// Clamping makes the last tick of a pass report exactly 1. For example,
					// duration 2 and elapsed 2.1 give 1, not 1.05.
					var percentage = Mathf.Clamp01(elapsedTime / duration);
					TweenTick(percentage);
					yield return null;
				}
			}while(loop);
		}
		public virtual void TweenTick(float floatPercentage)
		{
			
		}
	}

}

/*
 * Snaps a horizontal ScrollRect to evenly spaced stops after a drag and can step through those
 * stops on a timer. SetCount builds the list of normalized stop positions. OnEndDrag starts an
 * easing coroutine from the released position toward the current stop, then LaterAuto waits for
 * the snap to finish before restarting auto play. curShow is the shared target index for every
 * coroutine and is set from the item-select message or StarByIdx. SetCount must run first, since
 * the drag and index paths read locPosList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class AutoPanelWidth : MonoBehaviour,
		IBeginDragHandler, 
		IEndDragHandler
{
	private float width = 0;
	public RectTransform mainPanel;
	public RectTransform childPanel;
	public RectTransform reflashPanel;

	public float spaceBtw = 0; //设置每个点之间的间距
	private float locPos = 0;  //设置每个位置的X轴位置
	public float curHx = 0; //记录当前拖拽的轴向
	private int curShow = 0; //记录当前位置
	public float changeRate = 1; //切换视图速率
	private List<float> locPosList = new List<float>();  //存放所有位置的X轴
	//设置误差
	public float movemis = 0.0001f;
	public float automovespeed = 0.05f;
	private int _count = 0;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start ()
	{
		Messenger.AddListener<int>(GameEvents.EVT_ITEM_SELECT.ToString(), ShowButtonHandle);
	}
	private void Update()
	{
		// Any position past 1.01 sends the view back to the first stop at 0.
		if (this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition > 1.01f)
		{
			this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = 0;
		}
	}
	public void SetCount(int count)
	{
		_count = count;
		if (count - 1 > 0)
		{
			// With count 5 the spacing is 0.25, giving stops 0, 0.25, 0.5, 0.75 and 1. A count of
			// 1 gives a single stop at 0, and a count of 0 leaves the list empty.
			spaceBtw = 1f / (float)(count - 1);
		}
		else
		{
			spaceBtw = 0;
		}
		// The list and locPos are reset first, so each call rebuilds the stops from 0.
		locPosList.Clear();
		locPos = 0;
		for (int i = 0; i < count; i++)
		{
			locPosList.Add(locPos);
			locPos += spaceBtw;
		}
	}
	
	void Destroy()
	{
		Messenger.RemoveListener<int>(GameEvents.EVT_ITEM_SELECT.ToString(), ShowButtonHandle);
		StopAllCoroutines();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		//停止协程
		StopAllCoroutines();
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		curHx = this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition;
		// A release to the right of the current stop eases left back to it, and a release to the
		// left eases right. Either way the target is locPosList[curShow], not the nearest stop.
		if (curHx - locPosList[curShow] > 0)
		{
			StopCoroutine(IncreaseCurHx());
			StartCoroutine(IncreaseCurHx());
		} else
		{
			StopCoroutine(DecreaseCurHx());
			StartCoroutine(DecreaseCurHx());
		}
		StopCoroutine(LaterAuto());
		StartCoroutine(LaterAuto());
	}

	private bool setW = true;
	
	//得到当前按钮显示的位置索引值
	public void ShowButtonHandle(int idx)
	{
		// Only changes the target index; the view does not move until a snap or StarByIdx runs.
		curShow = idx;
	}

	//通过指定的索引值设置ScrollView，以便突出显示该按钮
	//但还需要设置记录当前显示的变量
	public void StarByIdx(int idx)
	{
		ShowButtonHandle(idx);
		// Jumps to the stop with no easing; idx must be a valid index into locPosList.
		this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = locPosList[idx];
		curHx = this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition;
	}
	
	//自动滚动
	IEnumerator IncreaseCurHx()
	{
		float tempMax = locPosList[curShow];

		while (tempMax < curHx - movemis)
		{
			// Each frame covers a fraction automovespeed (capped at 1) of the remaining gap. From
			// 0.4 toward 0.25 at 0.05, the next value is 0.4 + (-0.15 * 0.05) = 0.3925.
			curHx = curHx + (tempMax - curHx) * Mathf.Min(automovespeed, 1);
			this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = curHx;
			
			yield return new WaitForEndOfFrame();
		}
		// The loop stops within movemis of the stop, so this sets the exact stop position.
		this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = locPosList[curShow];
	}
	
	
	//自动滚动
	IEnumerator DecreaseCurHx()
	{
		float tempMax = locPosList[curShow];
		
		while (tempMax > curHx + movemis)
		{
			curHx = curHx + (tempMax - curHx) * Mathf.Min(automovespeed, 1);
			this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = curHx;
			
			yield return new WaitForEndOfFrame();
		}
		this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = locPosList[curShow];
	}
	
	//控制自动播放的开启
	public bool autoPlay = false;
	public void AutoPlay()
	{
		if(autoPlay)
		{
			StopCoroutine(_AutoPlay());
			StartCoroutine(_AutoPlay());
		}
	}
	
	//实现自动播放
	IEnumerator _AutoPlay()
	{
		while(true)
		{
			yield return new WaitForSeconds(2.5f);		//先等待2.5f
			
			// After waiting 2.5 seconds, moves to the next stop and wraps past the last one to 0.
			curShow++;					//播放的张数增加
			
			if(curShow >= locPosList.Count)
			{
				curShow = 0;
			}
			
			float tempMax = locPosList[curShow];		//求出当前的位置
			
			// Only moves forward. On wrapping to stop 0, the target 0 is not greater than curHx,
			// so the loop is skipped and InitPartValue jumps straight back to the start.
			while(tempMax > curHx + movemis)			//滚动到下一张
			{	
				curHx = curHx + (tempMax - curHx) * automovespeed;
				this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = curHx;		//移动
				yield return new WaitForEndOfFrame();	
			}
			
			if(curShow == 0)
			{
				InitPartValue();
			}
		}
	}
	
	//初始化部分值
	void InitPartValue()
	{
		curShow = 0;
		curHx = 0;
		this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = 0;
	}

	IEnumerator LaterAuto()
	{
		int time = 0;
		// Polls every half second until the snap lands within movemis of the stop, then resumes auto
		// play; the final assignment in the easing coroutines brings it there.
		while (Mathf.Abs(this.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition - locPosList[curShow]) > movemis)
		{
			yield return new WaitForSeconds(0.5f);
			time++;
		}
		// Restarts the timer only when autoPlay is set.
		AutoPlay();
	}
}

/*
 * Forwards horizontal drags on the battle panel to the follow camera as a turn amount, and stops
 * the turn when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BattlePanelDrag : MonoBehaviour {

	float deltaH = 0f;

	public void OnDrag(BaseEventData eventData)
	{
		if(SettingUtil.isSimpleOperate())
		{
			return;
		}
		PointerEventData pointData = (PointerEventData)eventData;
		// Only the x movement counts, converted from screen pixels by the UI pixel ratio.
		deltaH = pointData.delta.x* UIRoot.instance.PixelRatio().x;
		if(CameraSmoothFollow.instance !=null)
		CameraSmoothFollow.instance.csfUpdate(true,deltaH);
	}
	public void OnDragEnd(BaseEventData eventData)
	{
		if(CameraSmoothFollow.instance !=null)
		CameraSmoothFollow.instance.csfUpdate(false,0);
		deltaH = 0;
	}
	
	
}

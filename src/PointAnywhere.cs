/*
 * Any click broadcasts the UI-lock event with true and closes the current window, passing playAni
 * as the animation flag.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PointAnywhere : UnityEngine.MonoBehaviour, IPointerClickHandler
{
    public bool playAni = false;
    public void OnPointerClick(PointerEventData eventData)
    {
      
        Messenger.Broadcast(GameEvents.EVT_UI_LOCK_SHOW.ToString(), true);
        UIManager.UIMCloseWindow(false, playAni, false);
    }
}

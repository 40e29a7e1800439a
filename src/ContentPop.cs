/*
 * Forwards a click on this object to TriggerTranslate on each chat item reference that is set; if
 * both are assigned, both are called.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ContentPop : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
    public ChatItem ci;
    public ChatLegionItem cli;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (ci != null)
        {
            ci.TriggerTranslate();
        }
        if (cli != null)
        {
            cli.TriggerTranslate();
        }
    }
}

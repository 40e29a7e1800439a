/*
 * Forwards every pointer press on this object to bpp.destoryTurImag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DestroyTurImg : MonoBehaviour, IPointerDownHandler
{
    public BattlePVPPanel bpp;

    public void OnPointerDown(PointerEventData eventData)
    {
        bpp.destoryTurImag();
    }
}

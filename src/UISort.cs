/*
 * Sets draw order once, in Start. A UI object gets a Canvas with overridden sorting order, adding
 * the Canvas and a GraphicRaycaster if none exists. Otherwise every Renderer on the object and its
 * children moves to the UI sorting layer with that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISort : MonoBehaviour
{
    public int order = 0;
    public bool isUI = true;

    void Start()
    {
        if (isUI)
        {
            Canvas c = GetComponent<Canvas>();
            if (c == null)
            {
                c = gameObject.AddComponent<Canvas>();
                gameObject.AddComponent<GraphicRaycaster>();
            }
            c.overrideSorting = true;
            c.sortingOrder = order;
        }
        else
        {
            Renderer[] rid = GetComponentsInChildren<Renderer>();
            for (int i = 0; i < rid.Length; i++)
            {
                rid[i].sortingLayerName = "UI";
                rid[i].sortingOrder = order;
            }
        }

    }
}

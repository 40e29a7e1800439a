/*
 * Moves child renderers onto the "UI" sorting layer one order above sortIdx and raises sortIdx by
 * one. It then gives each listed Graphic its own override-sorting Canvas one order higher still.
 * For example, sortIdx 3 puts renderers at 4 and canvases at 5. Nothing changes when curIsUI is
 * true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParticleSort : MonoBehaviour
{
    private Renderer[] renders;
    private string sortName = "UI";
    public int sortIdx = 3;
    public bool curIsUI = false;
    public Graphic[] parList;

	void Awake ()
	{
        renders = GetComponentsInChildren<Renderer>();
    }

    // Use this for initialization
    void Start () {
        if (curIsUI == false)
        {
            for (int i = 0; i < renders.Length; i++)
            {
                renders[i].sortingLayerName = sortName;
                renders[i].sortingOrder = sortIdx + 1;
            }
            sortIdx = sortIdx + 1;
            //带ui图的，中间加入一个canvas
            if (parList.Length > 0)
            {
                for (int j = 0; j < parList.Length; j++)
                {
                    Canvas cav = parList[j].gameObject.AddComponent<Canvas>();
                    cav.overrideSorting = true;
                    cav.sortingLayerName = sortName;
                    cav.sortingOrder = sortIdx + 1;
                }
            }
        }
    }
}

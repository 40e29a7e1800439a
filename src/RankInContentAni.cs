/*
 * Holds a RankPanel reference; refresh does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankInContentAni : MonoBehaviour {
    public RankPanel rpObj;

    public void refresh()
    {
    }
}

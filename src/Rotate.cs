/*
 * Spins bgObj half a degree about its local z axis each physics step. It also shows or hides a
 * button together with a UI particle effect, restarting the effect's particles when shown.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
    public FightingResultWindow fr = null;
    public ShopPanel sp = null;
    public GameObject bt = null;
	public GameObject bgObj = null;

    public GameObject uiEffect = null;

    void FixedUpdate(){
		bgObj.transform.Rotate (new Vector3 (0, 0, 0.5f));
	}

    public void chkplay()
    {
        if (fr != null)
        {
        }
    }

    public void showButton()
    {
        uiEffect.SetActive(true);
        uiEffect.GetComponent<ParticleSystem>().Play(true);
        bt.SetActive(true);
    }
    public void HideButton()
    {
        uiEffect.SetActive(false);
        bt.SetActive(false);
    }
}

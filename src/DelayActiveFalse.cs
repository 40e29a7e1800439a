/*
 * Deactivates its GameObject delayTime seconds after every enable.
 */
using UnityEngine;

public class DelayActiveFalse : MonoBehaviour
{

    public float delayTime = 1;
	
   

    void OnEnable()
    {
        Invoke("AcitveFalse", delayTime);
    }

    void AcitveFalse()
    {
        gameObject.SetActive(false);
    }
}

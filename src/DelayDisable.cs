/*
 * Switches its game object off delayTime seconds after each enable. OnEnable schedules onDeActive
 * and OnDisable cancels it; setActive restarts the countdown on an active object or activates an
 * inactive one, which schedules it through OnEnable.
 */
using UnityEngine;

public class DelayDisable : MonoBehaviour {

    public float delayTime = 0.0f;

    void Start () {

	}

    void OnEnable()
    {
        Invoke("onDeActive", delayTime);
    }

    void OnDisable()
    {
        this.CancelInvoke("onDeActive");
    }

    public void setActive()  
    {  
        if (this.gameObject.activeInHierarchy)   
        {  
            this.CancelInvoke("onDeActive");  
            this.OnEnable();  
        }  
        else 
        {  
            this.gameObject.SetActive(true);  
        }  
    }  



    void onDeActive()  
    {  
        this.gameObject.SetActive(false);
    }  
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Turns its GameObject off delayTime seconds after each enable. setActive restarts the countdown
 * if the object is already active; otherwise it activates the object, which starts the countdown
 * through OnEnable.
 */
using UnityEngine;

public class ParticleActive : MonoBehaviour
{
    public float delayTime = 0.0f;
    // Use this for initialization
    void Start()
    {
        
    }

    void OnEnable()
    {
        Invoke("onDeActive", delayTime);
    }

    void OnDisable()
    {
        CancelInvoke("onDeActive");
    }

    public void setActive(float _delayTime = -1)
    {
        // Passing -1 keeps the current delay.
        if(_delayTime != -1f){delayTime = _delayTime;}
        if (gameObject.activeInHierarchy)
        {
            CancelInvoke("onDeActive");
            OnEnable();
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    void onDeActive()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

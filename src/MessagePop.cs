/*
 * Shows a pop-up message: msgSetText sets the text, then enables the delayed-destroy and animator
 * components so that both start only once the text is in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePop : MonoBehaviour
{
    public Text msgLabel;

    public Animator animatorObj;

    public DelayDestroy delayObj;

    Transform mTrans_;

    public Vector3 offset = Vector3.zero;


    void Awake()
    {
        mTrans_ = transform;
    }
    void Start () {
	}
	
	void Update () {
	
	}

    public void msgSetText(string text)
    {
        msgLabel.text = text;
        delayObj.enabled = true;
        animatorObj.enabled = true;
    }
}

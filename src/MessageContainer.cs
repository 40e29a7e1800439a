/*
 * While it exists, it listens for the UI message-pop event and creates one MessagePop under its
 * own transform for each text received.
 */
using UnityEngine;

public class MessageContainer : MonoBehaviour {
    public GameObject msgPrefabObj;

    Transform mTrans_;

	/// <summary>
	/// The transform is cached here, before Start subscribes, so msgPush always has a parent.
	/// </summary>
	void Awake () {
        mTrans_ = this.transform;
	}
	
	void Start () {
        Messenger.AddListener<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), msgPush);
	}

    void OnDestroy()
    {
        Messenger.RemoveListener<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), msgPush);
    }
	
	void Update () {
	
	}


    public void msgPush(string text)
    {
        GameObject go = Instantiate(msgPrefabObj) as GameObject;
        // Passing false keeps the prefab's local layout under the container.
        go.transform.SetParent(mTrans_, false);

        go.GetComponent<MessagePop>().msgSetText(text);
    }

}

/*
 * Trigger area that fires its triggerInfos when a qualifying tank enters through
 * msgOnTriggerEnter, or when any Messenger event named in messageTrigger is broadcast. An entry
 * with a target object gets a message named after its fsmTriggerId. Otherwise a
 * FSM_TRIGGER_MESSAGE entry rebroadcasts a Messenger event, and any other entry goes to the
 * entering tank if it is an AITankPlayer. After firing, triggerBody is hidden, and
 * FSM_TRIGGER_SPAWN shows it again. Awake adds the listeners and OnDestroy removes them from the
 * same list.
 */
using UnityEngine;

///////////////////////////////
/// 触发器，相当于地图上的一个触发区域
/// 目前用于移动触发器，有进入区域就会触发FSM
/// 此时FSM需要将玩家tank指定进入Move状态
///////////////////////////////
public class PVETrigger : MonoBehaviour 
{
	//触发器信息，类型和参数
	public CFSM.FSMTriggerParam[] triggerInfos;
	public string[] messageTrigger;
	public UnityEngine.GameObject triggerBody;
    /// <summary>
    /// Only ever shows the body in Start; false does not hide it.
    /// </summary>
    public bool isDefaultShow = true;

    public enum TriggerType : int
    {
        TT_ONLY_PLAYER = 0,     // 只有玩家触发
        TT_ONLY_AI = 1,     // 只有AI触发
        TT_ALL = 2,             // 都出发
    }
    public TriggerType triggerType = TriggerType.TT_ALL;


	void Awake()
	{
		msgInit();
	}

	void OnDestroy()
	{
		msgFini();
    }

    void Start()
    {
        if(isDefaultShow && triggerBody != null)
        {
            triggerBody.SetActive(true);
        }
    }

    void Update()
    {
        
    }

	void msgInit()
	{
		for (int i=0; i<messageTrigger.Length; i++)
		{
			Messenger.AddListener(messageTrigger[i], _trigger);
		}
	}
	
	void msgFini()
	{
		for (int i=0; i<messageTrigger.Length; i++)
		{
			Messenger.RemoveListener(messageTrigger[i], _trigger);
		}
	}

	public void FSM_TRIGGER_SPAWN()
	{
        if (triggerBody != null)
		{
			triggerBody.SetActive(true);
		}
    }

	/// <summary>
	/// Not Unity's OnTriggerEnter callback name, so this runs only when another component calls it.
	/// </summary>
	public void msgOnTriggerEnter(Collider other)
	{
		// 针对tank过滤
		TankAvatar tank = other.GetComponentInParent<TankAvatar>();
        if(tank == null)
        {
            return;
        }
        // TT_ALL has no case, so any tank passes through.
        switch(triggerType)
        {
            case TriggerType.TT_ONLY_PLAYER:
                if (tank.entityId != Player.instance.getPlayerEntityId())
                {
                    return;
                }
                break;
            case TriggerType.TT_ONLY_AI:
                
                if (tank.entityId == Player.instance.getPlayerEntityId())
                {
                    return;
                }
                break;
        }
        _trigger(tank);
    }

    /// <summary>
    /// Parameterless overload for Messenger listeners. It fires with no tank, so entries meant for
    /// an AI tank's FSM are skipped.
    /// </summary>
    private void _trigger() { _trigger(null); }

    private void _trigger(TankAvatar tank = null)
    {
        for (int i = 0; i < triggerInfos.Length; i++)
        {
            // A target object takes precedence, then the message type, then the entering AI tank.
            if (triggerInfos[i].triggerObj != null)
            {
                // Uses the enum name as the method name, for example FSM_TRIGGER_SPAWN on another
                // PVETrigger.
                triggerInfos[i].triggerObj.SendMessage(triggerInfos[i].fsmTriggerId.ToString(), triggerInfos[i].fsmTriggerParam);
            }
            else if (triggerInfos[i].fsmTriggerId == CFSM.FSMTriggerType.FSM_TRIGGER_MESSAGE)
            {
                // With no second parameter the broadcast carries no argument; otherwise the second
                // parameter is sent as a string.
                if (string.IsNullOrEmpty(triggerInfos[i].fsmTriggerParam2))
                {
                    Messenger.Broadcast(triggerInfos[i].fsmTriggerParam, false);
                }
                else
                {
                    Messenger.Broadcast<string>(triggerInfos[i].fsmTriggerParam, triggerInfos[i].fsmTriggerParam2, false);
                }
            }
            else if (tank != null && tank is AITankPlayer)
            {
                (tank as AITankPlayer).FSMTrigger(triggerInfos[i].fsmTriggerId, triggerInfos[i].fsmTriggerParam);
            }
        }
        // Hides only the visual body; listeners stay registered, so the trigger can fire again.
        if (triggerBody != null)
		{
			triggerBody.SetActive(false);
		}
    }
}

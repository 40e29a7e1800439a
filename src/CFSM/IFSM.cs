/*
 * Declares the trigger kinds a state machine can receive and the contract its host implements. The
 * host adds and removes transition conditions, reports condition values by id, reacts to state
 * entry and exit, and handles triggers.
 */
using UnityEngine;

namespace CFSM
{
    public enum FSMTriggerType
    {
        FSM_TRIGGER_SPAWN,
        FSM_TRIGGER_MOVE,
        FSM_TRIGGER_MOVE_TO,
        FSM_TRIGGER_ATTACK,
        FSM_TRIGGER_LOCK,
        FSM_TRIGGER_MESSAGE,
    }

    public interface ICFSM
    {
        //状态机转移条件注册
        void FSMRegisterCondition();
        //状态机转移条件移除
        void FSMUnRegisterCondition();
        //获取转移值
        object FSMGetConditionValue(string conditionId);
        void FSMOnEnter(string fsmStateId);
        void FSMOnLeave(string fsmStateId);
        void FSMTrigger(FSMTriggerType fsmTriggerType, string triggerParam);
    }
}

/*
 * Runs a finite state machine over an array of FSMNode entries for an ICFSM owner, which supplies
 * condition values and receives enter, leave and trigger callbacks. The constructor registers the
 * owner's conditions, and then fsmInit must select the default node before fsmCheck or
 * fsmSetTrigger do anything. Every state change follows the same order: the owner's leave
 * callback, the leave triggers, the index update, the owner's enter callback, then the enter
 * triggers.
 */
using UnityEngine;

namespace CFSM
{
	/// <summary>
	/// FSM状态机的客户端实现
	/// </summary>
	public class FSMCaster
	{
		/// <summary>
		/// Set by fsmInit, and stays null if fsmInit is never called or is only given null.
		/// </summary>
		private FSMNode[] fsmNodes;
		private ICFSM owner;
		/// <summary>
		/// Index into fsmNodes of the active state; -1 means no active state, which makes fsmCheck
		/// and fsmSetTrigger return at once.
		/// </summary>
		private int curStateIdx = -1;

		public FSMCaster(ICFSM fsmOwner)
		{
			owner = fsmOwner;
			//注册该状态机所拥有的条件
			owner.FSMRegisterCondition();
		}

		/// <summary>
		/// Runs whenever the garbage collector finalizes the caster, not at a fixed point, and
		/// undoes the registration made in the constructor.
		/// </summary>
		~FSMCaster()
		{
			owner.FSMUnRegisterCondition();
		}

		public void fsmInit(FSMNode[] nodes)
		{
			// A null array leaves the earlier nodes and current state as they were.
			if (nodes == null)
			{
				return;
			}
			fsmNodes = nodes;
			//初始化状态
			for (int i = 0; i < fsmNodes.Length; i++)
			{
				// Only the first node flagged as default is entered; if none is flagged,
				// curStateIdx keeps its value (-1 on a fresh caster) and the machine stays
				// inactive.
				if (fsmNodes[i].isDefault)
				{
					curStateIdx = i;
					owner.FSMOnEnter(fsmNodes[i].fsmStateId);
					//处理进入触发器
					fsmTrigger(fsmNodes[curStateIdx].enterFSMTriggerId);
					break;
				}
			}
		}

		/// <summary>
		/// Linear search by state id using ordinal string equality; returns the first match, or -1
		/// when no node has that id.
		/// </summary>
		private int fsmGetStateIdx(string stateId)
		{
			for (int i = 0; i < fsmNodes.Length; i++)
			{
				if (fsmNodes[i].fsmStateId == stateId)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Tests the current node's outgoing transitions in list order and takes the first whose
		/// conditions all hold, so at most one state change happens per call.
		/// </summary>
		public void fsmCheck()
		{
			if (curStateIdx == -1 || owner == null)
			{
				return;
			}
			//直接判断达成Condition进行状态改变
			FSMNode curNode = fsmNodes[curStateIdx];
			if (curNode.otherFSMNodes.Count > 0)
			{
				for (int i = 0; i < curNode.otherFSMNodes.Count; i++)
				{
					string stateId = curNode.otherFSMNodes[i].fsmStateId;
					FSMCondition[] conditions = curNode.otherFSMNodes[i].conditions;
					// Starts true and each condition is ANDed into it, so a transition with an
					// empty conditions array is taken as soon as it is checked.
					bool flag = true;
					for (int j = 0; j < conditions.Length; j++)
					{
						FSMCondition condition = conditions[j];
						// The cast below must match valueType, because a boxed int cast to float
						// throws InvalidCastException. A bool condition, or an equal one of BOOL
						// value type, compares the bool with the text: "true" in any case is true.
						object curValue = owner.FSMGetConditionValue(condition.conditionId);
						// A type and valueType pair with no branch, such as GREATER with a BOOL
						// value type, leaves flag unchanged and so counts as met.
						switch (condition.type)
						{
							case FSMConditionType.BOOL:
								{
									flag &= (bool)curValue == bool.TrueString.Equals(condition.value, System.StringComparison.OrdinalIgnoreCase);
								}
								break;
							//相等
							case FSMConditionType.EQUAL:
								{
									if (condition.valueType == FSMConditionValueType.FLOAT)
									{
										flag &= (float)curValue == HelperUtils.hlpObjectToFloat(condition.value);
									}
									else if (condition.valueType == FSMConditionValueType.INT)
									{
										flag &= (int)curValue == HelperUtils.hlpObjectToInt(condition.value);
									}
									else if (condition.valueType == FSMConditionValueType.BOOL)
									{
										flag &= (bool)curValue == bool.TrueString.Equals(condition.value, System.StringComparison.OrdinalIgnoreCase);
									}
								}
								break;
							//大于
							case FSMConditionType.GREATER:
								{
									if (condition.valueType == FSMConditionValueType.FLOAT)
									{
										flag &= (float)curValue > HelperUtils.hlpObjectToFloat(condition.value);
									}
									else if (condition.valueType == FSMConditionValueType.INT)
									{
										// Example: if hlpObjectToInt turns the stored text into 5
										// and the owner reports 7, then 7 > 5 holds and the next
										// condition is checked.
										flag &= (int)curValue > HelperUtils.hlpObjectToInt(condition.value);
									}
								}
								break;
							//小于
							case FSMConditionType.LESS:
								{
									if (condition.valueType == FSMConditionValueType.FLOAT)
									{
										flag &= (float)curValue < HelperUtils.hlpObjectToFloat(condition.value);
									}
									else if (condition.valueType == FSMConditionValueType.INT)
									{
										flag &= (int)curValue < HelperUtils.hlpObjectToInt(condition.value);
									}
								}
								break;
						}
						// Stops at the first failed condition, so the owner is not asked for that
						// transition's later condition values.
						if (!flag)
						{
							break;
						}
					}
					if (flag)
					{
						//inout fsm-trigger
						owner.FSMOnLeave(curNode.fsmStateId);
						//trigger leave fsm-trigger
						fsmTrigger(curNode.leaveFSMTriggerId);
                        // The target index is looked up after the leave callbacks, so those
                        // callbacks still see the old state as current.
                        curStateIdx = fsmGetStateIdx(stateId);
						owner.FSMOnEnter(stateId);
						//trigger enter fsm-trigger
						fsmTrigger(fsmNodes[curStateIdx].enterFSMTriggerId);
						// The new node's transitions are not tested until the next fsmCheck call.
						break;
					}
				}
			}
		}

		/// <summary>
		/// 触发器类型
		/// </summary>
		/// <param name="fsmNewStateId">要切换到的状态</param>
		public void fsmSetTrigger(string fsmNewStateId)
		{
			// Forces a change without testing any conditions; switching to the current state id is
			// not skipped, so the leave and enter callbacks both run.
			if (curStateIdx == -1 || owner == null)
			{
				return;
			}
			FSMNode curNode = fsmNodes[curStateIdx];
			//in out fsm-trigger
			owner.FSMOnLeave(curNode.fsmStateId);
			//trigger leave fsm-trigger
			fsmTrigger(curNode.leaveFSMTriggerId);
			curStateIdx = fsmGetStateIdx(fsmNewStateId);
			owner.FSMOnEnter(fsmNewStateId);
			//trigger enter fsm-trigger
			fsmTrigger(fsmNodes[curStateIdx].enterFSMTriggerId);
		}

		/// <summary>
		/// Each parameter takes exactly one path: a set triggerObj comes first, then message-type
		/// triggers go to Messenger, and the rest go to the owner.
		/// </summary>
		private void fsmTrigger(FSMTriggerParam[] triggerParams)
		{
			for (int i = 0; i < triggerParams.Length; i++)
			{
				if (triggerParams[i].triggerObj != null)
				{
					// Unity's SendMessage calls the method named after the enum member, passing
					// fsmTriggerParam as its argument.
					triggerParams[i].triggerObj.SendMessage(triggerParams[i].fsmTriggerId.ToString(), triggerParams[i].fsmTriggerParam);
				}
				else if (triggerParams[i].fsmTriggerId == FSMTriggerType.FSM_TRIGGER_MESSAGE)
				{
					// Without a second parameter, only fsmTriggerParam is passed to Broadcast;
					// otherwise fsmTriggerParam2 is added as a string argument.
					if (string.IsNullOrEmpty(triggerParams[i].fsmTriggerParam2))
					{
						Messenger.Broadcast(triggerParams[i].fsmTriggerParam, false);
					}
					else
					{
						Messenger.Broadcast<string>(triggerParams[i].fsmTriggerParam, triggerParams[i].fsmTriggerParam2, false);
					}
				}
				else if (owner != null)
				{
					owner.FSMTrigger(triggerParams[i].fsmTriggerId, triggerParams[i].fsmTriggerParam);
				}
			}
		}
	}
}

/*
 * Serializable structs describe a state machine as data. Each FSMNode names a state, flags whether
 * it is the default, holds enter and leave trigger parameters, and lists other states, each paired
 * with an array of conditions. Condition values are kept as strings beside a valueType of INT,
 * FLOAT or BOOL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CFSM
{
	[Serializable]
	public struct FSMNode
	{
		public string fsmStateId;
		public bool isDefault;	
		public FSMTriggerParam[] enterFSMTriggerId;
		public FSMTriggerParam[] leaveFSMTriggerId;
		public List<FSMConditonNode> otherFSMNodes;
	}

	[Serializable]
	public struct FSMConditonNode
	{
		public string fsmStateId;
		public FSMCondition[] conditions;
	}

	public delegate object FSMGetConditionValueFunc();

	public enum FSMConditionType : int
	{
		BOOL = 0,
		//小于
		LESS,
		//大于
		GREATER,
		//等于
		EQUAL,
	}
	
	public enum FSMConditionValueType : int
	{
		INT = 0,
		FLOAT,
		BOOL,
	}
	
	[Serializable]
	public struct FSMCondition
	{
		public string conditionId;
		public FSMConditionType type;
		public FSMConditionValueType valueType;
		public string value;		
	}	

	[Serializable]
	public struct FSMTriggerParam
	{
		public GameObject triggerObj;
		public FSMTriggerType fsmTriggerId;
		public string fsmTriggerParam;
		public string fsmTriggerParam2;
	}
}

using System;
using com.yd.app.battle;
using com.yd.server.app.crazytank.protocol;
using com.yd.server.common.protocol.game.party;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

/// <summary>
/// Serializable so the text pair can be assigned in the Inspector as a field of another component.
/// </summary>
[Serializable]
public class UIRankedReward
{
    public Text rewardDesc;
    public Text rewardCount;
}

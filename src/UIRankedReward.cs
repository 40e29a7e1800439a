/*
 * Serializable holder for a reward description text and count text.
 */
using System;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UIRankedReward
{
    public Text rewardDesc;
    public Text rewardCount;
}

/*
 * Relays a server revive list as events, sending the local player's tank and every other tank
 * under separate events.
 */
using UnityEngine;
using System.Collections.Generic;


public class RoomTankManager : MonoBehaviour
{
    public static RoomTankManager instance;

    /// <summary>
    /// Keeps the first instance; any later one stays alive but is not referenced.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void RtmTankRevive(List<com.yd.server.app.crazytank.protocol.RoomTank> TankInfos)
    {
        for (int i = 0; i < TankInfos.Count; i++)
        {
            if (TankInfos[i].id == Player.instance.user.id)
            {
                Messenger.Broadcast(GameEvents.EVT_BATTLE_REVIVE_SELF.ToString(), TankInfos[i]);
            }
            else
            {
                Messenger.Broadcast(GameEvents.EVT_BATTLE_REVIVE_OTHER.ToString(), TankInfos[i]);
            }
        }
    }

}

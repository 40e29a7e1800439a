/*
 * Registers each placed building in a static map by serialId in Awake and removes it in OnDestroy,
 * so GetBuilding can find it from anywhere. On the building-init event it builds a RoomBuilding
 * from its position, yaw and npc-table health and hands it to the room handle.
 */
using UnityEngine;
using System.Collections.Generic;

//<type value="battlefield."></type>
//<name>建筑对象，放置到预制上</name>
//<depending>null</depending>
public class BuildingRegister : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances; Dictionary.Add throws on a repeated key, so every placed building
    /// needs a distinct serialId.
    /// </summary>
    private static Dictionary<int, GameObject> sAllBuilding = new Dictionary<int, GameObject>();

    /// <summary>
    /// Returns null when no building with that id is registered.
    /// </summary>
    public static GameObject GetBuilding(int serialId)
    {
        GameObject building = null;
        sAllBuilding.TryGetValue(serialId, out building);

        return building;
    }

    //场景中部署的建筑序号，从1开始
    public int serialId;
    public string buildno;

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        //画建筑的中心点
        Gizmos.DrawSphere(transform.position, 0.1f);
    }

    private void Awake()
    {
        sAllBuilding.Add(serialId, gameObject);
        Messenger.AddListener<string, bool>(GameEvents.EVT_BATTLE_BUILDING_INIT.ToString(), msgBuildingInit);
    }

    void OnDestroy()
    {
        sAllBuilding.Remove(serialId);
        Messenger.RemoveListener<string, bool>(GameEvents.EVT_BATTLE_BUILDING_INIT.ToString(), msgBuildingInit);
    }

    private void msgBuildingInit(string msgKey, bool isAllFinished)
    {
        // Without a room there is nowhere to report the building, so the event is ignored.
        if(Player.instance.roomHandle == null)
            return;
        
        com.yd.server.app.crazytank.protocol.RoomBuilding building = new com.yd.server.app.crazytank.protocol.RoomBuilding();
        building.id = serialId;
        building.buildingid = serialId;  //设置serialId
        building.buildingno = buildno;  //npc类型
        building.controlby = 0;
        // Health comes from the npc data looked up by buildno, and both maximum and current health
        // start at that value.
        int healthpoint = DataAccessor.instance.npcGetData().npcGet(buildno).healthpoint;
        building.healthpoint = healthpoint;
        building.curHealthpoint = healthpoint;    //设置血量
        Transform tran = transform;
        building.angle = tran.eulerAngles.y;
        building.dx = 0;
        building.dy = 0;
        building.dz = 0;
        Vector3 pos = tran.position;
        building.x = pos.x;
        building.y = pos.y;
        building.z = pos.z;
        Player.instance.roomHandle.rmBuildingEnter(building);
    }
}

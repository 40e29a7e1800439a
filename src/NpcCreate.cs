/*
 * Builds RoomTank records for NPCs from equipment data. The PveNpcInfo overload reads chassis,
 * turret and paint entries as [itemno, lv, star] arrays and passes them to the SimpleEquipInfo
 * overload. That overload expands each entry into an Equip that has one part per part id in its
 * data, all at the equip's level. tankSetEquip then copies equip numbers and levels onto the tank
 * and fills each stat by summing one property over the equips and their parts. It also sets the
 * bullet count from the turret data. An existing tank can be passed in to be refilled instead of
 * allocating a new one.
 */
using com.yd.server.app.crazytank.protocol;

public class NpcCreate
{
    /// <summary>
    /// Sums one property over the chassis and turret base values at their levels, plus every part
    /// of all three equips. Paint adds only through its parts.
    /// </summary>
    static float getPropertyValue(string propertyKey, Equip chassisEquip, Equip turretEquip, Equip paintEquip)
    {
        float result = 0;

        EquipInfo chassisInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(chassisEquip.equipno);
        EquipInfo turretInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(turretEquip.equipno);
        EquipInfo paintInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(paintEquip.equipno);

        result = HelperUtils.hlpGetTankProperty(propertyKey, chassisInfo, chassisEquip.lv)
                + HelperUtils.hlpGetTankProperty(propertyKey, turretInfo, turretEquip.lv);
        // The loop count comes from the equip data, but the index reads the equip's own part list.
        // That list needs at least as many entries, which the SimpleEquipInfo overload of
        // tankCreate builds exactly.
        for (int i = 0; i < chassisInfo.parts.Length; i++)
        {
            EquipPartInfo chassisPartInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(chassisEquip.part[i].id);
            result += HelperUtils.hlpGetTankProperty(propertyKey, chassisPartInfo, chassisEquip.part[i].lv);
        }
        for (int i = 0; i < turretInfo.parts.Length; i++)
        {
            EquipPartInfo turretPartInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(turretEquip.part[i].id);
            result += HelperUtils.hlpGetTankProperty(propertyKey, turretPartInfo, turretEquip.part[i].lv);
        }
        for (int i = 0; i < paintInfo.parts.Length; i++)
        {
            EquipPartInfo paintPartInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(paintEquip.part[i].id);
            result += HelperUtils.hlpGetTankProperty(propertyKey, paintPartInfo, paintEquip.part[i].lv);
        }
        return result;
    }

    public struct SimpleEquipInfo
    {
        public string itemno;
        public int lv;
        public int star;
    }

    public static RoomTank tankCreate(long uId, PveNpcInfo npcInfo, RoomTank _rmTank = null)
    {
        if(npcInfo != null)
        {
            // getEquips must return at least three elements: item number, level, then star.
            object[] list = npcInfo.getEquips("chassis");
            SimpleEquipInfo chassis;
            chassis.itemno = list[0].ToString();
            chassis.lv = HelperUtils.hlpObjectToInt(list[1]);
            chassis.star = HelperUtils.hlpObjectToInt(list[2]);

            list = npcInfo.getEquips("turret");
            SimpleEquipInfo turret;
            turret.itemno = list[0].ToString();
            turret.lv = HelperUtils.hlpObjectToInt(list[1]);
            turret.star = HelperUtils.hlpObjectToInt(list[2]);

            list = npcInfo.getEquips("paint");
            SimpleEquipInfo paint;
            paint.itemno = list[0].ToString();
            paint.lv = HelperUtils.hlpObjectToInt(list[1]);
            paint.star = HelperUtils.hlpObjectToInt(list[2]);


            return tankCreate(uId, chassis, turret, paint, _rmTank);
        }

        // With no NPC info only the id is set. tankSetEquip(null) then leaves stats untouched and
        // recomputes only bullet and view from the tank's existing turret fields, so a reused tank
        // must already carry them.
        RoomTank tmpTank = (_rmTank == null) ? new RoomTank() : _rmTank;
        tmpTank.id = uId;
        tankSetEquip(null, ref tmpTank);
        return tmpTank;
    }

    public static RoomTank tankCreate(long uId, SimpleEquipInfo chassis, SimpleEquipInfo turret, SimpleEquipInfo paint, RoomTank _rmTank = null)
    {
        RoomTank tmpTank = (_rmTank == null) ? new RoomTank() : _rmTank;

        Equip[] equips;
        bool isMainExp = false;
        if (!isMainExp)
        {
            equips = new Equip[3];
            // The order is chassis at index 0, turret at 1 and paint at 2, the layout tankSetEquip
            // reads by index.
            for (int i = 0; i < 3; i++)
            {
                equips[i] = new Equip();
                switch (i)
                {
                    case 0:
                        {
                            equips[i].equipno = chassis.itemno;
                            equips[i].lv = chassis.lv;
                            equips[i].star = chassis.star;
                            equips[i].used = 1;
                        }
                        break;
                    case 1:
                        {
                            equips[i].equipno = turret.itemno;
                            equips[i].lv = turret.lv;
                            equips[i].star = turret.star;
                            equips[i].used = 1;
                        }
                        break;
                    case 2:
                        {
                            equips[i].equipno = paint.itemno;
                            equips[i].lv = paint.lv;
                            equips[i].star = paint.star;
                            equips[i].used = 1;
                        }
                        break;
                }

                EquipInfo eqpInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(equips[i].equipno);
                // Adds one part per part id listed in the data, each at the owning equip's level
                // rather than a level of its own.
                for (int j = 0; j < eqpInfo.parts.Length; j++)
                {
                    var _chassis = new EquipPart();
                    _chassis.id = eqpInfo.parts[j].ToString();
                    _chassis.lv = equips[i].lv;
                    equips[i].part.Add(_chassis);
                }
            }
        }
        else
        {
            equips = Player.instance.eqcHandle.eqcGetCurTankEquips(true);
        }
        tmpTank.id = uId;
        tankSetEquip(equips, ref tmpTank);
        return tmpTank;
    }

    public static void tankSetEquip(Equip[] equips, ref RoomTank rmTank)
    {
        if (equips != null)
        {
            rmTank.chassisEquipno = equips[0].equipno;
            rmTank.chassisLv = equips[0].lv;
            rmTank.turretEquipno = equips[1].equipno;
            rmTank.turretLv = equips[1].lv;
            rmTank.paintEquipno = equips[2].equipno;
            rmTank.paintLv = equips[2].lv;
            // Each stat is computed by a separate summing pass over all equips and parts.
            rmTank.armor = getPropertyValue("ui_property_arm", equips[0], equips[1], equips[2]);
            rmTank.attack = getPropertyValue("ui_property_atk", equips[0], equips[1], equips[2]);
            rmTank.fireinterval = getPropertyValue("ui_property_firerate", equips[0], equips[1], equips[2]);
            rmTank.firerange = getPropertyValue("ui_property_range", equips[0], equips[1], equips[2]);
            // Current and maximum health get the same sum, so the tank starts at full health.
            rmTank.curHealthpoint = HelperUtils.hlpObjectToInt(getPropertyValue("ui_property_hp", equips[0], equips[1], equips[2]));
            rmTank.healthpoint = HelperUtils.hlpObjectToInt(getPropertyValue("ui_property_hp", equips[0], equips[1], equips[2]));
            rmTank.reloadclip = getPropertyValue("ui_property_reloadclip", equips[0], equips[1], equips[2]);
            rmTank.speed = getPropertyValue("ui_property_maxspeed", equips[0], equips[1], equips[2]);
            rmTank.turretrotation = getPropertyValue("ui_property_turretrotation", equips[0], equips[1], equips[2]);
            rmTank.chassisrotation = getPropertyValue("ui_property_chassisrotation", equips[0], equips[1], equips[2]);
        }
        // Runs even when equips is null, using whatever turret number and level the tank already
        // holds.
        var turretInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(rmTank.turretEquipno);
        // Indexed by level minus one, so level 1 reads element 0. The turret level must be at
        // least 1 and within the array.
        rmTank.bullet = HelperUtils.hlpObjectToInt(turretInfo.initbullet[rmTank.turretLv - 1]);
        rmTank.view = 1000;
    }
}

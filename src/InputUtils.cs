// The game's InputUtils class, written from its callers (TankPlayer, CameraSmoothFollow, MoveForArt, BattlePVPPanel, LuaHelper).
using UnityEngine;

/// <summary>
/// The driving input of the battle: the on-screen joystick the battle panel (or Lua) assigns, each axis
/// in -1..1. While the stick is not assigned or is not being pushed on an axis, that axis comes from
/// the input axes ("Horizontal", "Vertical": keys or pad).
/// </summary>
public static class InputUtils
{
    public static UIJoystick joystick;

    public static float getHorizontal()
    {
        float value = 0f;
        if (joystick != null)
        {
            value = joystick.GetPosition().x;
        }
        if (value == 0f)
        {
            value = Input.GetAxis("Horizontal");
        }
        return value;
    }

    public static float getVertical()
    {
        float value = 0f;
        if (joystick != null)
        {
            value = joystick.GetPosition().y;
        }
        if (value == 0f)
        {
            value = Input.GetAxis("Vertical");
        }
        return value;
    }
}

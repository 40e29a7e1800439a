/*
 * Holds the Animator trigger names fired by ChassisController and CarController. ParticleHolder is
 * an inspector pair of a particle asset name and the transform the loaded particle is parented to.
 */
using UnityEngine;

[System.Serializable]
public class ParticleHolder
{
    public string particle;
    public Transform attachPoint;
}

public class ChassisAnimatorState
{
    public static string IDLE = "Idle";
    public static string FIRE_HEAVY_WEAPON = "FireHeavyWeapon";
    public static string FIRE_LIGHT_WEAPON = "FireLightWeapon";
    public static string INCLINE_BACKWARD = "Backward";
    public static string INCLINE_BACKWARD_STOP = "BackwardStop";
    public static string INCLINE_FORWARD = "Forward";
    public static string INCLINE_FORWARD_STOP = "ForwardStop";
    public static string HIT = "Hit";
    public static string LIGHT_HIT = "Light_Hit";
    public static string FIRE = "Fire";
}

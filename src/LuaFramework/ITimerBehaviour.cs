/*
 * Contract for objects that receive a TimerUpdate call with no arguments.
 */
using UnityEngine;

namespace LuaFramework
{
    public interface ITimerBehaviour
    {
        void TimerUpdate();
    }
}

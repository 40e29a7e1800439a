/*
 * Base for per-character animation catalogs. Subclasses supply idle and action state names, which
 * the generic helpers can build from an enum's member names. hasState checks a name against the
 * combined list, and AnimationCaster uses it to refuse unknown names.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseAnimationGem : IAnimationGem
{
	///
    /// Idle like action, std loop animation
    ///
    private string[] animation_idles = null;
    protected string[] getIdles<T>()
    {
        // The list is built once and cached, so later calls return the first enum's names whatever
        // T is. getActions<T> works the same way with its own cache.
        if (animation_idles == null)
        {
            List<string> list = new List<string>();
            System.Array values = System.Enum.GetValues(typeof(T));
            foreach (T act in values)
            {
                list.Add(act.ToString());
            }
            animation_idles = list.ToArray();
        }
        return animation_idles;
    }

    ///
    /// Action like action, 方向键控制的跑动
    ///
    private string[] animation_actions = null;
    protected string[] getActions<T>()
    {
        if (animation_actions == null)
        {
            List<string> list = new List<string>();
            System.Array values = System.Enum.GetValues(typeof(T));
            foreach (T act in values)
            {
                list.Add(act.ToString());
            }
            animation_actions = list.ToArray();
        }
        return animation_actions;
    }

    ////////////////////////////////////////////
    /// 多个角色之间会重用的动作
    public virtual string[] getIdles()
    {
        return null;
    }

    ////////////////////////////////////////////
    /// 多个角色之间会重用的动作
    public virtual string[] getActions()
    {
        return null;
    }

    ////////////////////////////////////////////
    /// 多个角色之间会重用的动作
    public virtual string getTouchs(int touchIdx)
    {
        return null;
    }

    ///
    /// Touch standard animations
    ///
    private string[] animation_touchs = null;
    private string[] getTouchs()
    {
        if (animation_touchs == null)
        {
            List<string> list = new List<string>();
            animation_touchs = list.ToArray();
        }
        return animation_touchs;
    }

    /// <summary>
    /// getIdles() and getActions() must be overridden to return arrays, since List.AddRange throws
    /// on null. The touch list is always empty. Each call builds a new array.
    /// </summary>
    public string[] getAll()
    {
        List<string> list = new List<string>();
        list.AddRange(getIdles());
        list.AddRange(getActions());
        list.AddRange(getTouchs());
        return list.ToArray();
    }

    public bool hasState( string stateName )
    {
        bool res = false;
        string[] all = getAll();
        // Linear ordinal comparison over a freshly built list, so each call costs one full getAll.
        foreach ( string state in all )
        {
            if ( state.Equals( stateName ) )
            {
                res = true;
                break;
            }
        }

        return res;
    }

    public virtual string getDefault() 
    { 
        return string.Empty; 
    }

    public virtual void actionFinished(string[] paramStr)
    {   //处理动作结束事件
    }
}

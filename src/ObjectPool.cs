using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 对象池工厂类
/// </summary>
/// <typeparam name="T"></typeparam>
public class ObjectPool<T> where T : class, new()
{
    /// <summary>
    /// 对象池
    /// </summary>
    private Stack<T> m_objectStack = new Stack<T>();

    /// <summary>
    /// 对象池锁
    /// </summary>
    private object m_locker = new object();

    /// <summary>
    /// 取出对象
    /// </summary>
    /// <returns></returns>
    public T New()
    {
        T tmp = null;
        // The lock serializes Pop and Push, so New and Store never touch the stack at the same
        // time.
        lock (m_locker)
        {
            if (m_objectStack.Count == 0)
            {
                // new一个对象
                tmp = new T();
            }
            else
            {
                // 从池里取出一个对象
                tmp = m_objectStack.Pop();
            }
        }
        return tmp;
    }

    /// <summary>
    /// 存贮对象
    /// </summary>
    /// <returns></returns>
    public void Store(T t)
    {
        // Objects are not reset here; the next New returns them with whatever state they had.
        lock (m_locker)
        {
            //存入对象池
            m_objectStack.Push(t);
        }
    }
}

// Stand-in for the Unity engine: coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    // Waits while keepWaiting is true, polled once a frame after Update.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    // An operation that finishes on some later frame; a coroutine yielding it resumes once isDone.
    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> m_IsDone;
        internal float m_Progress;
        bool m_Done;

        public bool isDone
        {
            get
            {
                if (!m_Done && m_IsDone != null && m_IsDone())
                    m_Done = true;
                return m_Done;
            }
        }

        public float progress
        {
            get { return isDone ? 1f : m_Progress; }
        }

        /// <summary>
        /// This flag is only stored: nothing reads it, so setting it to false does not hold the
        /// operation at 0.9 progress with isDone false as it does in Unity.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;

        internal void Finish()
        {
            m_Done = true;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { NextFrame, Seconds, Fixed, EndOfFrame, Poll, Child }

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_MethodName;
        internal bool m_Done;
        Wait m_Wait;
        float m_ResumeAt;
        int m_MinFrame;
        int m_MinFixed;
        object m_Waiting;
        readonly List<Coroutine> m_Waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
        }

        bool OwnerAlive
        {
            get { return !m_Owner.m_Destroyed && m_Owner.m_GameObject != null && m_Owner.m_GameObject.IsLive && m_Owner.m_GameObject.activeInHierarchy; }
        }

        internal bool Ready(Coroutines.Phase phase)
        {
            if (m_Done)
                return false;
            switch (m_Wait)
            {
                case Wait.NextFrame:
                    return phase == Coroutines.Phase.Update && Time.frameCount >= m_MinFrame;
                case Wait.Seconds:
                    return phase == Coroutines.Phase.Update && Time.frameCount >= m_MinFrame && Time.time >= m_ResumeAt;
                case Wait.Fixed:
                    return phase == Coroutines.Phase.Fixed && PlayerLoop.FixedStep >= m_MinFixed;
                case Wait.EndOfFrame:
                    return phase == Coroutines.Phase.EndOfFrame && Time.frameCount >= m_MinFrame;
                case Wait.Poll:
                    if (phase != Coroutines.Phase.Update || Time.frameCount < m_MinFrame)
                        return false;
                    if (m_Waiting is CustomYieldInstruction cy)
                        return !cy.keepWaiting;
                    return ((AsyncOperation)m_Waiting).isDone;
                default:
                    return false;
            }
        }

        internal void Advance()
        {
            if (m_Done)
                return;
            if (!OwnerAlive)
            {
                Kill();
                return;
            }
            bool more;
            try
            {
                more = m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (m_Done)
                return;
            if (!more)
            {
                Finish();
                return;
            }
            WaitFor(m_Routine.Current);
        }

        void WaitFor(object y)
        {
            m_Waiting = y;
            m_MinFrame = Time.frameCount + 1;
            if (y is WaitForSeconds ws)
            {
                m_Wait = Wait.Seconds;
                m_ResumeAt = Time.time + ws.m_Seconds;
            }
            else if (y is WaitForFixedUpdate)
            {
                m_Wait = Wait.Fixed;
                m_MinFixed = PlayerLoop.FixedStep + 1;
            }
            else if (y is WaitForEndOfFrame)
            {
                m_Wait = Wait.EndOfFrame;
                m_MinFrame = PlayerLoop.InEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
            }
            else if (y is CustomYieldInstruction || y is AsyncOperation)
                m_Wait = Wait.Poll;
            else if (y is Coroutine child)
                WaitForChild(child);
            else if (y is IEnumerator e)
                WaitForChild(Coroutines.Start(m_Owner, e, null));
            else
                m_Wait = Wait.NextFrame;
        }

        void WaitForChild(Coroutine child)
        {
            if (child == null || child.m_Done)
            {
                m_Wait = Wait.NextFrame;
                return;
            }
            m_Wait = Wait.Child;
            child.m_Waiters.Add(this);
        }

        void Finish()
        {
            m_Done = true;
            Coroutine[] waiters = m_Waiters.ToArray();
            m_Waiters.Clear();
            foreach (Coroutine w in waiters)
                w.Advance();
        }

        internal void Kill()
        {
            if (!m_Done)
                Finish();
        }
    }

    internal static class Coroutines
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("Coroutine couldn't be started: the routine is null");
                return null;
            }
            GameObject go = owner.m_GameObject;
            if (owner.m_Destroyed || go == null || !go.IsLive || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (go != null ? go.name : "") + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            s_Running.Add(c);
            c.Advance();
            return c;
        }

        // Stops the owner's coroutines that match (all of them when match is null).
        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Running.ToArray())
                if (c.m_Owner == owner && !c.m_Done && (match == null || match(c)))
                    c.Kill();
        }

        internal static void Run(Phase phase)
        {
            foreach (Coroutine c in s_Running.ToArray())
                if (c.Ready(phase))
                    c.Advance();
            s_Running.RemoveAll(c => c.m_Done);
        }
    }
}

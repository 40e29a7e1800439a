// Stand-in for the Unity engine: the player loop, and EngineHost, the API through which a host program drives it.
//
// Host API (static class UnityEngine.EngineHost):
//   Paths (set before the game starts; Application.* and Resources read them):
//     AssetsPath            the project's Assets folder (default: ./Assets); Resources.Load reads AssetsPath/Resources,
//                           Application.streamingAssetsPath is StreamingAssetsPath = AssetsPath/StreamingAssets.
//     PersistentDataPath    Application.persistentDataPath, home of PlayerPrefs (default: <temp>/unity-standin/persistent).
//   Logs: KeepLogging (true: keep writing after the game turns Debug.logger.logEnabled off).
//   Running: Step(float dt) runs one frame of dt seconds (capped at 1/3 s): posted work, Start of new scripts, FixedUpdate steps of
//     Time.fixedDeltaTime (each followed by the trigger messages and WaitForFixedUpdate coroutines), Update, NavMeshAgent steering, Invoke timers,
//     coroutines waiting on null/WaitForSeconds/WWW/AsyncOperation/nested coroutines, Start of scripts added meanwhile,
//     LateUpdate, WaitForEndOfFrame coroutines, Destroy, PlayerPrefs saving, a requested level load, a requested quit.
//     RunFor(float seconds, float dt = 1/30)   frames of dt until that much game time has gone (or Quit).
//     RunUntil(Func<bool> done, float maxSeconds, float dt = 1/30)   frames until done() is true; returns done().
//     RealTime (default true)         RunFor/RunUntil sleep so game time does not run ahead of the wall clock
//                                     (network replies and WWW arrive in real time); false runs frames flat out.
//     Post(Action action)             queues work for the main loop from any thread (run at the start of the next frame).
//     QuitRequested                   true after Application.Quit (OnApplicationPause(true) and OnApplicationQuit have then been sent);
//                                     set false, the app is started again: the player loop runs again.
//   Scene:
//     RegisterLevel(string name, Action build)   the builder Application.LoadLevel(name) runs after it has destroyed
//                                     the roots not marked DontDestroyOnLoad; levels are numbered in registration order.
//     SetLoadedLevel(string name)     names the level the host built itself at start (Application.loadedLevelName).
//     SendToAll(string message, object arg = null)   sends an engine message (e.g. "OnApplicationPause", true) to every
//                                     script on an active object of the scene, as the engine does for application events.
//   Android (there is no Java VM; see AndroidJava.cs):
//     RegisterJavaClass(string javaClassName, object standIn)   the C# object (or System.Type, for static members)
//                                     that AndroidJavaClass(javaClassName) and the objects it returns dispatch to.
//     UnitySendMessage(string gameObjectName, string methodName, string message)   a reply from the Java side: on the
//                                     next frame, GameObject.Find(gameObjectName).SendMessage(methodName, message).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        static string s_Assets, s_Persistent;

        public static string AssetsPath
        {
            get { return s_Assets ?? Path.GetFullPath("Assets"); }
            set { s_Assets = value; }
        }

        public static string ResourcesPath
        {
            get { return Path.Combine(AssetsPath, "Resources"); }
        }

        public static string StreamingAssetsPath
        {
            get { return Path.Combine(AssetsPath, "StreamingAssets"); }
        }

        public static string PersistentDataPath
        {
            get { return s_Persistent ?? Path.Combine(Path.GetTempPath(), "unity-standin", "persistent"); }
            set { s_Persistent = value; PlayerPrefs.Forget(); }
        }

        // True keeps Debug output on after the game sets Debug.logger.logEnabled = false.
        public static bool KeepLogging { get; set; }

        public static bool QuitRequested
        {
            get { return PlayerLoop.QuitDone; }
            set { PlayerLoop.QuitDone = value; }
        }

        public static void Step(float dt)
        {
            PlayerLoop.Step(dt);
        }

        // RunFor/RunUntil keep game time from running ahead of the wall clock unless this is false.
        public static bool RealTime { get; set; } = true;

        // With RealTime, how many game seconds may pass in a second of the wall clock (a test runs the game faster, but
        // not so fast that the game's own timeouts run out before a server in the same process can answer).
        public static float Speed { get; set; } = 1f;

        public static void RunFor(float seconds, float dt = 1f / 30f)
        {
            Stopwatch clock = Stopwatch.StartNew();
            float start = Time.unscaledTime;
            while (Time.unscaledTime - start < seconds - dt * 0.5f && !PlayerLoop.QuitDone)
            {
                PlayerLoop.Step(dt);
                Pace(clock, Time.unscaledTime - start);
            }
        }

        public static bool RunUntil(Func<bool> done, float maxSeconds, float dt = 1f / 30f)
        {
            Stopwatch clock = Stopwatch.StartNew();
            float start = Time.unscaledTime;
            while (!done() && Time.unscaledTime - start < maxSeconds && !PlayerLoop.QuitDone)
            {
                PlayerLoop.Step(dt);
                Pace(clock, Time.unscaledTime - start);
            }
            return done();
        }

        static void Pace(Stopwatch clock, float gameSeconds)
        {
            if (!RealTime)
                return;
            double ahead = gameSeconds / Speed - clock.Elapsed.TotalSeconds;
            if (ahead > 0)
                Thread.Sleep(TimeSpan.FromSeconds(ahead));
        }

        public static void Post(Action action)
        {
            PlayerLoop.Posted.Enqueue(action);
        }

        public static void RegisterLevel(string name, Action build)
        {
            PlayerLoop.LevelIndex(name);
            PlayerLoop.LevelBuilders[name] = build;
        }

        public static void SetLoadedLevel(string name)
        {
            PlayerLoop.LoadedLevel = name;
        }

        public static void RegisterJavaClass(string javaClassName, object standIn)
        {
            AndroidJavaObject.s_Classes[javaClassName] = standIn;
        }

        // As the Java side's UnitySendMessage: on the next frame, the active game object of that name gets
        // SendMessage(methodName, message).
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            Post(() =>
            {
                GameObject go = GameObject.Find(gameObjectName);
                if (go == null)
                    Debug.LogError("SendMessage: object " + gameObjectName + " not found!");
                else
                    go.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver);
            });
        }

        public static void SendToAll(string message, object arg = null)
        {
            foreach (GameObject root in SceneRegistry.Roots())
                foreach (Transform t in root.transform.SelfAndDescendants(false))
                    Messages.Send(t.gameObject, message, arg);
        }
    }

    internal static class PlayerLoop
    {
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<string> s_Levels = new List<string>();
        internal static readonly Dictionary<string, Action> LevelBuilders = new Dictionary<string, Action>();
        internal static readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();
        static float s_FixedAccumulator;
        sealed class LevelRequest
        {
            internal string name;
            internal AsyncOperation op;
            internal bool additive;
        }

        static readonly List<LevelRequest> s_PendingLevels = new List<LevelRequest>();
        static bool s_QuitPending;

        internal static int FixedStep;
        internal static bool InEndOfFrame;
        internal static bool QuitDone;
        internal static string LoadedLevel = "";

        internal static void Register(MonoBehaviour mb)
        {
            s_Behaviours.Add(mb);
        }

        internal static void QueueStart(MonoBehaviour mb)
        {
            s_StartQueue.Add(mb);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static int LevelIndex(string name)
        {
            int i = s_Levels.IndexOf(name);
            if (i < 0)
            {
                s_Levels.Add(name);
                i = s_Levels.Count - 1;
            }
            return i;
        }

        // The level is switched at the end of the frame once the operation's allowSceneActivation is true.
        internal static AsyncOperation RequestLevel(string name, bool additive)
        {
            AsyncOperation op = new AsyncOperation();
            op.m_Progress = 0.9f;
            s_PendingLevels.Add(new LevelRequest { name = name, op = op, additive = additive });
            return op;
        }

        internal static void RequestQuit()
        {
            s_QuitPending = true;
        }

        // One frame: posted work, Start, FixedUpdate steps (with WaitForFixedUpdate), Update, Invoke timers,
        // coroutines (null, WaitForSeconds, WWW/async, custom instructions), LateUpdate, WaitForEndOfFrame,
        // the destroy queue, then a requested level load and quit.
        internal static void Step(float dt)
        {
            if (QuitDone)
                return;
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.unscaledTime += dt;
            float scaled = Math.Min(dt, Time.maximumDeltaTime);
            Time.deltaTime = scaled;
            float frameTime = Time.time + scaled;

            Action action;
            while (Posted.TryDequeue(out action))
                Safe(action);

            RunStarts();

            s_FixedAccumulator += scaled;
            while (Time.fixedDeltaTime > 0f && s_FixedAccumulator >= Time.fixedDeltaTime)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Time.time = Time.fixedTime;
                Time.deltaTime = Time.fixedDeltaTime;
                FixedStep++;
                SendAll("FixedUpdate");
                Physics.StepTriggers();
                Coroutines.Run(Coroutines.Phase.Fixed);
            }
            Time.time = frameTime;
            Time.deltaTime = scaled;

            SendAll("Update");
            NavMeshAgent.StepAll(Time.deltaTime);
            Invokes.Run();
            Coroutines.Run(Coroutines.Phase.Update);
            RunStarts();
            SendAll("LateUpdate");

            InEndOfFrame = true;
            Coroutines.Run(Coroutines.Phase.EndOfFrame);
            InEndOfFrame = false;

            RunDestroyQueue();
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
            PlayerPrefs.SaveIfChanged();

            while (s_PendingLevels.Count > 0 && s_PendingLevels[0].op.allowSceneActivation)
            {
                LevelRequest r = s_PendingLevels[0];
                s_PendingLevels.RemoveAt(0);
                LoadLevelNow(r.name, r.additive);
                r.op.Finish();
            }
            if (s_QuitPending)
            {
                s_QuitPending = false;
                // A mobile player is paused as its activity finishes, before it quits.
                EngineHost.SendToAll("OnApplicationPause", true);
                EngineHost.SendToAll("OnApplicationQuit");
                PlayerPrefs.SaveIfChanged();
                QuitDone = true;
            }
        }

        static void Safe(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                MonoBehaviour[] batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled || !mb.m_GameObject.IsLive)
                        continue;
                    mb.m_Started = true;
                    object r = Messages.Call(mb, "Start");
                    if (r is System.Collections.IEnumerator e)
                        Coroutines.Start(mb, e, null);
                }
            }
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Started || mb.m_Destroyed || !mb.m_Enabled || !mb.m_GameObject.activeInHierarchy)
                    continue;
                Messages.Call(mb, message);
            }
        }

        static void RunDestroyQueue()
        {
            for (int guard = 0; guard < 16 && s_DestroyQueue.Count > 0; guard++)
            {
                List<KeyValuePair<Object, float>> due = s_DestroyQueue.FindAll(p => p.Value <= Time.time);
                if (due.Count == 0)
                    break;
                s_DestroyQueue.RemoveAll(p => p.Value <= Time.time);
                foreach (KeyValuePair<Object, float> p in due)
                {
                    try
                    {
                        p.Key.DestroyNow();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        static void LoadLevelNow(string name, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject root in SceneRegistry.Roots())
                    if (!root.m_DontDestroy && !root.m_Destroyed)
                        root.DestroyNow();
                LoadedLevel = name;
            }
            int index = LevelIndex(name);
            Action build;
            if (LevelBuilders.TryGetValue(name, out build))
                Safe(build);
            EngineHost.SendToAll("OnLevelWasLoaded", index);
        }
    }
}

// Stand-in for Unity's player loop: the engine's per-frame work, run one frame per RunFrame call on the
// calling thread. Also keeps the scene's objects and behaviours, sends activation messages
// (Awake/OnEnable/OnDisable), carries out pending Destroy calls, and passes on what a native host sends
// (UnitySendMessage, application pause and quit).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        [ThreadStatic] internal static int s_AssetDepth;
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly List<MonoBehaviour> s_Deferred = new List<MonoBehaviour>();
        static int s_DeferDepth;

        // Registers the builder that creates a scene's GameObjects when SceneManager loads that name.
        public static void AddScene(string name, Action build)
        {
            SceneManager.AddBuilder(name, build);
        }

        // One frame: Time advance, Start of new behaviours, Update, coroutines, Invoke timers, scene
        // loads, LateUpdate, rendering (Camera.RenderFrame), OnGUI, end-of-frame coroutines, then the
        // pending Destroy calls.
        public static void RunFrame()
        {
            Time.Advance();
            int count = s_Behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour behaviour = s_Behaviours[i];
                if (!behaviour.m_Destroyed && behaviour.m_Live && !behaviour.m_Started)
                {
                    behaviour.m_Started = true;
                    if (MessageDispatch.Send(behaviour, "Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            SendToStarted("Update");
            Coroutine.RunPhase(false);
            Invoker.Run();
            SceneManager.ProcessLoads();
            SendToStarted("LateUpdate");
            Camera.RenderFrame();
            GUI.BeginFrame();
            SendToStarted("OnGUI");
            Coroutine.RunPhase(true);
            ProcessDestroys();
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
        }

        static void SendToStarted(string message)
        {
            int count = s_Behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour behaviour = s_Behaviours[i];
                if (!behaviour.m_Destroyed && behaviour.m_Live && behaviour.m_Started)
                {
                    MessageDispatch.Send(behaviour, message);
                }
            }
        }

        // As UnitySendMessage from a native plugin: methodName(string), or methodName(), on every
        // behaviour of the active object found by GameObject.Find(objectName).
        public static void SendMessage(string objectName, string methodName, string arg)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null)
            {
                Debug.LogError("SendMessage: object " + objectName + " not found (for " + methodName + ")");
                return;
            }
            bool received = false;
            foreach (Component component in go.m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.m_Destroyed
                    && MessageDispatch.Find(behaviour.GetType(), methodName, typeof(string)) != null)
                {
                    received = true;
                    MessageDispatch.Send(behaviour, methodName, arg, typeof(string));
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + objectName + "!");
            }
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour behaviour in s_Behaviours.ToArray())
            {
                if (!behaviour.m_Destroyed && behaviour.m_Awoken && behaviour.m_GameObject.activeInHierarchy)
                {
                    MessageDispatch.Send(behaviour, "OnApplicationPause", paused, typeof(bool));
                }
            }
        }

        public static void ApplicationQuit()
        {
            foreach (MonoBehaviour behaviour in s_Behaviours.ToArray())
            {
                if (!behaviour.m_Destroyed && behaviour.m_Awoken)
                {
                    MessageDispatch.Send(behaviour, "OnApplicationQuit");
                }
            }
        }

        // Root objects of the active scene and the DontDestroyOnLoad ones, in creation order.
        public static List<GameObject> RootObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
            {
                if (go.m_Transform.m_Parent == null && !go.m_Destroyed)
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        // Runs build with every GameObject it creates made an asset (a prefab): outside every scene, never
        // sent messages, not found by GameObject.Find, kept across scene loads; Instantiate gives live copies.
        // Per thread, so a loader may build assets off the main thread (scene objects stay main-thread only).
        public static T CreateAsset<T>(Func<T> build)
        {
            s_AssetDepth++;
            try
            {
                return build();
            }
            finally
            {
                s_AssetDepth--;
            }
        }

        // For tests: destroys every scene object (messages are sent) and forgets all pending work, the
        // scene builders and the active scene; Time starts again at 0.
        public static void Reset()
        {
            foreach (GameObject root in RootObjects())
            {
                root.DestroyNow();
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_PendingDestroy.Clear();
            s_Deferred.Clear();
            s_DeferDepth = 0;
            s_AssetDepth = 0;
            Coroutine.Clear();
            Invoker.Clear();
            SceneManager.Reset();
            Time.Reset();
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!obj.m_DestroyQueued)
            {
                obj.m_DestroyQueued = true;
                s_PendingDestroy.Add(obj);
            }
        }

        static void ProcessDestroys()
        {
            while (s_PendingDestroy.Count > 0)
            {
                Object[] pending = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (Object obj in pending)
                {
                    obj.DestroyNow();
                }
            }
        }

        // While deferred (a scene being built, a hierarchy being copied) activation waits until the end,
        // so that Awake sees the whole set of new objects.
        internal static void BeginDefer()
        {
            s_DeferDepth++;
        }

        internal static void EndDefer()
        {
            if (--s_DeferDepth > 0)
            {
                return;
            }
            while (s_Deferred.Count > 0)
            {
                MonoBehaviour[] pending = s_Deferred.ToArray();
                s_Deferred.Clear();
                foreach (MonoBehaviour behaviour in pending)
                {
                    behaviour.m_DeferQueued = false;
                    Refresh(behaviour);
                }
            }
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Refresh(behaviour);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                RefreshHierarchy(child.m_GameObject);
            }
        }

        // Brings a behaviour's messages up to date with its object's activity and its enabled flag:
        // Awake the first time its object is active, then OnEnable/OnDisable on each change. An inactive
        // object's coroutines stop.
        internal static void Refresh(MonoBehaviour behaviour)
        {
            GameObject go = behaviour.m_GameObject;
            if (behaviour.m_Destroyed || go == null || go.m_IsAsset || go.m_Destroying)
            {
                return;
            }
            if (s_DeferDepth > 0)
            {
                if (!behaviour.m_DeferQueued)
                {
                    behaviour.m_DeferQueued = true;
                    s_Deferred.Add(behaviour);
                }
                return;
            }
            bool active = go.activeInHierarchy;
            if (active && !behaviour.m_Awoken)
            {
                behaviour.m_Awoken = true;
                MessageDispatch.Send(behaviour, "Awake");
                if (behaviour.m_Destroyed || go.m_Destroying)
                {
                    return;
                }
                active = go.activeInHierarchy;
            }
            bool live = active && behaviour.m_Enabled && behaviour.m_Awoken;
            if (live != behaviour.m_Live)
            {
                behaviour.m_Live = live;
                MessageDispatch.Send(behaviour, live ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                Coroutine.StopAll(behaviour, null);
            }
        }

        // A behaviour about to be destroyed: OnDisable if it was enabled, its coroutines and timers end.
        internal static void Shutdown(MonoBehaviour behaviour)
        {
            if (behaviour.m_Live)
            {
                behaviour.m_Live = false;
                MessageDispatch.Send(behaviour, "OnDisable");
            }
            Coroutine.StopAll(behaviour, null);
            Invoker.Cancel(behaviour, null);
        }
    }
}

// Stand-in for Unity's SceneManager. A load is queued and carried out by PlayerLoop.RunFrame (after the
// coroutines of the frame): objects not kept by DontDestroyOnLoad are destroyed, the new scene becomes the
// active one and its objects are made by the builder registered with PlayerLoop.AddScene (a name without
// one gives an empty scene); then the operation is done.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        static readonly List<string> s_BuildOrder = new List<string>();
        static readonly List<KeyValuePair<string, AsyncOperation>> s_Pending = new List<KeyValuePair<string, AsyncOperation>>();
        static Scene s_Active = new Scene("", -1);

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            s_Pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, operation));
            return operation;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return LoadSceneAsync(sceneName);
        }

        internal static void AddBuilder(string name, Action build)
        {
            if (!s_Builders.ContainsKey(name))
            {
                s_BuildOrder.Add(name);
            }
            s_Builders[name] = build;
        }

        // Loads the queued scenes in order; one whose operation has allowSceneActivation false waits at
        // progress 0.9, holding back those after it, as in Unity.
        internal static void ProcessLoads()
        {
            while (s_Pending.Count > 0)
            {
                KeyValuePair<string, AsyncOperation> load = s_Pending[0];
                if (!load.Value.allowSceneActivation)
                {
                    load.Value.SetProgress(0.9f);
                    return;
                }
                s_Pending.RemoveAt(0);
                foreach (GameObject root in PlayerLoop.RootObjects())
                {
                    if (!root.m_DontDestroy)
                    {
                        root.DestroyNow();
                    }
                }
                s_Active = new Scene(load.Key, s_BuildOrder.IndexOf(load.Key));
                if (s_Builders.TryGetValue(load.Key, out Action build) && build != null)
                {
                    PlayerLoop.BeginDefer();
                    try
                    {
                        build();
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                    finally
                    {
                        PlayerLoop.EndDefer();
                    }
                }
                load.Value.Complete();
            }
        }

        internal static void Reset()
        {
            s_Builders.Clear();
            s_BuildOrder.Clear();
            s_Pending.Clear();
            s_Active = new Scene("", -1);
        }
    }
}

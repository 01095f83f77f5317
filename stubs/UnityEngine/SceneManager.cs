// Plain stand-in for Unity's scene loading: the host registers a builder for each scene by index
// and name; loading saves PlayerPrefs, destroys the old scene's objects and builds the new one at
// the start of the next frame. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal int index;
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        static Scene active = new Scene { name = "" };

        /// <summary>Host only: adds a scene with the next build index.</summary>
        public static void Register(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int index)
        {
            pending.Add(new AsyncOperation { index = index });
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            var operation = new AsyncOperation { index = scenes.FindIndex(s => s.Key == name) };
            pending.Add(operation);
            return operation;
        }

        internal static bool LoadPending()
        {
            AsyncOperation next = pending.Find(o => o.allowSceneActivation);
            if (next == null)
            {
                return false;
            }
            pending.Clear();
            PlayerPrefs.Save();
            PlayerLoop.Clear();
            active = new Scene { name = scenes[next.index].Key };
            scenes[next.index].Value();
            return true;
        }
    }
}

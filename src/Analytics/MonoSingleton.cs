/*
 * Gives each MonoBehaviour subclass T one shared instance. Instance first looks for an existing T
 * in the scene, and otherwise creates a GameObject carrying T that survives scene loads. After
 * OnDestroy here runs, the static flag makes Instance return null from then on, and it never
 * creates a replacement.
 */
using UnityEngine;
namespace Analytics
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public MonoSingleton() { }
        public static T Instance
        {
            get
            {
                // Once OnDestroy has set this flag, no new object is searched for or created.
                if (s_IsDestroyed)
                    return null;
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType(typeof(T)) as T;
                    if (s_Instance == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        s_Instance = go.AddComponent(typeof(T)) as T;
                    }
                }
                return s_Instance;
            }
        }

        protected virtual void OnDestroy()
        {
            if (s_Instance)
            {
                Destroy(s_Instance);
            }
            s_Instance = null;
            s_IsDestroyed = true;
        }

        private static T s_Instance;
        private static bool s_IsDestroyed;
    }
}

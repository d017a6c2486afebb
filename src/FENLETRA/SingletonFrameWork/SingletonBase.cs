/*
 * Instance is cached in a static field, one for each closed type such as
 * SingletonBase<PlayerController>.
 */
using UnityEngine;

namespace FENLETRA.SingletonFrameWork
{
    /// <summary>
    /// 单例基类：先用缓存的实例，再找当前场景里的对象，都没有就新建一个并跨场景保留
    /// </summary>
    public class SingletonBase<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                // Unity's overloaded == makes a destroyed instance equal null, so after it is
                // destroyed the getter searches again instead of returning the dead object.
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        instance = go.AddComponent<T>();
                        DontDestroyOnLoad(go);
                    }
                }
                return instance;
            }
        }
    }
}

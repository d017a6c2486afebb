/*
 * Keeps hidden GameObjects in lists keyed by name, so they can be shown again instead of
 * instantiated. HideGameObject deactivates an object and files it under its current name.
 * ShowGameObjectToName takes the earliest filed object for that name, or instantiates the prefab
 * and renames the clone, so the clone's name matches the key it will be filed under when hidden.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FENLETRA.ObjectPoolFrameWork
{
    /// <summary>
    /// 按名字复用的对象池
    /// </summary>
    public static class BRIVATIAPool
    {
        // 隐藏中可复用的对象
        private static readonly Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

        /// <summary>
        /// 显示一个同名的隐藏对象，没有就从预设体生成一个；没有预设体时返回null
        /// </summary>
        public static GameObject ShowGameObjectToName(string name, string path)
        {
            if (pool.TryGetValue(name, out List<GameObject> list))
            {
                // 场景切换后已销毁的对象丢掉
                list.RemoveAll(go => go == null);
                if (list.Count > 0)
                {
                    // Objects are taken from the front, so they come back in the order they were
                    // hidden.
                    GameObject reused = list[0];
                    list.RemoveAt(0);
                    reused.SetActive(true);
                    return reused;
                }
            }
            GameObject prefab = PoolResourcesTools.LoadPrefab(name, path);
            if (prefab == null)
            {
                return null;
            }
            GameObject go = Object.Instantiate(prefab);
            go.name = name;
            return go;
        }

        /// <summary>
        /// 隐藏对象，留待复用
        /// </summary>
        public static void HideGameObject(GameObject go)
        {
            go.SetActive(false);
            if (!pool.TryGetValue(go.name, out List<GameObject> list))
            {
                list = new List<GameObject>();
                pool.Add(go.name, list);
            }
            // Hiding an object twice still leaves one entry, so it cannot be handed out twice.
            if (!list.Contains(go))
            {
                list.Add(go);
            }
        }
    }
}

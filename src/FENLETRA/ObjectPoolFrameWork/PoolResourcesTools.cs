/*
 * Loads a prefab from Resources by joining a folder path and name, logging a warning and returning
 * null when nothing loads.
 */
using UnityEngine;

namespace FENLETRA.ObjectPoolFrameWork
{
    public static class PoolResourcesTools
    {
        /// <summary>
        /// Resources加载预设体
        /// </summary>
        /// <param name="prefabName">预设体名称</param>
        /// <param name="path">Resources保存资源路径</param>
        /// <returns></returns>
        public static GameObject LoadPrefab(string prefabName, string path = null)
        {
            // A null path concatenates as empty, so LoadPrefab("Cube") requests "/Cube".
            GameObject target = Resources.Load<GameObject>(path + "/" + prefabName);
            if (target == null)
            {
                Debug.LogWarning("资源路径 " + "[-" + path + "/" + prefabName + "-] 加载失败！检查资源路径是否正确！");
                return null;
            }
            else
            {
                return target;
            }
        }
    }
}

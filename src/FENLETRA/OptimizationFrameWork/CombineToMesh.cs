using System.Collections.Generic;
using UnityEngine;

namespace FENLETRA.OptimizationFrameWork
{
    /// <summary>
    /// 把挂在 Body 上的所有 SkinnedMeshRenderer 蒙皮合并
    /// </summary>
    public class CombineToMesh : MonoBehaviour
    {
        /// <summary>
        /// Merges once at start, so renderers added under this object later are not included.
        /// </summary>
        private void Start()
        {
            ThisCombineToMesh(this.gameObject);
        }

        /// <summary>
        /// 合并蒙皮静态方法
        /// </summary>
        /// <param name="_go"></param>
        public static void ThisCombineToMesh(GameObject _go)
        {
            //获得所有子对象的蒙皮组件
            SkinnedMeshRenderer[] smrs = _go.GetComponentsInChildren<SkinnedMeshRenderer>();
            //合并蒙皮列表
            List<CombineInstance> combineInstances = new List<CombineInstance>();
            //材质球列表
            List<Material> matList = new List<Material>();
            //骨骼列表
            List<Transform> boneList = new List<Transform>();
            // Materials and bones are appended in the same order as their meshes are queued below.
            for (int i = 0; i < smrs.Length; i++)
            {
                matList.AddRange(smrs[i].materials);
                boneList.AddRange(smrs[i].bones);
                // Every submesh becomes its own CombineInstance so that all of them reach
                // CombineMeshes.
                for (int j = 0; j < smrs[i].sharedMesh.subMeshCount; j++)
                {
                    CombineInstance ci = new CombineInstance();
                    ci.mesh = smrs[i].sharedMesh;
                    ci.subMeshIndex = j;
                    combineInstances.Add(ci);
                }
                // Object.Destroy is deferred to the end of the frame, so this renderer's
                // sharedMesh stays readable for the combine below. A renderer on the root itself is
                // kept and reused below.
                if (smrs[i].gameObject != _go)
                {
                    Object.Destroy(smrs[i].gameObject);
                }
            }
            // Reuses a renderer already on the root, otherwise adds one.
            SkinnedMeshRenderer rendererMerge = _go.GetComponent<SkinnedMeshRenderer>();
            if (rendererMerge == null)
            {
                rendererMerge = _go.AddComponent<SkinnedMeshRenderer>();
            }
            rendererMerge.sharedMesh = new Mesh();
            rendererMerge.bones = boneList.ToArray();
            // With mergeSubMeshes true the result has a single submesh, so only the first
            // collected material is kept.
            rendererMerge.materials = new Material[] { matList[0] };
            rendererMerge.rootBone = _go.transform;
            // mergeSubMeshes true, useMatrices false: vertices are taken as stored in each mesh,
            // without child transforms.
            rendererMerge.sharedMesh.CombineMeshes(combineInstances.ToArray(), true, false);
        }
    }
}

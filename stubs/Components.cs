// 替身（stand-in）：Unity 引擎的内置组件与数据：2D 物理、音频、相机、网格、材质、着色器关键字、粒子和特性标签。
// 不画图、不放声音，只保存游戏读写的数据。
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
    }

    /// <summary>
    /// 每个物理步按速度移动，按阻力衰减速度；没有重力和接触
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;

        internal void Step(float delta)
        {
            transform.position += (Vector3)(velocity * delta);
            velocity = velocity * (1f / (1f + delta * drag));
        }
    }

    /// <summary>
    /// 接触由宿主报告（Engine.Touch）
    /// </summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>
    /// 从 Play 起直到片段时长过去都在播放，循环时一直在播放
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        private float playStart = float.NaN;

        public bool isPlaying => !(clip is null) && !float.IsNaN(playStart) && (loop || Time.time < playStart + clip.length);

        public void Play()
        {
            playStart = Time.time;
        }
    }

    /// <summary>
    /// main here ignores the component's enabled flag, while Unity's returns only an enabled camera
    /// tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// 第一个标签为 MainCamera 的激活相机
        /// </summary>
        public static Camera main => Engine.sceneObjects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => !(c is null));
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
    }

    public class Mesh : Object
    {
        private Vector3[] vertexArray = new Vector3[0];
        private Vector3[] normalArray = new Vector3[0];
        private readonly List<int[]> subMeshes = new List<int[]>();

        public Vector3[] vertices
        {
            get { return (Vector3[])vertexArray.Clone(); }
            set { vertexArray = (Vector3[])value.Clone(); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])normalArray.Clone(); }
            set { normalArray = (Vector3[])value.Clone(); }
        }

        public int subMeshCount => subMeshes.Count;

        internal Mesh Copy()
        {
            Mesh copy = new Mesh { name = name, vertexArray = vertexArray, normalArray = normalArray };
            copy.subMeshes.AddRange(subMeshes);
            return copy;
        }

        public int[] GetTriangles(int submesh)
        {
            return (int[])subMeshes[submesh].Clone();
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            // Grows the submesh list to fit the index; Unity instead rejects an index at or past
            // subMeshCount.
            while (subMeshes.Count <= submesh)
            {
                subMeshes.Add(new int[0]);
            }
            subMeshes[submesh] = (int[])triangles.Clone();
        }

        /// <summary>
        /// 依次接上每个实例的子网格；mergeSubMeshes 时合成一个子网格
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            // useMatrices is ignored and CombineInstance has no transform, so vertices are copied
            // untransformed; Unity applies each instance's matrix when useMatrices is true.
            List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
            List<int[]> parts = new List<int[]>();
            foreach (CombineInstance ci in combine)
            {
                int offset = v.Count;
                v.AddRange(ci.mesh.vertexArray);
                n.AddRange(ci.mesh.normalArray);
                parts.Add(ci.mesh.subMeshes[ci.subMeshIndex].Select(i => i + offset).ToArray());
            }
            vertexArray = v.ToArray();
            normalArray = n.ToArray();
            subMeshes.Clear();
            subMeshes.AddRange(mergeSubMeshes ? new List<int[]> { parts.SelectMany(p => p).ToArray() } : parts);
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        private Mesh ownMesh;

        /// <summary>
        /// 第一次读取时得到对象自己的网格副本
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (ownMesh is null)
                {
                    // The copy keeps the shared mesh's name, whereas Unity appends " Instance" to
                    // it.
                    ownMesh = sharedMesh.Copy();
                    sharedMesh = ownMesh;
                }
                return ownMesh;
            }
        }
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
        public Transform rootBone;
        public Material[] materials = new Material[0];
    }

    /// <summary>
    /// 只保存具名的浮点与向量属性
    /// </summary>
    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float f) ? f : 0f;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public Vector4 GetVector(string name)
        {
            return vectors.TryGetValue(name, out Vector4 v) ? v : new Vector4(0f, 0f, 0f, 0f);
        }

        public void SetVector(string name, Vector4 value)
        {
            vectors[name] = value;
        }
    }

    /// <summary>
    /// 只有全局关键字集合
    /// </summary>
    public class Shader : Object
    {
        internal static readonly HashSet<string> keywords = new HashSet<string>();

        public static void EnableKeyword(string keyword)
        {
            keywords.Add(keyword);
        }

        public static void DisableKeyword(string keyword)
        {
            keywords.Remove(keyword);
        }

        public static bool IsKeywordEnabled(string keyword)
        {
            return keywords.Contains(keyword);
        }
    }

    /// <summary>
    /// 直到 Stop 之前都存活；Stop(true) 也停下子粒子系统
    /// </summary>
    public class ParticleSystem : Component
    {
        private bool stopped;

        public bool IsAlive(bool withChildren)
        {
            return withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>().Any(p => !p.stopped) : !stopped;
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem p in withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>() : new[] { this })
            {
                p.stopped = true;
            }
        }
    }
}

// 替身（stand-in）：Unity 引擎的 Object、GameObject、Component、Behaviour、MonoBehaviour 与 Transform。
// 没有引擎，只做游戏脚本用到的部分：对象层级、组件、脚本消息、Invoke 与协程。
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual bool IsDestroyed => destroyed;

        private static bool Alive(Object o)
        {
            return !(o is null) && !o.IsDestroyed;
        }

        /// <summary>
        /// 与 Unity 一样，已销毁的对象与 null 相等
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            if (!aliveA || !aliveB)
            {
                return aliveA == aliveB;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, null);
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = CloneTree(original, parent);
            copy.name = original.name + "(Clone)";
            Engine.Activate(copy);
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.activeSelfValue = source.activeSelfValue;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    copy.components.Add(c.CloneFor(copy));
                }
            }
            foreach (Transform child in source.transform)
            {
                CloneTree(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// 在本帧结束时销毁
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.sceneObjects)
            {
                if (go.activeInHierarchy)
                {
                    T found = go.GetComponent<T>();
                    if (!(found is null))
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isPrefab;
        internal bool kept;
        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            isPrefab = prefab;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!prefab)
            {
                Engine.sceneObjects.Add(this);
            }
        }

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy => activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (!was && activeInHierarchy)
            {
                Engine.Activate(this);
            }
            else if (was && !activeInHierarchy)
            {
                Engine.Deactivate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// 先加上 RequireComponent 要求的组件，再加上这个组件
        /// </summary>
        public Component AddComponent(Type type)
        {
            // Unity's RequireComponent can name up to three types, but this stub reads only
            // m_Type0, so any second or third required type is not added.
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) is null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy)
            {
                Engine.Wake(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        /// <summary>
        /// 自身与激活的子孙对象上的组件
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            // Unity's default GetComponentsInChildren skips inactive objects, including the object
            // itself, but this stub always searches the object it is called on, active or not.
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            foreach (Component c in go.components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Collect(child.gameObject, found);
                }
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.sceneObjects.Find(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal override bool IsDestroyed => destroyed || gameObject.destroyed;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// 浅拷贝字段，复制品的生命周期从头开始
        /// </summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            // Unity's Instantiate remaps references that point inside the copied hierarchy to the
            // new copies, but this shallow copy leaves such references pointing at the original
            // objects.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        private bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        Engine.Wake(mb);
                    }
                    else
                    {
                        Engine.Disable(mb);
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool enableSent;
        internal bool started;

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.enableSent = copy.started = false;
            return copy;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.timers.RemoveAll(t => t.owner == (object)this && t.routine == null);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.FindMessage(GetType(), methodName, 0).Invoke(this, null));
        }

        /// <summary>
        /// 立即执行到第一个 yield，之后每帧推进
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Unity refuses to start a coroutine on an inactive GameObject and logs an error, but
            // this stub registers and steps the routine anyway.
            Engine.Timer co = new Engine.Timer { owner = this, routine = routine };
            Engine.timers.Add(co);
            Engine.StepCoroutine(co);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        private Vector3 localAngles;

        public Transform parent
        {
            get { return parentValue; }
            set
            {
                parentValue?.children.Remove(this);
                // Assigning Unity's Transform.parent keeps the world position, but this stub keeps
                // localPosition, so the world position moves with the new parent.
                parentValue = value;
                parentValue?.children.Add(this);
            }
        }

        public Transform root => parentValue is null ? this : parentValue.root;

        /// <summary>
        /// 父对象的位置加上本地位置（不合成父对象的旋转与缩放）
        /// </summary>
        public Vector3 position
        {
            get { return parentValue is null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue is null ? value : value - parentValue.position; }
        }

        public Vector3 localEulerAngles
        {
            get { return localAngles; }
            set { localAngles = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); }
        }

        public Vector3 eulerAngles
        {
            // Unity composes the parent rotations into the world angles, but this stub returns the
            // local angles unchanged.
            get { return localEulerAngles; }
            set { localEulerAngles = value; }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        /// <summary>
        /// 按名字或 "a/b" 路径找子对象，包括未激活的
        /// </summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t is null)
                {
                    return null;
                }
            }
            return t;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            // The relativeTo argument is ignored, and the angles are added component by component,
            // whereas Unity composes the rotation about local or world axes.
            localEulerAngles += eulers;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 k = axis.normalized;
            Vector3 v = position - point;
            double a = angle * Math.PI / 180.0;
            float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
            float dot = k.x * v.x + k.y * v.y + k.z * v.z;
            Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            position = point + v * cos + cross * sin + k * (dot * (1 - cos));
            // Unity applies the rotation about the axis to the orientation, but this stub adds
            // axis times angle to the Euler angles component by component.
            eulerAngles += k * angle;
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        /// <summary>
        /// Space.Self 沿自身的轴移动（按 Unity 的 Z、X、Y 顺序转过欧拉角）
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                Vector3 e = eulerAngles * (float)(Math.PI / 180.0);
                Vector3 v = translation;
                v = new Vector3(v.x * Cos(e.z) - v.y * Sin(e.z), v.x * Sin(e.z) + v.y * Cos(e.z), v.z);
                v = new Vector3(v.x, v.y * Cos(e.x) - v.z * Sin(e.x), v.y * Sin(e.x) + v.z * Cos(e.x));
                translation = new Vector3(v.x * Cos(e.y) + v.z * Sin(e.y), v.y, v.z * Cos(e.y) - v.x * Sin(e.y));
            }
            position += translation;
        }

        private static float Cos(float a)
        {
            return (float)Math.Cos(a);
        }

        private static float Sin(float a)
        {
            return (float)Math.Sin(a);
        }
    }
}

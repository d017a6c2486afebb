// 替身（stand-in）：Unity 的安卓桥（AndroidJavaClass、AndroidJavaObject）。这里没有 Java，
// 每次调用只把它代表的 Java 调用写到控制台。
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string javaPath;

        internal AndroidJavaObject(string javaPath)
        {
            this.javaPath = javaPath;
        }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("Java: " + javaPath + "." + fieldName);
            // Unity reads the Java field; this returns a proxy object, so any other T fails the
            // cast.
            return (T)(object)new AndroidJavaObject(javaPath + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("Java: " + javaPath + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

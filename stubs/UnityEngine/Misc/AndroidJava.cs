// Stand-in for Unity (not Unity): AndroidJavaObject and AndroidJavaClass; there is no Java here, calls answer defaults.
using System;
namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// The class name and arguments are ignored, so a name that does not exist raises no error
        /// here, unlike Unity on Android.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string method, params object[] args) { }
        public T Call<T>(string method, params object[] args) { return default(T); }
        public void CallStatic(string method, params object[] args) { }
        public T CallStatic<T>(string method, params object[] args) { return default(T); }
        public T Get<T>(string field) { return default(T); }
        public void Set<T>(string field, T value) { }
        public T GetStatic<T>(string field) { return default(T); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }
}

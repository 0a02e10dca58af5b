// Stand-in for Unity's Android bridge (the Java side). No Java runs: each call is logged with its
// arguments; a call typed AndroidJavaObject returns a new handle, other typed calls their type's
// default. runOnUiThread runs its runnable.
using System;
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        protected readonly string javaName;
        public AndroidJavaObject(string className) { javaName = className; }

        static T Result<T>(string name)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
        }

        void Log(string method, object[] args)
        {
            Debug.Log("Java " + javaName + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.javaName : a + "")) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
            if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
        }
        public T Call<T>(string methodName, params object[] args) { Log(methodName, args); return Result<T>(methodName); }
        public T CallStatic<T>(string methodName, params object[] args) { Log(methodName, args); return Result<T>(methodName); }
        public T GetStatic<T>(string fieldName) { Log(fieldName, new object[0]); return Result<T>(fieldName); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

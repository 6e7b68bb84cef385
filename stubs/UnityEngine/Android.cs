// Stand-in for the Unity engine's Android bridge: a device with no apps installed. Java objects are plain
// objects that keep the calls made on them; startActivity prints what it is asked to start.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly Dictionary<string, object[]> calls = new Dictionary<string, object[]>();

        public AndroidJavaObject(string className)
        {
        }

        /// <summary>A string field reads as its name, a number as 0, an object as a plain object.</summary>
        public T GetStatic<T>(string fieldName) => Value<T>(fieldName);
        public T Get<T>(string fieldName) => Value<T>(fieldName);

        public T Call<T>(string methodName, params object[] args)
        {
            calls[methodName] = args;
            return Value<T>(methodName);
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity")
            {
                AndroidJavaObject intent = (AndroidJavaObject)args[0];
                Debug.Log("open: " + intent.calls["setAction"][0] + " " + intent.calls["setType"][0] + " " + intent.calls["putExtra"][1]);
            }
        }

        static T Value<T>(string name)
        {
            object value = typeof(T) == typeof(string) ? name : typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(name) : default(T);
            return (T)value;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

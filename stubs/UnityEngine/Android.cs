// Stand-in for the Unity engine's Android bridge: there is no Android runtime here, so every use throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className)
        {
            throw new PlatformNotSupportedException("no Android runtime for " + className);
        }

        public T GetStatic<T>(string fieldName) => throw new PlatformNotSupportedException();
        public T Get<T>(string fieldName) => throw new PlatformNotSupportedException();
        public T Call<T>(string methodName, params object[] args) => throw new PlatformNotSupportedException();
        public void Call(string methodName, params object[] args) => throw new PlatformNotSupportedException();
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

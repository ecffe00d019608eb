// Part of the stand-in for the Unity engine: Android Java bridge (there is no Android player here).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// Throws here, whereas Unity on an Android device creates the Java object.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { throw NoPlayer("AndroidJavaObject", className); }
        internal AndroidJavaObject() { }
        internal static Exception NoPlayer(string kind, string name) => new Exception(kind + " " + name + ": no Android player here");

        public void Call(string methodName, params object[] args) => throw NoPlayer("call", methodName);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => throw NoPlayer("call", methodName);
        public void CallStatic(string methodName, params object[] args) => throw NoPlayer("call", methodName);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => throw NoPlayer("call", methodName);
        public FieldType GetStatic<FieldType>(string fieldName) => throw NoPlayer("field", fieldName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base() { throw NoPlayer("AndroidJavaClass", className); }
    }
}

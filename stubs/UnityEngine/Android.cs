// Stand-in of the Unity engine for running the game's scripts here: its bridge to Android's Java
// classes, for a device that is not here. Objects record the calls made on them, a static field reads
// as its class and field name, and startActivity prints the intent that it was given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string name;
        readonly List<string> calls = new();

        public AndroidJavaObject(string className, params object[] args) { name = className; }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            string call = $"{methodName}({string.Join(", ", args)})", made = this + "." + call;
            calls.Add(call);
            if (methodName == "startActivity") Console.WriteLine(made);
            return As<T>(made);
        }

        protected static T As<T>(string value) => (T)(typeof(T) == typeof(string) ? value : (object)new AndroidJavaObject(value));

        public override string ToString() => name + string.Concat(calls.Select(c => "." + c));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T CallStatic<T>(string methodName, params object[] args) => As<T>($"{name}.{methodName}({string.Join(", ", args)})");
        public T GetStatic<T>(string fieldName) => As<T>(name + "." + fieldName);
    }
}

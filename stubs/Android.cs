/*
 * Stand-in for Unity's Android Java bridge (AndroidJavaObject, AndroidJavaClass) and the
 * UnityAndroidExtras toast plugin: there is no Android here, so each call prints what it was asked.
 */
using System.Linq;
using UnityEngine;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Engine.Print("Android new " + className + Args(args));
        }

        protected AndroidJavaObject(string className, bool quiet) { this.className = className; }

        protected static string Args(object[] args) { return args == null ? "" : "(" + string.Join(", ", args.Select(a => a + "")) + ")"; }

        /// <summary>A string answer is the member's Java name; an object answer stands for the returned Java object.</summary>
        protected T Answer<T>(string call, string member, object[] args)
        {
            Engine.Print("Android " + call + " " + className + "." + member + Args(args));
            if (typeof(T) == typeof(string)) return (T)(object)(className + "." + member);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + member, true);
            return default(T);
        }

        public T Call<T>(string methodName, params object[] args) { return Answer<T>("call", methodName, args); }

        public void Call(string methodName, params object[] args) { Answer<object>("call", methodName, args); }

        public T GetStatic<T>(string fieldName) { return Answer<T>("get", fieldName, null); }

        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>("call static", methodName, args); }

        public override string ToString() { return className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}

public class UnityAndroidExtras
{
    public static UnityAndroidExtras instance = new UnityAndroidExtras();

    public void Init() { }

    public void makeToast(string text, int duration) { Engine.Print("Toast: " + text); }
}

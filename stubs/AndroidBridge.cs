// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy, AndroidJNI).
// There is no Java VM: a Java class name finds the stand-in in stubs/Java.cs whose namespace and name are
// the Java ones, and the bridge calls its methods and fields by name. Not the real bridge.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public struct jvalue
    {
        public IntPtr l;
    }

    public class AndroidJavaObject
    {
        readonly object instance;
        readonly Type type;

        internal AndroidJavaObject(object instance, Type type)
        {
            this.instance = instance;
            this.type = type;
        }

        public void Call(string methodName, params object[] args) => Invoke(instance, methodName, args);
        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(instance, methodName, args));
        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(null, methodName, args));
        public T GetStatic<T>(string fieldName) => Wrap<T>(type.GetField(fieldName).GetValue(null));
        public IntPtr GetRawObject() => AndroidJNI.Ref(instance);
        public IntPtr GetRawClass() => AndroidJNI.Ref(type);

        /// <summary>Finds the method by name and argument count; AndroidJavaObject arguments go as the objects they wrap.</summary>
        object Invoke(object target, string methodName, object[] args)
        {
            object[] values = args.Select(a => a is AndroidJavaObject wrapped ? wrapped.instance : a).ToArray();
            return type.GetMethods()
                .First(m => m.Name == methodName && m.IsStatic == (target == null) && m.GetParameters().Length == values.Length)
                .Invoke(target, values);
        }

        static T Wrap<T>(object value) =>
            value != null && typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value, value.GetType()) : (T)value;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null, typeof(AndroidJavaClass).Assembly.GetType(className, true)) { }
    }

    public class AndroidJavaProxy
    {
        readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        /// <summary>What Java calls on the interface: the proxy's own method of that name runs.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, params object[] args)
        {
            Console.WriteLine($"[Unity] {javaInterface}.{methodName}({string.Join(", ", args)}) to {GetType().Name}");
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
            return null;
        }
    }

    /// <summary>JNI over handles: each handle stands for one object, class or method of the stand-ins.</summary>
    public static class AndroidJNI
    {
        static readonly List<object> handles = new List<object>();

        internal static IntPtr Ref(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            handles.Add(value);
            return (IntPtr)handles.Count;
        }

        static object Deref(IntPtr handle) => handle == IntPtr.Zero ? null : handles[(int)handle - 1];

        /// <summary>The method of that name whose parameter count the JNI signature gives.</summary>
        public static IntPtr GetMethodID(IntPtr clazz, string name, string sig)
        {
            int count = Regex.Matches(sig.Substring(1, sig.IndexOf(')') - 1), @"\[*(L[^;]*;|[ZBCSIJFD])").Count;
            return Ref(((Type)Deref(clazz)).GetMethods().First(m => m.Name == name && m.GetParameters().Length == count));
        }

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args) =>
            Ref(((MethodInfo)Deref(methodID)).Invoke(Deref(obj), args.Select(a => Deref(a.l)).ToArray()));
    }

    public static class AndroidJNIHelper
    {
        public static jvalue[] CreateJNIArgArray(object[] args) => args.Select(a => new jvalue { l = AndroidJNI.Ref(a) }).ToArray();
    }
}

// Stand-in for Unity's AndroidJNI bridge: handles stand for the classes, fields, methods and
// objects asked for by name; a "Java" class is the C# class of that name in stubs/Activity.
// Class and object handles are local references: as in JNI, they end when control goes back to
// Java, here at the end of each frame, unless a global reference is made of them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct jvalue
    {
        public int i;
    }

    public static class AndroidJNI
    {
        static readonly List<object> handles = new List<object> { null };
        static readonly List<int> locals = new List<int>();
        static readonly object expired = new object();

        static IntPtr Handle(object o)
        {
            int index = handles.IndexOf(o);
            if (index < 0)
            {
                handles.Add(o);
                index = handles.Count - 1;
            }
            return new IntPtr(index);
        }

        static IntPtr Local(object o)
        {
            handles.Add(o);
            locals.Add(handles.Count - 1);
            return new IntPtr(handles.Count - 1);
        }

        internal static void EndFrame()
        {
            foreach (int index in locals)
                handles[index] = expired;
            locals.Clear();
        }

        static object Of(IntPtr handle)
        {
            object o = handles[handle.ToInt32()];
            if (o == expired)
                throw new InvalidOperationException("JNI reference used after it was released");
            return o;
        }

        public static IntPtr NewGlobalRef(IntPtr obj)
        {
            handles.Add(Of(obj));
            return new IntPtr(handles.Count - 1);
        }

        public static void DeleteGlobalRef(IntPtr obj)
        {
            handles[obj.ToInt32()] = expired;
        }

        /// <summary>
        /// Nothing is attached in this stub, unlike Unity, which attaches the calling thread to the
        /// Java VM; 0 is simply returned as the success code.
        /// </summary>
        public static int AttachCurrentThread()
        {
            return 0;
        }

        public static IntPtr FindClass(string name)
        {
            return Local(typeof(AndroidJNI).Assembly.GetType(name.Replace('/', '.')));
        }

        public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig)
        {
            return Handle(((Type)Of(clazz)).GetField(name));
        }

        public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID)
        {
            return Local(((FieldInfo)Of(fieldID)).GetValue(null));
        }

        /// <summary>
        /// The signature is ignored and the method is found by name alone, unlike JNI, which picks
        /// it by name and signature, so an overloaded name here makes GetMethod throw.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr clazz, string name, string sig)
        {
            return Handle(((Type)Of(clazz)).GetMethod(name));
        }

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            Type type = Of(clazz) as Type;
            return type != null && type.IsInstanceOfType(Of(obj));
        }

        public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            Invoke(obj, methodID, args);
        }

        public static bool CallBooleanMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            return (bool)Invoke(obj, methodID, args);
        }

        static object Invoke(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            MethodInfo method = (MethodInfo)Of(methodID);
            object[] values = new object[method.GetParameters().Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = args[i].i;
            return method.Invoke(Of(obj), values);
        }
    }
}

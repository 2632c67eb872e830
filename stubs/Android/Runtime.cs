// Stand-in for Xamarin's Android.Runtime and the JVM behind it: an in-process table of references
// to Java values. Objects of a Java class hold their fields by name; the constructor taking an
// org.json.JSONObject fills the fields from its keys, and toJSONObject() writes them back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Org.Json;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        /// <summary>
        /// Signature and connector are dropped in this stub, while Xamarin's RegisterAttribute
        /// keeps them as its Signature and Connector properties.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector) { Name = name; }
        public string Name { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public struct JValue
    {
        internal readonly Java.Lang.Object Value;
        public JValue(Java.Lang.Object value) { Value = value; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, where Xamarin wraps it so exceptions thrown in managed
        /// code are caught and passed to the runtime's unhandled-exception handling.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub, unlike Xamarin, which copies resource id values into the
        /// Resource classes of referenced libraries.
        /// </summary>
        public static void UpdateIdValues() { }
    }

    public class JavaList : ArrayList
    {
        public JavaList(ICollection items) : base(items) { }

        public static JavaList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (JavaList)Jvm.Take(handle, transfer);

        public static IntPtr ToLocalJniHandle(IList value) => value == null ? IntPtr.Zero : Jvm.NewRef(value as JavaList ?? new JavaList(value));
    }

    class JavaClass { public string Name; }
    class JavaMember { public string Name, Signature; }
    class JavaInstance
    {
        public string Class;
        public Dictionary<string, object> Fields = new Dictionary<string, object>();
        public Java.Lang.Object Peer;
    }

    static class Jvm
    {
        static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object>();
        static long last;

        public static IntPtr NewRef(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            lock (refs)
            {
                var handle = (IntPtr)(++last);
                refs[handle] = value;
                return handle;
            }
        }

        public static object Get(IntPtr handle)
        {
            lock (refs)
                return handle == IntPtr.Zero ? null : refs.TryGetValue(handle, out var value) ? value : throw new InvalidOperationException("JNI reference " + handle + " is not valid");
        }

        public static object Take(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = Get(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                Delete(handle);
            return value;
        }

        public static void Delete(IntPtr handle)
        {
            lock (refs)
                refs.Remove(handle);
        }

        public static object FromJson(JsonNode node)
        {
            if (node is JsonObject o)
                return new JSONObject(o.ToJsonString());
            if (node is JsonArray a)
                return new JavaList(a.Select(FromJson).ToList());
            var value = node?.AsValue();
            if (value == null)
                return null;
            if (value.TryGetValue(out int i))
                return i;
            if (value.TryGetValue(out double d))
                return d;
            if (value.TryGetValue(out bool b))
                return b;
            return value.ToString();
        }

        public static JsonNode ToJson(object value)
        {
            switch (value)
            {
                case null: return null;
                case JSONObject json: return JsonNode.Parse(json.ToString());
                case JavaInstance instance:
                    var o = new JsonObject();
                    foreach (var field in instance.Fields.Where(f => f.Value != null))
                        o[field.Key] = ToJson(field.Value);
                    return o;
                case Java.Lang.Object peer: return ToJson(Get(peer.Handle));
                case IList list: return new JsonArray(list.Cast<object>().Select(ToJson).ToArray());
                default: return JsonSerializer.SerializeToNode(value);
            }
        }
    }

    public static class JNIEnv
    {
        static JavaInstance Instance(IntPtr handle) => (JavaInstance)Jvm.Get(handle);
        static JavaMember Member(IntPtr id) => (JavaMember)Jvm.Get(id);
        static string ClassName(IntPtr classRef) => ((JavaClass)Jvm.Get(classRef)).Name;

        public static IntPtr FindClass(string name, ref IntPtr cache) =>
            cache != IntPtr.Zero ? cache : cache = Jvm.NewRef(new JavaClass { Name = name });

        /// <summary>
        /// Any name is accepted and classRef is ignored, so no field is checked; on a real JVM a
        /// field the class lacks throws NoSuchFieldError.
        /// </summary>
        public static IntPtr GetFieldID(IntPtr classRef, string name, string signature) =>
            Jvm.NewRef(new JavaMember { Name = name, Signature = signature });

        public static IntPtr GetMethodID(IntPtr classRef, string name, string signature) =>
            Jvm.NewRef(new JavaMember { Name = name, Signature = signature });

        public static IntPtr GetObjectField(IntPtr handle, IntPtr fieldId) =>
            Jvm.NewRef(Instance(handle).Fields.GetValueOrDefault(Member(fieldId).Name));

        public static int GetIntField(IntPtr handle, IntPtr fieldId) =>
            Convert.ToInt32(Instance(handle).Fields.GetValueOrDefault(Member(fieldId).Name) ?? 0);

        public static void SetField(IntPtr handle, IntPtr fieldId, IntPtr value) => Instance(handle).Fields[Member(fieldId).Name] = Jvm.Get(value);

        public static void SetField(IntPtr handle, IntPtr fieldId, int value) => Instance(handle).Fields[Member(fieldId).Name] = value;

        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => Jvm.Take(handle, transfer)?.ToString();

        public static IntPtr NewString(string value) => Jvm.NewRef(value);

        public static void DeleteLocalRef(IntPtr handle) => Jvm.Delete(handle);

        public static IntPtr ToLocalJniHandle(Java.Lang.Object value) => value == null ? IntPtr.Zero : Jvm.NewRef(Jvm.Get(value.Handle));

        /// <summary>A managed subclass gets an object of the nearest bound Java class above it.</summary>
        public static IntPtr StartCreateInstance(Type type, string signature, JValue[] args)
        {
            while (type.GetCustomAttribute<RegisterAttribute>(false) == null)
                type = type.BaseType;
            return Jvm.NewRef(new JavaInstance { Class = type.GetCustomAttribute<RegisterAttribute>(false).Name });
        }

        public static IntPtr StartCreateInstance(IntPtr classRef, IntPtr constructorId, JValue[] args) =>
            Jvm.NewRef(new JavaInstance { Class = ClassName(classRef) });

        public static void FinishCreateInstance(IntPtr handle, string signature, JValue[] args)
        {
            // Only the JSONObject constructor sets anything, by copying each key into a field;
            // every other constructor leaves the instance empty instead of running Java code.
            if (signature == "(Lorg/json/JSONObject;)V" && args[0].Value is JSONObject json)
                foreach (var field in JsonNode.Parse(json.ToString()).AsObject())
                    Instance(handle).Fields[field.Key] = Jvm.FromJson(field.Value);
        }

        public static void FinishCreateInstance(IntPtr handle, IntPtr classRef, IntPtr constructorId, JValue[] args) =>
            FinishCreateInstance(handle, Member(constructorId).Signature, args);

        /// <summary>
        /// Only toJSONObject can be called here, and any other name throws MissingMethodException,
        /// where a real JVM would run that method.
        /// </summary>
        public static IntPtr CallObjectMethod(IntPtr handle, IntPtr methodId)
        {
            var method = Member(methodId);
            if (method.Name != "toJSONObject")
                throw new MissingMethodException(Instance(handle).Class, method.Name);
            return Jvm.NewRef(new JSONObject(Jvm.ToJson(Instance(handle)).ToJsonString()));
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr handle, IntPtr classRef, IntPtr methodId) => CallObjectMethod(handle, methodId);
    }
}

namespace Java.Lang
{
    public class Object
    {
        IntPtr handle;
        readonly bool bound;

        /// <summary>An object of a class that this stand-in implements itself refers to itself.</summary>
        public Object() { }

        protected Object(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
            bound = true;
            if (javaReference != IntPtr.Zero)
                SetHandle(javaReference, transfer);
        }

        public IntPtr Handle => handle != IntPtr.Zero || bound ? handle : handle = Android.Runtime.Jvm.NewRef(this);

        /// <summary>
        /// The transfer argument is ignored, so the reference stays in the table; Xamarin makes a
        /// global reference and deletes a transferred local one.
        /// </summary>
        protected void SetHandle(IntPtr value, Android.Runtime.JniHandleOwnership transfer)
        {
            handle = value;
            if (Android.Runtime.Jvm.Get(value) is Android.Runtime.JavaInstance instance)
                instance.Peer = this;
        }

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof(Object);

        public static T GetObject<T>(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) where T : class
        {
            var value = Android.Runtime.Jvm.Take(handle, transfer);
            if (value is Android.Runtime.JavaInstance instance)
                return instance.Peer as T ?? (T)Activator.CreateInstance(typeof(T), BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new object[] { Android.Runtime.Jvm.NewRef(instance), Android.Runtime.JniHandleOwnership.DoNotTransfer }, null);
            return (T)value;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, Android.Runtime.JniHandleOwnership transfer) where T : class =>
            GetObject<T>(handle, transfer);
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
        readonly JsonObject node;

        /// <summary>
        /// Text that does not parse throws System.Text.Json's JsonException here, where org.json
        /// throws JSONException.
        /// </summary>
        public JSONObject(string json) { node = JsonNode.Parse(json).AsObject(); }

        /// <summary>
        /// A missing key gives null in this stub, while org.json's getString throws JSONException.
        /// </summary>
        public string GetString(string name) => node[name]?.ToString();

        public override string ToString() => node.ToJsonString();
    }
}

/*
 * Wraps a Java notification payload object and its two nested Java classes as managed objects, so
 * that each property reads or writes the matching Java field through JNI. A field ID is looked up
 * the first time its property is used and kept in a static field that every instance shares.
 * String properties in all three classes go through the same two private helpers. The constructors
 * create the Java instance in one of two ways: directly for the bound class, or through the
 * managed type for subclasses. ToJSONObject calls into Java, and a registered callback lets Java
 * calls reach managed overrides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Org.Json;

namespace Com.OneSignal.Android
{
    [Register("com/onesignal/OSNotificationPayload", DoNotGenerateAcw = true)]
    public class OSNotificationPayload : Java.Lang.Object
    {
        /// <summary>
        /// JNI type descriptors for the string and JSON fields. Joined with "()", the second one
        /// gives "()Lorg/json/JSONObject;", the signature of toJSONObject with no arguments.
        /// </summary>
        const string StringSignature = "Ljava/lang/String;";
        const string JsonObjectSignature = "Lorg/json/JSONObject;";

        /// <summary>
        /// Each property has its own cached field ID, which stays IntPtr.Zero until first use.
        /// Because these are static, one lookup serves every instance, and JNI field IDs stay valid
        /// while the class is loaded.
        /// </summary>
        static IntPtr actionButtons_jfieldId;
        static IntPtr additionalData_jfieldId;
        static IntPtr bigPicture_jfieldId;
        static IntPtr body_jfieldId;
        static IntPtr collapseId_jfieldId;
        static IntPtr fromProjectNumber_jfieldId;
        static IntPtr groupKey_jfieldId;
        static IntPtr groupMessage_jfieldId;
        static IntPtr largeIcon_jfieldId;
        static IntPtr launchURL_jfieldId;
        static IntPtr ledColor_jfieldId;
        static IntPtr lockScreenVisibility_jfieldId;
        static IntPtr notificationID_jfieldId;
        static IntPtr priority_jfieldId;
        static IntPtr rawPayload_jfieldId;
        static IntPtr smallIcon_jfieldId;
        static IntPtr smallIconAccentColor_jfieldId;
        static IntPtr sound_jfieldId;
        static IntPtr templateId_jfieldId;
        static IntPtr templateName_jfieldId;
        static IntPtr title_jfieldId;

        /// <summary>
        /// Filled in through class_ref, which passes it by ref to JNIEnv.FindClass so the class
        /// lookup result is kept here.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Constructor method IDs. Like the field IDs, each is resolved lazily the first time the
        /// bound class itself is constructed.
        /// </summary>
        static IntPtr id_ctor;
        static IntPtr id_ctor_Lorg_json_JSONObject_;
        /// <summary>
        /// Cached callback delegate and method ID for toJSONObject. The delegate is built by
        /// GetToJSONObjectHandler and the ID by CallToJSONObject.
        /// </summary>
        static Delegate cb_toJSONObject;
        static IntPtr id_toJSONObject;

        /// <summary>
        /// Resolves a field ID only while the cache slot is still zero, then returns the cached
        /// value. Passing the slot by ref lets one helper fill the static field of whichever
        /// property called it.
        /// </summary>
        static IntPtr GetFieldId(IntPtr classRef, ref IntPtr fieldId, string name, string signature)
        {
            if (fieldId == IntPtr.Zero)
                fieldId = JNIEnv.GetFieldID(classRef, name, signature);
            return fieldId;
        }

        /// <summary>
        /// Reads an object field as a managed string. TransferLocalRef lets the wrapper release the
        /// local reference returned by GetObjectField once the string has been produced.
        /// </summary>
        static string GetStringField(IntPtr handle, IntPtr classRef, ref IntPtr fieldId, string name)
        {
            IntPtr id = GetFieldId(classRef, ref fieldId, name, StringSignature);
            return JNIEnv.GetString(JNIEnv.GetObjectField(handle, id), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Writes a string field by creating a temporary Java string. The Java field keeps its own
        /// reference to the string, so the local reference can be deleted afterwards.
        /// </summary>
        static void SetStringField(IntPtr handle, IntPtr classRef, ref IntPtr fieldId, string name, string value)
        {
            IntPtr id = GetFieldId(classRef, ref fieldId, name, StringSignature);
            IntPtr native = JNIEnv.NewString(value);
            try
            {
                JNIEnv.SetField(handle, id, native);
            }
            finally
            {
                // Deleting in finally frees the local reference even if SetField throws. Local
                // references otherwise accumulate until control returns to Java.
                JNIEnv.DeleteLocalRef(native);
            }
        }

        /// <summary>
        /// Shared by the outer class and ActionButton to call Java's toJSONObject. The caller
        /// passes its own method-ID slot, class and threshold values, so each class caches its own
        /// ID.
        /// </summary>
        static JSONObject CallToJSONObject(Java.Lang.Object target, IntPtr classRef, ref IntPtr methodId, Type thresholdType, IntPtr thresholdClass)
        {
            if (methodId == IntPtr.Zero)
                methodId = JNIEnv.GetMethodID(classRef, "toJSONObject", "()" + JsonObjectSignature);

            // Virtual call when the object is exactly the bound type. Otherwise a non-virtual call
            // is made, because a virtual one on a subclass such as MyPayload would dispatch back
            // into MyPayload's override. If that override then called base.ToJSONObject(), the
            // code would loop.
            if (target.GetType() == thresholdType)
                return Java.Lang.Object.GetObject<JSONObject>(JNIEnv.CallObjectMethod(target.Handle, methodId), JniHandleOwnership.TransferLocalRef);

            // This ID belongs to the threshold class rather than the object's own class, so Java's
            // own implementation runs. It is looked up on each call that takes this path.
            IntPtr nonVirtualId = JNIEnv.GetMethodID(thresholdClass, "toJSONObject", "()" + JsonObjectSignature);
            return Java.Lang.Object.GetObject<JSONObject>(JNIEnv.CallNonvirtualObjectMethod(target.Handle, thresholdClass, nonVirtualId), JniHandleOwnership.TransferLocalRef);
        }

        [Register("actionButtons")]
        public IList ActionButtons
        {
            get
            {
                // The actionButtons field is a java.util.List, and the getter wraps it with
                // JavaList. Elements come back as whatever Java objects the list holds.
                IntPtr id = GetFieldId(class_ref, ref actionButtons_jfieldId, "actionButtons", "Ljava/util/List;");
                return JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, id), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr id = GetFieldId(class_ref, ref actionButtons_jfieldId, "actionButtons", "Ljava/util/List;");
                // Converts the managed list to a local JNI handle for the store. Afterwards the
                // local reference is released in finally, the same pattern SetStringField uses.
                IntPtr native = JavaList.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, id, native);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native);
                }
            }
        }

        [Register("additionalData")]
        public JSONObject AdditionalData
        {
            get
            {
                IntPtr id = GetFieldId(class_ref, ref additionalData_jfieldId, "additionalData", JsonObjectSignature);
                // Returns a managed JSONObject wrapper around the Java object held in the field.
                // The local reference is handed over to that wrapper.
                return Java.Lang.Object.GetObject<JSONObject>(JNIEnv.GetObjectField(Handle, id), JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr id = GetFieldId(class_ref, ref additionalData_jfieldId, "additionalData", JsonObjectSignature);
                // The field is assigned the Java object behind the JSONObject, and the temporary
                // local reference is then deleted.
                IntPtr native = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    JNIEnv.SetField(Handle, id, native);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native);
                }
            }
        }

        [Register("bigPicture")]
        public string BigPicture
        {
            // This and the other string properties only differ in the cache slot and Java field
            // name they hand to the shared helpers. Those two values must match the Register name
            // for the right field to be read.
            get { return GetStringField(Handle, class_ref, ref bigPicture_jfieldId, "bigPicture"); }
            set { SetStringField(Handle, class_ref, ref bigPicture_jfieldId, "bigPicture", value); }
        }

        [Register("body")]
        public string Body
        {
            get { return GetStringField(Handle, class_ref, ref body_jfieldId, "body"); }
            set { SetStringField(Handle, class_ref, ref body_jfieldId, "body", value); }
        }

        [Register("collapseId")]
        public string CollapseId
        {
            get { return GetStringField(Handle, class_ref, ref collapseId_jfieldId, "collapseId"); }
            set { SetStringField(Handle, class_ref, ref collapseId_jfieldId, "collapseId", value); }
        }

        [Register("fromProjectNumber")]
        public string FromProjectNumber
        {
            get { return GetStringField(Handle, class_ref, ref fromProjectNumber_jfieldId, "fromProjectNumber"); }
            set { SetStringField(Handle, class_ref, ref fromProjectNumber_jfieldId, "fromProjectNumber", value); }
        }

        [Register("groupKey")]
        public string GroupKey
        {
            get { return GetStringField(Handle, class_ref, ref groupKey_jfieldId, "groupKey"); }
            set { SetStringField(Handle, class_ref, ref groupKey_jfieldId, "groupKey", value); }
        }

        [Register("groupMessage")]
        public string GroupMessage
        {
            get { return GetStringField(Handle, class_ref, ref groupMessage_jfieldId, "groupMessage"); }
            set { SetStringField(Handle, class_ref, ref groupMessage_jfieldId, "groupMessage", value); }
        }

        [Register("largeIcon")]
        public string LargeIcon
        {
            get { return GetStringField(Handle, class_ref, ref largeIcon_jfieldId, "largeIcon"); }
            set { SetStringField(Handle, class_ref, ref largeIcon_jfieldId, "largeIcon", value); }
        }

        [Register("launchURL")]
        public string LaunchURL
        {
            get { return GetStringField(Handle, class_ref, ref launchURL_jfieldId, "launchURL"); }
            set { SetStringField(Handle, class_ref, ref launchURL_jfieldId, "launchURL", value); }
        }

        [Register("ledColor")]
        public string LedColor
        {
            get { return GetStringField(Handle, class_ref, ref ledColor_jfieldId, "ledColor"); }
            set { SetStringField(Handle, class_ref, ref ledColor_jfieldId, "ledColor", value); }
        }

        [Register("lockScreenVisibility")]
        public int LockScreenVisibility
        {
            get
            {
                // The descriptor "I" marks a Java int, so the value is read and written directly.
                // No local reference is created, and none needs deleting.
                IntPtr id = GetFieldId(class_ref, ref lockScreenVisibility_jfieldId, "lockScreenVisibility", "I");
                return JNIEnv.GetIntField(Handle, id);
            }
            set
            {
                IntPtr id = GetFieldId(class_ref, ref lockScreenVisibility_jfieldId, "lockScreenVisibility", "I");
                JNIEnv.SetField(Handle, id, value);
            }
        }

        [Register("notificationID")]
        public string NotificationID
        {
            get { return GetStringField(Handle, class_ref, ref notificationID_jfieldId, "notificationID"); }
            set { SetStringField(Handle, class_ref, ref notificationID_jfieldId, "notificationID", value); }
        }

        [Register("priority")]
        public int Priority
        {
            get
            {
                IntPtr id = GetFieldId(class_ref, ref priority_jfieldId, "priority", "I");
                return JNIEnv.GetIntField(Handle, id);
            }
            set
            {
                // Priority shares the int-field pattern of LockScreenVisibility, using its own
                // cached ID.
                IntPtr id = GetFieldId(class_ref, ref priority_jfieldId, "priority", "I");
                JNIEnv.SetField(Handle, id, value);
            }
        }

        [Register("rawPayload")]
        public string RawPayload
        {
            get { return GetStringField(Handle, class_ref, ref rawPayload_jfieldId, "rawPayload"); }
            set { SetStringField(Handle, class_ref, ref rawPayload_jfieldId, "rawPayload", value); }
        }

        [Register("smallIcon")]
        public string SmallIcon
        {
            get { return GetStringField(Handle, class_ref, ref smallIcon_jfieldId, "smallIcon"); }
            set { SetStringField(Handle, class_ref, ref smallIcon_jfieldId, "smallIcon", value); }
        }

        [Register("smallIconAccentColor")]
        public string SmallIconAccentColor
        {
            get { return GetStringField(Handle, class_ref, ref smallIconAccentColor_jfieldId, "smallIconAccentColor"); }
            set { SetStringField(Handle, class_ref, ref smallIconAccentColor_jfieldId, "smallIconAccentColor", value); }
        }

        [Register("sound")]
        public string Sound
        {
            get { return GetStringField(Handle, class_ref, ref sound_jfieldId, "sound"); }
            set { SetStringField(Handle, class_ref, ref sound_jfieldId, "sound", value); }
        }

        [Register("templateId")]
        public string TemplateId
        {
            get { return GetStringField(Handle, class_ref, ref templateId_jfieldId, "templateId"); }
            set { SetStringField(Handle, class_ref, ref templateId_jfieldId, "templateId", value); }
        }

        [Register("templateName")]
        public string TemplateName
        {
            get { return GetStringField(Handle, class_ref, ref templateName_jfieldId, "templateName"); }
            set { SetStringField(Handle, class_ref, ref templateName_jfieldId, "templateName", value); }
        }

        [Register("title")]
        public string Title
        {
            get { return GetStringField(Handle, class_ref, ref title_jfieldId, "title"); }
            set { SetStringField(Handle, class_ref, ref title_jfieldId, "title", value); }
        }

        internal static IntPtr class_ref
        {
            // Resolves the Java class from its JNI name each time the property is read. The lookup
            // result is stored in java_class_handle.
            get { return JNIEnv.FindClass("com/onesignal/OSNotificationPayload", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType are the values CallToJSONObject compares against the
        /// runtime type to choose a virtual or non-virtual call.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(OSNotificationPayload); }
        }

        /// <summary>
        /// Used to wrap an existing Java object, for example when GetObject builds a managed peer.
        /// The transfer value tells the base class whether it now owns the reference.
        /// </summary>
        protected OSNotificationPayload(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public OSNotificationPayload() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a Java instance is already attached to this object, so a second
            // one is not created.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the instance is created from GetType() rather than from the
            // bound class. That way, Java calls to overridden methods can reach the subclass.
            if (GetType() != typeof(OSNotificationPayload))
            {
                // Creation is split into two steps: Start allocates the Java object, and Finish
                // runs its constructor on that handle. SetHandle between them attaches the handle
                // to this wrapper.
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                return;
            }

            // The bound class itself uses the cached no-argument constructor ID. That ID is
            // resolved on first use.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
        }

        [Register(".ctor", "(Lorg/json/JSONObject;)V", "")]
        public OSNotificationPayload(JSONObject p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The JSONObject argument is packed once and passed to both the subclass path and the
            // direct path. The signature strings there must match "(Lorg/json/JSONObject;)V".
            JValue[] args = { new JValue(p0) };
            if (GetType() != typeof(OSNotificationPayload))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lorg/json/JSONObject;)V", args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Lorg/json/JSONObject;)V", args);
                return;
            }

            if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
                id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lorg/json/JSONObject;)V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lorg_json_JSONObject_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lorg_json_JSONObject_, args);
        }

        static Delegate GetToJSONObjectHandler()
        {
            // The delegate is created once and then reused. The Register attribute on ToJSONObject
            // names this method as the provider of the native callback.
            if (cb_toJSONObject == null)
                cb_toJSONObject = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_ToJSONObject));
            return cb_toJSONObject;
        }

        /// <summary>
        /// Called from Java with the raw environment and object pointer. It finds the managed peer
        /// without taking ownership, calls its possibly overridden ToJSONObject, and returns the
        /// result as a local handle for Java.
        /// </summary>
        static IntPtr n_ToJSONObject(IntPtr jnienv, IntPtr native__this)
        {
            var payload = Java.Lang.Object.GetObject<OSNotificationPayload>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(payload.ToJSONObject());
        }

        [Register("toJSONObject", "()Lorg/json/JSONObject;", "GetToJSONObjectHandler")]
        public virtual JSONObject ToJSONObject()
        {
            // Passes this class's own method-ID slot and threshold values to the shared
            // dispatcher.
            return CallToJSONObject(this, class_ref, ref id_toJSONObject, ThresholdType, ThresholdClass);
        }

        /// <summary>
        /// Binds the Java nested class for an action button. Being nested, it can use the outer
        /// class's private string helpers and CallToJSONObject while keeping its own cached field,
        /// constructor and method IDs.
        /// </summary>
        [Register("com/onesignal/OSNotificationPayload$ActionButton", DoNotGenerateAcw = true)]
        public class ActionButton : Java.Lang.Object
        {
            static IntPtr icon_jfieldId;
            static IntPtr id_jfieldId;
            static IntPtr text_jfieldId;

            internal static IntPtr java_class_handle;
            static IntPtr id_ctor;
            static IntPtr id_ctor_Lorg_json_JSONObject_;
            static Delegate cb_toJSONObject;
            static IntPtr id_toJSONObject;

            [Register("icon")]
            public string Icon
            {
                // class_ref here resolves to ActionButton's own class_ref, because the nested
                // member hides the outer one. As a result, the field IDs are looked up on the
                // nested Java class.
                get { return GetStringField(Handle, class_ref, ref icon_jfieldId, "icon"); }
                set { SetStringField(Handle, class_ref, ref icon_jfieldId, "icon", value); }
            }

            [Register("id")]
            public string Id
            {
                get { return GetStringField(Handle, class_ref, ref id_jfieldId, "id"); }
                set { SetStringField(Handle, class_ref, ref id_jfieldId, "id", value); }
            }

            [Register("text")]
            public string Text
            {
                get { return GetStringField(Handle, class_ref, ref text_jfieldId, "text"); }
                set { SetStringField(Handle, class_ref, ref text_jfieldId, "text", value); }
            }

            internal static IntPtr class_ref
            {
                // The nested Java class is named with a "$" separator, and the lookup result is
                // kept in ActionButton's own java_class_handle.
                get { return JNIEnv.FindClass("com/onesignal/OSNotificationPayload$ActionButton", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                // Makes CallToJSONObject compare against ActionButton, so that subclasses of it
                // take the non-virtual path.
                get { return typeof(OSNotificationPayload.ActionButton); }
            }

            protected ActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register(".ctor", "()V", "")]
            public ActionButton() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                // Same two creation paths as the outer constructors, with subclass types going
                // through GetType().
                if (GetType() != typeof(OSNotificationPayload.ActionButton))
                {
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                    return;
                }

                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
            }

            [Register(".ctor", "(Lorg/json/JSONObject;)V", "")]
            public ActionButton(JSONObject p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                // The JSONObject constructor follows the outer one step for step, using
                // ActionButton's own cached constructor ID.
                JValue[] args = { new JValue(p0) };
                if (GetType() != typeof(OSNotificationPayload.ActionButton))
                {
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lorg/json/JSONObject;)V", args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, "(Lorg/json/JSONObject;)V", args);
                    return;
                }

                if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
                    id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lorg/json/JSONObject;)V");
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lorg_json_JSONObject_, args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lorg_json_JSONObject_, args);
            }

            static Delegate GetToJSONObjectHandler()
            {
                if (cb_toJSONObject == null)
                    cb_toJSONObject = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_ToJSONObject));
                return cb_toJSONObject;
            }

            /// <summary>
            /// Callback for Java calls to toJSONObject on an ActionButton subclass instance. It
            /// forwards to the managed ToJSONObject and returns a local handle.
            /// </summary>
            static IntPtr n_ToJSONObject(IntPtr jnienv, IntPtr native__this)
            {
                var button = Java.Lang.Object.GetObject<OSNotificationPayload.ActionButton>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(button.ToJSONObject());
            }

            [Register("toJSONObject", "()Lorg/json/JSONObject;", "GetToJSONObjectHandler")]
            public virtual JSONObject ToJSONObject()
            {
                // Uses ActionButton's own id_toJSONObject slot, so the outer class's cached ID is
                // never applied to this class.
                return CallToJSONObject(this, class_ref, ref id_toJSONObject, ThresholdType, ThresholdClass);
            }
        }

        /// <summary>
        /// Binds a third Java nested class with three string fields. It has only the no-argument
        /// constructor and no toJSONObject binding.
        /// </summary>
        [Register("com/onesignal/OSNotificationPayload$BackgroundImageLayout", DoNotGenerateAcw = true)]
        public class BackgroundImageLayout : Java.Lang.Object
        {
            static IntPtr bodyTextColor_jfieldId;
            static IntPtr image_jfieldId;
            static IntPtr titleTextColor_jfieldId;

            internal static IntPtr java_class_handle;
            static IntPtr id_ctor;

            [Register("bodyTextColor")]
            public string BodyTextColor
            {
                // As in ActionButton, the inner class_ref points the field lookups at the
                // BackgroundImageLayout Java class.
                get { return GetStringField(Handle, class_ref, ref bodyTextColor_jfieldId, "bodyTextColor"); }
                set { SetStringField(Handle, class_ref, ref bodyTextColor_jfieldId, "bodyTextColor", value); }
            }

            [Register("image")]
            public string Image
            {
                get { return GetStringField(Handle, class_ref, ref image_jfieldId, "image"); }
                set { SetStringField(Handle, class_ref, ref image_jfieldId, "image", value); }
            }

            [Register("titleTextColor")]
            public string TitleTextColor
            {
                get { return GetStringField(Handle, class_ref, ref titleTextColor_jfieldId, "titleTextColor"); }
                set { SetStringField(Handle, class_ref, ref titleTextColor_jfieldId, "titleTextColor", value); }
            }

            internal static IntPtr class_ref
            {
                get { return JNIEnv.FindClass("com/onesignal/OSNotificationPayload$BackgroundImageLayout", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return typeof(OSNotificationPayload.BackgroundImageLayout); }
            }

            protected BackgroundImageLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates the Java instance through the same steps as the other no-argument
            /// constructors, keeping its own cached ID in id_ctor.
            /// </summary>
            [Register(".ctor", "()V", "")]
            public BackgroundImageLayout() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                if (GetType() != typeof(OSNotificationPayload.BackgroundImageLayout))
                {
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                    return;
                }

                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
            }
        }
    }
}

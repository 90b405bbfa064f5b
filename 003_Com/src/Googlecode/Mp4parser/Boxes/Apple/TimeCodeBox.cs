/*
 * Exposes a Java box object to C# through JNI, with calls flowing both ways. Outbound, each
 * property or method looks up its Java method ID once, caches it in a static field and forwards
 * the call to the Java object behind Handle. Inbound, each Get...Handler builds and caches a
 * delegate around a static n_ method, which Java invokes to reach the managed object's virtual
 * member, so a C# subclass override runs when Java code calls that member. Every outbound member
 * makes a virtual JNI call when the runtime type is exactly TimeCodeBox and a nonvirtual call into
 * the Java class otherwise. Byte arrays cross the boundary as copies and are copied back after the
 * call.
 */
using System;
using Android.Runtime;
using Com.Googlecode.Mp4parser;
using Java.Nio;
using Com.Coremedia.Iso.Boxes;

namespace Com.Googlecode.Mp4parser.Boxes.Apple
{
	/// <summary>
	/// Please see https://developer.apple.com/library/mac/#documentation/QuickTime/QTFF/QTFFChap3/qtff3.html#//apple_ref/doc/uid/TP40000939-CH205-BAJEAIEE
	/// for more info
	/// </summary>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/apple/TimeCodeBox", DoNotGenerateAcw=true)]
	public partial class TimeCodeBox : AbstractBox, Com.Coremedia.Iso.Boxes.Sampleentry.ISampleEntry {
		/// <summary>
		/// Cached reference to the Java class, filled in by JNIEnv.FindClass on first use and
		/// shared by every instance and every member below.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Passes the cache field by ref, so only the first access performs a class lookup and
		/// later accesses return the stored handle.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/apple/TimeCodeBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are the pair every forwarding member compares against
		/// to choose between a virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TimeCodeBox); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the runtime whether this wrapper takes
		/// ownership of the given reference or leaves it with the caller.
		/// </summary>
		protected TimeCodeBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		/// <summary>
		/// Default constructor with three outcomes: keep an already attached Java peer, create a
		/// Java object for a managed subclass, or create a plain Java TimeCodeBox.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public TimeCodeBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this wrapper, so creating a
			// second one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// For a subclass, for example a class MyBox derived from TimeCodeBox, the Java
			// instance is created from GetType(), so the Java object matches MyBox rather than the
			// base class and Java calls can reach MyBox's overrides.
			if (GetType () != typeof (TimeCodeBox)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split into Start and Finish with SetHandle in between, so the
				// managed object is bound to its Java object before the Java constructor body
				// runs.
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Exact-type path: the constructor method ID is looked up once and reused by later
			// constructions.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Holding the delegate in a static field keeps it alive for as long as Java may call
		/// through it.
		/// </summary>
		static Delegate cb_getContentSize;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate on first request and returns the same instance afterwards;
		/// the name appears in the Register attribute on ContentSize.
		/// </summary>
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Entry point for Java calls to getContentSize: it finds the managed wrapper for the Java
		/// this without taking ownership of the reference, then reads ContentSize, so a subclass
		/// override supplies the value.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		static IntPtr id_getContentSize;
#pragma warning disable 1591
		/// <summary>
		/// Size reported by the Java object as a long, matching the ()J signature.
		/// </summary>
		protected override long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				// If the runtime type is TimeCodeBox itself, a normal virtual call is made with
				// the cached ID. Otherwise, a nonvirtual call runs the Java class's own
				// implementation rather than dispatching back into a managed subclass. The method
				// ID on that branch is looked up on every call.
				return GetType () == ThresholdType ?
					JNIEnv.CallLongMethod  (Handle, id_getContentSize) :
					JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
			}
		}

		static Delegate cb_getDataReferenceIndex;
		static Delegate GetGetDataReferenceIndexHandler ()
		{
			if (cb_getDataReferenceIndex == null)
				cb_getDataReferenceIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDataReferenceIndex);
			return cb_getDataReferenceIndex;
		}

		/// <summary>
		/// Java-to-managed bridge for getDataReferenceIndex; returns whatever the possibly
		/// overridden DataReferenceIndex getter yields.
		/// </summary>
		static int n_GetDataReferenceIndex (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DataReferenceIndex;
		}

		static Delegate cb_setDataReferenceIndex_I;
		static Delegate GetSetDataReferenceIndex_IHandler ()
		{
			if (cb_setDataReferenceIndex_I == null)
				cb_setDataReferenceIndex_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDataReferenceIndex_I);
			return cb_setDataReferenceIndex_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setDataReferenceIndex; p0 is the int Java passed in.
		/// </summary>
		static void n_SetDataReferenceIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DataReferenceIndex = p0;
		}

		static IntPtr id_getDataReferenceIndex;
		static IntPtr id_setDataReferenceIndex_I;
		/// <summary>
		/// Int value read from and written to the Java object; the getter and setter each cache
		/// their own method ID.
		/// </summary>
		public virtual unsafe int DataReferenceIndex {
			[Register ("getDataReferenceIndex", "()I", "GetGetDataReferenceIndexHandler")]
			get {
				if (id_getDataReferenceIndex == IntPtr.Zero)
					id_getDataReferenceIndex = JNIEnv.GetMethodID (class_ref, "getDataReferenceIndex", "()I");
				return GetType () == ThresholdType ?
					JNIEnv.CallIntMethod  (Handle, id_getDataReferenceIndex) :
					JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDataReferenceIndex", "()I"));
			}
			[Register ("setDataReferenceIndex", "(I)V", "GetSetDataReferenceIndex_IHandler")]
			set {
				if (id_setDataReferenceIndex_I == IntPtr.Zero)
					id_setDataReferenceIndex_I = JNIEnv.GetMethodID (class_ref, "setDataReferenceIndex", "(I)V");
				// Space for the single JNI argument is allocated on the stack and lives only until
				// this setter returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// The same exact-type check as the getter decides whether a subclass gets the Java
				// base behaviour or a virtual dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDataReferenceIndex_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDataReferenceIndex", "(I)V"), __args);
			}
		}

		static Delegate cb_getFlags;
		static Delegate GetGetFlagsHandler ()
		{
			if (cb_getFlags == null)
				cb_getFlags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFlags);
			return cb_getFlags;
		}

		/// <summary>
		/// Java-to-managed bridge for getFlags; unlike the int-valued members, this delegate
		/// returns a long.
		/// </summary>
		static long n_GetFlags (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Flags;
		}

		static Delegate cb_setFlags_J;
		static Delegate GetSetFlags_JHandler ()
		{
			if (cb_setFlags_J == null)
				cb_setFlags_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetFlags_J);
			return cb_setFlags_J;
		}

		/// <summary>
		/// Java-to-managed bridge for setFlags, receiving the 64-bit value Java passed.
		/// </summary>
		static void n_SetFlags_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Flags = p0;
		}

		static IntPtr id_getFlags;
		static IntPtr id_setFlags_J;
		/// <summary>
		/// Flags is the only settable member here carried as a long, with the signatures ()J and
		/// (J)V; a mismatch with the Java side would make GetMethodID fail to find the method.
		/// </summary>
		public virtual unsafe long Flags {
			[Register ("getFlags", "()J", "GetGetFlagsHandler")]
			get {
				if (id_getFlags == IntPtr.Zero)
					id_getFlags = JNIEnv.GetMethodID (class_ref, "getFlags", "()J");
				return GetType () == ThresholdType ?
					JNIEnv.CallLongMethod  (Handle, id_getFlags) :
					JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFlags", "()J"));
			}
			[Register ("setFlags", "(J)V", "GetSetFlags_JHandler")]
			set {
				if (id_setFlags_J == IntPtr.Zero)
					id_setFlags_J = JNIEnv.GetMethodID (class_ref, "setFlags", "(J)V");
				// The long is packed into a single JValue for the one-argument Java call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFlags_J, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlags", "(J)V"), __args);
			}
		}

		static Delegate cb_getFrameDuration;
		static Delegate GetGetFrameDurationHandler ()
		{
			if (cb_getFrameDuration == null)
				cb_getFrameDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFrameDuration);
			return cb_getFrameDuration;
		}

		/// <summary>
		/// Java-to-managed bridge for getFrameDuration.
		/// </summary>
		static int n_GetFrameDuration (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FrameDuration;
		}

		static Delegate cb_setFrameDuration_I;
		static Delegate GetSetFrameDuration_IHandler ()
		{
			if (cb_setFrameDuration_I == null)
				cb_setFrameDuration_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFrameDuration_I);
			return cb_setFrameDuration_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setFrameDuration.
		/// </summary>
		static void n_SetFrameDuration_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FrameDuration = p0;
		}

		static IntPtr id_getFrameDuration;
		static IntPtr id_setFrameDuration_I;
		/// <summary>
		/// Int property forwarded to getFrameDuration and setFrameDuration on the Java object.
		/// </summary>
		public virtual unsafe int FrameDuration {
			[Register ("getFrameDuration", "()I", "GetGetFrameDurationHandler")]
			get {
				if (id_getFrameDuration == IntPtr.Zero)
					id_getFrameDuration = JNIEnv.GetMethodID (class_ref, "getFrameDuration", "()I");
				return GetType () == ThresholdType ?
					JNIEnv.CallIntMethod  (Handle, id_getFrameDuration) :
					JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFrameDuration", "()I"));
			}
			[Register ("setFrameDuration", "(I)V", "GetSetFrameDuration_IHandler")]
			set {
				if (id_setFrameDuration_I == IntPtr.Zero)
					id_setFrameDuration_I = JNIEnv.GetMethodID (class_ref, "setFrameDuration", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFrameDuration_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFrameDuration", "(I)V"), __args);
			}
		}

		static Delegate cb_getNumberOfFrames;
		static Delegate GetGetNumberOfFramesHandler ()
		{
			if (cb_getNumberOfFrames == null)
				cb_getNumberOfFrames = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumberOfFrames);
			return cb_getNumberOfFrames;
		}

		/// <summary>
		/// Java-to-managed bridge for getNumberOfFrames.
		/// </summary>
		static int n_GetNumberOfFrames (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumberOfFrames;
		}

		static Delegate cb_setNumberOfFrames_I;
		static Delegate GetSetNumberOfFrames_IHandler ()
		{
			if (cb_setNumberOfFrames_I == null)
				cb_setNumberOfFrames_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNumberOfFrames_I);
			return cb_setNumberOfFrames_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setNumberOfFrames.
		/// </summary>
		static void n_SetNumberOfFrames_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NumberOfFrames = p0;
		}

		static IntPtr id_getNumberOfFrames;
		static IntPtr id_setNumberOfFrames_I;
		/// <summary>
		/// Int property forwarded to getNumberOfFrames and setNumberOfFrames on the Java object.
		/// </summary>
		public virtual unsafe int NumberOfFrames {
			[Register ("getNumberOfFrames", "()I", "GetGetNumberOfFramesHandler")]
			get {
				if (id_getNumberOfFrames == IntPtr.Zero)
					id_getNumberOfFrames = JNIEnv.GetMethodID (class_ref, "getNumberOfFrames", "()I");
				return GetType () == ThresholdType ?
					JNIEnv.CallIntMethod  (Handle, id_getNumberOfFrames) :
					JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNumberOfFrames", "()I"));
			}
			[Register ("setNumberOfFrames", "(I)V", "GetSetNumberOfFrames_IHandler")]
			set {
				if (id_setNumberOfFrames_I == IntPtr.Zero)
					id_setNumberOfFrames_I = JNIEnv.GetMethodID (class_ref, "setNumberOfFrames", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNumberOfFrames_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNumberOfFrames", "(I)V"), __args);
			}
		}

		static Delegate cb_getReserved1;
		static Delegate GetGetReserved1Handler ()
		{
			if (cb_getReserved1 == null)
				cb_getReserved1 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetReserved1);
			return cb_getReserved1;
		}

		/// <summary>
		/// Java-to-managed bridge for getReserved1.
		/// </summary>
		static int n_GetReserved1 (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Reserved1;
		}

		static Delegate cb_setReserved1_I;
		static Delegate GetSetReserved1_IHandler ()
		{
			if (cb_setReserved1_I == null)
				cb_setReserved1_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetReserved1_I);
			return cb_setReserved1_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setReserved1.
		/// </summary>
		static void n_SetReserved1_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reserved1 = p0;
		}

		static IntPtr id_getReserved1;
		static IntPtr id_setReserved1_I;
		/// <summary>
		/// Int property forwarded to getReserved1 and setReserved1 on the Java object.
		/// </summary>
		public virtual unsafe int Reserved1 {
			[Register ("getReserved1", "()I", "GetGetReserved1Handler")]
			get {
				if (id_getReserved1 == IntPtr.Zero)
					id_getReserved1 = JNIEnv.GetMethodID (class_ref, "getReserved1", "()I");
				return GetType () == ThresholdType ?
					JNIEnv.CallIntMethod  (Handle, id_getReserved1) :
					JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReserved1", "()I"));
			}
			[Register ("setReserved1", "(I)V", "GetSetReserved1_IHandler")]
			set {
				if (id_setReserved1_I == IntPtr.Zero)
					id_setReserved1_I = JNIEnv.GetMethodID (class_ref, "setReserved1", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setReserved1_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReserved1", "(I)V"), __args);
			}
		}

		static Delegate cb_getReserved2;
		static Delegate GetGetReserved2Handler ()
		{
			if (cb_getReserved2 == null)
				cb_getReserved2 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetReserved2);
			return cb_getReserved2;
		}

		/// <summary>
		/// Java-to-managed bridge for getReserved2.
		/// </summary>
		static int n_GetReserved2 (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Reserved2;
		}

		static Delegate cb_setReserved2_I;
		static Delegate GetSetReserved2_IHandler ()
		{
			if (cb_setReserved2_I == null)
				cb_setReserved2_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetReserved2_I);
			return cb_setReserved2_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setReserved2.
		/// </summary>
		static void n_SetReserved2_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reserved2 = p0;
		}

		static IntPtr id_getReserved2;
		static IntPtr id_setReserved2_I;
		/// <summary>
		/// Int property forwarded to getReserved2 and setReserved2 on the Java object.
		/// </summary>
		public virtual unsafe int Reserved2 {
			[Register ("getReserved2", "()I", "GetGetReserved2Handler")]
			get {
				if (id_getReserved2 == IntPtr.Zero)
					id_getReserved2 = JNIEnv.GetMethodID (class_ref, "getReserved2", "()I");
				return GetType () == ThresholdType ?
					JNIEnv.CallIntMethod  (Handle, id_getReserved2) :
					JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReserved2", "()I"));
			}
			[Register ("setReserved2", "(I)V", "GetSetReserved2_IHandler")]
			set {
				if (id_setReserved2_I == IntPtr.Zero)
					id_setReserved2_I = JNIEnv.GetMethodID (class_ref, "setReserved2", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setReserved2_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReserved2", "(I)V"), __args);
			}
		}

		static Delegate cb_getTimeScale;
		static Delegate GetGetTimeScaleHandler ()
		{
			if (cb_getTimeScale == null)
				cb_getTimeScale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimeScale);
			return cb_getTimeScale;
		}

		/// <summary>
		/// Java-to-managed bridge for getTimeScale.
		/// </summary>
		static int n_GetTimeScale (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeScale;
		}

		static Delegate cb_setTimeScale_I;
		static Delegate GetSetTimeScale_IHandler ()
		{
			if (cb_setTimeScale_I == null)
				cb_setTimeScale_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTimeScale_I);
			return cb_setTimeScale_I;
		}

		/// <summary>
		/// Java-to-managed bridge for setTimeScale.
		/// </summary>
		static void n_SetTimeScale_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TimeScale = p0;
		}

		static IntPtr id_getTimeScale;
		static IntPtr id_setTimeScale_I;
		/// <summary>
		/// Int property forwarded to getTimeScale and setTimeScale on the Java object.
		/// </summary>
		public virtual unsafe int TimeScale {
			[Register ("getTimeScale", "()I", "GetGetTimeScaleHandler")]
			get {
				if (id_getTimeScale == IntPtr.Zero)
					id_getTimeScale = JNIEnv.GetMethodID (class_ref, "getTimeScale", "()I");
				return GetType () == ThresholdType ?
					JNIEnv.CallIntMethod  (Handle, id_getTimeScale) :
					JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeScale", "()I"));
			}
			[Register ("setTimeScale", "(I)V", "GetSetTimeScale_IHandler")]
			set {
				if (id_setTimeScale_I == IntPtr.Zero)
					id_setTimeScale_I = JNIEnv.GetMethodID (class_ref, "setTimeScale", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTimeScale_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeScale", "(I)V"), __args);
			}
		}

		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Both the box and the ByteBuffer argument are wrapped without taking ownership, because
		/// the references belong to the Java caller for the duration of the call.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		[Register ("_parseDetails", "(Ljava/nio/ByteBuffer;)V", "Get_parseDetails_Ljava_nio_ByteBuffer_Handler")]
		protected override unsafe void _parseDetails (Java.Nio.ByteBuffer p0)
		{
			if (id__parseDetails_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id__parseDetails_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "_parseDetails", "(Ljava/nio/ByteBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id__parseDetails_Ljava_nio_ByteBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "_parseDetails", "(Ljava/nio/ByteBuffer;)V"), __args);
		}

		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Java-to-managed bridge for getContent, wrapping the Java ByteBuffer without taking
		/// ownership before calling the managed GetContent.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		[Register ("getContent", "(Ljava/nio/ByteBuffer;)V", "GetGetContent_Ljava_nio_ByteBuffer_Handler")]
		protected override unsafe void GetContent (Java.Nio.ByteBuffer p0)
		{
			if (id_getContent_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_getContent_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "getContent", "(Ljava/nio/ByteBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getContent_Ljava_nio_ByteBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContent", "(Ljava/nio/ByteBuffer;)V"), __args);
		}

		static Delegate cb_getRest;
		static Delegate GetGetRestHandler ()
		{
			if (cb_getRest == null)
				cb_getRest = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRest);
			return cb_getRest;
		}

		/// <summary>
		/// Returns to Java a new Java array built from the managed result of GetRest.
		/// </summary>
		static IntPtr n_GetRest (IntPtr jnienv, IntPtr native__this)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetRest ());
		}

		static IntPtr id_getRest;
		[Register ("getRest", "()[B", "GetGetRestHandler")]
		public virtual byte[] GetRest ()
		{
			if (id_getRest == IntPtr.Zero)
				id_getRest = JNIEnv.GetMethodID (class_ref, "getRest", "()[B");
			// The Java array reference returned by the call is transferred to GetArray, which
			// copies its bytes into a new managed byte[] and releases the local reference. Edits
			// to the returned array therefore do not reach the Java object unless passed back
			// through SetRest.
			return GetType () == ThresholdType ?
				(byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getRest), JniHandleOwnership.TransferLocalRef, typeof (byte)) :
				(byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRest", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate cb_setRest_arrayB;
		static Delegate GetSetRest_arrayBHandler ()
		{
			if (cb_setRest_arrayB == null)
				cb_setRest_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRest_arrayB);
			return cb_setRest_arrayB;
		}

		/// <summary>
		/// Java-to-managed bridge for setRest: the Java array is copied into a managed byte[] and
		/// passed to the possibly overridden SetRest.
		/// </summary>
		static void n_SetRest_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			TimeCodeBox __this = global::Java.Lang.Object.GetObject<TimeCodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetRest (p0);
			// After SetRest returns, any edits made to the managed array are copied back into the
			// Java array the caller passed. The copy is skipped when Java passed null and no
			// managed array was made.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		static IntPtr id_setRest_arrayB;
		[Register ("setRest", "([B)V", "GetSetRest_arrayBHandler")]
		public virtual unsafe void SetRest (byte[] p0)
		{
			if (id_setRest_arrayB == IntPtr.Zero)
				id_setRest_arrayB = JNIEnv.GetMethodID (class_ref, "setRest", "([B)V");
			// The managed bytes are copied into a new Java array, because JNI calls take Java
			// arrays rather than managed ones.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// The try/finally ensures the copy-back and release below run even if the Java call
			// throws.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRest_arrayB, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRest", "([B)V"), __args);
			} finally {
				// Example: passing {1, 2, 3} creates a three-element Java array; if the Java
				// method sets element 0 to 9, p0 reads {9, 2, 3} afterwards. The local reference
				// is then deleted so repeated calls do not accumulate references.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
#pragma warning restore 1591
	}
}

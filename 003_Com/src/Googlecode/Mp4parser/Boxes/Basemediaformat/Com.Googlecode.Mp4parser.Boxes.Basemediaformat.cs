/*
 * Wraps three Java MP4 box classes so .NET code can create them and call their Java methods
 * through JNI, and so Java can call back into managed overrides. Each wrapper resolves its Java
 * class once into a static handle, and each member looks up its Java method ID on first use and
 * keeps it in a static field. Calls on instances whose runtime type is exactly the wrapper
 * dispatch virtually; calls on managed subclasses go nonvirtually to this class's Java
 * implementation. For each overridable member, a lazily built delegate and a static n_ method
 * carry calls from Java to the managed property or method. Every member goes through Handle, so a
 * constructor must attach the Java object before any member is used.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Boxes.Basemediaformat {

	/// <java-name>
	///  com/googlecode/mp4parser/boxes/basemediaformat/AvcNalUnitStorageBox
	/// </java-name>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/basemediaformat/AvcNalUnitStorageBox", DoNotGenerateAcw=true)]
	public class AvcNalUnitStorageBox : AbstractBox {
		
		/// <summary>
		/// Holds the Java class reference; it starts at zero and is filled by the first read of
		/// class_ref. The `new` modifier hides the base class's field of the same name, so this
		/// wrapper keeps its own class rather than the base's.
		/// </summary>
		internal  new static IntPtr java_class_handle;
		/// <summary>
		/// Each read passes the cache by ref to FindClass, so the name lookup happens only while
		/// the cache is still zero; later reads return the stored reference.
		/// </summary>
		internal  new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/basemediaformat/AvcNalUnitStorageBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose implementation is called nonvirtually when the instance's runtime
		/// type is a managed subclass rather than this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Members compare GetType() with this type. An exact match means no managed subclass can
		/// override the member, so plain virtual JNI dispatch is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AvcNalUnitStorageBox); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one. transfer says whether this
		/// wrapper takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected AvcNalUnitStorageBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java constructor ID for the no-argument form, looked up once against class_ref and then
		/// reused.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/constructor[@name='AvcNalUnitStorageBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AvcNalUnitStorageBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is given a zero handle, so a nonzero Handle here means a peer
			// is already attached and a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java type, not of this class,
				// so creation uses the runtime type and the signature instead of the stored
				// constructor ID.
				if (GetType () != typeof (AvcNalUnitStorageBox)) {
					// SetHandle binds the allocated Java object before FinishCreateInstance runs
					// the Java constructor, so callbacks made during construction can reach this
					// instance. TransferLocalRef hands the local reference over to the wrapper.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For the exact type, the constructor ID of this Java class is looked up on first
				// construction only and reused afterwards.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Constructor ID for the form taking a configuration box; it is kept the same way as
		/// id_ctor.
		/// </summary>
		static IntPtr id_ctor_Lcom_coremedia_iso_boxes_h264_AvcConfigurationBox_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/constructor[@name='AvcNalUnitStorageBox' and count(parameter)=1 and parameter[1][@type='com.coremedia.iso.boxes.h264.AvcConfigurationBox']]"
		[Register (".ctor", "(Lcom/coremedia/iso/boxes/h264/AvcConfigurationBox;)V", "")]
		public unsafe AvcNalUnitStorageBox (global::Com.Coremedia.Iso.Boxes.H264.AvcConfigurationBox p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot on the stack holds p0's Java reference. Both creation
				// steps use it, and it lasts only for this constructor call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same subclass split as the no-argument constructor; the signature string selects
				// the Java constructor that takes the one configuration-box argument.
				if (GetType () != typeof (AvcNalUnitStorageBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lcom/coremedia/iso/boxes/h264/AvcConfigurationBox;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lcom/coremedia/iso/boxes/h264/AvcConfigurationBox;)V", __args);
					return;
				}

				// This lookup runs only on the first exact-type construction with an argument.
				if (id_ctor_Lcom_coremedia_iso_boxes_h264_AvcConfigurationBox_ == IntPtr.Zero)
					id_ctor_Lcom_coremedia_iso_boxes_h264_AvcConfigurationBox_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/coremedia/iso/boxes/h264/AvcConfigurationBox;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_coremedia_iso_boxes_h264_AvcConfigurationBox_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_coremedia_iso_boxes_h264_AvcConfigurationBox_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate that Java invokes for getAvcDecoderConfigurationRecord when the managed type
		/// overrides the property. It stays null until the handler is first requested.
		/// </summary>
		static Delegate cb_getAvcDecoderConfigurationRecord;
#pragma warning disable 0169
		/// <summary>
		/// This handler is named in the getter's Register attribute, and the runtime calls it when
		/// it registers native callbacks. JNINativeWrapper.CreateDelegate wraps
		/// n_GetAvcDecoderConfigurationRecord so a managed exception is handled at the JNI
		/// boundary.
		/// </summary>
		static Delegate GetGetAvcDecoderConfigurationRecordHandler ()
		{
			if (cb_getAvcDecoderConfigurationRecord == null)
				cb_getAvcDecoderConfigurationRecord = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAvcDecoderConfigurationRecord);
			return cb_getAvcDecoderConfigurationRecord;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed wrapper for native__this without taking
		/// ownership of the reference Java passed, reads the property, which may be overridden, and
		/// returns a new local reference to the result's Java object.
		/// </summary>
		static IntPtr n_GetAvcDecoderConfigurationRecord (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AvcDecoderConfigurationRecord);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the getter on this Java class; it stays zero until first use.
		/// </summary>
		static IntPtr id_getAvcDecoderConfigurationRecord;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getAvcDecoderConfigurationRecord' and count(parameter)=0]"
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.H264.AvcConfigurationBox.AVCDecoderConfigurationRecord AvcDecoderConfigurationRecord {
			[Register ("getAvcDecoderConfigurationRecord", "()Lcom/coremedia/iso/boxes/h264/AvcConfigurationBox$AVCDecoderConfigurationRecord;", "GetGetAvcDecoderConfigurationRecordHandler")]
			get {
				if (id_getAvcDecoderConfigurationRecord == IntPtr.Zero)
					id_getAvcDecoderConfigurationRecord = JNIEnv.GetMethodID (class_ref, "getAvcDecoderConfigurationRecord", "()Lcom/coremedia/iso/boxes/h264/AvcConfigurationBox$AVCDecoderConfigurationRecord;");
				try {

					// An exact-type instance calls the Java method virtually with the stored ID. A
					// subclass instance calls this class's Java implementation nonvirtually,
					// looking the ID up against ThresholdClass on each call, so a managed override
					// that reads the base property runs Java code instead of dispatching back into
					// itself. GetObject takes over the returned local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.H264.AvcConfigurationBox.AVCDecoderConfigurationRecord> (JNIEnv.CallObjectMethod  (Handle, id_getAvcDecoderConfigurationRecord), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.H264.AvcConfigurationBox.AVCDecoderConfigurationRecord> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAvcDecoderConfigurationRecord", "()Lcom/coremedia/iso/boxes/h264/AvcConfigurationBox$AVCDecoderConfigurationRecord;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for getContentSize, built on first request and reused.
		/// </summary>
		static Delegate cb_getContentSize;
#pragma warning disable 0169
		static Delegate GetGetContentSizeHandler ()
		{
			if (cb_getContentSize == null)
				cb_getContentSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetContentSize);
			return cb_getContentSize;
		}

		/// <summary>
		/// Returns the managed ContentSize to Java as a JNI long. The value is a primitive, so
		/// there is no handle to convert or release.
		/// </summary>
		static long n_GetContentSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getContentSize with the long return type "()J"; it is looked up on first
		/// read.
		/// </summary>
		static IntPtr id_getContentSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getContentSize' and count(parameter)=0]"
		protected override unsafe long ContentSize {
			[Register ("getContentSize", "()J", "GetGetContentSizeHandler")]
			get {
				if (id_getContentSize == IntPtr.Zero)
					id_getContentSize = JNIEnv.GetMethodID (class_ref, "getContentSize", "()J");
				try {

					// The long comes back directly from the call in either branch, so neither
					// branch holds a reference that needs releasing.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getContentSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentSize", "()J"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for getLengthSizeMinusOne, created on first request.
		/// </summary>
		static Delegate cb_getLengthSizeMinusOne;
#pragma warning disable 0169
		static Delegate GetGetLengthSizeMinusOneHandler ()
		{
			if (cb_getLengthSizeMinusOne == null)
				cb_getLengthSizeMinusOne = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLengthSizeMinusOne);
			return cb_getLengthSizeMinusOne;
		}

		/// <summary>
		/// Forwards the Java call to the managed LengthSizeMinusOne and returns the int unchanged.
		/// </summary>
		static int n_GetLengthSizeMinusOne (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LengthSizeMinusOne;
		}
#pragma warning restore 0169

		static IntPtr id_getLengthSizeMinusOne;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getLengthSizeMinusOne' and count(parameter)=0]"
		public virtual unsafe int LengthSizeMinusOne {
			[Register ("getLengthSizeMinusOne", "()I", "GetGetLengthSizeMinusOneHandler")]
			get {
				// The ID lookup runs only while the stored value is zero; the subclass branch
				// below still resolves its own ID against ThresholdClass on each call.
				if (id_getLengthSizeMinusOne == IntPtr.Zero)
					id_getLengthSizeMinusOne = JNIEnv.GetMethodID (class_ref, "getLengthSizeMinusOne", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getLengthSizeMinusOne);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLengthSizeMinusOne", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for getPictureParameterSetsAsStrings, built on first request.
		/// </summary>
		static Delegate cb_getPictureParameterSetsAsStrings;
#pragma warning disable 0169
		static Delegate GetGetPictureParameterSetsAsStringsHandler ()
		{
			if (cb_getPictureParameterSetsAsStrings == null)
				cb_getPictureParameterSetsAsStrings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPictureParameterSetsAsStrings);
			return cb_getPictureParameterSetsAsStrings;
		}

		static IntPtr n_GetPictureParameterSetsAsStrings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed IList<string> from the property into a local reference to a
			// Java list for the caller.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.PictureParameterSetsAsStrings);
		}
#pragma warning restore 0169

		static IntPtr id_getPictureParameterSetsAsStrings;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getPictureParameterSetsAsStrings' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<string> PictureParameterSetsAsStrings {
			[Register ("getPictureParameterSetsAsStrings", "()Ljava/util/List;", "GetGetPictureParameterSetsAsStringsHandler")]
			get {
				if (id_getPictureParameterSetsAsStrings == IntPtr.Zero)
					id_getPictureParameterSetsAsStrings = JNIEnv.GetMethodID (class_ref, "getPictureParameterSetsAsStrings", "()Ljava/util/List;");
				try {

					// FromJniHandle wraps the returned java.util.List as an IList<string> and
					// takes over the local reference. The elements are typed as strings only by
					// the type argument.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getPictureParameterSetsAsStrings), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPictureParameterSetsAsStrings", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for getSequenceParameterSetExtsAsStrings; it follows the same lazy
		/// pattern as the picture-parameter list.
		/// </summary>
		static Delegate cb_getSequenceParameterSetExtsAsStrings;
#pragma warning disable 0169
		static Delegate GetGetSequenceParameterSetExtsAsStringsHandler ()
		{
			if (cb_getSequenceParameterSetExtsAsStrings == null)
				cb_getSequenceParameterSetExtsAsStrings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSequenceParameterSetExtsAsStrings);
			return cb_getSequenceParameterSetExtsAsStrings;
		}

		static IntPtr n_GetSequenceParameterSetExtsAsStrings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands a managed list back to Java through the same list-to-handle conversion as the
			// picture-parameter callback.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.SequenceParameterSetExtsAsStrings);
		}
#pragma warning restore 0169

		static IntPtr id_getSequenceParameterSetExtsAsStrings;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getSequenceParameterSetExtsAsStrings' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<string> SequenceParameterSetExtsAsStrings {
			[Register ("getSequenceParameterSetExtsAsStrings", "()Ljava/util/List;", "GetGetSequenceParameterSetExtsAsStringsHandler")]
			get {
				if (id_getSequenceParameterSetExtsAsStrings == IntPtr.Zero)
					id_getSequenceParameterSetExtsAsStrings = JNIEnv.GetMethodID (class_ref, "getSequenceParameterSetExtsAsStrings", "()Ljava/util/List;");
				try {

					// Same virtual or nonvirtual split as the other list getters; only the method
					// name differs.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSequenceParameterSetExtsAsStrings), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSequenceParameterSetExtsAsStrings", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for getSequenceParameterSetsAsStrings.
		/// </summary>
		static Delegate cb_getSequenceParameterSetsAsStrings;
#pragma warning disable 0169
		static Delegate GetGetSequenceParameterSetsAsStringsHandler ()
		{
			if (cb_getSequenceParameterSetsAsStrings == null)
				cb_getSequenceParameterSetsAsStrings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSequenceParameterSetsAsStrings);
			return cb_getSequenceParameterSetsAsStrings;
		}

		static IntPtr n_GetSequenceParameterSetsAsStrings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's IList<string> becomes a local Java list reference.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.SequenceParameterSetsAsStrings);
		}
#pragma warning restore 0169

		static IntPtr id_getSequenceParameterSetsAsStrings;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getSequenceParameterSetsAsStrings' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<string> SequenceParameterSetsAsStrings {
			[Register ("getSequenceParameterSetsAsStrings", "()Ljava/util/List;", "GetGetSequenceParameterSetsAsStringsHandler")]
			get {
				if (id_getSequenceParameterSetsAsStrings == IntPtr.Zero)
					id_getSequenceParameterSetsAsStrings = JNIEnv.GetMethodID (class_ref, "getSequenceParameterSetsAsStrings", "()Ljava/util/List;");
				try {

					// The Java list is wrapped as IList<string> with ownership of the local
					// reference transferred.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSequenceParameterSetsAsStrings), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSequenceParameterSetsAsStrings", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for _parseDetails; the Action shape reflects the void Java return.
		/// </summary>
		static Delegate cb__parseDetails_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate Get_parseDetails_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb__parseDetails_Ljava_nio_ByteBuffer_ == null)
				cb__parseDetails_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n__parseDetails_Ljava_nio_ByteBuffer_);
			return cb__parseDetails_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Looks up both the box and the ByteBuffer without taking ownership, since Java keeps its
		/// references, then calls the managed override. Nothing is returned.
		/// </summary>
		static void n__parseDetails_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this._parseDetails (p0);
		}
#pragma warning restore 0169

		static IntPtr id__parseDetails_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='_parseDetails' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("_parseDetails", "(Ljava/nio/ByteBuffer;)V", "Get_parseDetails_Ljava_nio_ByteBuffer_Handler")]
		protected override unsafe void _parseDetails (global::Java.Nio.ByteBuffer p0)
		{
			// Method ID for _parseDetails(ByteBuffer), looked up on first call.
			if (id__parseDetails_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id__parseDetails_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "_parseDetails", "(Ljava/nio/ByteBuffer;)V");
			try {
				// The slot holds the buffer's own Java reference, so the Java method works on the
				// same buffer object the caller's wrapper points to.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Subclass instances reach this class's Java _parseDetails nonvirtually, so an
				// override that calls base does not loop back through Java into itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id__parseDetails_Ljava_nio_ByteBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "_parseDetails", "(Ljava/nio/ByteBuffer;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for getContent(ByteBuffer), built on first request.
		/// </summary>
		static Delegate cb_getContent_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetGetContent_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_getContent_Ljava_nio_ByteBuffer_ == null)
				cb_getContent_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetContent_Ljava_nio_ByteBuffer_);
			return cb_getContent_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Gets managed wrappers for the box and the buffer without ownership and forwards to the
		/// GetContent override.
		/// </summary>
		static void n_GetContent_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetContent (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getContent_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getContent' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("getContent", "(Ljava/nio/ByteBuffer;)V", "GetGetContent_Ljava_nio_ByteBuffer_Handler")]
		protected override unsafe void GetContent (global::Java.Nio.ByteBuffer p0)
		{
			// Method ID for getContent(ByteBuffer), looked up on first call.
			if (id_getContent_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_getContent_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "getContent", "(Ljava/nio/ByteBuffer;)V");
			try {
				// One argument slot carries the buffer reference, and both dispatch branches pass
				// it.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The exact type uses the stored ID; a subclass uses a nonvirtual call on
				// ThresholdClass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_getContent_Ljava_nio_ByteBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContent", "(Ljava/nio/ByteBuffer;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for getPPS, created on first request.
		/// </summary>
		static Delegate cb_getPPS;
#pragma warning disable 0169
		static Delegate GetGetPPSHandler ()
		{
			if (cb_getPPS == null)
				cb_getPPS = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPPS);
			return cb_getPPS;
		}

		static IntPtr n_GetPPS (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray builds a Java String[] from the managed array the override returns and
			// passes its handle back to Java.
			return JNIEnv.NewArray (__this.GetPPS ());
		}
#pragma warning restore 0169

		static IntPtr id_getPPS;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getPPS' and count(parameter)=0]"
		[Register ("getPPS", "()[Ljava/lang/String;", "GetGetPPSHandler")]
		public virtual unsafe string[] GetPPS ()
		{
			// Method ID for getPPS with the String[] return signature, looked up on first call.
			if (id_getPPS == IntPtr.Zero)
				id_getPPS = JNIEnv.GetMethodID (class_ref, "getPPS", "()[Ljava/lang/String;");
			try {

				// GetArray turns the returned Java String[] into a managed string[] and takes over
				// the local reference; the cast is valid because the element type passed is
				// string.
				if (GetType () == ThresholdType)
					return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getPPS), JniHandleOwnership.TransferLocalRef, typeof (string));
				else
					return (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPPS", "()[Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for getSPS, following the getPPS pattern.
		/// </summary>
		static Delegate cb_getSPS;
#pragma warning disable 0169
		static Delegate GetGetSPSHandler ()
		{
			if (cb_getSPS == null)
				cb_getSPS = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSPS);
			return cb_getSPS;
		}

		static IntPtr n_GetSPS (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Boxes.Basemediaformat.AvcNalUnitStorageBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string[] from the override becomes a new Java array for the caller.
			return JNIEnv.NewArray (__this.GetSPS ());
		}
#pragma warning restore 0169

		static IntPtr id_getSPS;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='AvcNalUnitStorageBox']/method[@name='getSPS' and count(parameter)=0]"
		[Register ("getSPS", "()[Ljava/lang/String;", "GetGetSPSHandler")]
		public virtual unsafe string[] GetSPS ()
		{
			// Method ID for getSPS, filled on first call.
			if (id_getSPS == IntPtr.Zero)
				id_getSPS = JNIEnv.GetMethodID (class_ref, "getSPS", "()[Ljava/lang/String;");
			try {

				// Uses the same conversion as GetPPS; the subclass branch resolves the ID against
				// ThresholdClass on each call.
				if (GetType () == ThresholdType)
					return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSPS), JniHandleOwnership.TransferLocalRef, typeof (string));
				else
					return (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSPS", "()[Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

	}
}
namespace Com.Googlecode.Mp4parser.Boxes.Basemediaformat {

	/// <java-name>
	///  com/googlecode/mp4parser/boxes/basemediaformat/SampleEncryptionBox
	/// </java-name>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/basemediaformat/SampleEncryptionBox", DoNotGenerateAcw=true)]
	public class SampleEncryptionBox : AbstractSampleEncryptionBox {
		
		/// <summary>
		/// This wrapper keeps its own Java class cache, hidden from the AbstractSampleEncryptionBox
		/// base by `new`.
		/// </summary>
		internal  new static IntPtr java_class_handle;
		/// <summary>
		/// The lookup runs only while java_class_handle is zero.
		/// </summary>
		internal  new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/basemediaformat/SampleEncryptionBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used with ThresholdType for nonvirtual calls on inherited members when the instance is a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Members inherited from the base compare GetType() with this type to choose how to
		/// dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SampleEncryptionBox); }
		}

		/// <summary>
		/// Wraps an existing Java SampleEncryptionBox; transfer sets who releases the reference.
		/// </summary>
		protected SampleEncryptionBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID for SampleEncryptionBox's no-argument form, kept separate from the other
		/// classes' id_ctor fields.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='SampleEncryptionBox']/constructor[@name='SampleEncryptionBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SampleEncryptionBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets a Java object of its own registered Java type, created
				// by runtime type and signature.
				if (GetType () != typeof (SampleEncryptionBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For the exact type, the constructor ID is looked up once and reused.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

	}
}
namespace Com.Googlecode.Mp4parser.Boxes.Basemediaformat {

	/// <java-name>
	///  com/googlecode/mp4parser/boxes/basemediaformat/TrackEncryptionBox
	/// </java-name>
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/boxes/basemediaformat/TrackEncryptionBox", DoNotGenerateAcw=true)]
	public class TrackEncryptionBox : AbstractTrackEncryptionBox {
		
		/// <summary>
		/// This cache is kept apart from AbstractTrackEncryptionBox's cache by the `new` modifier.
		/// </summary>
		internal  new static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills the cache on first read and returns it afterwards.
		/// </summary>
		internal  new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/boxes/basemediaformat/TrackEncryptionBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose implementations subclass instances call nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Members inherited from AbstractTrackEncryptionBox compare GetType() against this type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TrackEncryptionBox); }
		}

		/// <summary>
		/// Wraps an already existing Java TrackEncryptionBox instead of creating one.
		/// </summary>
		protected TrackEncryptionBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID for TrackEncryptionBox's no-argument form, zero until first exact-type
		/// construction.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.boxes.basemediaformat']/class[@name='TrackEncryptionBox']/constructor[@name='TrackEncryptionBox' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TrackEncryptionBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a peer is already attached, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclasses are created by their own Java type, not TrackEncryptionBox.
				if (GetType () != typeof (TrackEncryptionBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The handle is set before the Java constructor runs, so callbacks during
				// construction find this instance.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

	}
}

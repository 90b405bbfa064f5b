/*
 * Wraps the Java class com/coremedia/iso/IsoFile through JNI so .NET code can build it from a data
 * source, a path string, or a data source plus box parser, and then call its members. Each
 * constructor creates the Java object and binds it to this wrapper. JNI method IDs are looked up
 * on first use and cached in static fields that every instance shares. Instance members make a
 * virtual Java call when the object is exactly IsoFile, and a non-virtual call for managed
 * subclasses. The static n_ methods, reached through the handler getters named in the Register
 * attributes, let Java call back into managed overrides.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']"
	[global::Android.Runtime.Register ("com/coremedia/iso/IsoFile", DoNotGenerateAcw=true)]
	public class IsoFile : global::Com.Googlecode.Mp4parser.BasicContainer, global::Java.IO.ICloseable {
		/// <summary>
		/// Cached JNI reference to the Java class; FindClass fills it on first access through
		/// class_ref, and later lookups reuse it.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Every method-ID lookup and static call in this class resolves against this class; 'new'
		/// hides the parent's handle so lookups target IsoFile rather than BasicContainer.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/IsoFile", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class used for non-virtual calls when a managed subclass is calling the IsoFile
		/// implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Instance members compare GetType() against this value to choose between a virtual and a
		/// non-virtual Java call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IsoFile); }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer says whether this wrapper
		/// takes over the given JNI reference.
		/// </summary>
		protected IsoFile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID, cached once and shared; only the exact-IsoFile path below uses
		/// it.
		/// </summary>
		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/constructor[@name='IsoFile' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.DataSource']]"
		[Register (".ctor", "(Lcom/googlecode/mp4parser/DataSource;)V", "")]
		public unsafe IsoFile (global::Com.Googlecode.Mp4parser.IDataSource p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so a nonzero Handle means a Java peer is
			// already bound and no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// The stack buffer lives only for this call, which is enough because both creation
			// steps finish before the constructor returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For a managed subclass, StartCreateInstance resolves the Java class registered for
			// GetType(), so Java-side calls reach the subclass's overrides. SetHandle binds the
			// object before FinishCreateInstance runs the Java constructor with the same signature
			// and arguments.
			if (GetType () != typeof (IsoFile)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/googlecode/mp4parser/DataSource;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/googlecode/mp4parser/DataSource;)V", __args);
				return;
			}

			// The ID is looked up once; every later exact-IsoFile construction reuses it.
			if (id_ctor_Lcom_googlecode_mp4parser_DataSource_ == IntPtr.Zero)
				id_ctor_Lcom_googlecode_mp4parser_DataSource_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/mp4parser/DataSource;)V");
			// TransferLocalRef hands the local reference returned by StartCreateInstance over to
			// this wrapper.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_, __args);
		}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/constructor[@name='IsoFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe IsoFile (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is a local reference; the finally block deletes it on every exit,
			// including the subclass early return and any exception from the Java constructor.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (IsoFile)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same two-step creation as the single-argument constructors, but passing both the data
		/// source and the box parser handles in order.
		/// </summary>
		static IntPtr id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/constructor[@name='IsoFile' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.DataSource'] and parameter[2][@type='com.coremedia.iso.BoxParser']]"
		[Register (".ctor", "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/BoxParser;)V", "")]
		public unsafe IsoFile (global::Com.Googlecode.Mp4parser.IDataSource p0, global::Com.Coremedia.Iso.IBoxParser p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			if (GetType () != typeof (IsoFile)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/BoxParser;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/BoxParser;)V", __args);
				return;
			}

			if (id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_ == IntPtr.Zero)
				id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/mp4parser/DataSource;Lcom/coremedia/iso/BoxParser;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_mp4parser_DataSource_Lcom_coremedia_iso_BoxParser_, __args);
		}

		/// <summary>
		/// Delegate cached so it is created once; the Register attribute on MovieBox names
		/// GetGetMovieBoxHandler as the getter that supplies it.
		/// </summary>
		static Delegate cb_getMovieBox;
#pragma warning disable 0169
		static Delegate GetGetMovieBoxHandler ()
		{
			if (cb_getMovieBox == null)
				cb_getMovieBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMovieBox);
			return cb_getMovieBox;
		}

		/// <summary>
		/// Entry point when Java calls getMovieBox on a managed subclass. It finds the managed
		/// wrapper without taking ownership of Java's reference, reads MovieBox, which may be an
		/// override, and returns a new local handle to Java.
		/// </summary>
		static IntPtr n_GetMovieBox (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IsoFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MovieBox);
		}
#pragma warning restore 0169

		static IntPtr id_getMovieBox;
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.MovieBox MovieBox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='getMovieBox' and count(parameter)=0]"
			[Register ("getMovieBox", "()Lcom/coremedia/iso/boxes/MovieBox;", "GetGetMovieBoxHandler")]
			get {
				if (id_getMovieBox == IntPtr.Zero)
					id_getMovieBox = JNIEnv.GetMethodID (class_ref, "getMovieBox", "()Lcom/coremedia/iso/boxes/MovieBox;");

				// For an exact IsoFile, a normal virtual call lets Java dispatch. A managed
				// subclass's Java class routes getMovieBox back to n_GetMovieBox, so a virtual
				// call from here could loop. The non-virtual call on ThresholdClass runs IsoFile's
				// own Java method instead. That path looks up the method ID on every call.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieBox> (JNIEnv.CallObjectMethod (Handle, id_getMovieBox), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.MovieBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMovieBox", "()Lcom/coremedia/iso/boxes/MovieBox;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
			return cb_getSize;
		}

		/// <summary>
		/// Java-to-managed callback for getSize; it returns the managed Size value, which may be an
		/// override.
		/// </summary>
		static long n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IsoFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Size;
		}
#pragma warning restore 0169

		static IntPtr id_getSize;
		public virtual unsafe long Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()J", "GetGetSizeHandler")]
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");

				// Same dispatch choice as MovieBox; the Java long result maps directly to the C#
				// long.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getSize);
				else
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()J"));
			}
		}

		static IntPtr id_bytesToFourCC_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='bytesToFourCC' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bytesToFourCC", "([B)Ljava/lang/String;", "")]
		public static unsafe string BytesToFourCC (byte[] p0)
		{
			if (id_bytesToFourCC_arrayB == IntPtr.Zero)
				id_bytesToFourCC_arrayB = JNIEnv.GetStaticMethodID (class_ref, "bytesToFourCC", "([B)Ljava/lang/String;");
			// NewArray copies the managed bytes into a new Java byte[] local reference.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetString turns the returned Java string into a .NET string and releases its
				// local reference.
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_bytesToFourCC_arrayB, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					// Copies the Java array back into p0 so any changes made on the Java side
					// appear in the caller's array, then frees the local reference.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Java-to-managed callback so a managed override of Close runs when Java calls close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IsoFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Close ();
		}
#pragma warning restore 0169

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");

			// A subclass that overrides Close and calls base reaches the non-virtual branch, which
			// runs IsoFile's Java close without re-entering managed code.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_close);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
		}

		static IntPtr id_fourCCtoBytes_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='fourCCtoBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fourCCtoBytes", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] FourCCtoBytes (string p0)
		{
			if (id_fourCCtoBytes_Ljava_lang_String_ == IntPtr.Zero)
				id_fourCCtoBytes_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fourCCtoBytes", "(Ljava/lang/String;)[B");
			// The string argument becomes a local reference that the finally block deletes even if
			// the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetArray copies the returned Java byte[] into a new managed byte array, with
				// element type byte, and releases the Java reference.
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_fourCCtoBytes_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
		static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
		{
			if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
				cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
			return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
		}

		/// <summary>
		/// Wraps both the Java this and the channel argument without taking ownership, because
		/// those references belong to Java for the duration of the callback.
		/// </summary>
		static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Coremedia.Iso.IsoFile __this = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IsoFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetBox (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoFile']/method[@name='getBox' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
		[Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
		public virtual unsafe void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0)
		{
			if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
				id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");

			// Only the channel's Java handle is passed, so the Java method writes directly into
			// the same underlying channel the caller holds.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V"), __args);
		}
	}
}

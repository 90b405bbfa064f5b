/*
 * Wraps any Java object that implements ManifestWriter so managed code can call it through
 * IManifestWriter. The constructor checks that the handle is an instance of that interface. It
 * then keeps a global reference to the object's own runtime class as class_ref, which Dispose
 * releases. Each method looks up its ID against that class, keeps it in a per-instance field, and
 * makes a plain virtual call. The static n_ callbacks and handler getters cover calls from Java
 * into a managed implementation, converting handles and return values in each direction.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming {
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/mp4parser/authoring/adaptivestreaming/ManifestWriter", DoNotGenerateAcw=true)]
	internal class IManifestWriterInvoker : Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter {
		/// <summary>
		/// Resolved once when the type initializes, and used only by Validate to test handles
		/// against the ManifestWriter interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/adaptivestreaming/ManifestWriter");

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object; set in the
		/// constructor and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IManifestWriterInvoker); }
		}

		/// <summary>
		/// 'new' hides the base GetObject, so callers get the result typed as IManifestWriter.
		/// </summary>
		public static new global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle. An object that does not implement
		/// ManifestWriter throws InvalidCastException naming its actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.googlecode.mp4parser.authoring.adaptivestreaming.ManifestWriter"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference and zeroes it, so a second Dispose does not delete it
		/// again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IManifestWriterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which is promoted to a global one so it
			// outlives the current JNI frame; the local one is then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetCalculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CalculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java-side entry. The Track and Movie handles are wrapped without ownership, and the
		/// managed long[] result is copied into a new Java long array.
		/// </summary>
		static IntPtr n_CalculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			long[] __ret = __this.CalculateFragmentDurations (p0, p1);
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept per instance rather than static because IDs are looked up on class_ref, the wrapped
		/// object's own class, which can differ from one instance to the next.
		/// </summary>
		IntPtr id_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		public unsafe long[] CalculateFragmentDurations (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1)
		{
			if (id_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "calculateFragmentDurations", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)[J");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Java long array is converted into a managed long[], and
			// TransferLocalRef lets the conversion take over the local reference.
			return (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_calculateFragmentDurations_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef, typeof (long));
		}

		static Delegate cb_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		static Delegate GetGetBitrate_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long>) n_GetBitrate_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// The long result needs no conversion and is returned to Java as is.
		/// </summary>
		static long n_GetBitrate_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetBitrate (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_;
		public unsafe long GetBitrate (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0)
		{
			if (id_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "getBitrate", "(Lcom/googlecode/mp4parser/authoring/Track;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The bitrate comes straight back as a Java long through CallLongMethod.
			return JNIEnv.CallLongMethod  (Handle, id_getBitrate_Lcom_googlecode_mp4parser_authoring_Track_, __args);
		}

		static Delegate cb_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetGetManifest_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetManifest_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// The managed string result is returned to Java as a new Java string.
		/// </summary>
		static IntPtr n_GetManifest_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetManifest (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_;
		public unsafe string GetManifest (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "getManifest", "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// GetString converts the returned Java string and, with TransferLocalRef, takes over
			// the local reference.
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getManifest_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}

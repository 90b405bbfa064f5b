/*
 * Exposes the Java class com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder and its
 * nested InterleaveChunkMdat to managed code, so that each managed member becomes a JNI call on
 * the wrapped Java object. Every instance member looks up its method ID once and caches it in a
 * static field. It then calls the Java method virtually when the object is exactly the bound type,
 * or nonvirtually against the bound Java class when a managed subclass is involved. The
 * overridable members also have a lazily built delegate and an n_ static callback, through which
 * Java reaches a managed override: the callback wraps the incoming handles, calls the managed
 * member and hands the result back as a new local reference. Dictionary and list arguments are
 * turned into Java map or list local references that are deleted once the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder", DoNotGenerateAcw=true)]
	public class DefaultMp4Builder : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder {

		/// <summary>
		/// Holds the Java class reference for DefaultMp4Builder. It is filled the first time
		/// class_ref is read and reused after that. The new modifier hides the base type's field,
		/// so this type keeps its own class and does not share one with Java.Lang.Object.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method ID in this type is resolved against this class, so it must be found before
		/// any lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// FindClass looks up the class by its JNI name only while java_class_handle is
				// still empty, and stores what it finds there; later reads return the stored
				// handle.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose own implementation runs when a managed subclass calls down to
		/// its base members; the nonvirtual branches below call methods on this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each instance member compares GetType() with this value. Equal means the object is
		/// exactly DefaultMp4Builder, so a plain virtual JNI call reaches the right code.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DefaultMp4Builder); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument decides whether this
		/// wrapper takes over the JNI reference it is given or leaves it with the caller.
		/// </summary>
		protected DefaultMp4Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Holds the ID of the no-argument Java constructor. It is looked up the first time a plain
		/// DefaultMp4Builder is built and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/constructor[@name='DefaultMp4Builder' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DefaultMp4Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this instance, so the
			// constructor must not create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of the subclass's own Java type, not of
			// DefaultMp4Builder. That object is therefore created from GetType() with the "()V"
			// signature, and the cached id_ctor is not used.
			if (GetType () != typeof (DefaultMp4Builder)) {
				// The object is allocated first and its local reference is handed to SetHandle
				// before FinishCreateInstance runs the constructor. This way the wrapper already
				// owns the handle while the Java constructor body runs.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			// Direct construction of DefaultMp4Builder: the constructor ID is resolved once
			// against class_ref and then reused for every later instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object whose handle was just set, using the same
			// class and constructor ID that allocated it.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Caches the delegate through which Java calls a managed override of Build. The Register
		/// attribute on Build names GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler as
		/// the method that supplies it.
		/// </summary>
		static Delegate cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first request and returns that same instance after that.
		/// CreateDelegate wraps n_Build_Lcom_googlecode_mp4parser_authoring_Movie_, so Java can
		/// invoke it as the native body of build.
		/// </summary>
		static Delegate GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Build_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Runs when Java calls build on an object whose managed type supplies Build. The handles
		/// it receives belong to the Java caller, which is why both are wrapped with DoNotTransfer
		/// and neither is deleted here.
		/// </summary>
		static IntPtr n_Build_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a managed override of Build runs here rather than the
			// Java method.
			global::Com.Coremedia.Iso.Boxes.IContainer __ret = __this.Build (p0);
			// The returned container is given to Java as a new local reference, which the Java
			// caller then owns.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the method ID of Java build. It is resolved against class_ref on the first call
		/// and reused after that.
		/// </summary>
		static IntPtr id_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='build' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[global::Android.Runtime.Register ("build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Container;", "GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.IContainer Build (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_build_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Container;");
			global::Java.Lang.Object __result;
			// When the runtime type is exactly DefaultMp4Builder, a virtual call through the
			// cached ID is enough. Otherwise a managed subclass is calling its base Build. A
			// virtual call would then reach the subclass's Java type and come back into the
			// managed override, so the nonvirtual call on ThresholdClass runs this class's Java
			// method directly. The ID for that branch is looked up again on every call.
			if (GetType () == ThresholdType)
				__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_build_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID ((ThresholdClass), "build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Container;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			// The result is first wrapped as a plain Java.Lang.Object, which takes over the
			// returned local reference. JavaCast then produces an IContainer wrapper, because a C#
			// cast of the plain wrapper to that interface would fail.
			return __result.JavaCast<global::Com.Coremedia.Iso.Boxes.IContainer> ();
		}

		/// <summary>
		/// Caches the delegate that lets Java reach a managed override of createFileTypeBox. It is
		/// built lazily by the handler getter below, in the same way as the build callback.
		/// </summary>
		static Delegate cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetCreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Called from Java for a managed override of the protected CreateFileTypeBox. The Movie
		/// handle is wrapped without taking ownership, and the resulting box is returned as a fresh
		/// local reference.
		/// </summary>
		static IntPtr n_CreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.FileTypeBox __ret = __this.CreateFileTypeBox (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the method ID of Java createFileTypeBox, looked up once against class_ref.
		/// </summary>
		static IntPtr id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='createFileTypeBox' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[global::Android.Runtime.Register ("createFileTypeBox", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/FileTypeBox;", "GetCreateFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.FileTypeBox CreateFileTypeBox (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createFileTypeBox", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/FileTypeBox;");
			global::Java.Lang.Object __result;
			// Same dispatch rule as Build: a virtual call for the exact type, and a nonvirtual
			// call on ThresholdClass for a managed subclass, so an override that calls base does
			// not recurse.
			if (GetType () == ThresholdType)
				__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_createFileTypeBox_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID ((ThresholdClass), "createFileTypeBox", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/FileTypeBox;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			// FileTypeBox is a class wrapper, so JavaCast here gives a typed peer of the returned
			// Java object rather than an interface view.
			return __result.JavaCast<global::Com.Coremedia.Iso.Boxes.FileTypeBox> ();
		}

		/// <summary>
		/// Caches the delegate for managed overrides of createMovieBox. Its Func type has four
		/// IntPtr inputs (environment, this, movie, map) and an IntPtr result.
		/// </summary>
		static Delegate cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetCreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler ()
		{
			if (cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == null)
				cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_);
			return cb_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
		}

		/// <summary>
		/// Java passes the map as a raw handle. It is turned into an IDictionary&lt;ITrack,
		/// int[]&gt; before the managed override sees it.
		/// </summary>
		static IntPtr n_CreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.FromJniHandle wraps the caller's Java map without taking its
			// reference, so the override works on the Java map through JNI rather than on a
			// separate managed dictionary.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p1 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Coremedia.Iso.Boxes.MovieBox __ret = __this.CreateMovieBox (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='createMovieBox' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[2][@type='java.util.Map&lt;com.googlecode.mp4parser.authoring.Track, int[]&gt;']]"
		[global::Android.Runtime.Register ("createMovieBox", "(Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/MovieBox;", "GetCreateMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.MovieBox CreateMovieBox (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p1)
		{
			// Holds the method ID of createMovieBox, resolved once against class_ref on first use.
			if (id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == IntPtr.Zero)
				id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "createMovieBox", "(Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/MovieBox;");
			// The managed dictionary is converted to a Java map local reference before the call.
			// This method owns that reference and deletes it in the finally block, even when the
			// Java call throws.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.ToLocalJniHandle (p1);
			try {
				// Two JValue slots on the stack carry the Movie and the map handle in the order of
				// the Java signature (Movie, then Map). They live only for this call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				global::Java.Lang.Object __result;
				// Same dispatch rule as the other instance members: a virtual call through the
				// cached ID for the exact type, and otherwise a nonvirtual call on ThresholdClass
				// with an ID looked up per call.
				if (GetType () == ThresholdType)
					__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_createMovieBox_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID ((ThresholdClass), "createMovieBox", "(Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/MovieBox;"), __args), JniHandleOwnership.TransferLocalRef);
				// The returned MovieBox reference is taken over by the wrapper, then cast to the
				// MovieBox class.
				return __result.JavaCast<global::Com.Coremedia.Iso.Boxes.MovieBox> ();
			} finally {
				// Releases the map reference created before the try block. Without this, local
				// references would build up in the current JNI frame over repeated calls.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Caches the delegate for managed overrides of createTrackBox. It takes the track, the
		/// movie and the map after the environment and this pointers.
		/// </summary>
		static Delegate cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetCreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler ()
		{
			if (cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == null)
				cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_);
			return cb_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
		}

		/// <summary>
		/// Java passes three raw handles. Each is wrapped as its managed counterpart with
		/// DoNotTransfer, because the references stay with the Java caller.
		/// </summary>
		static IntPtr n_CreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The map is wrapped in place as an IDictionary over the Java object, as in the
			// createMovieBox callback.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a managed override of CreateTrackBox handles the request.
			// Its result goes back to Java as a new local reference.
			global::Com.Coremedia.Iso.Boxes.TrackBox __ret = __this.CreateTrackBox (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='createTrackBox' and count(parameter)=3 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[3][@type='java.util.Map&lt;com.googlecode.mp4parser.authoring.Track, int[]&gt;']]"
		[global::Android.Runtime.Register ("createTrackBox", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/TrackBox;", "GetCreateTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.TrackBox CreateTrackBox (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]> p2)
		{
			// Holds the method ID of createTrackBox. The lookup runs only while the cached field
			// is still zero.
			if (id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ == IntPtr.Zero)
				id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "createTrackBox", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/TrackBox;");
			// Converts the dictionary to a Java map reference owned by this method. The finally
			// block below deletes it once the call ends.
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, int[]>.ToLocalJniHandle (p2);
			try {
				// Three JValue slots are filled in the Java signature's order: track, movie, then
				// map handle. A different order would pass arguments to the wrong parameters,
				// because JNI matches them by position.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				global::Java.Lang.Object __result;
				// Same dispatch rule as the other instance members, so a managed subclass that
				// calls base reaches the Java implementation without looping back into itself.
				if (GetType () == ThresholdType)
					__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_createTrackBox_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID ((ThresholdClass), "createTrackBox", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;Ljava/util/Map;)Lcom/coremedia/iso/boxes/TrackBox;"), __args), JniHandleOwnership.TransferLocalRef);
				return __result.JavaCast<global::Com.Coremedia.Iso.Boxes.TrackBox> ();
			} finally {
				// Deletes the map reference even if the call failed, so it does not leak.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Caches the delegate for managed overrides of createUdta. It has the same shape as the
		/// build callback: one Movie argument and an object result.
		/// </summary>
		static Delegate cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetCreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		static IntPtr n_CreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed override returns an IBox, which is handed back to Java as a fresh local
			// reference.
			global::Com.Coremedia.Iso.Boxes.IBox __ret = __this.CreateUdta (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the method ID of createUdta. The Java method returns com/coremedia/iso/boxes/Box,
		/// which is surfaced here as the IBox interface.
		/// </summary>
		static IntPtr id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='createUdta' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[global::Android.Runtime.Register ("createUdta", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateUdta_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateUdta (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createUdta", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			global::Java.Lang.Object __result;
			if (GetType () == ThresholdType)
				__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_createUdta_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				__result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID ((ThresholdClass), "createUdta", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			// The plain wrapper is cast with JavaCast because IBox is an interface and a direct C#
			// cast would not work.
			return __result.JavaCast<global::Com.Coremedia.Iso.Boxes.IBox> ();
		}

		/// <summary>
		/// Holds the method ID of the static Java gcd, cached on its first call.
		/// </summary>
		static IntPtr id_gcd_JJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='gcd' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("gcd", "(JJ)J", "")]
		public static unsafe long Gcd (long p0, long p1)
		{
			// A static method needs GetStaticMethodID and is called on class_ref, not on an
			// instance. It therefore has no override callback and no subclass branch.
			if (id_gcd_JJ == IntPtr.Zero)
				id_gcd_JJ = JNIEnv.GetStaticMethodID (class_ref, "gcd", "(JJ)J");
			// Both longs travel by value in JValue slots. The long result comes back unchanged,
			// with no reference to release.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			long __ret = JNIEnv.CallStaticLongMethod  (class_ref, id_gcd_JJ, __args);
			return __ret;
		}

		/// <summary>
		/// Holds the method ID of the static Java getDuration, resolved once against class_ref.
		/// </summary>
		static IntPtr id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='getDuration' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track']]"
		[global::Android.Runtime.Register ("getDuration", "(Lcom/googlecode/mp4parser/authoring/Track;)J", "")]
		protected static unsafe long GetDuration (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0)
		{
			// Being protected and static, this is open only to subclasses and needs no instance.
			// The track wrapper's handle is passed as the single argument.
			if (id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetStaticMethodID (class_ref, "getDuration", "(Lcom/googlecode/mp4parser/authoring/Track;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The long returned by Java is passed straight to the caller; nothing is wrapped or
			// released.
			long __ret = JNIEnv.CallStaticLongMethod  (class_ref, id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_, __args);
			return __ret;
		}

		/// <summary>
		/// Caches the delegate for managed overrides of getTimescale. Its Func ends in long because
		/// the Java method returns a primitive.
		/// </summary>
		static Delegate cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		static Delegate GetGetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long>) n_GetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// The primitive result is returned as it is. Unlike object results, it needs no local
		/// reference.
		/// </summary>
		static long n_GetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a managed override decides the timescale Java sees.
			long __ret = __this.GetTimescale (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the method ID of getTimescale, resolved once against class_ref.
		/// </summary>
		static IntPtr id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='getTimescale' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[global::Android.Runtime.Register ("getTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)J", "GetGetTimescale_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe long GetTimescale (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "getTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)J");
			// The long comes straight from CallLongMethod or CallNonvirtualLongMethod, chosen by
			// the same exact-type test as the other instance members.
			if (GetType () == ThresholdType)
				return JNIEnv.CallLongMethod  (Handle, id_getTimescale_Lcom_googlecode_mp4parser_authoring_Movie_, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)J"), new JValue (p0));
		}

		/// <summary>
		/// Caches the delegate for managed overrides of putSamples. Both its list argument and its
		/// list result cross the boundary as raw handles.
		/// </summary>
		static Delegate cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetPutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_Handler ()
		{
			if (cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ == null)
				cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_);
			return cb_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_;
		}

		/// <summary>
		/// Called from Java for a managed override of PutSamples. The incoming sample list is
		/// wrapped with JavaList.FromJniHandle without taking ownership.
		/// </summary>
		static IntPtr n_PutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> p1 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> __ret = __this.PutSamples (p0, p1);
			// The managed list returned by the override is turned into a Java list local
			// reference, which the Java caller then owns.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the method ID of putSamples, looked up the first time the method is called.
		/// </summary>
		static IntPtr id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='putSamples' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='java.util.List&lt;com.googlecode.mp4parser.authoring.Sample&gt;']]"
		[global::Android.Runtime.Register ("putSamples", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/List;)Ljava/util/List;", "GetPutSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_Handler")]
		protected virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> PutSamples (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> p1)
		{
			if (id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ == IntPtr.Zero)
				id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "putSamples", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/List;)Ljava/util/List;");
			// Converts the sample list to a Java list local reference owned by this method. It is
			// deleted in the finally block once the call returns or throws.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> __result;
				// The returned Java list is wrapped with JavaList.FromJniHandle and
				// TransferLocalRef. The IList then owns that reference and reads the Java list
				// through JNI, so no JavaCast is needed.
				if (GetType () == ThresholdType)
					__result = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_putSamples_Lcom_googlecode_mp4parser_authoring_Track_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__result = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID ((ThresholdClass), "putSamples", "(Lcom/googlecode/mp4parser/authoring/Track;Ljava/util/List;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
				return __result;
			} finally {
				// Deletes the argument list reference. The returned list keeps its own reference,
				// so it stays valid after this.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Caches the delegate for managed overrides of setIntersectionFinder. It is an Action
		/// because the Java method returns void.
		/// </summary>
		static Delegate cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
#pragma warning disable 0169
		static Delegate GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler ()
		{
			if (cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == null)
				cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_);
			return cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
		}

		/// <summary>
		/// Wraps the finder handle without taking ownership and passes it to the managed
		/// SetIntersectionFinder. Nothing goes back to Java.
		/// </summary>
		static void n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetIntersectionFinder (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the method ID of setIntersectionFinder, resolved once against class_ref.
		/// </summary>
		static IntPtr id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder']/method[@name='setIntersectionFinder' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.builder.FragmentIntersectionFinder']]"
		[global::Android.Runtime.Register ("setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V", "GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler")]
		public virtual unsafe void SetIntersectionFinder (global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder p0)
		{
			if (id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == IntPtr.Zero)
				id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNIEnv.GetMethodID (class_ref, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V");
			// Same exact-type test as the other instance members. CallVoidMethod passes the
			// finder's handle and returns nothing.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V"), new JValue (p0));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']"
		[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder$InterleaveChunkMdat", DoNotGenerateAcw=true)]
		public class InterleaveChunkMdat : global::Java.Lang.Object, global::Com.Coremedia.Iso.Boxes.IBox {

			/// <summary>
			/// Holds the class reference for the nested Java class, separate from the outer class's
			/// cache. The JNI name marks the nesting with a dollar sign.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves DefaultMp4Builder$InterleaveChunkMdat once and reuses the stored handle.
			/// Every method ID in this nested type is looked up against it.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/DefaultMp4Builder$InterleaveChunkMdat", ref java_class_handle);
				}
			}

			/// <summary>
			/// Gives the nested type's Java class for nonvirtual calls made on behalf of a managed
			/// subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() in each member of the nested type to choose between virtual
			/// and nonvirtual calls.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (InterleaveChunkMdat); }
			}

			/// <summary>
			/// This handle-wrapping constructor is the only one shown, so managed code gets an
			/// instance only by wrapping an existing Java object or through a subclass.
			/// </summary>
			protected InterleaveChunkMdat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Caches the delegate for managed overrides of getDataOffset. It receives only the
			/// environment and this pointers and returns a long.
			/// </summary>
			static Delegate cb_getDataOffset;
#pragma warning disable 0169
			static Delegate GetGetDataOffsetHandler ()
			{
				if (cb_getDataOffset == null)
					cb_getDataOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDataOffset);
				return cb_getDataOffset;
			}

			/// <summary>
			/// Reads DataOffset virtually, so an override in a managed subclass supplies the value
			/// Java receives.
			/// </summary>
			static long n_GetDataOffset (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.DataOffset;
			}
#pragma warning restore 0169

			/// <summary>
			/// Holds the method ID of getDataOffset, resolved once against the nested class.
			/// </summary>
			static IntPtr id_getDataOffset;
			/// <summary>
			/// A read-only property over Java getDataOffset. Each read makes a JNI call, and the
			/// value is not stored on the managed side.
			/// </summary>
			public virtual unsafe long DataOffset {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getDataOffset' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getDataOffset", "()J", "GetGetDataOffsetHandler")]
				get {
					if (id_getDataOffset == IntPtr.Zero)
						id_getDataOffset = JNIEnv.GetMethodID (class_ref, "getDataOffset", "()J");
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getDataOffset);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDataOffset", "()J"));
				}
			}

			/// <summary>
			/// Caches the delegate for managed overrides of getOffset, with the same shape as the
			/// getDataOffset callback.
			/// </summary>
			static Delegate cb_getOffset;
#pragma warning disable 0169
			static Delegate GetGetOffsetHandler ()
			{
				if (cb_getOffset == null)
					cb_getOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetOffset);
				return cb_getOffset;
			}

			static long n_GetOffset (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Offset;
			}
#pragma warning restore 0169

			static IntPtr id_getOffset;
			/// <summary>
			/// A read-only property over Java getOffset. Like DataOffset, it is read anew from Java
			/// each time.
			/// </summary>
			public virtual unsafe long Offset {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getOffset' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getOffset", "()J", "GetGetOffsetHandler")]
				get {
					if (id_getOffset == IntPtr.Zero)
						id_getOffset = JNIEnv.GetMethodID (class_ref, "getOffset", "()J");
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getOffset);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOffset", "()J"));
				}
			}

			/// <summary>
			/// Parent is read-write, so both getParent and setParent get their own callback
			/// delegate.
			/// </summary>
			static Delegate cb_getParent;
			static Delegate cb_setParent_Lcom_coremedia_iso_boxes_Container_;
#pragma warning disable 0169
			static Delegate GetGetParentHandler ()
			{
				if (cb_getParent == null)
					cb_getParent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParent);
				return cb_getParent;
			}

			/// <summary>
			/// Returns the managed Parent to Java as a new local reference, which the Java caller
			/// owns.
			/// </summary>
			static IntPtr n_GetParent (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Parent);
			}

			static Delegate GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler ()
			{
				if (cb_setParent_Lcom_coremedia_iso_boxes_Container_ == null)
					cb_setParent_Lcom_coremedia_iso_boxes_Container_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParent_Lcom_coremedia_iso_boxes_Container_);
				return cb_setParent_Lcom_coremedia_iso_boxes_Container_;
			}

			/// <summary>
			/// Wraps the container handle from Java without taking ownership and assigns it through
			/// the managed Parent setter. This lets an override in a subclass run.
			/// </summary>
			static void n_SetParent_Lcom_coremedia_iso_boxes_Container_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Coremedia.Iso.Boxes.IContainer p0 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IContainer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Parent = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// Parent's getter and setter each cache their own method ID. One ID being set says
			/// nothing about the other.
			/// </summary>
			static IntPtr id_getParent;
			static IntPtr id_setParent_Lcom_coremedia_iso_boxes_Container_;
			/// <summary>
			/// Maps getParent and setParent. The getter wraps the result directly as an IContainer
			/// through GetObject with TransferLocalRef, so the returned local reference is taken
			/// over by the wrapper.
			/// </summary>
			public virtual unsafe global::Com.Coremedia.Iso.Boxes.IContainer Parent {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getParent' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getParent", "()Lcom/coremedia/iso/boxes/Container;", "GetGetParentHandler")]
				get {
					if (id_getParent == IntPtr.Zero)
						id_getParent = JNIEnv.GetMethodID (class_ref, "getParent", "()Lcom/coremedia/iso/boxes/Container;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IContainer> (JNIEnv.CallObjectMethod  (Handle, id_getParent), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IContainer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getParent", "()Lcom/coremedia/iso/boxes/Container;")), JniHandleOwnership.TransferLocalRef);
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='setParent' and count(parameter)=1 and parameter[1][@type='com.coremedia.iso.boxes.Container']]"
				[global::Android.Runtime.Register ("setParent", "(Lcom/coremedia/iso/boxes/Container;)V", "GetSetParent_Lcom_coremedia_iso_boxes_Container_Handler")]
				set {
					if (id_setParent_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
						id_setParent_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID (class_ref, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V");
					// The setter passes the value as a JValue, which carries the handle of the
					// container's Java object.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setParent_Lcom_coremedia_iso_boxes_Container_, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setParent", "(Lcom/coremedia/iso/boxes/Container;)V"), new JValue (value));
				}
			}

			/// <summary>
			/// Caches the delegate for managed overrides of getSize, which returns a primitive
			/// long.
			/// </summary>
			static Delegate cb_getSize;
#pragma warning disable 0169
			static Delegate GetGetSizeHandler ()
			{
				if (cb_getSize == null)
					cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
				return cb_getSize;
			}

			static long n_GetSize (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Size;
			}
#pragma warning restore 0169

			static IntPtr id_getSize;
			/// <summary>
			/// A read-only property over Java getSize, fetched through JNI on every read.
			/// </summary>
			public virtual unsafe long Size {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getSize' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getSize", "()J", "GetGetSizeHandler")]
				get {
					if (id_getSize == IntPtr.Zero)
						id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()J"));
				}
			}

			/// <summary>
			/// Caches the delegate for managed overrides of getType, which returns a Java String
			/// handle.
			/// </summary>
			static Delegate cb_getType;
#pragma warning disable 0169
			static Delegate GetGetTypeHandler ()
			{
				if (cb_getType == null)
					cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
				return cb_getType;
			}

			static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the managed Type string into a new Java string local reference for the
				// Java caller.
				return JNIEnv.NewString (__this.Type);
			}
#pragma warning restore 0169

			static IntPtr id_getType;
			/// <summary>
			/// A read-only property over Java getType. JNIEnv.GetString turns the returned Java
			/// String into a managed string and, with TransferLocalRef, releases the reference.
			/// </summary>
			public virtual unsafe string Type {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getType' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
				get {
					if (id_getType == IntPtr.Zero)
						id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Caches the delegate for managed overrides of getBox. It is an Action because the
			/// Java method returns void.
			/// </summary>
			static Delegate cb_getBox_Ljava_nio_channels_WritableByteChannel_;
#pragma warning disable 0169
			static Delegate GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler ()
			{
				if (cb_getBox_Ljava_nio_channels_WritableByteChannel_ == null)
					cb_getBox_Ljava_nio_channels_WritableByteChannel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetBox_Ljava_nio_channels_WritableByteChannel_);
				return cb_getBox_Ljava_nio_channels_WritableByteChannel_;
			}

			/// <summary>
			/// Wraps the channel handle as an IWritableByteChannel without taking ownership, then
			/// calls the managed GetBox.
			/// </summary>
			static void n_GetBox_Ljava_nio_channels_WritableByteChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.Channels.IWritableByteChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.IWritableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.GetBox (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Holds the method ID of getBox. Its JNI signature takes a WritableByteChannel and
			/// returns void.
			/// </summary>
			static IntPtr id_getBox_Ljava_nio_channels_WritableByteChannel_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='getBox' and count(parameter)=1 and parameter[1][@type='java.nio.channels.WritableByteChannel']]"
			[global::Android.Runtime.Register ("getBox", "(Ljava/nio/channels/WritableByteChannel;)V", "GetGetBox_Ljava_nio_channels_WritableByteChannel_Handler")]
			public virtual unsafe void GetBox (global::Java.Nio.Channels.IWritableByteChannel p0)
			{
				// Despite its name, GetBox returns nothing: the channel is the Java method's only
				// argument and the call yields no value.
				if (id_getBox_Ljava_nio_channels_WritableByteChannel_ == IntPtr.Zero)
					id_getBox_Ljava_nio_channels_WritableByteChannel_ = JNIEnv.GetMethodID (class_ref, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_getBox_Ljava_nio_channels_WritableByteChannel_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBox", "(Ljava/nio/channels/WritableByteChannel;)V"), new JValue (p0));
			}

			/// <summary>
			/// Caches the delegate for managed overrides of parse. Its Action type lists a long
			/// between the handles because the third Java parameter is a primitive.
			/// </summary>
			static Delegate cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
#pragma warning disable 0169
			static Delegate GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler ()
			{
				if (cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == null)
					cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_);
				return cb_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
			}

			/// <summary>
			/// The long p2 arrives as a plain value. The other three handles are wrapped with
			/// DoNotTransfer, since the Java caller still owns them.
			/// </summary>
			static void n_Parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, IntPtr native_p3)
			{
				global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder.InterleaveChunkMdat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Googlecode.Mp4parser.IDataSource p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.IDataSource> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Com.Coremedia.Iso.IBoxParser p3 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.IBoxParser> (native_p3, JniHandleOwnership.DoNotTransfer);
				__this.Parse (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Holds the method ID of parse, resolved against the nested class on first use.
			/// </summary>
			static IntPtr id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='DefaultMp4Builder.InterleaveChunkMdat']/method[@name='parse' and count(parameter)=4 and parameter[1][@type='com.googlecode.mp4parser.DataSource'] and parameter[2][@type='java.nio.ByteBuffer'] and parameter[3][@type='long'] and parameter[4][@type='com.coremedia.iso.BoxParser']]"
			[global::Android.Runtime.Register ("parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V", "GetParse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_Handler")]
			public virtual unsafe void Parse (global::Com.Googlecode.Mp4parser.IDataSource p0, global::Java.Nio.ByteBuffer p1, long p2, global::Com.Coremedia.Iso.IBoxParser p3)
			{
				if (id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ == IntPtr.Zero)
					id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_ = JNIEnv.GetMethodID (class_ref, "parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V");
				// Four JValue slots follow the signature's order: DataSource, ByteBuffer, long,
				// BoxParser. The J in the signature marks the long as the third argument.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Same exact-type test as the other members. The call returns nothing, so no
				// reference needs to be released afterwards.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_parse_Lcom_googlecode_mp4parser_DataSource_Ljava_nio_ByteBuffer_JLcom_coremedia_iso_BoxParser_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Lcom/googlecode/mp4parser/DataSource;Ljava/nio/ByteBuffer;JLcom/coremedia/iso/BoxParser;)V"), __args);
			}

		}
	}
}

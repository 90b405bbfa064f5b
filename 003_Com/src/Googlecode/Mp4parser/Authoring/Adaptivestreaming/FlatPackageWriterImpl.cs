/*
 * Wraps the Java FlatPackageWriterImpl class so managed code can create one and call its
 * configuration setters, CorrectTimescale and Write through JNI. Each public method looks up its
 * Java method ID on first use and keeps it in a static field. It packs its argument into a
 * stack-allocated JValue buffer and calls the Java method: a virtual call for this exact type, and
 * a nonvirtual call to the Java implementation for a managed subclass. For each method a handler
 * getter caches a delegate to an n_ callback, which Java uses to reach a managed override: it
 * rebuilds managed wrappers from raw handles and calls the virtual method. The only shared state
 * is the static class handle and these cached IDs and delegates.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']"
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/mp4parser/authoring/adaptivestreaming/FlatPackageWriterImpl", DoNotGenerateAcw=true)]
	public class FlatPackageWriterImpl : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IPackageWriter {
		
		/// <summary>
		/// Holds the Java class reference that FindClass fills on first use; 'new' hides the base
		/// member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		
		/// <summary>
		/// Passes java_class_handle by ref so the class found by the first lookup is kept and
		/// reused by every later caller.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return Android.Runtime.JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/adaptivestreaming/FlatPackageWriterImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this binding
		/// stands for; each method below compares GetType() with ThresholdType to choose between a
		/// virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FlatPackageWriterImpl); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the passed reference.
		/// </summary>
		protected FlatPackageWriterImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor ID for the Java (int) constructor, looked up once on the first direct
		/// construction and reused after that.
		/// </summary>
		static IntPtr id_ctor_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/constructor[@name='FlatPackageWriterImpl' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe FlatPackageWriterImpl (int p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java instance is already bound to this wrapper, so this
			// constructor returns instead of creating a second one.
			if (Handle != IntPtr.Zero)
				return;
			
			// The single int argument travels to Java in a one-element JValue buffer that lives
			// only on this call's stack.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For a managed subclass the Java peer is created from the subclass's own type, so its
			// matching Java class is instantiated with the same "(I)V" signature and argument.
			if (GetType () != typeof (FlatPackageWriterImpl)) {
				// Allocation and the constructor call are split so the handle is stored in this
				// wrapper before the Java constructor body runs; TransferLocalRef lets the wrapper
				// take over the local reference.
				SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(I)V", __args), JniHandleOwnership.TransferLocalRef);
				Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(I)V", __args);
				return;
			}

			// Exact type: the constructor ID is cached here, and the same two-step creation is
			// then done against class_ref.
			if (id_ctor_I == IntPtr.Zero)
				id_ctor_I = Android.Runtime.JNIEnv.GetMethodID (class_ref, "<init>", "(I)V");
			SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_I, __args), JniHandleOwnership.TransferLocalRef);
			Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_I, __args);
		}

		/// <summary>
		/// Constructor ID for the no-argument Java constructor, cached after the first direct
		/// construction.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/constructor[@name='FlatPackageWriterImpl' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public FlatPackageWriterImpl () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Follows the same steps as the int constructor, with an empty signature and no
			// argument buffer.
			if (Handle != IntPtr.Zero)
				return;
			
			if (GetType () != typeof (FlatPackageWriterImpl)) {
				SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = Android.Runtime.JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Cached delegate for the correctTimescale callback, built once by the handler below.
		/// </summary>
		static Delegate cb_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
		#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in CorrectTimescale's Register attribute; it creates the delegate
		/// on the first request and returns the cached one after that.
		/// </summary>
		static Delegate GetCorrectTimescale_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CorrectTimescale_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Entry point from Java. It wraps this object and the Movie handle without taking
		/// ownership, then calls the virtual CorrectTimescale so a managed override runs. The
		/// result goes back as a new local reference for Java.
		/// </summary>
		static IntPtr n_CorrectTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie __ret = __this.CorrectTimescale (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for Java correctTimescale, filled on the first call through this wrapper.
		/// </summary>
		static IntPtr id_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/method[@name='correctTimescale' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("correctTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/authoring/Movie;", "GetCorrectTimescale_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public unsafe virtual global::Com.Googlecode.Mp4parser.Authoring.Movie CorrectTimescale (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "correctTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/authoring/Movie;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Googlecode.Mp4parser.Authoring.Movie __ret;
			// For this exact type a normal virtual call is made. For a subclass, the Java
			// implementation is called nonvirtually through ThresholdClass, so a managed override
			// calling base does not loop back into itself through the n_ callback. That branch
			// looks the ID up on every call instead of caching it.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (JNIEnv.CallObjectMethod  (Handle, id_correctTimescale_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "correctTimescale", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/googlecode/mp4parser/authoring/Movie;"), __args), JniHandleOwnership.TransferLocalRef);
			// The returned Movie wrapper was built with TransferLocalRef, so it owns the local
			// reference Java returned.
			return __ret;
		}

		static Delegate cb_setDebugOutput_Z;
		#pragma warning disable 0169
		/// <summary>
		/// Connector for setDebugOutput; caches its delegate the same way as the other handlers.
		/// </summary>
		static Delegate GetSetDebugOutput_ZHandler ()
		{
			if (cb_setDebugOutput_Z == null)
				cb_setDebugOutput_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDebugOutput_Z);
			return cb_setDebugOutput_Z;
		}

		/// <summary>
		/// Java's boolean arrives as a bool and is passed on unchanged to the virtual
		/// SetDebugOutput.
		/// </summary>
		static void n_SetDebugOutput_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDebugOutput (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDebugOutput_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/method[@name='setDebugOutput' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebugOutput", "(Z)V", "GetSetDebugOutput_ZHandler")]
		public unsafe virtual void SetDebugOutput (bool p0)
		{
			// Method ID is cached on first use; dispatch below follows the same exact-type versus
			// subclass rule as CorrectTimescale.
			if (id_setDebugOutput_Z == IntPtr.Zero)
				id_setDebugOutput_Z = JNIEnv.GetMethodID (class_ref, "setDebugOutput", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setDebugOutput_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDebugOutput", "(Z)V"), __args);
		}

		static Delegate cb_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector for setIsmvBuilder, named in that method's Register attribute.
		/// </summary>
		static Delegate GetSetIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_Handler ()
		{
			if (cb_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_ == null)
				cb_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_);
			return cb_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_;
		}

		/// <summary>
		/// Wraps the incoming FragmentedMp4Builder handle without taking ownership before handing
		/// it to the managed setter.
		/// </summary>
		static void n_SetIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetIsmvBuilder (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/method[@name='setIsmvBuilder' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.builder.FragmentedMp4Builder']]"
		[Register ("setIsmvBuilder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentedMp4Builder;)V", "GetSetIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_Handler")]
		public unsafe virtual void SetIsmvBuilder (global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder p0)
		{
			if (id_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_ == IntPtr.Zero)
				id_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_ = JNIEnv.GetMethodID (class_ref, "setIsmvBuilder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentedMp4Builder;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Same virtual versus nonvirtual choice as the other methods; only the signature
			// differs.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setIsmvBuilder_Lcom_googlecode_mp4parser_authoring_builder_FragmentedMp4Builder_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIsmvBuilder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentedMp4Builder;)V"), __args);
		}

		static Delegate cb_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector for setManifestWriter.
		/// </summary>
		static Delegate GetSetManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_Handler ()
		{
			if (cb_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_ == null)
				cb_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_);
			return cb_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_;
		}

		/// <summary>
		/// The argument is fetched as the IManifestWriter interface; a Java object with no managed
		/// peer is wrapped through that interface's invoker, IManifestWriterInvoker below.
		/// </summary>
		static void n_SetManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetManifestWriter (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/method[@name='setManifestWriter' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.adaptivestreaming.ManifestWriter']]"
		[Register ("setManifestWriter", "(Lcom/googlecode/mp4parser/authoring/adaptivestreaming/ManifestWriter;)V", "GetSetManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_Handler")]
		public unsafe virtual void SetManifestWriter (global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.IManifestWriter p0)
		{
			if (id_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_ == IntPtr.Zero)
				id_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_ = JNIEnv.GetMethodID (class_ref, "setManifestWriter", "(Lcom/googlecode/mp4parser/authoring/adaptivestreaming/ManifestWriter;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Passes the writer's handle to Java through the same dispatch rule as the other
			// setters.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setManifestWriter_Lcom_googlecode_mp4parser_authoring_adaptivestreaming_ManifestWriter_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setManifestWriter", "(Lcom/googlecode/mp4parser/authoring/adaptivestreaming/ManifestWriter;)V"), __args);
		}

		static Delegate cb_setOutputDirectory_Ljava_io_File_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector for setOutputDirectory.
		/// </summary>
		static Delegate GetSetOutputDirectory_Ljava_io_File_Handler ()
		{
			if (cb_setOutputDirectory_Ljava_io_File_ == null)
				cb_setOutputDirectory_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOutputDirectory_Ljava_io_File_);
			return cb_setOutputDirectory_Ljava_io_File_;
		}

		/// <summary>
		/// The directory arrives as a java.io.File handle and is wrapped as Java.IO.File without
		/// taking ownership.
		/// </summary>
		static void n_SetOutputDirectory_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOutputDirectory (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setOutputDirectory_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/method[@name='setOutputDirectory' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("setOutputDirectory", "(Ljava/io/File;)V", "GetSetOutputDirectory_Ljava_io_File_Handler")]
		public unsafe virtual void SetOutputDirectory (global::Java.IO.File p0)
		{
			if (id_setOutputDirectory_Ljava_io_File_ == IntPtr.Zero)
				id_setOutputDirectory_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "setOutputDirectory", "(Ljava/io/File;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Same dispatch as the other setters, with the "(Ljava/io/File;)V" signature.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setOutputDirectory_Ljava_io_File_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOutputDirectory", "(Ljava/io/File;)V"), __args);
		}

		static Delegate cb_write_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for write, named in Write's Register attribute.
		/// </summary>
		static Delegate GetWrite_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_write_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_write_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Write_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_write_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls land here and are sent to the virtual Write, so a managed subclass's override
		/// handles them.
		/// </summary>
		static void n_Write_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Adaptivestreaming.FlatPackageWriterImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Write (p0);
		}

		/// <summary>
		/// Method ID for Java write(Movie), cached on the first call.
		/// </summary>
		static IntPtr id_write_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.adaptivestreaming']/class[@name='FlatPackageWriterImpl']/method[@name='write' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("write", "(Lcom/googlecode/mp4parser/authoring/Movie;)V", "GetWrite_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public unsafe virtual void Write (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			if (id_write_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_write_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "write", "(Lcom/googlecode/mp4parser/authoring/Movie;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Calls write virtually for this exact type, or nonvirtually on ThresholdClass for a
			// subclass; Write returns nothing.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_write_Lcom_googlecode_mp4parser_authoring_Movie_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "write", "(Lcom/googlecode/mp4parser/authoring/Movie;)V"), __args);
		}
	}
}

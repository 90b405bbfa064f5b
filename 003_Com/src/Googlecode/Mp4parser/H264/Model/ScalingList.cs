/*
 * Gives C# access to a Java ScalingList object over JNI, and the C# instance holds only the Java
 * reference in Handle. The List and UseDefaultScalingMatrixFlag properties read and write the Java
 * fields on every access. Read calls a static Java method that builds a wrapped instance from a
 * CAVLCReader and an int, and Write passes a CAVLCWriter to the Java instance method. Field and
 * method IDs are looked up against class_ref on first use and then kept in static fields. The
 * constructor, Write and the n_Write callback work together so that a C# subclass gets its own
 * Java peer and can override Write.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Util.Logging;
using Java.Util.Regex;

namespace Com.Googlecode.Mp4parser.H264.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingList']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/h264/model/ScalingList", DoNotGenerateAcw=true)]
	public class ScalingList : global::Java.Lang.Object {
		/// <summary>
		/// These JNI field IDs stay zero until the matching property is first read or written, and
		/// each accessor fills its ID before using it.
		/// </summary>
		static IntPtr List_jfieldId;
		static IntPtr useDefaultScalingMatrixFlag_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingList']/field[@name='List']"
		[Register ("List")]
		public global::System.Collections.Generic.IList<int> List {
			get {
				if (List_jfieldId == IntPtr.Zero)
					List_jfieldId = JNIEnv.GetFieldID (class_ref, "List", "[I");
				// Descriptor "[I" is a Java int array. The local reference from GetObjectField is
				// handed to FromJniHandle with TransferLocalRef, so the wrapper takes ownership of
				// it and the reference is not left open.
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (JNIEnv.GetObjectField (Handle, List_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (List_jfieldId == IntPtr.Zero)
					List_jfieldId = JNIEnv.GetFieldID (class_ref, "List", "[I");
				// The list is turned into a JNI local reference only for this call. It is deleted
				// in finally even if SetField throws, and the Java field keeps its own reference
				// to the array.
				IntPtr native_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, List_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingList']/field[@name='useDefaultScalingMatrixFlag']"
		[Register ("useDefaultScalingMatrixFlag")]
		public bool UseDefaultScalingMatrixFlag {
			get {
				if (useDefaultScalingMatrixFlag_jfieldId == IntPtr.Zero)
					useDefaultScalingMatrixFlag_jfieldId = JNIEnv.GetFieldID (class_ref, "useDefaultScalingMatrixFlag", "Z");
				// Descriptor "Z" is a Java boolean, so the value goes through GetBooleanField and
				// SetField with no handle conversion.
				return JNIEnv.GetBooleanField (Handle, useDefaultScalingMatrixFlag_jfieldId);
			}
			set {
				if (useDefaultScalingMatrixFlag_jfieldId == IntPtr.Zero)
					useDefaultScalingMatrixFlag_jfieldId = JNIEnv.GetFieldID (class_ref, "useDefaultScalingMatrixFlag", "Z");
				JNIEnv.SetField (Handle, useDefaultScalingMatrixFlag_jfieldId, value);
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass resolves the Java class once and caches it in java_class_handle, which
				// is passed by ref. Every ID lookup in this class goes through this property.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/h264/model/ScalingList", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScalingList); }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer says whether this wrapper takes that
		/// reference over.
		/// </summary>
		protected ScalingList (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingList']/constructor[@name='ScalingList' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScalingList () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when the instance already has a handle.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a C# subclass, the Java object is created from the derived type, so its
				// registered Java peer class is used instead of ScalingList.
				if (GetType () != typeof (ScalingList)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_read_Lcom_googlecode_mp4parser_h264_read_CAVLCReader_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingList']/method[@name='read' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.h264.read.CAVLCReader'] and parameter[2][@type='int']]"
		[Register ("read", "(Lcom/googlecode/mp4parser/h264/read/CAVLCReader;I)Lcom/googlecode/mp4parser/h264/model/ScalingList;", "")]
		public static unsafe global::Com.Googlecode.Mp4parser.H264.Model.ScalingList Read (global::Com.Googlecode.Mp4parser.H264.Read.CAVLCReader p0, int p1)
		{
			if (id_read_Lcom_googlecode_mp4parser_h264_read_CAVLCReader_I == IntPtr.Zero)
				id_read_Lcom_googlecode_mp4parser_h264_read_CAVLCReader_I = JNIEnv.GetStaticMethodID (class_ref, "read", "(Lcom/googlecode/mp4parser/h264/read/CAVLCReader;I)Lcom/googlecode/mp4parser/h264/model/ScalingList;");
			// The Java method takes a CAVLCReader and an int and returns a ScalingList. Both
			// arguments are packed into stack-allocated JValues, and GetObject takes over the
			// returned local reference through TransferLocalRef.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList> (JNIEnv.CallStaticObjectMethod  (class_ref, id_read_Lcom_googlecode_mp4parser_h264_read_CAVLCReader_I, __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		static Delegate cb_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_;
#pragma warning restore 0169

		/// <summary>
		/// Returns the delegate named in Write's Register attribute and creates it on the first
		/// request. Java calls n_Write through it when write runs on an instance whose C# type
		/// overrides Write.
		/// </summary>
		static Delegate GetWrite_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_Handler ()
		{
			if (cb_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_ == null)
				cb_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_);
			return cb_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_;
		}

		static void n_Write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both references belong to the incoming JNI call, so DoNotTransfer leaves them for
			// the caller to release.
			global::Com.Googlecode.Mp4parser.H264.Model.ScalingList __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.H264.Write.CAVLCWriter p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.H264.Write.CAVLCWriter> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Write (p0);
		}

		static IntPtr id_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingList']/method[@name='write' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.h264.write.CAVLCWriter']]"
		[Register ("write", "(Lcom/googlecode/mp4parser/h264/write/CAVLCWriter;)V", "GetWrite_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_Handler")]
		public virtual unsafe void Write (global::Com.Googlecode.Mp4parser.H264.Write.CAVLCWriter p0)
		{
			if (id_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_ == IntPtr.Zero)
				id_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_ = JNIEnv.GetMethodID (class_ref, "write", "(Lcom/googlecode/mp4parser/h264/write/CAVLCWriter;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// When the runtime type is ScalingList itself, a normal virtual call is made. For a
			// subclass the call is nonvirtual on ThresholdClass, so a base Write call made from an
			// override reaches the Java write and does not loop back through n_Write into the
			// override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_write_Lcom_googlecode_mp4parser_h264_write_CAVLCWriter_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "write", "(Lcom/googlecode/mp4parser/h264/write/CAVLCWriter;)V"), __args);
		}

	}
}

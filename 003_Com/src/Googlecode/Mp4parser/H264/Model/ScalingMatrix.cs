/*
 * Gives C# access to a Java ScalingMatrix object over JNI and exposes its two fields, each an
 * array of ScalingList objects, as the ScalingList4x4 and ScalingList8x8 properties. Each get or
 * set goes straight to the Java field on the instance in Handle. Field IDs are looked up against
 * class_ref on first use and kept in static fields. The constructor creates the Java object, and
 * when it is called from a C# subclass it uses the derived type's Java peer.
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
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingMatrix']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/h264/model/ScalingMatrix", DoNotGenerateAcw=true)]
	public class ScalingMatrix : global::Java.Lang.Object {
		/// <summary>
		/// Each ID stays zero until the matching property is first accessed.
		/// </summary>
		static IntPtr ScalingList4x4_jfieldId;
		static IntPtr ScalingList8x8_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingMatrix']/field[@name='ScalingList4x4']"
		[Register ("ScalingList4x4")]
		public global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList> ScalingList4x4 {
			get {
				if (ScalingList4x4_jfieldId == IntPtr.Zero)
					ScalingList4x4_jfieldId = JNIEnv.GetFieldID (class_ref, "ScalingList4x4", "[Lcom/googlecode/mp4parser/h264/model/ScalingList;");
				// The descriptor is an array of ScalingList objects. The local reference read from
				// the field is handed over with TransferLocalRef, and its elements come back as
				// ScalingList wrappers.
				return global::Android.Runtime.JavaArray<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList>.FromJniHandle (JNIEnv.GetObjectField (Handle, ScalingList4x4_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ScalingList4x4_jfieldId == IntPtr.Zero)
					ScalingList4x4_jfieldId = JNIEnv.GetFieldID (class_ref, "ScalingList4x4", "[Lcom/googlecode/mp4parser/h264/model/ScalingList;");
				// A local reference to a Java array is built from the list for this call and
				// released in finally even if SetField fails. The field keeps its own reference.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ScalingList4x4_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingMatrix']/field[@name='ScalingList8x8']"
		[Register ("ScalingList8x8")]
		public global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList> ScalingList8x8 {
			get {
				if (ScalingList8x8_jfieldId == IntPtr.Zero)
					ScalingList8x8_jfieldId = JNIEnv.GetFieldID (class_ref, "ScalingList8x8", "[Lcom/googlecode/mp4parser/h264/model/ScalingList;");
				// Same handling as ScalingList4x4, applied to the ScalingList8x8 field.
				return global::Android.Runtime.JavaArray<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList>.FromJniHandle (JNIEnv.GetObjectField (Handle, ScalingList8x8_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ScalingList8x8_jfieldId == IntPtr.Zero)
					ScalingList8x8_jfieldId = JNIEnv.GetFieldID (class_ref, "ScalingList8x8", "[Lcom/googlecode/mp4parser/h264/model/ScalingList;");
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.Googlecode.Mp4parser.H264.Model.ScalingList>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ScalingList8x8_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass resolves the class handle once and caches it through the ref argument.
		/// ThresholdClass and every ID lookup use this handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/mp4parser/h264/model/ScalingMatrix", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScalingMatrix); }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this wrapper owns it.
		/// </summary>
		protected ScalingMatrix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.h264.model']/class[@name='ScalingMatrix']/constructor[@name='ScalingMatrix' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScalingMatrix () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass is created through its own registered Java type using the no-argument
				// signature "()V". Otherwise the cached ScalingMatrix constructor ID is used.
				if (GetType () != typeof (ScalingMatrix)) {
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

	}
}

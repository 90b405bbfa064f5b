/*
 * Exposes the static helpers of the Java class com/coremedia/iso/IsoTypeReader to .NET. Each
 * method caches its JNI static-method ID in its own field on first call, packs its arguments into
 * a stack JValue buffer, and calls the CallStatic*Method variant that matches the Java return
 * type. Most take a java.nio.ByteBuffer, and only its handle crosses to Java, so anything the Java
 * method does to that buffer, such as moving its position, happens on the caller's buffer. The
 * class is sealed and defines no Java-to-managed callbacks, so every call here goes directly to
 * Java.
 */
using System;
using Android.Runtime;

namespace Com.Coremedia.Iso {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']"
	[global::Android.Runtime.Register ("com/coremedia/iso/IsoTypeReader", DoNotGenerateAcw=true)]
	public sealed class IsoTypeReader : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference that FindClass fills on first access through class_ref; every
		/// static method here depends on it.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// 'new' hides the Java.Lang.Object handle so that all ID lookups and static calls resolve
		/// against IsoTypeReader.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/coremedia/iso/IsoTypeReader", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IsoTypeReader); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object it already holds; transfer says whether this
		/// wrapper takes over that reference.
		/// </summary>
		internal IsoTypeReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/constructor[@name='IsoTypeReader' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public IsoTypeReader () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already bound, so no new Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (IsoTypeReader)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The no-argument constructor ID is cached after the first lookup.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The object is bound with SetHandle before FinishCreateInstance runs the Java
			// constructor, and TransferLocalRef hands the new local reference to this wrapper.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_byte2int_B;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='byte2int' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("byte2int", "(B)I", "")]
		public static unsafe int Byte2int (sbyte p0)
		{
			if (id_byte2int_B == IntPtr.Zero)
				id_byte2int_B = JNIEnv.GetStaticMethodID (class_ref, "byte2int", "(B)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Static call on the class reference; no instance or handle ownership is involved.
			return JNIEnv.CallStaticIntMethod  (class_ref, id_byte2int_B, __args);
		}

		static IntPtr id_read4cc_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='read4cc' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("read4cc", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;", "")]
		public static unsafe string Read4cc (global::Java.Nio.ByteBuffer p0)
		{
			if (id_read4cc_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_read4cc_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "read4cc", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// GetString converts the Java string to a .NET string and, because of
			// TransferLocalRef, releases the local reference.
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_read4cc_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_readFixedPoint0230_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readFixedPoint0230' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readFixedPoint0230", "(Ljava/nio/ByteBuffer;)D", "")]
		public static unsafe double ReadFixedPoint0230 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readFixedPoint0230_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readFixedPoint0230_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readFixedPoint0230", "(Ljava/nio/ByteBuffer;)D");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The buffer argument is passed as its Java handle only; no managed copy of its
			// contents is made.
			return JNIEnv.CallStaticDoubleMethod  (class_ref, id_readFixedPoint0230_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readFixedPoint1616_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readFixedPoint1616' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readFixedPoint1616", "(Ljava/nio/ByteBuffer;)D", "")]
		public static unsafe double ReadFixedPoint1616 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readFixedPoint1616_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readFixedPoint1616_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readFixedPoint1616", "(Ljava/nio/ByteBuffer;)D");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticDoubleMethod  (class_ref, id_readFixedPoint1616_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readFixedPoint88_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readFixedPoint88' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readFixedPoint88", "(Ljava/nio/ByteBuffer;)F", "")]
		public static unsafe float ReadFixedPoint88 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readFixedPoint88_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readFixedPoint88_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readFixedPoint88", "(Ljava/nio/ByteBuffer;)F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticFloatMethod  (class_ref, id_readFixedPoint88_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readIso639_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readIso639' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readIso639", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;", "")]
		public static unsafe string ReadIso639 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readIso639_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readIso639_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readIso639", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_readIso639_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_readString_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readString' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readString", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;", "")]
		public static unsafe string ReadString (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readString_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readString_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readString", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_readString_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_readString_Ljava_nio_ByteBuffer_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readString' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int']]"
		[Register ("readString", "(Ljava/nio/ByteBuffer;I)Ljava/lang/String;", "")]
		public static unsafe string ReadString (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_readString_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_readString_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "readString", "(Ljava/nio/ByteBuffer;I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// String results of both overloads go through GetString with TransferLocalRef, so no
			// local references are left behind.
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_readString_Ljava_nio_ByteBuffer_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_readUInt16_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readUInt16' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readUInt16", "(Ljava/nio/ByteBuffer;)I", "")]
		public static unsafe int ReadUInt16 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readUInt16_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readUInt16_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readUInt16", "(Ljava/nio/ByteBuffer;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod  (class_ref, id_readUInt16_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readUInt16BE_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readUInt16BE' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readUInt16BE", "(Ljava/nio/ByteBuffer;)I", "")]
		public static unsafe int ReadUInt16BE (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readUInt16BE_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readUInt16BE_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readUInt16BE", "(Ljava/nio/ByteBuffer;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod  (class_ref, id_readUInt16BE_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readUInt24_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readUInt24' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readUInt24", "(Ljava/nio/ByteBuffer;)I", "")]
		public static unsafe int ReadUInt24 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readUInt24_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readUInt24_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readUInt24", "(Ljava/nio/ByteBuffer;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod  (class_ref, id_readUInt24_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readUInt32_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readUInt32' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readUInt32", "(Ljava/nio/ByteBuffer;)J", "")]
		public static unsafe long ReadUInt32 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readUInt32_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readUInt32_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readUInt32", "(Ljava/nio/ByteBuffer;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticLongMethod  (class_ref, id_readUInt32_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readUInt32BE_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readUInt32BE' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readUInt32BE", "(Ljava/nio/ByteBuffer;)J", "")]
		public static unsafe long ReadUInt32BE (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readUInt32BE_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readUInt32BE_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readUInt32BE", "(Ljava/nio/ByteBuffer;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticLongMethod  (class_ref, id_readUInt32BE_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readUInt64_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readUInt64' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readUInt64", "(Ljava/nio/ByteBuffer;)J", "")]
		public static unsafe long ReadUInt64 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readUInt64_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readUInt64_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readUInt64", "(Ljava/nio/ByteBuffer;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticLongMethod  (class_ref, id_readUInt64_Ljava_nio_ByteBuffer_, __args);
		}

		static IntPtr id_readUInt8_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.coremedia.iso']/class[@name='IsoTypeReader']/method[@name='readUInt8' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readUInt8", "(Ljava/nio/ByteBuffer;)I", "")]
		public static unsafe int ReadUInt8 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readUInt8_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readUInt8_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readUInt8", "(Ljava/nio/ByteBuffer;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallStaticIntMethod  (class_ref, id_readUInt8_Ljava_nio_ByteBuffer_, __args);
		}
	}
}

/*
 * Lets C# code drive a Java MP4 builder object through JNI. Properties and methods reach the
 * wrapped Java object through Handle, either by reading or writing a Java field or by invoking a
 * Java method whose ID is looked up once and then reused. Calls can also come from Java: each
 * overridable method has a static n_ callback and a handler getter, named in its Register
 * attribute, which turn raw JNI handles into managed wrappers and then call the managed virtual
 * member. Method IDs, the field ID, the class reference and callback delegates sit in static
 * fields shared by all instances and are filled on first use. Each virtual member makes a normal
 * virtual JNI call when the object is exactly this type, and a nonvirtual call on the Java class
 * otherwise, so a managed subclass that calls base runs the Java implementation.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Googlecode.Mp4parser.Authoring.Builder {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']"
	[global::Android.Runtime.Register ("com/googlecode/mp4parser/authoring/builder/FragmentedMp4Builder", DoNotGenerateAcw=true)]
	public class FragmentedMp4Builder : global::Java.Lang.Object, global::Com.Googlecode.Mp4parser.Authoring.Builder.IMp4Builder
	{
		/// <summary>
		/// Cached JNI field ID for the Java field intersectionFinder. It stays zero until the
		/// IntersectionFinder property is first read or written. Field IDs belong to the class, not
		/// to an object, so one static value serves every instance.
		/// </summary>
		static IntPtr intersectionFinder_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/field[@name='intersectionFinder']"
		[Register ("intersectionFinder")]
		protected global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder IntersectionFinder {
			// Reads the Java field itself rather than calling a Java getter, so no Java-side or
			// managed override is involved. The descriptor string must name the field's declared
			// Java type exactly, or GetFieldID fails to find it.
			get {
				// Both accessors repeat this lazy lookup because either one may be the first to
				// run on a fresh process.
				if (intersectionFinder_jfieldId == IntPtr.Zero)
					intersectionFinder_jfieldId = JNIEnv.GetFieldID (class_ref, "intersectionFinder", "Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;");
				// GetObjectField returns a new local reference. TransferLocalRef lets GetObject
				// take over that reference, so the getter does not delete it here.
				return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (JNIEnv.GetObjectField (Handle, intersectionFinder_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			// Writes the Java field directly, bypassing setIntersectionFinder and any override of
			// that Java method.
			set {
				if (intersectionFinder_jfieldId == IntPtr.Zero)
					intersectionFinder_jfieldId = JNIEnv.GetFieldID (class_ref, "intersectionFinder", "Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;");

				// ToLocalJniHandle creates a local reference that this setter owns. SetField
				// stores the object in the Java field, and the Java object keeps its own reference
				// to it, so the local one is not needed after the call.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				// The try block ensures the local reference is released on every path out of
				// SetField.
				try {
					JNIEnv.SetField (Handle, intersectionFinder_jfieldId, local_value);
				} finally {
					// Deleting in finally frees the local reference even if SetField throws. A JNI
					// frame has a limited number of local reference slots, so repeated sets
					// without this step could fill the table.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}
		/// <summary>
		/// Cache for the Java class reference of this exact class. The new modifier hides the base
		/// member of the same name, so ID lookups here resolve against FragmentedMp4Builder rather
		/// than a base Java class.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID and the field ID in this class are looked up against this class
		/// reference.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on its first call and returns the stored value
				// afterwards, so the class lookup by name happens only once per process.
				return JNIEnv.FindClass ("com/googlecode/mp4parser/authoring/builder/FragmentedMp4Builder", ref java_class_handle);
			}
		}

		/// <summary>
		/// Target class for the nonvirtual branch in each method. Returning this class's own
		/// reference means a base call from a managed subclass runs FragmentedMp4Builder's Java
		/// body, not the subclass's override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each method. Equal means the object is exactly this class, so
		/// there is no managed override to avoid and a plain virtual JNI call is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (FragmentedMp4Builder); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer value tells the base class whether
		/// it takes over javaReference or must leave it to the caller.
		/// </summary>
		protected FragmentedMp4Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up only on the path for
		/// objects of exactly this type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/constructor[@name='FragmentedMp4Builder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FragmentedMp4Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle here means a Java object is already attached to this managed
			// instance, so creating a second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The finally block is empty, so there is nothing to release on any exit path from
			// this constructor.
			try {
				// A managed subclass needs its Java object to be an instance of the subclass's own
				// Java type, so that Java can call back into its overrides. Here
				// StartCreateInstance receives the managed type and the descriptor "()V" (no
				// arguments, returns void) instead of this class's constructor ID.
				if (GetType () != typeof (FragmentedMp4Builder)) {
					// SetHandle takes over the local reference returned by StartCreateInstance
					// before the Java constructor runs.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java constructor after SetHandle has attached
					// the new object to this managed peer. The return stops the code from also
					// building an object of the base type.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Lazy lookup of the "()V" constructor ID, cached only on this path since subclass
				// creation goes through the managed type instead.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance with the class reference and constructor ID creates the Java
				// object. TransferLocalRef lets this wrapper take over the reference.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the no-argument Java constructor on the object now held in Handle, using
				// the same class and constructor ID.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for calls from Java into a managed getAllowedHandlers. It is kept in a static
		/// field so it is created once and stays referenced while native code may still call it.
		/// </summary>
		static Delegate cb_getAllowedHandlers;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on AllowedHandlers. The runtime
		/// calls this getter by that name when it connects the Java method to managed code, and
		/// gets back a delegate wrapping n_GetAllowedHandlers.
		/// </summary>
		static Delegate GetGetAllowedHandlersHandler ()
		{
			// The delegate is built lazily without locking. Two threads may each build one, but
			// both wrap the same static method, so whichever is stored works the same.
			if (cb_getAllowedHandlers == null)
				cb_getAllowedHandlers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAllowedHandlers);
			return cb_getAllowedHandlers;
		}

		/// <summary>
		/// Runs when Java calls getAllowedHandlers on an object whose managed peer is this type or
		/// a subclass. jnienv is the calling thread's JNI environment, and native__this is the Java
		/// object.
		/// </summary>
		static IntPtr n_GetAllowedHandlers (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller's frame. GetObject
			// yields the managed peer, so the property read below goes through virtual dispatch
			// and reaches any managed override.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a Java list reference that is returned to the Java
			// caller as that method's result.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.AllowedHandlers);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getAllowedHandlers, filled the first time the property is read.
		/// </summary>
		static IntPtr id_getAllowedHandlers;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='getAllowedHandlers' and count(parameter)=0]"
		public virtual global::System.Collections.Generic.IList<string> AllowedHandlers {
			// Links the Java method getAllowedHandlers with signature "()Ljava/util/List;" (no
			// arguments, returns java.util.List) to the handler getter named as the third
			// argument.
			[Register ("getAllowedHandlers", "()Ljava/util/List;", "GetGetAllowedHandlersHandler")]
			get {
				// The ID is resolved against class_ref, the Java class of this exact type. The
				// nonvirtual branch resolves its own ID separately.
				if (id_getAllowedHandlers == IntPtr.Zero)
					id_getAllowedHandlers = JNIEnv.GetMethodID (class_ref, "getAllowedHandlers", "()Ljava/util/List;");
				// Exact type: a virtual call through the cached ID. Otherwise a nonvirtual call on
				// ThresholdClass runs this class's Java body, so a subclass override that calls
				// base does not dispatch back into itself. The nonvirtual branch looks up its
				// method ID on every call instead of caching it. Either way, FromJniHandle takes
				// over the returned local reference.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAllowedHandlers), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAllowedHandlers", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for Java calls into a managed FragmentIntersectionFinder getter, created once
		/// on first request.
		/// </summary>
		static Delegate cb_getFragmentIntersectionFinder;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the connector delegate named in the Register attribute on the
		/// FragmentIntersectionFinder getter.
		/// </summary>
		static Delegate GetGetFragmentIntersectionFinderHandler ()
		{
			// Same lazy, lock-free creation as the other handler getters. A repeated build only
			// replaces the delegate with an equivalent one.
			if (cb_getFragmentIntersectionFinder == null)
				cb_getFragmentIntersectionFinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFragmentIntersectionFinder);
			return cb_getFragmentIntersectionFinder;
		}

		/// <summary>
		/// Java-side entry for a managed override of FragmentIntersectionFinder. It returns a new
		/// local reference to the object that the managed getter gives back.
		/// </summary>
		static IntPtr n_GetFragmentIntersectionFinder (IntPtr jnienv, IntPtr native__this)
		{
			// The managed peer is found without taking ownership of native__this, which stays
			// owned by the JNI call.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a subclass override is honoured, and turns the
			// interface value back into its Java object reference for the caller.
			return JNIEnv.ToLocalJniHandle (__this.FragmentIntersectionFinder);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getFragmentIntersectionFinder, cached on the first read of the property.
		/// </summary>
		static IntPtr id_getFragmentIntersectionFinder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='getFragmentIntersectionFinder' and count(parameter)=0]"
		public virtual global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder FragmentIntersectionFinder {
			// Goes through Java's getter method, unlike the protected IntersectionFinder property,
			// which reads the field directly. Any Java-side override of the getter is therefore
			// involved here but not there.
			[Register ("getFragmentIntersectionFinder", "()Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;", "GetGetFragmentIntersectionFinderHandler")]
			get {
				// Descriptor
				// "()Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;"
				// means no arguments and a FragmentIntersectionFinder result.
				if (id_getFragmentIntersectionFinder == IntPtr.Zero)
					id_getFragmentIntersectionFinder = JNIEnv.GetMethodID (class_ref, "getFragmentIntersectionFinder", "()Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;");
				// GetObject wraps the returned local reference as the interface type and takes
				// ownership of it in both branches.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (JNIEnv.CallObjectMethod  (Handle, id_getFragmentIntersectionFinder), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFragmentIntersectionFinder", "()Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate slot for the build(Movie) callback, shared by every instance.
		/// </summary>
		static Delegate cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named in the Register attribute on Build. Its delegate type takes the
		/// environment, the Java object and one object argument, and returns an object handle.
		/// </summary>
		static Delegate GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			// Lazily creates the wrapper around n_Build_Lcom_googlecode_mp4parser_authoring_Movie_
			// on the first request.
			if (cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Build_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Called from Java when build(Movie) runs on a managed subclass. The Movie argument
		/// arrives as a raw handle and is wrapped before the managed method is invoked.
		/// </summary>
		static IntPtr n_Build_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The managed peer for native__this is looked up without taking ownership of the
			// caller's reference.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Movie wrapper is created with DoNotTransfer, because native_p0 still belongs to
			// the JNI caller's frame.
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual Build, so a managed override runs. Its container result becomes a
			// fresh local reference handed back as build's return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Build (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for build(Movie), filled on the first call of Build.
		/// </summary>
		static IntPtr id_build_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='build' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Container;", "GetBuild_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.IContainer Build (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			// Descriptor
			// "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Container;"
			// reads as one Movie argument returning a Container. It must match the Java
			// declaration exactly for GetMethodID to succeed.
			if (id_build_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_build_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Container;");
			// stackalloc reserves one JValue on the stack for the argument list. It lives only for
			// this call, and JNI reads it only during the call.
			JValue* __args = stackalloc JValue [1];
			// Slot 0 carries the Movie's Java reference, matching the only parameter in the
			// descriptor.
			__args [0] = new JValue (p0);
			// Holds the wrapped result of whichever branch below runs.
			global::Com.Coremedia.Iso.Boxes.IContainer __ret;
			// Exact type uses the cached ID. A subclass goes through the nonvirtual call on
			// ThresholdClass, so base.Build from an override reaches the Java implementation. The
			// result is wrapped as IContainer, taking over the returned local reference.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IContainer> (JNIEnv.CallObjectMethod (Handle, id_build_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IContainer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Container;"), __args), JniHandleOwnership.TransferLocalRef);
			// The caller receives a managed wrapper. The underlying local reference is now owned
			// by that wrapper.
			return __ret;
		}

		/// <summary>
		/// Delegate slot for callbacks of createDinf(Movie, Track).
		/// </summary>
		static Delegate cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateDinf. Its delegate takes two object handles after the
		/// environment and the Java object.
		/// </summary>
		static Delegate GetCreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			// First use builds the delegate around the static n_ method, and later requests return
			// the stored one.
			if (cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Java-to-managed path for createDinf. native_p0 is the Movie and native_p1 the Track, in
		/// the same order as the Java parameters.
		/// </summary>
		static IntPtr n_CreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Movie first: the order here must mirror the descriptor, or the objects would be
			// wrapped as the wrong types.
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Track is wrapped through the ITrack interface without taking ownership.
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Returns the managed DataInformationBox as a new local reference for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateDinf (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createDinf, cached on the first call.
		/// </summary>
		static IntPtr id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createDinf' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Track']]"
		[Register ("createDinf", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/DataInformationBox;", "GetCreateDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.DataInformationBox CreateDinf (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::Com.Googlecode.Mp4parser.Authoring.ITrack p1)
		{
			// Descriptor
			// "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/DataInformationBox;"
			// means Movie, then Track, returning a DataInformationBox. This is a concrete class,
			// not an interface like the other box results.
			if (id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createDinf", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/DataInformationBox;");
			// Two JValue slots, one per reference parameter.
			JValue* __args = stackalloc JValue [2];
			// Slot 0 is the Movie and slot 1 the Track. Swapping them would pass objects of the
			// wrong Java types.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.DataInformationBox __ret;
			// The result is wrapped as the concrete DataInformationBox type. GetObject takes over
			// the local reference in both branches.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.DataInformationBox> (JNIEnv.CallObjectMethod (Handle, id_createDinf_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.DataInformationBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createDinf", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/DataInformationBox;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for the createFtyp(Movie) callback.
		/// </summary>
		static Delegate cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateFtyp, which, unlike most create methods here, is public.
		/// </summary>
		static Delegate GetCreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Java calls land here for managed overrides of createFtyp, with one Movie argument
		/// wrapped before dispatch.
		/// </summary>
		static IntPtr n_CreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The IBox result is converted back into a local reference for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateFtyp (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createFtyp, cached on its first call.
		/// </summary>
		static IntPtr id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createFtyp' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createFtyp", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateFtyp_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		public virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateFtyp (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			// Descriptor
			// "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;" means
			// one Movie, returning Box.
			if (id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createFtyp", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// One argument slot for the Movie reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Virtual call for the exact type, or nonvirtual on ThresholdClass for subclasses.
			// Either result is wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createFtyp_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createFtyp", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMdat, the first of several methods here with the (long, long,
		/// Track, int) shape.
		/// </summary>
		static Delegate cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMdat. Its Func type lists long, long, IntPtr and int
		/// parameters, in the order of the Java descriptor.
		/// </summary>
		static Delegate GetCreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			// The delegate is created once from
			// n_CreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_I and reused afterwards.
			if (cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// p0, p1 and p3 arrive as plain long and int values, because JNI passes primitives by
		/// value. Only the Track needs conversion from a handle.
		/// </summary>
		static IntPtr n_CreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Track wrapper is created without ownership, since the caller's frame still holds
			// native_p2.
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Arguments go to the virtual CreateMdat in their original order, and the box result
			// returns as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdat (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMdat, filled on first use.
		/// </summary>
		static IntPtr id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMdat' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("createMdat", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdat_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMdat (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			if (id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createMdat", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;");
			// Four slots, one per Java parameter, in descriptor order.
			JValue* __args = stackalloc JValue [4];
			// The two longs fill slots 0 and 1 as 64-bit values, matching the J entries.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Slot 2 holds the Track reference, and slot 3 the 32-bit int that matches I.
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Both branches wrap the returned Box reference as IBox. A subclass reaches the Java
			// body through the nonvirtual call.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMdat_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdat", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMdhd(Movie, Track).
		/// </summary>
		static Delegate cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMdhd, returning the cached delegate.
		/// </summary>
		static Delegate GetCreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Callback for createMdhd. The parameter order is Movie then Track, the same as
		/// createDinf.
		/// </summary>
		static IntPtr n_CreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// native_p0 is wrapped as the Movie without taking ownership.
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes the local reference returned to Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdhd (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMdhd, cached after the first call.
		/// </summary>
		static IntPtr id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMdhd' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Track']]"
		[Register ("createMdhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMdhd (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::Com.Googlecode.Mp4parser.Authoring.ITrack p1)
		{
			// Descriptor means Movie, Track, returning Box. The lookup fails if the Java method's
			// parameter order differs.
			if (id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createMdhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// Two slots hold the Movie and Track references in descriptor order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Dispatch chooses virtual or nonvirtual by exact type, and the result is wrapped as
			// IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMdhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMdia, whose parameter order is Track then Movie.
		/// </summary>
		static Delegate cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMdia.
		/// </summary>
		static Delegate GetCreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Unlike createDinf and createMdhd, native_p0 here is the Track and native_p1 the Movie.
		/// Reversing them would wrap each handle as the wrong type.
		/// </summary>
		static IntPtr n_CreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Track first, as in the Java signature.
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Movie is the second argument in this signature.
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The box from the managed override goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdia (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMdia, looked up once.
		/// </summary>
		static IntPtr id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMdia' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createMdia", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMdia (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1)
		{
			// Descriptor
			// "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"
			// puts the Track first and the Movie second.
			if (id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMdia", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// Slot 0 gets the Track and slot 1 the Movie, following the Java parameter order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Same dispatch rule as the other members. The result is wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMdia_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdia", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMdiaHdlr(Track, Movie).
		/// </summary>
		static Delegate cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMdiaHdlr. It is created once and returned on later requests.
		/// </summary>
		static Delegate GetCreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Callback for createMdiaHdlr, which takes a Track then a Movie, the same order as
		/// createMdia.
		/// </summary>
		static IntPtr n_CreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The box result returns to Java as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMdiaHdlr (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMdiaHdlr, cached on first call.
		/// </summary>
		static IntPtr id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMdiaHdlr' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createMdiaHdlr", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMdiaHdlr (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1)
		{
			// Descriptor: Track, Movie, returning Box.
			if (id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMdiaHdlr", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// Two reference slots in Track-then-Movie order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Virtual call for the exact type, nonvirtual for subclasses, wrapped as IBox either
			// way.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMdiaHdlr_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMdiaHdlr", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMfhd, another (long, long, Track, int) method.
		/// </summary>
		static Delegate cb_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMfhd, using the same six-parameter Func shape as CreateMdat.
		/// </summary>
		static Delegate GetCreateMfhd_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// The primitives pass straight through, and only native_p2 is turned into an ITrack
		/// wrapper.
		/// </summary>
		static IntPtr n_CreateMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Forwards all four arguments unchanged to the virtual CreateMfhd.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMfhd (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMfhd, cached on first use.
		/// </summary>
		static IntPtr id_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMfhd' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("createMfhd", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;", "GetCreateMfhd_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMfhd (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			if (id_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createMfhd", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;");
			// Four slots are filled in descriptor order below.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// The result is wrapped as IBox. Subclasses use the nonvirtual path to reach Java's
			// implementation.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMfhd_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMfhd", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMfra(Movie, Container).
		/// </summary>
		static Delegate cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMfra.
		/// </summary>
		static Delegate GetCreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_Handler ()
		{
			if (cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ == null)
				cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_);
			return cb_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_;
		}

		/// <summary>
		/// Callback for createMfra. The second argument is a Container rather than a Track.
		/// </summary>
		static IntPtr n_CreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Container is wrapped through the IContainer interface without taking ownership.
			global::Com.Coremedia.Iso.Boxes.IContainer p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IContainer> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed box result becomes the return value for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMfra (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMfra, cached on first call.
		/// </summary>
		static IntPtr id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMfra' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[2][@type='com.coremedia.iso.boxes.Container']]"
		[Register ("createMfra", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMfra (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::Com.Coremedia.Iso.Boxes.IContainer p1)
		{
			// Descriptor: Movie, then com.coremedia.iso.boxes.Container, returning Box.
			if (id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
				id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID (class_ref, "createMfra", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;");
			// Two slots hold the Movie and the Container references.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Same dispatch and IBox wrapping as the other box-returning members.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMfra_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_coremedia_iso_boxes_Container_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMfra", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMinf(Track, Movie).
		/// </summary>
		static Delegate cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMinf.
		/// </summary>
		static Delegate GetCreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Callback for createMinf. Like createMdia, the Track comes before the Movie.
		/// </summary>
		static IntPtr n_CreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Returns the managed result as a local reference for the Java caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMinf (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMinf, cached on first call.
		/// </summary>
		static IntPtr id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMinf' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createMinf", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMinf (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1)
		{
			// Descriptor: Track, Movie, returning Box.
			if (id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMinf", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// Slots follow the Track-then-Movie order of the Java parameters.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Virtual or nonvirtual call chosen by exact type, and the result is wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMinf_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMinf", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMoof(long, long, Track, int).
		/// </summary>
		static Delegate cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMoof, cached after first creation.
		/// </summary>
		static Delegate GetCreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// Primitive arguments arrive by value, and the Track is wrapped from native_p2.
		/// </summary>
		static IntPtr n_CreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Passes the arguments on in order and converts the box result to a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMoof (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMoof, filled on first call.
		/// </summary>
		static IntPtr id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMoof' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("createMoof", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;", "GetCreateMoof_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMoof (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			if (id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createMoof", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;");
			// Four argument slots are filled below.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// The result is wrapped as IBox in either branch.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMoof_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMoof", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMoofMdat(Movie), which returns a list rather than one box.
		/// </summary>
		static Delegate cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMoofMdat.
		/// </summary>
		static Delegate GetCreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Callback for createMoofMdat. The result is a list, so it goes through JavaList rather
		/// than a plain object handle.
		/// </summary>
		static IntPtr n_CreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// JavaList<IBox>.ToLocalJniHandle converts the managed list into a Java list reference
			// for the caller.
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.IBox>.ToLocalJniHandle (__this.CreateMoofMdat (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMoofMdat, cached on first call.
		/// </summary>
		static IntPtr id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMoofMdat' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createMoofMdat", "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/util/List;", "GetCreateMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.IBox> CreateMoofMdat (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			// Descriptor "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/util/List;" means one
			// Movie, returning java.util.List. The element type is not part of the descriptor.
			if (id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMoofMdat", "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/util/List;");
			// One slot for the Movie reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.IBox> __ret;
			// The returned java.util.List is wrapped by JavaList<IBox>.FromJniHandle, which takes
			// over the local reference. Elements are viewed as IBox only because this method
			// declares so, since the descriptor carries no element type.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.IBox>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_createMoofMdat_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.IBox>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMoofMdat", "(Lcom/googlecode/mp4parser/authoring/Movie;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMoov(Movie).
		/// </summary>
		static Delegate cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMoov.
		/// </summary>
		static Delegate GetCreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Callback for createMoov. It wraps the Movie and calls the virtual managed method.
		/// </summary>
		static IntPtr n_CreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The box result is returned to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMoov (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMoov, cached on first use.
		/// </summary>
		static IntPtr id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMoov' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createMoov", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMoov_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMoov (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			// Descriptor: one Movie, returning Box.
			if (id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMoov", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// Single slot for the Movie.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Standard dispatch by exact type, with the result wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMoov_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMoov", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMvex(Movie).
		/// </summary>
		static Delegate cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMvex.
		/// </summary>
		static Delegate GetCreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Callback for createMvex, shaped like createMoov with one Movie argument.
		/// </summary>
		static IntPtr n_CreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the managed box back into a Java reference for the caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMvex (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMvex, cached after first lookup.
		/// </summary>
		static IntPtr id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMvex' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createMvex", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMvex_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMvex (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			// Descriptor: Movie, returning Box.
			if (id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMvex", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// One slot holds the Movie reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// The result is wrapped as IBox. A subclass's base call reaches Java through the
			// nonvirtual branch.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMvex_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMvex", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createMvhd(Movie).
		/// </summary>
		static Delegate cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateMvhd.
		/// </summary>
		static Delegate GetCreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Callback for createMvhd. The Movie is wrapped without ownership, and the virtual method
		/// is called.
		/// </summary>
		static IntPtr n_CreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The result is handed back to Java as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMvhd (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createMvhd, cached on first call.
		/// </summary>
		static IntPtr id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createMvhd' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createMvhd", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateMvhd_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateMvhd (global::Com.Googlecode.Mp4parser.Authoring.Movie p0)
		{
			// Descriptor: Movie, returning Box.
			if (id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createMvhd", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// Single argument slot.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Same virtual-or-nonvirtual rule, with the result wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createMvhd_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createMvhd", "(Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createStbl(Movie, Track).
		/// </summary>
		static Delegate cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateStbl.
		/// </summary>
		static Delegate GetCreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Callback for createStbl, with a Movie first and a Track second.
		/// </summary>
		static IntPtr n_CreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Returns the managed box to Java as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateStbl (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createStbl, cached on first call.
		/// </summary>
		static IntPtr id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createStbl' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Track']]"
		[Register ("createStbl", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateStbl (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::Com.Googlecode.Mp4parser.Authoring.ITrack p1)
		{
			// Descriptor: Movie, Track, returning Box.
			if (id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createStbl", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// Two slots in Movie-then-Track order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Dispatch by exact type, and the result is wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createStbl_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createStbl", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createTfhd(long, long, Track, int).
		/// </summary>
		static Delegate cb_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateTfhd.
		/// </summary>
		static Delegate GetCreateTfhd_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// The primitives pass through, and only the Track needs wrapping.
		/// </summary>
		static IntPtr n_CreateTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual CreateTfhd and returns its box as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateTfhd (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createTfhd, cached on first use.
		/// </summary>
		static IntPtr id_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createTfhd' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("createTfhd", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;", "GetCreateTfhd_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateTfhd (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			if (id_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createTfhd", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;");
			// Four slots, filled in descriptor order.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// The result is wrapped as IBox in both branches.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createTfhd_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTfhd", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createTfra(Track, Container).
		/// </summary>
		static Delegate cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateTfra.
		/// </summary>
		static Delegate GetCreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_Handler ()
		{
			if (cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ == null)
				cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_);
			return cb_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_;
		}

		/// <summary>
		/// Callback for createTfra. Unlike createMfra, the first argument is a Track, not a Movie.
		/// </summary>
		static IntPtr n_CreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Container handle is wrapped as IContainer without taking ownership.
			global::Com.Coremedia.Iso.Boxes.IContainer p1 = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IContainer> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The box result goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateTfra (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createTfra, cached on first call.
		/// </summary>
		static IntPtr id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createTfra' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='com.coremedia.iso.boxes.Container']]"
		[Register ("createTfra", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateTfra (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Coremedia.Iso.Boxes.IContainer p1)
		{
			// Descriptor: Track, then Container, returning Box.
			if (id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ == IntPtr.Zero)
				id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_ = JNIEnv.GetMethodID (class_ref, "createTfra", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;");
			// Two slots hold the Track and the Container.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Standard dispatch with IBox wrapping.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createTfra_Lcom_googlecode_mp4parser_authoring_Track_Lcom_coremedia_iso_boxes_Container_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTfra", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/coremedia/iso/boxes/Container;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createTkhd(Movie, Track).
		/// </summary>
		static Delegate cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateTkhd.
		/// </summary>
		static Delegate GetCreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Callback for createTkhd, with the Movie first and the Track second.
		/// </summary>
		static IntPtr n_CreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed box result is returned to Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateTkhd (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createTkhd, cached on first call.
		/// </summary>
		static IntPtr id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createTkhd' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Track']]"
		[Register ("createTkhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateTkhd (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::Com.Googlecode.Mp4parser.Authoring.ITrack p1)
		{
			// Descriptor: Movie, Track, returning Box.
			if (id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createTkhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// Two reference slots in Movie-then-Track order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Virtual call for the exact type, nonvirtual otherwise, and the result is wrapped as
			// IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createTkhd_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTkhd", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createTraf(long, long, Track, int).
		/// </summary>
		static Delegate cb_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateTraf.
		/// </summary>
		static Delegate GetCreateTraf_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateTraf_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// Primitive arguments come through unchanged, and the Track is wrapped from native_p2.
		/// </summary>
		static IntPtr n_CreateTraf_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual CreateTraf and returns its box as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateTraf (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createTraf, cached on first call.
		/// </summary>
		static IntPtr id_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createTraf' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("createTraf", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;", "GetCreateTraf_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateTraf (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			if (id_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createTraf", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;");
			// Four slots, in descriptor order.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// The result is wrapped as IBox in both branches.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createTraf_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTraf", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createTrak(Track, Movie).
		/// </summary>
		static Delegate cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateTrak.
		/// </summary>
		static Delegate GetCreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler ()
		{
			if (cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == null)
				cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_);
			return cb_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		}

		/// <summary>
		/// Callback for createTrak, with the Track first and the Movie second, like createMdia and
		/// createMinf.
		/// </summary>
		static IntPtr n_CreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result returns to Java as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateTrak (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createTrak, cached on first call.
		/// </summary>
		static IntPtr id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createTrak' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Movie']]"
		[Register ("createTrak", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateTrak (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0, global::Com.Googlecode.Mp4parser.Authoring.Movie p1)
		{
			// Descriptor: Track, Movie, returning Box.
			if (id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ == IntPtr.Zero)
				id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_ = JNIEnv.GetMethodID (class_ref, "createTrak", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;");
			// Slots follow the Track-then-Movie order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Standard dispatch, wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createTrak_Lcom_googlecode_mp4parser_authoring_Track_Lcom_googlecode_mp4parser_authoring_Movie_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTrak", "(Lcom/googlecode/mp4parser/authoring/Track;Lcom/googlecode/mp4parser/authoring/Movie;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createTrex(Movie, Track).
		/// </summary>
		static Delegate cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateTrex.
		/// </summary>
		static Delegate GetCreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Callback for createTrex, with the Movie first and the Track second.
		/// </summary>
		static IntPtr n_CreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.Movie p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Movie> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p1 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Returns the managed box to Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateTrex (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createTrex, cached on first call.
		/// </summary>
		static IntPtr id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createTrex' and count(parameter)=2 and parameter[1][@type='com.googlecode.mp4parser.authoring.Movie'] and parameter[2][@type='com.googlecode.mp4parser.authoring.Track']]"
		[Register ("createTrex", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;", "GetCreateTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		protected virtual unsafe global::Com.Coremedia.Iso.Boxes.IBox CreateTrex (global::Com.Googlecode.Mp4parser.Authoring.Movie p0, global::Com.Googlecode.Mp4parser.Authoring.ITrack p1)
		{
			// Descriptor: Movie, Track, returning Box.
			if (id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "createTrex", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;");
			// Two slots in Movie-then-Track order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Com.Coremedia.Iso.Boxes.IBox __ret;
			// Dispatch by exact type, and the result is wrapped as IBox.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallObjectMethod (Handle, id_createTrex_Lcom_googlecode_mp4parser_authoring_Movie_Lcom_googlecode_mp4parser_authoring_Track_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Coremedia.Iso.Boxes.IBox> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTrex", "(Lcom/googlecode/mp4parser/authoring/Movie;Lcom/googlecode/mp4parser/authoring/Track;)Lcom/coremedia/iso/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for createTruns, which returns a list of boxes.
		/// </summary>
		static Delegate cb_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for CreateTruns, using the (long, long, Track, int) Func shape.
		/// </summary>
		static Delegate GetCreateTruns_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_CreateTruns_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// Callback for createTruns. The primitives pass through, and the Track is wrapped.
		/// </summary>
		static IntPtr n_CreateTruns_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The managed list is converted into a Java list reference, as in createMoofMdat.
			return global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.IBox>.ToLocalJniHandle (__this.CreateTruns (p0, p1, p2, p3));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createTruns, cached on first call.
		/// </summary>
		static IntPtr id_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='createTruns' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("createTruns", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;", "GetCreateTruns_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.IBox> CreateTruns (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			// Descriptor "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;" means
			// long, long, Track and int, returning java.util.List.
			if (id_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "createTruns", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;");
			// Four slots, in descriptor order.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			global::System.Collections.Generic.IList<global::Com.Coremedia.Iso.Boxes.IBox> __ret;
			// The returned list reference is wrapped by JavaList<IBox>.FromJniHandle, which takes
			// it over. Element types are assumed from the declared result.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.IBox>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_createTruns_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaList<global::Com.Coremedia.Iso.Boxes.IBox>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createTruns", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for getDuration(Track), the only member here returning a primitive long.
		/// </summary>
		static Delegate cb_getDuration_Lcom_googlecode_mp4parser_authoring_Track_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for GetDuration. Its Func returns long, so nothing needs converting on
		/// the way back.
		/// </summary>
		static Delegate GetGetDuration_Lcom_googlecode_mp4parser_authoring_Track_Handler ()
		{
			if (cb_getDuration_Lcom_googlecode_mp4parser_authoring_Track_ == null)
				cb_getDuration_Lcom_googlecode_mp4parser_authoring_Track_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long>) n_GetDuration_Lcom_googlecode_mp4parser_authoring_Track_);
			return cb_getDuration_Lcom_googlecode_mp4parser_authoring_Track_;
		}

		/// <summary>
		/// Callback for getDuration. The long result goes straight back to Java with no handle
		/// conversion.
		/// </summary>
		static long n_GetDuration_Lcom_googlecode_mp4parser_authoring_Track_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Track is wrapped without taking ownership.
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets a managed override supply the duration.
			long __ret = __this.GetDuration (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getDuration, cached on first call.
		/// </summary>
		static IntPtr id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='getDuration' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.Track']]"
		[Register ("getDuration", "(Lcom/googlecode/mp4parser/authoring/Track;)J", "GetGetDuration_Lcom_googlecode_mp4parser_authoring_Track_Handler")]
		protected virtual unsafe long GetDuration (global::Com.Googlecode.Mp4parser.Authoring.ITrack p0)
		{
			// Descriptor "(Lcom/googlecode/mp4parser/authoring/Track;)J" means one Track,
			// returning a Java long (J).
			if (id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_ == IntPtr.Zero)
				id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_ = JNIEnv.GetMethodID (class_ref, "getDuration", "(Lcom/googlecode/mp4parser/authoring/Track;)J");
			// One slot for the Track reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			long __ret;
			// CallLongMethod and CallNonvirtualLongMethod return the value directly, so no
			// reference ownership is involved.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallLongMethod  (Handle, id_getDuration_Lcom_googlecode_mp4parser_authoring_Track_, __args);
			else
				__ret = JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "(Lcom/googlecode/mp4parser/authoring/Track;)J"), __args);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for getSampleSizes, which returns a Java long array.
		/// </summary>
		static Delegate cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for GetSampleSizes.
		/// </summary>
		static Delegate GetGetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_GetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// Callback for getSampleSizes. The managed array result must become a Java array.
		/// </summary>
		static IntPtr n_GetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray creates a new Java long[] from the managed long[] and returns its
			// reference to the caller.
			return JNIEnv.NewArray (__this.GetSampleSizes (p0, p1, p2, p3));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getSampleSizes, cached on first call.
		/// </summary>
		static IntPtr id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='getSampleSizes' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("getSampleSizes", "(JJLcom/googlecode/mp4parser/authoring/Track;I)[J", "GetGetSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe long[] GetSampleSizes (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			// Descriptor "(JJLcom/googlecode/mp4parser/authoring/Track;I)[J": the same four
			// parameters as the create methods, returning long[] ([J).
			if (id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "getSampleSizes", "(JJLcom/googlecode/mp4parser/authoring/Track;I)[J");
			// Four slots, in descriptor order.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			long[] __ret;
			// JNIEnv.GetArray builds a managed long[] from the returned Java array, taking over
			// its local reference. The cast to long[] relies on the typeof(long) element type
			// given here.
			if (GetType () == ThresholdType)
				__ret = (long[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getSampleSizes_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef, typeof (long));
			else
				__ret = (long[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleSizes", "(JJLcom/googlecode/mp4parser/authoring/Track;I)[J"), __args), JniHandleOwnership.TransferLocalRef, typeof (long));
			return __ret;
		}

		/// <summary>
		/// Delegate slot for getSamples, which returns a list of samples.
		/// </summary>
		static Delegate cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for GetSamples.
		/// </summary>
		static Delegate GetGetSamples_JJLcom_googlecode_mp4parser_authoring_Track_IHandler ()
		{
			if (cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I == null)
				cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr, int, IntPtr>) n_GetSamples_JJLcom_googlecode_mp4parser_authoring_Track_I);
			return cb_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I;
		}

		/// <summary>
		/// Callback for getSamples. The primitives pass through, and only the Track is wrapped.
		/// </summary>
		static IntPtr n_GetSamples_JJLcom_googlecode_mp4parser_authoring_Track_I (IntPtr jnienv, IntPtr native__this, long p0, long p1, IntPtr native_p2, int p3)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Googlecode.Mp4parser.Authoring.ITrack p2 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.ITrack> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The managed ISample list becomes a Java list reference for the caller.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.ToLocalJniHandle (__this.GetSamples (p0, p1, p2, p3));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getSamples, cached on first call.
		/// </summary>
		static IntPtr id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='getSamples' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='com.googlecode.mp4parser.authoring.Track'] and parameter[4][@type='int']]"
		[Register ("getSamples", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;", "GetGetSamples_JJLcom_googlecode_mp4parser_authoring_Track_IHandler")]
		protected virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> GetSamples (long p0, long p1, global::Com.Googlecode.Mp4parser.Authoring.ITrack p2, int p3)
		{
			// Descriptor: long, long, Track, int, returning java.util.List.
			if (id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I == IntPtr.Zero)
				id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I = JNIEnv.GetMethodID (class_ref, "getSamples", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;");
			// Four slots, in descriptor order.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ISample> __ret;
			// The returned list is wrapped by JavaList<ISample>.FromJniHandle, which takes over
			// the local reference.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSamples_JJLcom_googlecode_mp4parser_authoring_Track_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ISample>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamples", "(JJLcom/googlecode/mp4parser/authoring/Track;I)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate slot for setIntersectionFinder. It uses an Action delegate because the Java
		/// method returns void.
		/// </summary>
		static Delegate cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for SetIntersectionFinder. Its delegate takes the environment, the Java
		/// object and one argument, and returns nothing.
		/// </summary>
		static Delegate GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler ()
		{
			if (cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == null)
				cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_);
			return cb_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
		}

		/// <summary>
		/// Callback for setIntersectionFinder. It wraps the argument and calls the managed virtual
		/// method, with no value sent back.
		/// </summary>
		static void n_SetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The finder is wrapped through its interface without taking ownership of native_p0.
			global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch here lets a managed override of SetIntersectionFinder run.
			__this.SetIntersectionFinder (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setIntersectionFinder, cached on first call.
		/// </summary>
		static IntPtr id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='setIntersectionFinder' and count(parameter)=1 and parameter[1][@type='com.googlecode.mp4parser.authoring.builder.FragmentIntersectionFinder']]"
		[Register ("setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V", "GetSetIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_Handler")]
		public virtual unsafe void SetIntersectionFinder (global::Com.Googlecode.Mp4parser.Authoring.Builder.IFragmentIntersectionFinder p0)
		{
			// Descriptor
			// "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V" means
			// one finder argument and a void return.
			if (id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ == IntPtr.Zero)
				id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_ = JNIEnv.GetMethodID (class_ref, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V");
			// One slot for the finder reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A void call in either branch, so there is no result to wrap.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setIntersectionFinder_Lcom_googlecode_mp4parser_authoring_builder_FragmentIntersectionFinder_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIntersectionFinder", "(Lcom/googlecode/mp4parser/authoring/builder/FragmentIntersectionFinder;)V"), __args);
		}

		/// <summary>
		/// Delegate slot for sortTracksInSequence, whose parameters include a Java List and a Java
		/// Map.
		/// </summary>
		static Delegate cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for SortTracksInSequence. Its Func takes an object handle, an int and
		/// another object handle, and returns an object handle.
		/// </summary>
		static Delegate GetSortTracksInSequence_Ljava_util_List_ILjava_util_Map_Handler ()
		{
			if (cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ == null)
				cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>) n_SortTracksInSequence_Ljava_util_List_ILjava_util_Map_);
			return cb_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_;
		}

		/// <summary>
		/// Callback for sortTracksInSequence. The Java list and map arrive as handles and need
		/// collection wrappers before the managed call.
		/// </summary>
		static IntPtr n_SortTracksInSequence_Ljava_util_List_ILjava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Mp4parser.Authoring.Builder.FragmentedMp4Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList<ITrack>.FromJniHandle with DoNotTransfer gives a managed view of the
			// caller's Java list without taking its reference.
			global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ITrack> p0 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java map is viewed as a dictionary from ITrack to long[], again without taking
			// ownership.
			global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, long[]> p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, long[]>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// The managed result list is converted to a Java list reference for the caller.
			return global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.ToLocalJniHandle (__this.SortTracksInSequence (p0, p1, p2));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sortTracksInSequence, cached on first call.
		/// </summary>
		static IntPtr id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.mp4parser.authoring.builder']/class[@name='FragmentedMp4Builder']/method[@name='sortTracksInSequence' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;com.googlecode.mp4parser.authoring.Track>'] and parameter[2][@type='int'] and parameter[3][@type='java.util.Map&lt;com.googlecode.mp4parser.authoring.Track, long[]>']]"
		[Register ("sortTracksInSequence", "(Ljava/util/List;ILjava/util/Map;)Ljava/util/List;", "GetSortTracksInSequence_Ljava_util_List_ILjava_util_Map_Handler")]
		protected virtual unsafe global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ITrack> SortTracksInSequence (global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ITrack> p0, int p1, global::System.Collections.Generic.IDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, long[]> p2)
		{
			// Descriptor "(Ljava/util/List;ILjava/util/Map;)Ljava/util/List;" means a List, an int
			// and a Map, returning a List. The generic types of these collections are not part of
			// the descriptor.
			if (id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ == IntPtr.Zero)
				id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_ = JNIEnv.GetMethodID (class_ref, "sortTracksInSequence", "(Ljava/util/List;ILjava/util/Map;)Ljava/util/List;");
			// Managed collections cannot go into a JValue directly. ToLocalJniHandle produces a
			// Java list reference that this method owns.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.ToLocalJniHandle (p0);
			// The dictionary is likewise converted to a Java map reference owned here.
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<global::Com.Googlecode.Mp4parser.Authoring.ITrack, long[]>.ToLocalJniHandle (p2);
			// The try block protects the two local references created above, so they are released
			// however the call ends.
			try {
				// Three slots: the list handle, the int and the map handle.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				global::System.Collections.Generic.IList<global::Com.Googlecode.Mp4parser.Authoring.ITrack> __ret;
				// The returned java.util.List is wrapped by JavaList<ITrack>.FromJniHandle, which
				// takes over its local reference. This result reference is separate from native_p0
				// and native_p2.
				if (GetType () == ThresholdType)
					__ret = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_sortTracksInSequence_Ljava_util_List_ILjava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Android.Runtime.JavaList<global::Com.Googlecode.Mp4parser.Authoring.ITrack>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sortTracksInSequence", "(Ljava/util/List;ILjava/util/Map;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releases the list reference created for the call, even if the Java method
				// throws. The returned list has its own reference and is not affected.
				JNIEnv.DeleteLocalRef (native_p0);
				// Releases the map reference on the same terms.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}
	}
}

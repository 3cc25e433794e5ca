/*
 * Exposes a native program-unit information object through ITcPouInfo. Each member calls the
 * matching Native function on GetHandle and turns a negative result into an exception through
 * NativeException.Throw. Name and Folder move strings through StringWrapper in both directions,
 * and TypeRef returns or accepts a type-reference handle. Properties and IsLocked are read-only.
 * Nothing is cached here, so every read goes to native code.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	#region Imports

	using System;
	using System.Runtime.CompilerServices;

	#endregion

	/// <summary>
	/// Wraps program-unit information for a native handle; string and handle conversion follows the
	/// module wrapper.
	/// </summary>
	internal class TcPouInfoImpl : HandleOwner, ITcPouInfo
	{
	   #region ctor

	   /// <summary>
	   /// The handle is passed to HandleOwner. No other state is set up.
	   /// </summary>
	   internal TcPouInfoImpl(IntPtr h)
           : base(h)
	   {

	   }

       #endregion
       #region ITcPouInfo

       public string Name {
        get {
                int hr;

                using (StringWrapper str_Name = new StringWrapper())
                {
                    hr = Native.ITcPouInfo_get_Name(GetHandle(), out str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Name.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_Name = new StringWrapper(value))
                {
                    hr = Native.ITcPouInfo_put_Name(GetHandle(), str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// The folder string is read and written independently of Name; neither setter touches the
       /// other value.
       /// </summary>
       public string Folder {
        get {
                int hr;

                using (StringWrapper str_Folder = new StringWrapper())
                {
                    hr = Native.ITcPouInfo_get_Folder(GetHandle(), out str_Folder.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Folder.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_Folder = new StringWrapper(value))
                {
                    hr = Native.ITcPouInfo_put_Folder(GetHandle(), str_Folder.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       public ITcTypeRef TypeRef {
        get {
                int hr;

                using (SharedHandle oITypeRef_TypeRef = new SharedHandle())
                {
                    hr = Native.ITcPouInfo_get_TypeRef(GetHandle(), out oITypeRef_TypeRef.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // A zero handle yields null, so a program unit without a type reference reads
                    // as null.
                    return (bool)oITypeRef_TypeRef ? new TcTypeRefImpl(oITypeRef_TypeRef.Ptr) : null;
                }
        }
        set {
                int hr;
                IntPtr oITypeRef_TypeRef;
                
                // Null clears the type reference natively by passing a zero handle.
                if (value != null)
                {
                    // Only the handle of the assigned type reference is sent. The ITcTypeRef
                    // object itself is neither copied nor disposed.
                    oITypeRef_TypeRef = GetHandlePtr(value);
                }
                else
                {
                    oITypeRef_TypeRef = IntPtr.Zero;
                }

                hr = Native.ITcPouInfo_put_TypeRef(GetHandle(), oITypeRef_TypeRef);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Read-only; each read returns a new wrapper over a freshly obtained handle.
       /// </summary>
       public ITcPropertyCollection Properties {
        get {
                int hr;

                using (SharedHandle oIPropColl_Properties = new SharedHandle())
                {
                    hr = Native.ITcPouInfo_get_Properties(GetHandle(), out oIPropColl_Properties.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // A zero handle yields null rather than an empty TcPropertyCollection, so
                    // callers must check the result before enumerating it.
                    return (bool)oIPropColl_Properties ? new TcPropertyCollection(oIPropColl_Properties.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only here, unlike TcModuleImpl.IsLocked, which also has a setter.
       /// </summary>
       public bool IsLocked {
        get {
                bool IsLocked;
                int hr;
                
                hr = Native.ITcPouInfo_get_IsLocked(GetHandle(), out IsLocked);
                if (hr < 0) NativeException.Throw(hr);
                return IsLocked;
        }}
       
       #endregion
    }
}

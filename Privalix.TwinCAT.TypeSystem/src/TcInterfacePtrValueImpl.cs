/*
 * Exposes a native interface-pointer value through ITcInterfacePtrValue, with buffer behaviour
 * inherited from TcTypedBuffer. Each member calls the matching Native function with the handle
 * from GetHandle and sends a negative result code to NativeException.Throw. UlongData is the only
 * member with a setter, and it writes straight through to the native object.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	#region Imports

	using System;
	using System.Runtime.CompilerServices;

	#endregion

	/// <summary>
	/// Wraps an interface pointer value; buffer handling comes from TcTypedBuffer.
	/// </summary>
	internal class TcInterfacePtrValueImpl : TcTypedBuffer, ITcInterfacePtrValue
	{
	   #region ctor

	   internal TcInterfacePtrValueImpl(IntPtr h)
           : base(h)
	   {

	   }

       #endregion
       #region ITcInterfacePtrValue

       public string Name {
        get {
                int hr;

                using (StringWrapper str_Name = new StringWrapper())
                {
                    hr = Native.ITcInterfacePtrValue_get_Name(GetHandle(), out str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Name.ToString();
                }
        }}
       
       public ITcInterfacePointer InterfacePtr {
        get {
                int hr;

                using (SharedHandle oIIfPtr_IfPtr = new SharedHandle())
                {
                    hr = Native.ITcInterfacePtrValue_get_InterfacePtr(GetHandle(), out oIIfPtr_IfPtr.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // A holder whose bool conversion is false yields null. Otherwise a
                    // TcInterfacePointerImpl is built over its Ptr before the using block disposes
                    // the holder.
                    return (bool)oIIfPtr_IfPtr ? new TcInterfacePointerImpl(oIIfPtr_IfPtr.Ptr) : null;
                }
        }}
       
       public UInt32 UlongData {
        get {
                UInt32 Data;
                int hr;
                
                hr = Native.ITcInterfacePtrValue_get_UlongData(GetHandle(), out Data);
                if (hr < 0) NativeException.Throw(hr);
                return Data;
        }
        set {
                int hr;

                // No local copy is kept, so a later get reads the value back from the native
                // object rather than from this wrapper.
                hr = Native.ITcInterfacePtrValue_put_UlongData(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       #endregion
    }
}

/*
 * Exposes a native data-pointer value object through ITcDataPtrValue, with buffer behaviour
 * inherited from TcTypedBuffer. Each member passes the handle from GetHandle to a matching Native
 * function and hands any negative result code to NativeException.Throw before a value is used.
 * Reference results come back through a disposable holder inside a using block. Elements are
 * addressed by an unsigned index.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	#region Imports

	using System;
	using System.Runtime.CompilerServices;

	#endregion

	/// <summary>
	/// Wraps a data pointer value; buffer handling comes from TcTypedBuffer.
	/// </summary>
	internal class TcDataPtrValueImpl : TcTypedBuffer, ITcDataPtrValue
	{
	   #region ctor

	   /// <summary>
	   /// The handle goes to TcTypedBuffer unchanged, and this class keeps no state of its own.
	   /// </summary>
	   internal TcDataPtrValueImpl(IntPtr h)
           : base(h)
	   {

	   }

       #endregion
       #region ITcDataPtrValue

       public string Name {
        get {
                int hr;

                using (StringWrapper str_Name = new StringWrapper())
                {
                    // The native call fills m_str on the wrapper, and ToString turns it into the
                    // returned string before the using block disposes the wrapper.
                    hr = Native.ITcDataPtrValue_get_Name(GetHandle(), out str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Name.ToString();
                }
        }}
       
       public ITcDataPointer DataPtr {
        get {
                int hr;

                using (SharedHandle oIDataPtr_DataPtr = new SharedHandle())
                {
                    hr = Native.ITcDataPtrValue_get_DataPtr(GetHandle(), out oIDataPtr_DataPtr.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // The explicit bool conversion of the holder decides between wrapping its Ptr
                    // in a new TcDataPointerImpl and returning null.
                    return (bool)oIDataPtr_DataPtr ? new TcDataPointerImpl(oIDataPtr_DataPtr.Ptr) : null;
                }
        }}
       
       public UInt32 NumElements {
        get {
                UInt32 NumElements;
                int hr;
                
                hr = Native.ITcDataPtrValue_get_NumElements(GetHandle(), out NumElements);
                if (hr < 0) NativeException.Throw(hr);
                return NumElements;
        }}
       
       /// <summary>
       /// Idx is not compared with NumElements here, so any range check is left to the native call,
       /// whose negative result goes to NativeException.Throw.
       /// </summary>
       public TcDataPtrData GetData(UInt32 Idx) {
                int hr;
                TcDataPtrData Data;

                hr = Native.ITcDataPtrValue_GetData(GetHandle(), Idx, out Data);
                if (hr < 0) NativeException.Throw(hr);
                return Data;
        }
       
       public void SetData(UInt32 Idx, TcDataPtrData Data) {
                int hr;

                hr = Native.ITcDataPtrValue_SetData(GetHandle(), Idx, Data);
                if (hr < 0) NativeException.Throw(hr);
        }
       
       #endregion
    }
}

/*
 * Exposes a native parameter value through ITcParameterValue, with buffer behaviour inherited from
 * TcTypedBuffer. Both getters call Native with the handle from GetHandle and send a negative
 * result code to NativeException.Throw. Each wraps its output before the using block disposes the
 * temporary holder.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	#region Imports

	using System;
	using System.Runtime.CompilerServices;

	#endregion

	/// <summary>
	/// Wraps a parameter value; buffer handling comes from TcTypedBuffer, and Name and
	/// Parameter are read-only.
	/// </summary>
	internal class TcParameterValueImpl : TcTypedBuffer, ITcParameterValue
	{
	   #region ctor

	   internal TcParameterValueImpl(IntPtr h)
           : base(h)
	   {

	   }

       #endregion
       #region ITcParameterValue

       public string Name {
        get {
                int hr;

                using (StringWrapper str_Name = new StringWrapper())
                {
                    hr = Native.ITcParameterValue_get_Name(GetHandle(), out str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Name.ToString();
                }
        }}
       
       public ITcParameter Parameter {
        get {
                int hr;

                using (SharedHandle oIParam_Parameter = new SharedHandle())
                {
                    hr = Native.ITcParameterValue_get_Parameter(GetHandle(), out oIParam_Parameter.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // A false bool conversion of the holder returns null instead of a new
                    // TcParameterImpl.
                    return (bool)oIParam_Parameter ? new TcParameterImpl(oIParam_Parameter.Ptr) : null;
                }
        }}
       
       #endregion
    }
}

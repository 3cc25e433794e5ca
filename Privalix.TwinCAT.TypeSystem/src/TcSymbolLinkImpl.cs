/*
 * Exposes a native symbol link through ITcSymbolLink. Name and LinkName are strings moved through
 * StringWrapper. Data is a TcSymbolLinkData struct passed by value in both directions, and
 * IsLocked is read-only. Each member gets the handle from GetHandle, calls one Native function and
 * checks its result code before returning anything. No value is kept on the managed side between
 * calls.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	#region Imports

	using System;
	using System.Runtime.CompilerServices;

	#endregion

	/// <summary>
	/// Wraps a native symbol link handle; failures in every member surface as exceptions from
	/// NativeException.Throw.
	/// </summary>
	internal class TcSymbolLinkImpl : HandleOwner, ITcSymbolLink
	{
	   #region ctor

	   /// <summary>
	   /// The handle goes to HandleOwner, and no other state is set up.
	   /// </summary>
	   internal TcSymbolLinkImpl(IntPtr h)
           : base(h)
	   {

	   }

       #endregion
       #region ITcSymbolLink

       public string Name {
        get {
                int hr;

                using (StringWrapper str_Name = new StringWrapper())
                {
                    hr = Native.ITcSymbolLink_get_Name(GetHandle(), out str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Name.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_Name = new StringWrapper(value))
                {
                    hr = Native.ITcSymbolLink_put_Name(GetHandle(), str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// LinkName is a separate native property from Name, and neither setter changes the other
       /// value.
       /// </summary>
       public string LinkName {
        get {
                int hr;

                using (StringWrapper str_LinkName = new StringWrapper())
                {
                    hr = Native.ITcSymbolLink_get_LinkName(GetHandle(), out str_LinkName.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_LinkName.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_LinkName = new StringWrapper(value))
                {
                    hr = Native.ITcSymbolLink_put_LinkName(GetHandle(), str_LinkName.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// TcSymbolLinkData is returned by value, so changing the returned struct does nothing until
       /// it is assigned back through the setter.
       /// </summary>
       public TcSymbolLinkData Data {
        get {
                TcSymbolLinkData Data;
                int hr;
                
                hr = Native.ITcSymbolLink_get_Data(GetHandle(), out Data);
                if (hr < 0) NativeException.Throw(hr);
                return Data;
        }
        set {
                int hr;

                // The whole struct is passed in one call. There is no per-field setter, so a
                // single field is changed by reading Data, editing the copy, and assigning it
                // back.
                hr = Native.ITcSymbolLink_put_Data(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Read-only here; the lock state cannot be changed through this wrapper.
       /// </summary>
       public bool IsLocked {
        get {
                bool IsLocked;
                int hr;
                
                hr = Native.ITcSymbolLink_get_IsLocked(GetHandle(), out IsLocked);
                if (hr < 0) NativeException.Throw(hr);
                return IsLocked;
        }}
       
       #endregion
    }
}

/*
 * Wraps a native vendor handle. Name can be read and written, image data can be fetched or
 * replaced for a given x14 flag, and ToXmlString returns the string produced by the native export,
 * with failures passed to NativeException.Throw.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
  internal class TcVendorImpl : HandleOwner, ITcVendor, System.IDisposable
  {
    internal TcVendorImpl(System.IntPtr h) : base(h) { }
  
    public string Name
    {
      get
      {
        using (StringWrapper ppwsName = new StringWrapper())
        {
          int hr = Native.ITcVendor_get_Name(GetHandle(), out ppwsName.m_str);
          if (hr < 0) NativeException.Throw(hr);
  
          return ppwsName.ToString();
        }
      }
      set
      {
        // The new name stays in a StringWrapper only for the duration of the native call.
        using (StringWrapper pwsName = new StringWrapper(value))
        {
          int hr = Native.ITcVendor_put_Name(GetHandle(), pwsName.m_str);
          if (hr < 0) NativeException.Throw(hr);
        }
      }
    }
  
    public byte[] GetImageData(System.Boolean x14)
    {
      using (ArrayWrapper psa = new ArrayWrapper())
      {
        int hr = Native.ITcVendor_GetImageData(GetHandle(), x14, out psa.m_psa);
        if (hr < 0) NativeException.Throw(hr);
  
        byte[] arr;
        psa.ToArray(out arr);
        return arr;
      }
    }
  
    public void SetImageData(System.Boolean x14, byte[] pData)
    {
      // A null pData is accepted: cElm becomes 0 and null is passed on. Otherwise cElm is the byte
      // count, for example 256 for a 256-byte array.
      int cElm = pData == null ? 0 : pData.Length;
  
      int hr = Native.ITcVendor_SetImageData(GetHandle(), x14, pData, cElm);
      if (hr < 0) NativeException.Throw(hr);
    }
  
    public string ToXmlString()
    {
      using (StringWrapper pbstrXml = new StringWrapper())
      {
        int hr = Native.ITcVendor_ToXmlString(GetHandle(), out pbstrXml.m_str);
        if (hr < 0) NativeException.Throw(hr);
  
        return pbstrXml.ToString();
      }
    }
  }
}

/*
 * Wraps a native interface-pointer handle, forwarding each member to an ITcInterfacePointer export
 * with GetHandle() and passing negative result codes to NativeException.Throw. It mirrors the
 * data-pointer wrapper for DisableCodeGen, Ptcid, TypeRef, ContextIds, IsLocked and SetShortName.
 * It adds an interface Guid, and it stores a single default as a bool flag plus a UInt32 rather
 * than a list of TcDataPtrData. Nothing is cached, so every get is a native round trip.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
  internal class TcInterfacePointerImpl : TcAdsSymbolImpl, ITcInterfacePointer, System.IDisposable
  {
    internal TcInterfacePointerImpl(System.IntPtr h) : base(h) { }
  
    public System.Boolean DisableCodeGen
    {
      get
      {
        bool pfVal;
        int hr = Native.ITcInterfacePointer_get_DisableCodeGen(GetHandle(), out pfVal);
        if (hr < 0) NativeException.Throw(hr);
  
        return pfVal;
      }
      set
      {
        int hr = Native.ITcInterfacePointer_put_DisableCodeGen(GetHandle(), value);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public System.UInt32 Ptcid
    {
      get
      {
        uint pVal;
        int hr = Native.ITcInterfacePointer_get_Ptcid(GetHandle(), out pVal);
        if (hr < 0) NativeException.Throw(hr);
  
        return pVal;
      }
      set
      {
        int hr = Native.ITcInterfacePointer_put_Ptcid(GetHandle(), value);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public System.Guid Iid
    {
      get
      {
        System.Guid pVal;
        int hr = Native.ITcInterfacePointer_get_Iid(GetHandle(), out pVal);
        if (hr < 0) NativeException.Throw(hr);
  
        return pVal;
      }
      set
      {
        // Guid is a struct, so it is passed by value and read back through an out parameter
        // without any wrapper.
        int hr = Native.ITcInterfacePointer_put_Iid(GetHandle(), value);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public ITcTypeRef TypeRef
    {
      get
      {
        using (SharedHandle pVal = new SharedHandle())
        {
          int hr = Native.ITcInterfacePointer_get_TypeRef(GetHandle(), out pVal.Ptr);
          if (hr < 0) NativeException.Throw(hr);
  
          // A missing pointer gives null. Otherwise the raw pointer is wrapped in a new
          // TcTypeRefImpl before the using block disposes the SharedHandle.
          return pVal ? new TcTypeRefImpl(pVal.Ptr) : null;
        }
      }
      set
      {
        int hr = Native.ITcInterfacePointer_put_TypeRef(GetHandle(), value != null ? (HandleOwner.GetHandlePtr(value)) : System.IntPtr.Zero);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public System.UInt32[] ContextIds
    {
      get
      {
        using (ArrayWrapper contextIds = new ArrayWrapper())
        {
          int hr = Native.ITcInterfacePointer_get_ContextIds(GetHandle(), out contextIds.m_psa);
          if (hr < 0) NativeException.Throw(hr);
  
          uint[] arr;
          contextIds.ToArray(out arr);
          return arr;
        }
      }
      set
      {
        int hr = Native.ITcInterfacePointer_put_ContextIds(GetHandle(), value, (value.Length));
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    /// <summary>
    /// The default comes back as two values: the UInt32 is the return value and the bool is filled
    /// directly by the native call through pIsParent. SetDefault takes the same pair in the order
    /// flag, then id.
    /// </summary>
    public System.UInt32 GetDefault(out System.Boolean pIsParent)
    {
      uint pOtcid;
      int hr = Native.ITcInterfacePointer_GetDefault(GetHandle(), out pIsParent, out pOtcid);
      if (hr < 0) NativeException.Throw(hr);
  
      return pOtcid;
    }
  
    public void SetDefault(System.Boolean IsParent, System.UInt32 Otcid)
    {
      int hr = Native.ITcInterfacePointer_SetDefault(GetHandle(), IsParent, Otcid);
      if (hr < 0) NativeException.Throw(hr);
    }
  
    public System.Boolean IsLocked
    {
      get
      {
        bool pfLocked;
        int hr = Native.ITcInterfacePointer_get_IsLocked(GetHandle(), out pfLocked);
        if (hr < 0) NativeException.Throw(hr);
  
        return pfLocked;
      }
    }
  
    public void SetShortName(string Name)
    {
      // The StringWrapper lives only for the call, and the using block disposes it on both the
      // normal and the exception path.
      using (StringWrapper bstrName = new StringWrapper(Name))
      {
        int hr = Native.ITcInterfacePointer_SetShortName(GetHandle(), bstrName.m_str);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  }
}

/*
 * Wraps a native data-pointer handle so that every property and method forwards to a matching
 * Native export, passing GetHandle() as the first argument and checking the returned code. Scalars
 * and structs come back through out parameters. Interface-valued results arrive as raw pointers
 * held in a SharedHandle and are wrapped in a new TcTypeRefImpl or TcArrayInfoCollection. Strings
 * and arrays pass through StringWrapper and ArrayWrapper, and using blocks dispose them once they
 * are converted. TcArrayDataPointerImpl derives from TcDataPointerImpl, so it keeps all of these
 * members and adds dimension access on the same handle. Neither class caches a value; each read is
 * a native round trip.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
  internal class TcDataPointerImpl : TcAdsSymbolImpl, ITcDataPointer, System.IDisposable
  {
    internal TcDataPointerImpl(System.IntPtr h) : base(h) { }
  
    public System.Boolean DisableCodeGen
    {
      get
      {
        bool pfVal;
        int hr = Native.ITcDataPointer_get_DisableCodeGen(GetHandle(), out pfVal);
        // Only a negative code counts as failure, per the HRESULT convention, and it goes to
        // NativeException.Throw. Zero and positive success codes such as S_FALSE fall through, and
        // the out value is returned.
        if (hr < 0) NativeException.Throw(hr);
  
        return pfVal;
      }
      set
      {
        int hr = Native.ITcDataPointer_put_DisableCodeGen(GetHandle(), value);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public System.UInt32 Ptcid
    {
      get
      {
        uint pVal;
        int hr = Native.ITcDataPointer_get_Ptcid(GetHandle(), out pVal);
        if (hr < 0) NativeException.Throw(hr);
  
        return pVal;
      }
      set
      {
        int hr = Native.ITcDataPointer_put_Ptcid(GetHandle(), value);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public ITcTypeRef TypeRef
    {
      get
      {
        using (SharedHandle pVal = new SharedHandle())
        {
          int hr = Native.ITcDataPointer_get_TypeRef(GetHandle(), out pVal.Ptr);
          if (hr < 0) NativeException.Throw(hr);
  
          // The SharedHandle's bool conversion tells whether the native call produced a pointer.
          // No pointer yields a null TypeRef rather than a wrapper around zero, and the using
          // block disposes the SharedHandle after the wrapper is built from its Ptr.
          return pVal ? new TcTypeRefImpl(pVal.Ptr) : null;
        }
      }
      set
      {
        // A null value is sent as IntPtr.Zero. Otherwise HandleOwner.GetHandlePtr reads the native
        // handle out of the managed wrapper.
        int hr = Native.ITcDataPointer_put_TypeRef(GetHandle(), value != null ? (HandleOwner.GetHandlePtr(value)) : System.IntPtr.Zero);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public ITcArrayInfoCollection ArrayInfos
    {
      get
      {
        using (SharedHandle ppArrayInfos = new SharedHandle())
        {
          int hr = Native.ITcDataPointer_get_ArrayInfos(GetHandle(), out ppArrayInfos.Ptr);
          if (hr < 0) NativeException.Throw(hr);
  
          // This follows the same null-or-wrapper rule as TypeRef and produces a
          // TcArrayInfoCollection.
          return ppArrayInfos ? new TcArrayInfoCollection(ppArrayInfos.Ptr) : null;
        }
      }
      set
      {
        int hr = Native.ITcDataPointer_put_ArrayInfos(GetHandle(), value != null ? (HandleOwner.GetHandlePtr(value)) : System.IntPtr.Zero);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  
    public System.UInt32[] ContextIds
    {
      get
      {
        using (ArrayWrapper contextIds = new ArrayWrapper())
        {
          int hr = Native.ITcDataPointer_get_ContextIds(GetHandle(), out contextIds.m_psa);
          if (hr < 0) NativeException.Throw(hr);
  
          uint[] arr;
          // The uint[] is taken out through ToArray while the ArrayWrapper is still alive. The
          // wrapper is disposed only after arr has been obtained.
          contextIds.ToArray(out arr);
          return arr;
        }
      }
      set
      {
        // The array and its Length go to the native call as separate arguments.
        int hr = Native.ITcDataPointer_put_ContextIds(GetHandle(), value, (value.Length));
        if (hr < 0) NativeException.Throw(hr);
      }
    }
    public System.UInt32 NumDefaults
    {
      get
      {
        uint pNumDefs;
        int hr = Native.ITcDataPointer_get_NumDefaults(GetHandle(), out pNumDefs);
        if (hr < 0) NativeException.Throw(hr);
  
        return pNumDefs;
      }
    }
  
    /// <summary>
    /// Index arguments for defaults are UInt32, so a negative index cannot be expressed. No managed
    /// range check is made against NumDefaults, and an out-of-range Idx surfaces only as a failing
    /// code.
    /// </summary>
    public TcDataPtrData GetDefault(System.UInt32 Idx)
    {
      TcDataPtrData pDef;
      int hr = Native.ITcDataPointer_GetDefault(GetHandle(), Idx, out pDef);
      if (hr < 0) NativeException.Throw(hr);
  
      return pDef;
    }
  
    public void AddDefault(TcDataPtrData Def)
    {
      int hr = Native.ITcDataPointer_AddDefault(GetHandle(), Def);
      if (hr < 0) NativeException.Throw(hr);
    }
  
    public void SetDefault(System.UInt32 Idx, TcDataPtrData Def)
    {
      int hr = Native.ITcDataPointer_SetDefault(GetHandle(), Idx, Def);
      if (hr < 0) NativeException.Throw(hr);
    }
  
    public void RemoveDefault(System.UInt32 Idx)
    {
      int hr = Native.ITcDataPointer_RemoveDefault(GetHandle(), Idx);
      if (hr < 0) NativeException.Throw(hr);
    }
  
    public void ClearDefaults()
    {
      int hr = Native.ITcDataPointer_ClearDefaults(GetHandle());
      if (hr < 0) NativeException.Throw(hr);
    }
  
    /// <summary>
    /// The getter turns the returned string into a managed string before the StringWrapper is
    /// disposed. The setter keeps the wrapped value alive only for the duration of the native call.
    /// </summary>
    public string Xml
    {
      get
      {
        using (StringWrapper pbstrXml = new StringWrapper())
        {
          int hr = Native.ITcDataPointer_get_Xml(GetHandle(), out pbstrXml.m_str);
          if (hr < 0) NativeException.Throw(hr);
  
          return pbstrXml.ToString();
        }
      }
      set
      {
        using (StringWrapper pbstrXml = new StringWrapper(value))
        {
          int hr = Native.ITcDataPointer_put_Xml(GetHandle(), pbstrXml.m_str);
          if (hr < 0) NativeException.Throw(hr);
        }
      }
    }
  
    public System.Boolean IsLocked
    {
      get
      {
        bool pfLocked;
        int hr = Native.ITcDataPointer_get_IsLocked(GetHandle(), out pfLocked);
        if (hr < 0) NativeException.Throw(hr);
  
        return pfLocked;
      }
    }
  
    public void SetShortName(string Name)
    {
      using (StringWrapper bstrName = new StringWrapper(Name))
      {
        int hr = Native.ITcDataPointer_SetShortName(GetHandle(), bstrName.m_str);
        if (hr < 0) NativeException.Throw(hr);
      }
    }
  }
  
  /// <summary>
  /// Adds dimension editing to the data-pointer wrapper by passing the inherited handle to the
  /// ITcArrayDataPointer exports.
  /// </summary>
  internal class TcArrayDataPointerImpl : TcDataPointerImpl, ITcArrayDataPointer, System.IDisposable
  {
    internal TcArrayDataPointerImpl(System.IntPtr h) : base(h) { }
  
    /// <summary>
    /// ElmCount and DimCount are signed Int32, unlike the UInt32 counts and indices of the base
    /// class.
    /// </summary>
    public System.Int32 ElmCount
    {
      get
      {
        int pElmCount;
        int hr = Native.ITcArrayDataPointer_get_ElmCount(GetHandle(), out pElmCount);
        if (hr < 0) NativeException.Throw(hr);
  
        return pElmCount;
      }
    }
    public System.Int32 DimCount
    {
      get
      {
        int pDimCount;
        int hr = Native.ITcArrayDataPointer_get_DimCount(GetHandle(), out pDimCount);
        if (hr < 0) NativeException.Throw(hr);
  
        return pDimCount;
      }
    }
  
    /// <summary>
    /// Dimension indices are Int32, and no managed range check against DimCount is made before the
    /// native call.
    /// </summary>
    public TcDimData GetDim(System.Int32 Index)
    {
      TcDimData pDim;
      int hr = Native.ITcArrayDataPointer_GetDim(GetHandle(), Index, out pDim);
      if (hr < 0) NativeException.Throw(hr);
  
      return pDim;
    }
  
    public void SetDim(System.Int32 Index, TcDimData DimData)
    {
      int hr = Native.ITcArrayDataPointer_SetDim(GetHandle(), Index, DimData);
      if (hr < 0) NativeException.Throw(hr);
    }
  
    /// <summary>
    /// AddDim takes no index, so where the new dimension is placed is decided by the native side.
    /// </summary>
    public void AddDim(TcDimData DimData)
    {
      int hr = Native.ITcArrayDataPointer_AddDim(GetHandle(), DimData);
      if (hr < 0) NativeException.Throw(hr);
    }
  
    public void RemoveDim(System.Int32 Index)
    {
      int hr = Native.ITcArrayDataPointer_RemoveDim(GetHandle(), Index);
      if (hr < 0) NativeException.Throw(hr);
    }
  }
}

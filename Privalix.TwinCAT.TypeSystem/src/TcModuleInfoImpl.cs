/*
 * Exposes read-only metadata of a native module-info object: names, identifying Guids, group,
 * properties, a hidden flag, class-factory strings and image data. Every getter calls the matching
 * ITcModuleInfo export with GetHandle(), and negative codes go to NativeException.Throw. Strings
 * come back through StringWrapper, while arrays come back through ArrayWrapper. Object results
 * come through SharedHandle and are wrapped in TcLangTxtImpl, TcGroupInfoImpl or
 * TcPropertyCollection, or are null when no pointer is returned. No member has a setter, so the
 * module cannot be changed through this class.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
  /// <summary>
  /// Unlike the pointer wrappers, this class derives directly from HandleOwner rather than
  /// TcAdsSymbolImpl.
  /// </summary>
  internal class TcModuleInfoImpl : HandleOwner, ITcModuleInfo, System.IDisposable
  {
    internal TcModuleInfoImpl(System.IntPtr h) : base(h) { }
  
    public string Name
    {
      get
      {
        using (StringWrapper pwsName = new StringWrapper())
        {
          int hr = Native.ITcModuleInfo_get_Name(GetHandle(), out pwsName.m_str);
          if (hr < 0) NativeException.Throw(hr);
  
          // ToString builds the managed string while pwsName is still alive, and the wrapper is
          // disposed afterwards.
          return pwsName.ToString();
        }
      }
    }
  
    public ITcLangTxt DisplayName
    {
      get
      {
        using (SharedHandle pDisplayName = new SharedHandle())
        {
          int hr = Native.ITcModuleInfo_get_DisplayName(GetHandle(), out pDisplayName.Ptr);
          if (hr < 0) NativeException.Throw(hr);
  
          // The result is null when the native call returns no pointer, so callers must check it
          // before use.
          return pDisplayName ? new TcLangTxtImpl(pDisplayName.Ptr) : null;
        }
      }
    }
  
    /// <summary>
    /// Guid, Clsid and ConfigId are three separate native reads, each returning a struct by value.
    /// </summary>
    public System.Guid Guid
    {
      get
      {
        System.Guid pGuid;
        int hr = Native.ITcModuleInfo_get_Guid(GetHandle(), out pGuid);
        if (hr < 0) NativeException.Throw(hr);
  
        return pGuid;
      }
    }
  
    public System.Guid Clsid
    {
      get
      {
        System.Guid pClsid;
        int hr = Native.ITcModuleInfo_get_Clsid(GetHandle(), out pClsid);
        if (hr < 0) NativeException.Throw(hr);
  
        return pClsid;
      }
    }
  
    public System.Guid ConfigId
    {
      get
      {
        System.Guid pConfigId;
        int hr = Native.ITcModuleInfo_get_ConfigId(GetHandle(), out pConfigId);
        if (hr < 0) NativeException.Throw(hr);
  
        return pConfigId;
      }
    }
  
    public ITcGroupInfo GroupInfo
    {
      get
      {
        using (SharedHandle ppGroupInfo = new SharedHandle())
        {
          int hr = Native.ITcModuleInfo_get_GroupInfo(GetHandle(), out ppGroupInfo.Ptr);
          if (hr < 0) NativeException.Throw(hr);
  
          return ppGroupInfo ? new TcGroupInfoImpl(ppGroupInfo.Ptr) : null;
        }
      }
    }
  
    public byte[] GetImageData(System.Boolean x14)
    {
      using (ArrayWrapper psa = new ArrayWrapper())
      {
        // x14 is forwarded unchanged. The bytes are taken out of the ArrayWrapper through ToArray
        // before the wrapper is disposed.
        int hr = Native.ITcModuleInfo_GetImageData(GetHandle(), x14, out psa.m_psa);
        if (hr < 0) NativeException.Throw(hr);
  
        byte[] arr;
        psa.ToArray(out arr);
        return arr;
      }
    }
  
    public string Path
    {
      get
      {
        using (StringWrapper pwsPath = new StringWrapper())
        {
          int hr = Native.ITcModuleInfo_get_Path(GetHandle(), out pwsPath.m_str);
          if (hr < 0) NativeException.Throw(hr);
  
          return pwsPath.ToString();
        }
      }
    }
  
    public ITcPropertyCollection Properties
    {
      get
      {
        using (SharedHandle ppProperties = new SharedHandle())
        {
          int hr = Native.ITcModuleInfo_get_Properties(GetHandle(), out ppProperties.Ptr);
          if (hr < 0) NativeException.Throw(hr);
  
          return ppProperties ? new TcPropertyCollection(ppProperties.Ptr) : null;
        }
      }
    }
  
    public System.Boolean IsHidden
    {
      get
      {
        bool pfIsHidden;
        int hr = Native.ITcModuleInfo_get_IsHidden(GetHandle(), out pfIsHidden);
        if (hr < 0) NativeException.Throw(hr);
  
        return pfIsHidden;
      }
    }
  
    public string TcSmClass
    {
      get
      {
        using (StringWrapper pwsTcSmClass = new StringWrapper())
        {
          int hr = Native.ITcModuleInfo_get_TcSmClass(GetHandle(), out pwsTcSmClass.m_str);
          if (hr < 0) NativeException.Throw(hr);
  
          return pwsTcSmClass.ToString();
        }
      }
    }
  
    public string ClassFactory
    {
      get
      {
        using (StringWrapper pwsClassFactory = new StringWrapper())
        {
          int hr = Native.ITcModuleInfo_get_ClassFactory(GetHandle(), out pwsClassFactory.m_str);
          if (hr < 0) NativeException.Throw(hr);
  
          return pwsClassFactory.ToString();
        }
      }
    }
  
    public string ClassFactoryVersion
    {
      get
      {
        using (StringWrapper pwsClassFactoryVersion = new StringWrapper())
        {
          int hr = Native.ITcModuleInfo_get_ClassFactoryVersion(GetHandle(), out pwsClassFactoryVersion.m_str);
          if (hr < 0) NativeException.Throw(hr);
  
          return pwsClassFactoryVersion.ToString();
        }
      }
    }
    public string[] OtherClassFactoryVersions
    {
      get
      {
        using (ArrayWrapper psa = new ArrayWrapper())
        {
          int hr = Native.ITcModuleInfo_get_OtherClassFactoryVersions(GetHandle(), out psa.m_psa);
          if (hr < 0) NativeException.Throw(hr);
  
          // String arrays use ToStringArray, which returns the result directly, whereas the
          // numeric arrays use ToArray with an out parameter.
          return psa.ToStringArray();
        }
      }
    }

  }
}

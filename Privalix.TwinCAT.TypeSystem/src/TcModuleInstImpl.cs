/*
 * Exposes a native module instance through managed properties and methods, each forwarding to a
 * Native function with the handle from GetHandle(). Every call checks the returned status and
 * calls NativeException.Throw when it is negative, so any non-negative code counts as success.
 * Strings cross the boundary through StringWrapper, arrays through ArrayWrapper, and interface
 * results through SharedHandle, whose pointer is handed to a new wrapper object. Each helper sits
 * in a using block, so it is disposed once the call and any conversion finish. The class keeps no
 * state of its own beyond the handle held by the base.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcModuleInstImpl : TcModuleImpl, ITcModuleInst
	{
		internal TcModuleInstImpl(System.IntPtr h) 
			: base(h)
		{} 


		public string InstanceName
		{
			// The native call fills the wrapper's m_str field, and ToString runs inside the using
			// block, before the wrapper is disposed.
			get {
				using (var wrapper = new StringWrapper())
				{
					var hr = Native.ITcModuleInst_get_InstanceName(GetHandle(), out wrapper.m_str);
					// Only negative status codes throw, so a positive informational code is
					// returned as success.
					if (hr < 0) NativeException.Throw(hr);

					return wrapper.ToString();
				}			
			} 
			set {
				using (var strData = new StringWrapper(value)) 
				{
					var hr = Native.ITcModuleInst_put_InstanceName(GetHandle(), strData.m_str);
					if (hr < 0) NativeException.Throw(hr);
				} 
			}
		} 

		public uint Otcid
		{
			get {
				var hr = Native.ITcModuleInst_get_Otcid(GetHandle(), out var potcid);
				if (hr < 0) NativeException.Throw(hr);
				return potcid;
			} 
			set {
				var hr = Native.ITcModuleInst_put_Otcid(GetHandle(), value);
				if (hr < 0) NativeException.Throw(hr);
			}
		} 

		public uint ParentOtcid
		{
			get {
				var hr = Native.ITcModuleInst_get_ParentOtcid(GetHandle(), out var ppotcid);
				if (hr < 0) NativeException.Throw(hr);
				return ppotcid;
			} 
			set {
				var hr = Native.ITcModuleInst_put_ParentOtcid(GetHandle(), value);
				if (hr < 0) NativeException.Throw(hr);
			}
		} 

		public ITcSymbolLinkCollection DataAreaSymbolLinks
		{
			// When the returned handle does not compare equal to true, the getter returns null
			// instead of throwing, so callers must check for null.
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleInst_get_DataAreaSymbolLinks(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					// The collection wrapper is built from Ptr while the SharedHandle is still
					// inside its using block.
					return shptr == true ? new TcSymbolLinkCollectionImpl(shptr.Ptr) : null;
				}			
			} 
		} 


		public ITcPouInfoCollection PlcLibraryPous
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleInst_get_PlcLibraryPous(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcPouInfoCollectionImpl(shptr.Ptr) : null;
				}			
			} 
		} 


		public string[] PlcLibraryFolders
		{
			// The getter converts the native array in m_psa to a string array; the setter passes
			// the wrapper collection together with its Count as the element count.
			get {
				using (var wrapper = new ArrayWrapper())
				{
					var hr = Native.ITcModuleInst_get_PlcLibraryFolders(GetHandle(), out wrapper.m_psa);
					if (hr < 0) NativeException.Throw(hr);

					return wrapper.ToStringArray();
				}			
			} 
			set {
				using (var wrapper = new StringWrapperCollection(value))
				{
					var hr = Native.ITcModuleInst_put_PlcLibraryFolders(GetHandle(), wrapper, wrapper.Count);
					if (hr < 0) NativeException.Throw(hr);
				}			
			}
		} 

		public void ImportTmi(string Path)
		{
			using (var strData = new StringWrapper(Path))
			{
				var hr = Native.ITcModuleInst_ImportTmi(GetHandle(), strData.m_str);
				if (hr < 0) NativeException.Throw(hr);
			} 
		} 

		/// <summary>
		/// The three-argument call keeps both string wrappers alive until the native export
		/// returns.
		/// </summary>
		public void ExportTmi(TcTmcExportFlags Flags, string Path, string VendorName, byte[] VendorImage)
		{
			using (var pathStr = new StringWrapper(Path))
			{
				using (var vendorNameStr = new StringWrapper(VendorName))
				{
					// A null VendorImage is sent with size 0; a 512-byte image is sent with size
					// 512.
					var nSize = (null == VendorImage) ? 0 : VendorImage.Length;
					var hr = Native.ITcModuleInst_ExportTmi(GetHandle(), Flags, pathStr.m_str, vendorNameStr.m_str, VendorImage, nSize);
					if (hr < 0) NativeException.Throw(hr);
				}
			} 
		} 

		/// <summary>
		/// The native call fills m_psa, and ToArray converts it into the returned byte array inside
		/// the using block.
		/// </summary>
		public byte[] GetParameterData(uint Pid)
		{
			using (var wrapper = new ArrayWrapper())
			{
				var hr = Native.ITcModuleInst_GetParameterData(GetHandle(), Pid, out wrapper.m_psa);
				if (hr < 0) NativeException.Throw(hr);
				wrapper.ToArray(out byte[] pDat);
				return pDat ;
			}
		} 

		public void SetParameterData(uint Pid, byte[] pData)
		{
			// A null pData is passed with length 0 instead of throwing here.
			var nDSize = (null == pData) ? 0 : pData.Length;
			var hr = Native.ITcModuleInst_SetParameterData(GetHandle(), Pid, pData, nDSize);
			if (hr < 0) NativeException.Throw(hr);
		} 

		public uint GetParameterDWORD(uint Pid)
		{
			var hr = Native.ITcModuleInst_GetParameterDWORD(GetHandle(), Pid, out var pData);
			if (hr < 0) NativeException.Throw(hr);
			return pData;
		} 

		public void SetParameterDWORD(uint Pid, uint Data)
		{
			var hr = Native.ITcModuleInst_SetParameterDWORD(GetHandle(), Pid, Data);
			if (hr < 0) NativeException.Throw(hr);
		} 

		/// <summary>
		/// Returns null rather than throwing when no type handle comes back for the parameter id.
		/// </summary>
		public ITcType GetTypeOfParameter(uint Pid)
		{
			using (var shptr = new SharedHandle())
			{
				var hr = Native.ITcModuleInst_GetTypeOfParameter(GetHandle(), Pid, out shptr.Ptr);
				if (hr < 0) NativeException.Throw(hr);

				return shptr == true ? new TcTypeImpl(shptr.Ptr) : null;
			}
		} 

		/// <summary>
		/// The port is stored per context id, so GetPort with the same CtxId reads back this value.
		/// </summary>
		public void PutPort(uint CtxId, ushort Port)
		{
			var hr = Native.ITcModuleInst_PutPort(GetHandle(), CtxId, Port);
			if (hr < 0) NativeException.Throw(hr);
		} 

		public ushort GetPort(uint CtxId)
		{
			var hr = Native.ITcModuleInst_GetPort(GetHandle(), CtxId, out var pPort);
			if (hr < 0) NativeException.Throw(hr);
			return pPort;
		} 

		/// <summary>
		/// Returns null when the native call gives no collection handle.
		/// </summary>
		public ITcGuidCollection ReferencedTypesOfPort(ushort Port)
		{
			using (var shptr = new SharedHandle())
			{
				var hr = Native.ITcModuleInst_ReferencedTypesOfPort(GetHandle(), Port, out shptr.Ptr);
				if (hr < 0) NativeException.Throw(hr);

				return shptr == true ? new TcGuidCollection(shptr.Ptr) : null;
			}
		} 

		public byte[] SymbolInfoOfPort(ushort Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content)
		{
			using (var wrapper = new ArrayWrapper())
			{
				var hr = Native.ITcModuleInst_SymbolInfoOfPort(GetHandle(), Port, Version, Content, out wrapper.m_psa);
				if (hr < 0) NativeException.Throw(hr);
				wrapper.ToArray(out byte[] pDat);
				return pDat ;
			}
		} 

		public byte[] GetDataPtrData(uint Pid)
		{
			using (var wrapper = new ArrayWrapper())
			{
				var hr = Native.ITcModuleInst_GetDataPtrData(GetHandle(), Pid, out wrapper.m_psa);
				if (hr < 0) NativeException.Throw(hr);
				wrapper.ToArray(out byte[] pDat);
				return pDat ;
			}
		} 

		public void SetDataPtrData(uint Pid, byte[] pData)
		{
			var nDSize = (null == pData) ? 0 : pData.Length;
			var hr = Native.ITcModuleInst_SetDataPtrData(GetHandle(), Pid, pData, nDSize);
			if (hr < 0) NativeException.Throw(hr);
		} 

		/// <summary>
		/// The value read for the parameter id is returned as an object id.
		/// </summary>
		public uint GetItfPtrData(uint Pid)
		{
			var hr = Native.ITcModuleInst_GetItfPtrData(GetHandle(), Pid, out var pOtcid);
			if (hr < 0) NativeException.Throw(hr);
			return pOtcid;
		} 

		public void SetItfPtrData(uint Pid, uint Otcid)
		{
			var hr = Native.ITcModuleInst_SetItfPtrData(GetHandle(), Pid, Otcid);
			if (hr < 0) NativeException.Throw(hr);
		} 

		/// <summary>
		/// Three nested using blocks keep all three string wrappers alive during the single native
		/// import, then dispose them in reverse order.
		/// </summary>
		public void ImportTmiStr(string sModule, string sDTs, string sTTs)
		{
			using (var moduleStr = new StringWrapper(sModule))
			{
				using (var dtsStr = new StringWrapper(sDTs))
				{
					using (var ttsStr = new StringWrapper(sTTs))
					{
						var hr = Native.ITcModuleInst_ImportTmiStr(GetHandle(), moduleStr.m_str, dtsStr.m_str, ttsStr.m_str);
						if (hr < 0) NativeException.Throw(hr);
					}
				}
			} 
		} 

		public void ExportTmiStr(TcTmcExportFlags Flags, ref string psModule, ref string psDTs, ref string psTTs)
		{
			// The incoming ref values are only used to construct the wrappers; the native call
			// overwrites each m_str through out, and those results are written back to the ref
			// parameters.
			using (var moduleStr = new StringWrapper(psModule))
			{
				using (var dtsStr = new StringWrapper(psDTs))
				{
					using (var ttsStr = new StringWrapper(psTTs))
					{
						var hr = Native.ITcModuleInst_ExportTmiStr(GetHandle(), Flags, out moduleStr.m_str, out dtsStr.m_str, out ttsStr.m_str);
						if (hr < 0) NativeException.Throw(hr);
						psModule = moduleStr.ToString();
						psDTs = dtsStr.ToString();
						psTTs = ttsStr.ToString();
					}
				}
			} 
		} 

		/// <summary>
		/// Like GetParameterData, the stream arrives in m_psa and is converted by ToArray before
		/// the wrapper is disposed.
		/// </summary>
		public byte[] CreateInitStream()
		{
			using (var wrapper = new ArrayWrapper())
			{
				var hr = Native.ITcModuleInst_CreateInitStream(GetHandle(), out wrapper.m_psa);
				if (hr < 0) NativeException.Throw(hr);
				wrapper.ToArray(out byte[] pDat);
				return pDat ;
			}
		} 
	}
}	

/*
 * Every member makes one native call on the handle held by HandleOwner and raises negative result
 * codes through NativeException.Throw. Vendor, Licenses and Library return a new wrapper around
 * the returned handle on each read, or null when the handle is empty. Library yields a
 * TcModuleLibImpl, so the module-library members become reachable from here. String input and
 * output go through StringWrapper objects that are disposed when their using blocks end.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Wraps a native library-description handle; it exposes the vendor, licences and library, and
	/// imports or exports the description as files, strings or XML.
	/// </summary>
	internal class TcTmlDescImpl : HandleOwner, ITcTmlDesc
	{
		internal TcTmlDescImpl(System.IntPtr h) 
			: base(h)
		{} 


		public ITcVendor Vendor
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcTmlDesc_get_Vendor(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcVendorImpl(shptr.Ptr) : null;
				}			
			} 
		} 


		public ITcLicenceCollection Licenses
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcTmlDesc_get_Licenses(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcLicenceCollectionImpl(shptr.Ptr) : null;
				}			
			} 
		} 


		public ITcModuleLib Library
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcTmlDesc_get_Library(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcModuleLibImpl(shptr.Ptr) : null;
				}			
			} 
		} 

		public void ExportTmlStr(out string pDTs, out string pLics, out string pLib)
		{
			// These wrappers start empty because they only receive output; they are nested so that
			// all three are disposed even when the call throws.
			using (var dtsStr = new StringWrapper())
			{
				using (var licsStr = new StringWrapper())
				{
					using (var libStr = new StringWrapper())
					{
						// All three strings come from one native call, and the out parameters are
						// set only after it succeeds.
						var hr = Native.ITcTmlDesc_ExportTmlStr(GetHandle(), out dtsStr.m_str, out licsStr.m_str, out libStr.m_str);
						if (hr < 0) NativeException.Throw(hr);
						pDTs = dtsStr.ToString();
						pLics = licsStr.ToString();
						pLib = libStr.ToString();
					}
				}
			} 
		} 

		/// <summary>
		/// ExportTml and ImportTml each pass only a path, and a failure is reported only as an
		/// exception.
		/// </summary>
		public void ExportTml(string Path)
		{
			using (var strData = new StringWrapper(Path))
			{
				var hr = Native.ITcTmlDesc_ExportTml(GetHandle(), strData.m_str);
				if (hr < 0) NativeException.Throw(hr);
			} 
		} 

		public void ImportTml(string Path)
		{
			using (var strData = new StringWrapper(Path))
			{
				var hr = Native.ITcTmlDesc_ImportTml(GetHandle(), strData.m_str);
				if (hr < 0) NativeException.Throw(hr);
			} 
		} 

 
		public string ToXmlString()
		{
			using (var wrapper = new StringWrapper())
			{
				// The XML text is copied out with ToString before the wrapper is disposed.
				var hr = Native.ITcTmlDesc_ToXmlString(GetHandle(), out wrapper.m_str);
				if (hr < 0) NativeException.Throw(hr);

				return wrapper.ToString();
			}			
		} 

	}
}	

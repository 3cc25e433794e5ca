/*
 * Each member reads the handle with GetHandle, makes one native call, and passes any negative
 * result code to NativeException.Throw before it uses any output. Strings travel through
 * StringWrapper, arrays through ArrayWrapper, and returned objects through SharedHandle. A
 * returned handle becomes a new managed wrapper, or null when it is empty. Object arguments are
 * sent as their handle through GetHandlePtr, or as IntPtr.Zero when they are null. Apart from the
 * handle held by the HandleOwner base, the class keeps no state, so members can be called in any
 * order.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Wraps a native module-library handle; every negative result code from the native side is
	/// raised as an exception.
	/// </summary>
	internal class TcModuleLibImpl : HandleOwner, ITcModuleLib
	{
		/// <summary>
		/// The handle is stored by HandleOwner, and GetHandle returns it to every member of this
		/// class.
		/// </summary>
		internal TcModuleLibImpl(System.IntPtr h) 
			: base(h)
		{} 


		/// <summary>
		/// Read-only; each read wraps the returned handle in a new TcGroupInfoImpl, or returns null
		/// when the native side succeeds but hands back an empty handle.
		/// </summary>
		public ITcGroupInfo GroupInfo
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_get_GroupInfo(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcGroupInfoImpl(shptr.Ptr) : null;
				}			
			} 
		} 


		public string Name
		{
			get {
				// The native call fills wrapper.m_str, and ToString copies the managed string out
				// before the using block disposes the wrapper, including when the call throws.
				using (var wrapper = new StringWrapper())
				{
					var hr = Native.ITcModuleLib_get_Name(GetHandle(), out wrapper.m_str);
					if (hr < 0) NativeException.Throw(hr);

					return wrapper.ToString();
				}			
			} 
			set {
				// The wrapped value lives only for the duration of the put call and is disposed
				// whether the call succeeds or throws.
				using (var strData = new StringWrapper(value)) 
				{
					var hr = Native.ITcModuleLib_put_Name(GetHandle(), strData.m_str);
					if (hr < 0) NativeException.Throw(hr);
				} 
			}
		} 

		/// <summary>
		/// The bool travels directly through the native call, with no wrapper object to create or
		/// dispose.
		/// </summary>
		public bool Released
		{
			get {
				var hr = Native.ITcModuleLib_get_Released(GetHandle(), out var pfReleased);
				if (hr < 0) NativeException.Throw(hr);
				return pfReleased;
			} 
			set {
				var hr = Native.ITcModuleLib_put_Released(GetHandle(), value);
				if (hr < 0) NativeException.Throw(hr);
			}
		} 


		/// <summary>
		/// DefaultNameSpace, Placeholder and Version follow the same string pattern as Name, each
		/// through its own native get and put pair.
		/// </summary>
		public string DefaultNameSpace
		{
			get {
				using (var wrapper = new StringWrapper())
				{
					var hr = Native.ITcModuleLib_get_DefaultNameSpace(GetHandle(), out wrapper.m_str);
					if (hr < 0) NativeException.Throw(hr);

					return wrapper.ToString();
				}			
			} 
			set {
				using (var strData = new StringWrapper(value)) 
				{
					var hr = Native.ITcModuleLib_put_DefaultNameSpace(GetHandle(), strData.m_str);
					if (hr < 0) NativeException.Throw(hr);
				} 
			}
		} 


		public string Placeholder
		{
			get {
				using (var wrapper = new StringWrapper())
				{
					var hr = Native.ITcModuleLib_get_Placeholder(GetHandle(), out wrapper.m_str);
					if (hr < 0) NativeException.Throw(hr);

					return wrapper.ToString();
				}			
			} 
			set {
				using (var strData = new StringWrapper(value)) 
				{
					var hr = Native.ITcModuleLib_put_Placeholder(GetHandle(), strData.m_str);
					if (hr < 0) NativeException.Throw(hr);
				} 
			}
		} 


		public string Version
		{
			get {
				using (var wrapper = new StringWrapper())
				{
					var hr = Native.ITcModuleLib_get_Version(GetHandle(), out wrapper.m_str);
					if (hr < 0) NativeException.Throw(hr);

					return wrapper.ToString();
				}			
			} 
			set {
				using (var strData = new StringWrapper(value)) 
				{
					var hr = Native.ITcModuleLib_put_Version(GetHandle(), strData.m_str);
					if (hr < 0) NativeException.Throw(hr);
				} 
			}
		} 

		public byte[] ImageData
		{
			get {
				using (var wrapper = new ArrayWrapper())
				{
					// The getter copies the bytes out of the native array with ToArray before the
					// ArrayWrapper is disposed.
					var hr = Native.ITcModuleLib_get_ImageData(GetHandle(), out wrapper.m_psa);
					if (hr < 0) NativeException.Throw(hr);
					wrapper.ToArray(out byte[] pDat);
					return pDat ;
				}
			} 
			set {
				// Clearing the image with null sends a zero size, keeping the pointer and the
				// length consistent.
				var nSize = (null == value) ? 0 : value.Length;
				// For example, a 1024-byte array is sent with a size of 1024, and null is sent
				// with a size of 0.
				var hr = Native.ITcModuleLib_put_ImageData(GetHandle(), value, nSize);
				if (hr < 0) NativeException.Throw(hr);
			}
		} 


		/// <summary>
		/// The getter returns a new TcLangTxtImpl on each read, or null for an empty handle; the
		/// setter sends the handle of the given object instead of its contents.
		/// </summary>
		public ITcLangTxt Description
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_get_Description(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcLangTxtImpl(shptr.Ptr) : null;
				}			
			} 
			set {
				// A null description is passed as IntPtr.Zero; otherwise the underlying handle of
				// the wrapper object is handed over.
				var hr = Native.ITcModuleLib_put_Description(GetHandle(), (value == null ? System.IntPtr.Zero : GetHandlePtr(value)));
				if (hr < 0) NativeException.Throw(hr);
			}
		} 


		/// <summary>
		/// POUs, DUTs and GVLs each call a different native getter but all wrap the result in
		/// TcTypeCollection, and none of the three has a setter.
		/// </summary>
		public ITcTypeCollection POUs
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_get_POUs(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcTypeCollection(shptr.Ptr) : null;
				}			
			} 
		} 


		public ITcTypeCollection DUTs
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_get_DUTs(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcTypeCollection(shptr.Ptr) : null;
				}			
			} 
		} 


		public ITcTypeCollection GVLs
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_get_GVLs(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcTypeCollection(shptr.Ptr) : null;
				}			
			} 
		} 


		public ITcPropertyCollection Properties
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_get_Properties(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcPropertyCollection(shptr.Ptr) : null;
				}			
			} 
			set {
				// Like the Description setter, a null collection becomes IntPtr.Zero; any other
				// collection is passed by its handle.
				var hr = Native.ITcModuleLib_put_Properties(GetHandle(), (value == null ? System.IntPtr.Zero : GetHandlePtr(value)));
				if (hr < 0) NativeException.Throw(hr);
			}
		} 


		public string[] DependsOnLibIds
		{
			get {
				using (var wrapper = new ArrayWrapper())
				{
					var hr = Native.ITcModuleLib_get_DependsOnLibIds(GetHandle(), out wrapper.m_psa);
					if (hr < 0) NativeException.Throw(hr);

					// ToStringArray copies the native array into managed strings before the
					// wrapper is disposed.
					return wrapper.ToStringArray();
				}			
			} 
			set {
				using (var wrapper = new StringWrapperCollection(value))
				{
					// The entries and their count go to the native call together; a three-element
					// array arrives with a Count of 3, as read from the wrapper.
					var hr = Native.ITcModuleLib_put_DependsOnLibIds(GetHandle(), wrapper, wrapper.Count);
					if (hr < 0) NativeException.Throw(hr);
				}			
			}
		} 


		/// <summary>
		/// Read-only; unlike the other string properties here, it has no put call.
		/// </summary>
		public string IecDeclaration
		{
			get {
				using (var wrapper = new StringWrapper())
				{
					var hr = Native.ITcModuleLib_get_IecDeclaration(GetHandle(), out wrapper.m_str);
					if (hr < 0) NativeException.Throw(hr);

					return wrapper.ToString();
				}			
			} 
		} 

		public System.Guid LibraryId
		{
			get {
				// The Guid comes straight from the out parameter and is returned only after the
				// result code has been checked.
				var hr = Native.ITcModuleLib_get_LibraryId(GetHandle(), out var pIdLib);
				if (hr < 0) NativeException.Throw(hr);
				return pIdLib;
			} 
		} 

		/// <summary>
		/// LibraryPouId and OriginalPouId have the same shape: one Guid goes in, one Guid comes out
		/// of a single native call, and only a non-negative result reaches the return.
		/// </summary>
		public System.Guid LibraryPouId(System.Guid OrgPouId)
		{
			var hr = Native.ITcModuleLib_LibraryPouId(GetHandle(), OrgPouId, out var pPouId);
			if (hr < 0) NativeException.Throw(hr);
			return pPouId;
		} 

		public System.Guid OriginalPouId(System.Guid LibPouId)
		{
			var hr = Native.ITcModuleLib_OriginalPouId(GetHandle(), LibPouId, out var pPouId);
			if (hr < 0) NativeException.Throw(hr);
			return pPouId;
		} 

		public string[] GetGroupInfos(out ITcGuidCollection ppIds)
		{
			using (var shptr = new SharedHandle())
			{
				// The two using blocks are nested, so the array wrapper is disposed first and the
				// handle holder last, after the names have been copied out.
				using (var wrapper = new ArrayWrapper())
				{
					// A single native call returns both the IDs and the names, so the two results
					// come from the same call.
					var hr = Native.ITcModuleLib_GetGroupInfos(GetHandle(), out shptr.Ptr, out wrapper.m_psa);
					if (hr < 0) NativeException.Throw(hr);
					// ppIds is assigned only on success and becomes null when no handle comes
					// back; on failure, Throw runs before either output is produced.
					ppIds = shptr == true ? new TcGuidCollection(shptr.Ptr) : null;
					return wrapper.ToStringArray();
				}			
			} 
		} 

		public void SetGroupInfos(ITcGuidCollection pIds, string[] pNames)
		{
			using (var wrapper = new StringWrapperCollection(pNames))
			{
				// Null pIds becomes IntPtr.Zero, and the name count is taken from the wrapper
				// rather than from pNames directly.
				var hr = Native.ITcModuleLib_SetGroupInfos(GetHandle(), (pIds == null ? System.IntPtr.Zero : GetHandlePtr(pIds)), wrapper, wrapper.Count);
				if (hr < 0) NativeException.Throw(hr);
			}			
		} 


		public ITcTypeSystemEx TypeSystem
		{
			get {
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_get_TypeSystem(GetHandle(), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					// Each read creates a new wrapper object around the returned handle, so two
					// reads never yield the same instance.
					return shptr == true ? new TcTypeSystem(shptr.Ptr) : null;
				}			
			} 
		} 

		/// <summary>
		/// Like Released, this is a plain bool exchanged with the native side in both directions.
		/// </summary>
		public bool IsLocked
		{
			get {
				var hr = Native.ITcModuleLib_get_IsLocked(GetHandle(), out var pfIsLocked);
				if (hr < 0) NativeException.Throw(hr);
				return pfIsLocked;
			} 
			set {
				var hr = Native.ITcModuleLib_put_IsLocked(GetHandle(), value);
				if (hr < 0) NativeException.Throw(hr);
			}
		} 

		public ITcTmlType Lookup(System.Guid Id)
		{
			using (var shptr = new SharedHandle())
			{
				var hr = Native.ITcModuleLib_Lookup(GetHandle(), Id, out shptr.Ptr);
				if (hr < 0) NativeException.Throw(hr);

				// A successful lookup that yields no handle returns null instead of throwing.
				return shptr == true ? new TcTmlTypeImpl(shptr.Ptr) : null;
			}
		} 

		/// <summary>
		/// Nothing is returned, so a failed removal shows up only as the exception raised for a
		/// negative result code.
		/// </summary>
		public void Remove(System.Guid Id)
		{
			var hr = Native.ITcModuleLib_Remove(GetHandle(), Id);
			if (hr < 0) NativeException.Throw(hr);
		} 

		public ITcTmlType CreateGvl(ITcTypeDesc pDesc, string IecFolder = null)
		{
			// IecFolder is optional and defaults to null; it is still wrapped and passed to the
			// native call.
			using (var strData = new StringWrapper(IecFolder))
			{
				using (var shptr = new SharedHandle())
				{
					// A null description goes to the native call as IntPtr.Zero and is not
					// rejected on the managed side.
					var hr = Native.ITcModuleLib_CreateGvl(GetHandle(), (pDesc == null ? System.IntPtr.Zero : GetHandlePtr(pDesc)), strData.m_str, out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcTmlTypeImpl(shptr.Ptr) : null;
				}			
			} 
		} 

		public ITcTmlType CreatePou(ITcTypeDesc pDesc, string IecFolder = null, ITcTmlLicenceCollection pLics = null)
		{
			using (var strData = new StringWrapper(IecFolder))
			{
				using (var shptr = new SharedHandle())
				{
					// The optional licence collection is passed as IntPtr.Zero when it is omitted.
					var hr = Native.ITcModuleLib_CreatePou(GetHandle(), (pDesc == null ? System.IntPtr.Zero : GetHandlePtr(pDesc)), strData.m_str, (pLics == null ? System.IntPtr.Zero : GetHandlePtr(pLics)), out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcTmlTypeImpl(shptr.Ptr) : null;
				}			
			} 
		} 

		/// <summary>
		/// This has the same shape as CreateGvl, with an optional folder and a null result for an
		/// empty handle, but it uses its own native entry point.
		/// </summary>
		public ITcTmlType CreateDut(ITcTypeDesc pDesc, string IecFolder = null)
		{
			using (var strData = new StringWrapper(IecFolder))
			{
				using (var shptr = new SharedHandle())
				{
					var hr = Native.ITcModuleLib_CreateDut(GetHandle(), (pDesc == null ? System.IntPtr.Zero : GetHandlePtr(pDesc)), strData.m_str, out shptr.Ptr);
					if (hr < 0) NativeException.Throw(hr);

					return shptr == true ? new TcTmlTypeImpl(shptr.Ptr) : null;
				}			
			} 
		} 
	}
}	

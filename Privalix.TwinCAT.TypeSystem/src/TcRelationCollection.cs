/*
 * Wraps a native collection of relation objects. Each member passes this object's handle to a
 * Native function, throws through NativeException.Throw on a negative status, and wraps returned
 * handles in TcRelationImpl or a new TcRelationCollection. Besides index-based access and range
 * operations, it can create items from a type guid, a name and name lists, look an item up by
 * guid, build one from XML text and write the collection out as XML. Enumeration hands each step
 * to TcRelationCollectionEnum.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;

	/// <summary>
	/// This type implements a Collection of ::TcRelation objects.
	/// </summary>
	public class TcRelationCollection : HandleOwner, ITcRelationCollection, IEnumerable<ITcRelation>, System.Collections.IEnumerable, IDynamicCastable
	{
		/// <summary>
		/// Initializes a new instance of the TcRelationCollection class
		/// </summary>
		public TcRelationCollection() : base(Native.CLSID_TcRelationCollection)
		{
		}
		/// <summary>
		/// Wraps a native handle that already exists; GetItemRange and Clone pass the handles they
		/// get back through here.
		/// </summary>
		internal TcRelationCollection(IntPtr h) : base(h)
		{
		}

		public IEnumerator<ITcRelation> GetEnumerator()
		{
			return new TcRelationCollectionEnum(this);
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcRelationCollectionEnum(this);
		}
		public int Size
		{
			get
			{
				int Size = 0;
				var hr = Native.ITcRelationCollection_get_Size(GetHandle(), out Size);
				// A negative status means the native call failed, and the throw stops the zero
				// placeholder from ever being returned.
				if (hr < 0) { NativeException.Throw(hr); }
				return Size;
			}
		}

		public ITcRelation this[int Index]
		{
			get
			{
				using (var _ppItem = new SharedHandle())
				{
					var hr = Native.ITcRelationCollection_get_Item(GetHandle(), Index, out _ppItem.Ptr);
					if (hr < 0) { NativeException.Throw(hr); }
					// When the call succeeds but no handle comes back, the indexer returns null
					// instead of a wrapper.
					return _ppItem ? new TcRelationImpl(_ppItem.Ptr) : null;
				}
			}
		}

		public ITcRelationCollection GetItemRange(int lBound, int uBound)
		{
			using (var _pRange = new SharedHandle())
			{
				// The bounds are passed through without any check here, so the native call both
				// reads and checks them.
				var hr = Native.ITcRelationCollection_GetItemRange(GetHandle(), lBound, uBound, out _pRange.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _pRange ? new TcRelationCollection(_pRange.Ptr) : null;
			}
		}

		public object[] ToArray()
		{
			using (var _ppsa = new ArrayWrapper())
			{
				var hr = Native.ITcRelationCollection_ToArray(GetHandle(), out _ppsa.m_psa);
				if (hr < 0) { NativeException.Throw(hr); }
				// The native array held by the ArrayWrapper becomes object[] here, before the
				// wrapper is disposed at the end of the block.
				return _ppsa.ToObjectArray();
			}
		}

		public void AddItem(ITcRelation pItem)
		{
			// A null item goes out as IntPtr.Zero; the native status then decides whether an
			// exception follows.
			var hr = Native.ITcRelationCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveItemRange(int lBound, int uBound)
		{
			var hr = Native.ITcRelationCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveAll()
		{
			var hr = Native.ITcRelationCollection_RemoveAll(GetHandle());
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public ITcRelationCollection Clone()
		{
			using (var _ppTgt = new SharedHandle())
			{
				var hr = Native.ITcRelationCollection_Clone(GetHandle(), out _ppTgt.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				// The cloned native handle gets its own collection wrapper, separate from this
				// one.
				return _ppTgt ? new TcRelationCollection(_ppTgt.Ptr) : null;
			}
		}

		public void RemoveItem(ITcRelation pItem)
		{
			var hr = Native.ITcRelationCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void SetItem(int Index, ITcRelation pType)
		{
			var hr = Native.ITcRelationCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public string ToXmlString()
		{
			using (var _ppStr = new StringWrapper())
			{
				var hr = Native.ITcRelationCollection_ToXmlString(GetHandle(), out _ppStr.m_str);
				if (hr < 0) { NativeException.Throw(hr); }
				// The native string received into the StringWrapper becomes a .NET string before
				// the wrapper is disposed.
				return _ppStr.ToString();
			}
		}

		/// <summary>
		/// Creates an instance of an item with the given TypeId.
		/// </summary>
		/// <param name="TypeId">Type identifier</param>
		/// <param name="TypeName">Type name</param>
		/// <param name="pNames">dummy</param>
		/// <param name="pMappedNames">dummy</param>
		/// <param name="Priority">dummy</param>
		/// <param name="Flags">dummy</param>
		/// <param name="pMap">dummy</param>
		/// <returns>Created item</returns>
		public ITcRelation CreateItem(System.Guid TypeId, string TypeName, string[] pNames, string[] pMappedNames, uint Priority = 0, TcRelationFlags Flags = TcRelationFlags.TC_RELATION_FLAG_UNDEFINED, ITcRelationMapEntryCollection pMap = null)
		{
			// The name and both name arrays are wrapped for one call and disposed in reverse order
			// afterwards, even if the call throws.
			using (var _pName = new StringWrapper(TypeName))
			using (var _parrNames = new StringWrapperCollection(pNames))
			using (var _parrMappedNames = new StringWrapperCollection(pMappedNames))
			using (var _ppItem = new SharedHandle())
			{
				// Each name array goes with its Count; a null pMap goes as IntPtr.Zero, and
				// Priority and Flags go through unchanged, defaulting to 0 and
				// TC_RELATION_FLAG_UNDEFINED.
				var hr = Native.ITcRelationCollection_CreateItem(GetHandle(), TypeId, _pName.m_str, _parrNames, _parrNames.Count, _parrMappedNames, _parrMappedNames.Count, Priority, Flags, pMap != null ? HandleOwner.GetHandlePtr(pMap) : IntPtr.Zero, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcRelationImpl(_ppItem.Ptr) : null;
			}
		}

		/// <summary>
		/// Search for the item with the given key
		/// </summary>
		/// <param name="Id">Search key (type guid)</param>
		/// <returns>Item with key</returns>
		public ITcRelation LookupItem(System.Guid Id)
		{
			using (var _ppItem = new SharedHandle())
			{
				var hr = Native.ITcRelationCollection_LookupItem(GetHandle(), Id, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				// A successful lookup that leaves the handle unset yields null rather than an
				// exception.
				return _ppItem ? new TcRelationImpl(_ppItem.Ptr) : null;
			}
		}

		/// <summary>
		/// Adds a new item to the collection from XML source
		/// </summary>
		/// <param name="pStr">XML source</param>
		/// <returns>Added item</returns>
		public ITcRelation CreateItemFromXmlString(string pStr)
		{
			using (var _pStr = new StringWrapper(pStr))
			using (var _ppItem = new SharedHandle())
			{
				// The XML text is wrapped only for the duration of the call; a parse or create
				// failure shows up as a negative status and throws.
				var hr = Native.ITcRelationCollection_CreateItemFromXmlString(GetHandle(), _pStr.m_str, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcRelationImpl(_ppItem.Ptr) : null;
			}
		}

	}

}

/*
 * Wraps native collection handles of vendor info, vendors, POU info, symbol links and module
 * libraries as enumerable .NET collections. Every member calls a function from Native with the
 * handle from GetHandle, hands a nonzero HRESULT to Marshal.ThrowExceptionForHR, and turns any
 * returned pointer into a new wrapper object. Each collection class is paired with an enumerator
 * class that reads Size once and then fetches elements by position through the collection's
 * indexer. Null strings go to native code as empty strings, and null item arguments as
 * IntPtr.Zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Cursor over a TcVendorInfoCollection that starts before the first element, so the first
	/// MoveNext moves Index_ to 0.
	/// </summary>
	public class TcVendorInfoCollectionEnum : IEnumerator<ITcVendorInfo>, IDisposable
	{
		/// <summary>
		/// Element count captured at construction; MoveNext compares against this value, so later
		/// changes in the native collection's size are not seen.
		/// </summary>
		private int Size_;
		private TcVendorInfoCollection Wrapped_;
		private int Index_ = -1;

		public TcVendorInfoCollectionEnum(TcVendorInfoCollection x)
		{
			// Null is rejected here, before Wrapped_.Size is read, which would otherwise fail with
			// a NullReferenceException.
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		object System.Collections.IEnumerator.Current
		{ 
			// Each read of Current goes through the indexer, so it makes a native call and builds
			// a new wrapper object every time.
			get { return Wrapped_[Index_]; }
		}

		public ITcVendorInfo Current
		{
			get { return Wrapped_[Index_]; }
		}

		/// <summary>
		/// Returns false once Index_ reaches Size_: with a Size of 3, the calls return true at 0, 1
		/// and 2 and false at 3, and Index_ keeps rising on any further calls.
		/// </summary>
		public bool MoveNext()
		{
			Index_++;
			return Index_ < Size_;
		}

		/// <summary>
		/// Rewinds to before the first element; Size_ is not read again, so the count from
		/// construction still bounds the next pass.
		/// </summary>
		public void Reset()
		{
			Index_ = -1;
		}

		/// <summary>
		/// Holds no handle of its own, so there is nothing to release here, and the wrapped
		/// collection is not disposed.
		/// </summary>
		public void Dispose() { }
	}

	/// <summary>
	/// Vendor-info collection with size, indexed access, range extraction and lookup by name, and
	/// no members that add or remove items.
	/// </summary>
	public class TcVendorInfoCollection : HandleOwner, ITcVendorInfoCollection
	{
		/// <summary>
		/// Internal, so code outside this assembly cannot create one; in this file instances come
		/// from the pointer that GetItemRange receives.
		/// </summary>
		internal TcVendorInfoCollection(IntPtr h) : base(h) { }

		public IEnumerator<ITcVendorInfo> GetEnumerator()
		{
			return new TcVendorInfoCollectionEnum(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcVendorInfoCollectionEnum(this);
		}

		public int Size
		{
			get
			{
				int result;
				// Each read makes a native call; the value is not cached.
				int hr = ITcVendorInfoCollection_get_Size(GetHandle(), out result);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return result;
			}
		}

		public ITcVendorInfo this[int Index]
		{
			get
			{
				// The native call writes the element pointer straight into pItem.Ptr, and the
				// wrapper is built from that pointer before the using block disposes pItem.
				using (var pItem = new SharedHandle())
				{
					int hr = ITcVendorInfoCollection_get_Item(GetHandle(), Index, out pItem.Ptr);
					if (hr != 0) Marshal.ThrowExceptionForHR(hr);
					// A failing HRESULT has already thrown, so reaching here means the call
					// returned; a SharedHandle that converts to false yields null instead of a
					// wrapper.
					return pItem ? new TcVendorInfo(pItem.Ptr) : null;
				}
			}
		}

		/// <summary>
		/// Both bounds go to native code unchecked, and the result wraps the separate handle that
		/// the native call returns.
		/// </summary>
		public ITcVendorInfoCollection GetItemRange(int lBound, int uBound)
		{
			using (var lpItems = new SharedHandle())
			{
				int hr = ITcVendorInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out lpItems.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return lpItems ? new TcVendorInfoCollection(lpItems.Ptr) : null;
			}
		}

		public ITcVendorInfo LookupItem(string Name)
		{
			using (var pItem = new SharedHandle())
			{
				// A null name is sent as an empty string; when nothing matches, the caller gets
				// either null or an exception, depending on the HRESULT and pointer that native
				// code returns.
				int hr = ITcVendorInfoCollection_LookupItem(GetHandle(), Name ?? "", out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcVendorInfo(pItem.Ptr) : null;
			}
		}
	}

	/// <summary>
	/// Enumerator for TcVendorCollection with the same count-at-construction behaviour as
	/// TcVendorInfoCollectionEnum.
	/// </summary>
	public class TcVendorCollectionEnum : IEnumerator<ITcVendor>, IDisposable
	{
		private int Size_;
		private TcVendorCollection Wrapped_;
		private int Index_ = -1;

		public TcVendorCollectionEnum(TcVendorCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		object System.Collections.IEnumerator.Current
		{ 
			get { return Wrapped_[Index_]; }
		}

		public ITcVendor Current
		{
			get { return Wrapped_[Index_]; }
		}

		public bool MoveNext()
		{
			Index_++;
			return Index_ < Size_;
		}

		public void Reset()
		{
			Index_ = -1;
		}

		public void Dispose() { }
	}

	/// <summary>
	/// Mutable vendor collection: besides reading, it adds, replaces, removes, clones, looks up and
	/// creates vendors through native calls.
	/// </summary>
	public class TcVendorCollection : HandleOwner, ITcVendorCollection
	{
		internal TcVendorCollection(IntPtr h) : base(h) { }

		public IEnumerator<ITcVendor> GetEnumerator()
		{
			return new TcVendorCollectionEnum(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcVendorCollectionEnum(this);
		}

		public int Size
		{
			get
			{
				int result;
				int hr = ITcVendorCollection_get_Size(GetHandle(), out result);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return result;
			}
		}

		public ITcVendor this[int Index]
		{
			get
			{
				using (var pItem = new SharedHandle())
				{
					int hr = ITcVendorCollection_get_Item(GetHandle(), Index, out pItem.Ptr);
					if (hr != 0) Marshal.ThrowExceptionForHR(hr);
					return pItem ? new TcVendor(pItem.Ptr) : null;
				}
			}
		}

		public ITcVendorCollection GetItemRange(int lBound, int uBound)
		{
			using (var lpItems = new SharedHandle())
			{
				int hr = ITcVendorCollection_GetItemRange(GetHandle(), lBound, uBound, out lpItems.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return lpItems ? new TcVendorCollection(lpItems.Ptr) : null;
			}
		}

		/// <summary>
		/// The argument must derive from HandleOwner, or the cast throws InvalidCastException
		/// before any native call; null is passed as IntPtr.Zero, and native code decides whether
		/// that is accepted.
		/// </summary>
		public void AddItem(ITcVendor pItem)
		{
			int hr = ITcVendorCollection_AddItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void RemoveItemRange(int lBound, int uBound)
		{
			// Both bounds go to native code unchanged.
			int hr = ITcVendorCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void RemoveAll()
		{
			int hr = ITcVendorCollection_RemoveAll(GetHandle());
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		/// <summary>
		/// Returns a new TcVendorCollection wrapper over the handle that the native Clone call
		/// writes out, or null if that handle is empty.
		/// </summary>
		public ITcVendorCollection Clone()
		{
			using (var pItem = new SharedHandle())
			{
				int hr = ITcVendorCollection_Clone(GetHandle(), out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcVendorCollection(pItem.Ptr) : null;
			}
		}

		public void RemoveItem(ITcVendor pItem)
		{
			int hr = ITcVendorCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		/// <summary>
		/// Replaces the element at Index; the HandleOwner cast and the null-to-IntPtr.Zero rule of
		/// AddItem apply here too.
		/// </summary>
		public void SetItem(int Index, ITcVendor pType)
		{
			int hr = ITcVendorCollection_SetItem(GetHandle(), Index, pType != null ? ((HandleOwner)pType).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public ITcVendor LookupItem(string Name)
		{
			using (var pItem = new SharedHandle())
			{
				int hr = ITcVendorCollection_LookupItem(GetHandle(), Name ?? "", out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcVendor(pItem.Ptr) : null;
			}
		}

		/// <summary>
		/// Creates a vendor under the given name on the native side and wraps it; a null name is
		/// sent as empty.
		/// </summary>
		public ITcVendor CreateItem(string Name)
		{
			using (var pItem = new SharedHandle())
			{
				int hr = ITcVendorCollection_CreateItem(GetHandle(), Name ?? "", out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcVendor(pItem.Ptr) : null;
			}
		}
	}

	/// <summary>
	/// Enumerator for TcPouInfoCollection, with the count read once at construction.
	/// </summary>
	public class TcPouInfoCollectionEnum : IEnumerator<ITcPouInfo>, IDisposable
	{
		private int Size_;
		private TcPouInfoCollection Wrapped_;
		private int Index_ = -1;

		public TcPouInfoCollectionEnum(TcPouInfoCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		object System.Collections.IEnumerator.Current
		{ 
			get { return Wrapped_[Index_]; }
		}

		public ITcPouInfo Current
		{
			get { return Wrapped_[Index_]; }
		}

		public bool MoveNext()
		{
			Index_++;
			return Index_ < Size_;
		}

		public void Reset()
		{
			Index_ = -1;
		}

		public void Dispose() { }
	}

	/// <summary>
	/// POU-info collection with the same members as TcVendorCollection, except that it has no
	/// lookup by name and CreateItem takes four arguments.
	/// </summary>
	public class TcPouInfoCollection : HandleOwner, ITcPouInfoCollection
	{
		internal TcPouInfoCollection(IntPtr h) : base(h) { }

		public IEnumerator<ITcPouInfo> GetEnumerator()
		{
			return new TcPouInfoCollectionEnum(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcPouInfoCollectionEnum(this);
		}

		public int Size
		{
			get
			{
				int result;
				int hr = ITcPouInfoCollection_get_Size(GetHandle(), out result);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return result;
			}
		}

		public ITcPouInfo this[int Index]
		{
			get
			{
				using (var pItem = new SharedHandle())
				{
					int hr = ITcPouInfoCollection_get_Item(GetHandle(), Index, out pItem.Ptr);
					if (hr != 0) Marshal.ThrowExceptionForHR(hr);
					return pItem ? new TcPouInfo(pItem.Ptr) : null;
				}
			}
		}

		public ITcPouInfoCollection GetItemRange(int lBound, int uBound)
		{
			using (var lpItems = new SharedHandle())
			{
				int hr = ITcPouInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out lpItems.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return lpItems ? new TcPouInfoCollection(lpItems.Ptr) : null;
			}
		}

		public void AddItem(ITcPouInfo pItem)
		{
			int hr = ITcPouInfoCollection_AddItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void RemoveItemRange(int lBound, int uBound)
		{
			int hr = ITcPouInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void RemoveAll()
		{
			int hr = ITcPouInfoCollection_RemoveAll(GetHandle());
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public ITcPouInfoCollection Clone()
		{
			using (var pItem = new SharedHandle())
			{
				int hr = ITcPouInfoCollection_Clone(GetHandle(), out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcPouInfoCollection(pItem.Ptr) : null;
			}
		}

		public void RemoveItem(ITcPouInfo pItem)
		{
			int hr = ITcPouInfoCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void SetItem(int Index, ITcPouInfo pType)
		{
			int hr = ITcPouInfoCollection_SetItem(GetHandle(), Index, pType != null ? ((HandleOwner)pType).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public ITcPouInfo CreateItem(string Name, string Folder, ITcTypeRef pRef, ITcPropertyCollection pProps)
		{
			using (var ppItem = new SharedHandle())
			{
				// Each input is converted before the call: null strings become empty, and pRef and
				// pProps become IntPtr.Zero when null or else their HandleOwner handle, so both
				// must derive from HandleOwner.
				int hr = ITcPouInfoCollection_CreateItem(GetHandle(), Name ?? "", Folder ?? "", pRef != null ? ((HandleOwner)pRef).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, out ppItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return ppItem ? new TcPouInfo(ppItem.Ptr) : null;
			}
		}
	}

	/// <summary>
	/// Enumerator for TcSymbolLinkCollection, following the same pattern.
	/// </summary>
	public class TcSymbolLinkCollectionEnum : IEnumerator<ITcSymbolLink>, IDisposable
	{
		private int Size_;
		private TcSymbolLinkCollection Wrapped_;
		private int Index_ = -1;

		public TcSymbolLinkCollectionEnum(TcSymbolLinkCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		object System.Collections.IEnumerator.Current
		{ 
			get { return Wrapped_[Index_]; }
		}

		public ITcSymbolLink Current
		{
			get { return Wrapped_[Index_]; }
		}

		public bool MoveNext()
		{
			Index_++;
			return Index_ < Size_;
		}

		public void Reset()
		{
			Index_ = -1;
		}

		public void Dispose() { }
	}

	/// <summary>
	/// Symbol-link collection offering read access, removal and creation, with no AddItem, SetItem
	/// or Clone members, plus an IsLocked flag read from native code.
	/// </summary>
	public class TcSymbolLinkCollection : HandleOwner, ITcSymbolLinkCollection
	{
		internal TcSymbolLinkCollection(IntPtr h) : base(h) { }

		public IEnumerator<ITcSymbolLink> GetEnumerator()
		{
			return new TcSymbolLinkCollectionEnum(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcSymbolLinkCollectionEnum(this);
		}

		public int Size
		{
			get
			{
				int result;
				int hr = ITcSymbolLinkCollection_get_Size(GetHandle(), out result);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return result;
			}
		}

		public ITcSymbolLink this[int Index]
		{
			get
			{
				using (var pItem = new SharedHandle())
				{
					int hr = ITcSymbolLinkCollection_get_Item(GetHandle(), Index, out pItem.Ptr);
					if (hr != 0) Marshal.ThrowExceptionForHR(hr);
					return pItem ? new TcSymbolLink(pItem.Ptr) : null;
				}
			}
		}

		public ITcSymbolLinkCollection GetItemRange(int lBound, int uBound)
		{
			using (var lpItems = new SharedHandle())
			{
				int hr = ITcSymbolLinkCollection_GetItemRange(GetHandle(), lBound, uBound, out lpItems.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return lpItems ? new TcSymbolLinkCollection(lpItems.Ptr) : null;
			}
		}

		public void RemoveItemRange(int lBound, int uBound)
		{
			int hr = ITcSymbolLinkCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void RemoveAll()
		{
			int hr = ITcSymbolLinkCollection_RemoveAll(GetHandle());
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void RemoveItem(ITcSymbolLink pItem)
		{
			int hr = ITcSymbolLinkCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public bool IsLocked
		{
			get
			{
				bool result;
				// Read fresh on each access; a nonzero HRESULT throws instead of returning a
				// value.
				int hr = ITcSymbolLinkCollection_get_IsLocked(GetHandle(), out result);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return result;
			}
		}

		public ITcSymbolLink CreateItem(string Name, string LinkName, TcSymbolLinkData Data)
		{
			using (var pItem = new SharedHandle())
			{
				// Data is passed through as given, alongside Name and LinkName, which become empty
				// strings when null.
				int hr = ITcSymbolLinkCollection_CreateItem(GetHandle(), Name ?? "", LinkName ?? "", Data, out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcSymbolLink(pItem.Ptr) : null;
			}
		}
	}

	/// <summary>
	/// Enumerator for TcModuleLibCollection, following the same pattern.
	/// </summary>
	public class TcModuleLibCollectionEnum : IEnumerator<ITcModuleLib>, IDisposable
	{
		private int Size_;
		private TcModuleLibCollection Wrapped_;
		private int Index_ = -1;

		public TcModuleLibCollectionEnum(TcModuleLibCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		object System.Collections.IEnumerator.Current
		{ 
			get { return Wrapped_[Index_]; }
		}

		public ITcModuleLib Current
		{
			get { return Wrapped_[Index_]; }
		}

		public bool MoveNext()
		{
			Index_++;
			return Index_ < Size_;
		}

		public void Reset()
		{
			Index_ = -1;
		}

		public void Dispose() { }
	}

	/// <summary>
	/// Module-library collection keyed by string: lookup, insert and remove take a Key instead of
	/// an index or an item, alongside indexed reads, RemoveAll and Clone.
	/// </summary>
	public class TcModuleLibCollection : HandleOwner, ITcModuleLibCollection
	{
		internal TcModuleLibCollection(IntPtr h) : base(h) { }

		public IEnumerator<ITcModuleLib> GetEnumerator()
		{
			return new TcModuleLibCollectionEnum(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcModuleLibCollectionEnum(this);
		}

		public int Size
		{
			get
			{
				int result;
				int hr = ITcModuleLibCollection_get_Size(GetHandle(), out result);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return result;
			}
		}

		public ITcModuleLib this[int Index]
		{
			get
			{
				using (var pItem = new SharedHandle())
				{
					int hr = ITcModuleLibCollection_get_Item(GetHandle(), Index, out pItem.Ptr);
					if (hr != 0) Marshal.ThrowExceptionForHR(hr);
					return pItem ? new TcModuleLib(pItem.Ptr) : null;
				}
			}
		}

		public ITcModuleLib LookupItem(string Key)
		{
			using (var pItem = new SharedHandle())
			{
				int hr = ITcModuleLibCollection_LookupItem(GetHandle(), Key ?? "", out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcModuleLib(pItem.Ptr) : null;
			}
		}

		public void InsertItem(string Key, ITcModuleLib pItem)
		{
			// Stores pItem under Key on the native side; a null Key becomes empty, and pItem must
			// derive from HandleOwner unless it is null.
			int hr = ITcModuleLibCollection_InsertItem(GetHandle(), Key ?? "", pItem != null ? ((HandleOwner)pItem).GetHandle() : IntPtr.Zero);
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		/// <summary>
		/// Removes by key, not by item as RemoveItem does in the other collections.
		/// </summary>
		public void RemoveItem(string Key)
		{
			int hr = ITcModuleLibCollection_RemoveItem(GetHandle(), Key ?? "");
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		public void RemoveAll()
		{
			int hr = ITcModuleLibCollection_RemoveAll(GetHandle());
			if (hr != 0) Marshal.ThrowExceptionForHR(hr);
		}

		/// <summary>
		/// Returns null instead of a wrapper if the native Clone call yields an empty handle.
		/// </summary>
		public ITcModuleLibCollection Clone()
		{
			using (var pItem = new SharedHandle())
			{
				int hr = ITcModuleLibCollection_Clone(GetHandle(), out pItem.Ptr);
				if (hr != 0) Marshal.ThrowExceptionForHR(hr);
				return pItem ? new TcModuleLibCollection(pItem.Ptr) : null;
			}
		}
	}

}

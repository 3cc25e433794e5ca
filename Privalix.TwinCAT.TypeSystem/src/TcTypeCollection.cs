namespace Privalix.TwinCAT.TypeSystem
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;

	/// <summary>
	/// This Collection contains an arbitrary count of ::TcType objects.
	/// </summary>
	public class TcTypeCollection : HandleOwner, ITcTypeCollection, IEnumerable<ITcType>, System.Collections.IEnumerable, IDynamicCastable
	{
		/// <summary>
		/// Initializes a new instance of the TcTypeCollection class
		/// </summary>
		public TcTypeCollection() : base(Native.CLSID_TcTypeCollection)
		{
		}
		/// <summary>
		/// Also used by LookupItemByName, which returns a collection of matches instead of a single
		/// item.
		/// </summary>
		internal TcTypeCollection(IntPtr h) : base(h)
		{
		}

		public IEnumerator<ITcType> GetEnumerator()
		{
			return new TcTypeCollectionEnum(this);
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcTypeCollectionEnum(this);
		}
		public int Size
		{
			get
			{
				int Size = 0;
				var hr = Native.ITcTypeCollection_get_Size(GetHandle(), out Size);
				if (hr < 0) { NativeException.Throw(hr); }
				return Size;
			}
		}

		public ITcType this[int Index]
		{
			get
			{
				using (var _ppItem = new SharedHandle())
				{
					var hr = Native.ITcTypeCollection_get_Item(GetHandle(), Index, out _ppItem.Ptr);
					if (hr < 0) { NativeException.Throw(hr); }
					return _ppItem ? new TcTypeImpl(_ppItem.Ptr) : null;
				}
			}
		}

		/// <summary>
		/// Works with LookupItem, same as TypeByGuid.
		/// </summary>
		/// <param name="Key">TypeId of the item to search.</param>
		/// <returns>Found item, nullptr if there is no such item.</returns>
		public ITcType LookupItem(System.Guid Key)
		{
			using (var _ppItem = new SharedHandle())
			{
				// The lookup is by type Guid; for lookup by name use LookupItemByName, which can
				// return several types.
				var hr = Native.ITcTypeCollection_LookupItem(GetHandle(), Key, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcTypeImpl(_ppItem.Ptr) : null;
			}
		}

		/// <summary>
		/// Returns an unsorted array with keys of type IID (if normal) or string (if by name).
		/// </summary>
		public object[] Keys
		{
			get
			{
				using (var _pVal = new ArrayWrapper())
				{
					// Per the summary, the elements are either Guids or strings, so callers must
					// check each element's runtime type.
					var hr = Native.ITcTypeCollection_get_Keys(GetHandle(), out _pVal.m_psa);
					if (hr < 0) { NativeException.Throw(hr); }
					return _pVal.ToObjectArray();
				}
			}
		}

		/// <summary>
		/// Returns an unsorted array of ::TcType objects
		/// </summary>
		public object[] Values
		{
			get
			{
				using (var _pVal = new ArrayWrapper())
				{
					var hr = Native.ITcTypeCollection_get_Values(GetHandle(), out _pVal.m_psa);
					if (hr < 0) { NativeException.Throw(hr); }
					return _pVal.ToObjectArray();
				}
			}
		}

		/// <summary>
		/// Same as AddItem, but with explicit key specification.
		/// </summary>
		/// <param name="Key">Key for the item (must be unique).</param>
		/// <param name="pItem">The ::TcType item to add.</param>
		public void InsertItem(System.Guid Key, ITcType pItem)
		{
			// The key is given separately from the item, so it may differ from the item's own
			// TypeId.
			var hr = Native.ITcTypeCollection_InsertItem(GetHandle(), Key, pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		/// <summary>
		/// Removes all items with the given key. The item is releasd.
		/// </summary>
		/// <param name="Key">TypeId of the items to remove.</param>
		public void RemoveItem(System.Guid Key)
		{
			var hr = Native.ITcTypeCollection_RemoveItem(GetHandle(), Key);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		/// <summary>
		/// Removes all items
		/// </summary>
		public void RemoveAll()
		{
			var hr = Native.ITcTypeCollection_RemoveAll(GetHandle());
			if (hr < 0) { NativeException.Throw(hr); }
		}

		/// <summary>
		/// Returns a clone of the ::TcTypeCollection. The cloned items are clones also.
		/// </summary>
		/// <returns>The new cloned object</returns>
		public ITcTypeCollection Clone()
		{
			using (var _ppTgt = new SharedHandle())
			{
				var hr = Native.ITcTypeCollection_Clone(GetHandle(), out _ppTgt.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppTgt ? new TcTypeCollection(_ppTgt.Ptr) : null;
			}
		}

		public string ToXmlString()
		{
			using (var _ppStr = new StringWrapper())
			{
				var hr = Native.ITcTypeCollection_ToXmlString(GetHandle(), out _ppStr.m_str);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppStr.ToString();
			}
		}

		/// <summary>
		/// Returns a collection, not a single type, so one name can match several entries.
		/// </summary>
		public ITcTypeCollection LookupItemByName(string Name)
		{
			using (var _pName = new StringWrapper(Name))
			using (var _ppItem = new SharedHandle())
			{
				var hr = Native.ITcTypeCollection_LookupItemByName(GetHandle(), _pName.m_str, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcTypeCollection(_ppItem.Ptr) : null;
			}
		}

	}

	/// <summary>
	/// Enumerator class for typecollection
	/// </summary>
	public class TcTypeCollectionEnum : IEnumerator<ITcType>
	{
		public TcTypeCollectionEnum(TcTypeCollection x)
		{
			if (x == null)
				throw new ArgumentException("Collection is invalid.");
			Wrapped_ = x;
			// The item count is fixed at this point; later changes to the collection do not change
			// how many steps the enumeration takes.
			Size_ = Wrapped_.Size;
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		object System.Collections.IEnumerator.Current
		{
			get
			{
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		public ITcType Current
		{
			get
			{
				// Calling this before MoveNext uses index -1, and the native side decides how that
				// fails.
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		public bool MoveNext()
		{
			Index_++;
			return Index_ < Size_;
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		public void Reset()
		{
			Index_ = -1;
		}

		/// <summary>
		/// Dummy member for System.IDisposable
		/// </summary>
		public void Dispose()
		{
		}

		private int Size_;
		private TcTypeCollection Wrapped_;
		private int Index_ = -1;
	}
}

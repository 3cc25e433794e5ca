namespace Privalix.TwinCAT.TypeSystem
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;

	/// <summary>
	/// Collection of ::TcTypeRef objects.
	/// </summary>
	public class TcTypeRefCollection : HandleOwner, ITcTypeRefCollection, IEnumerable<ITcTypeRef>, System.Collections.IEnumerable, IDynamicCastable
	{
		/// <summary>
		/// Initializes a new instance of the TcTypeRefCollection class
		/// </summary>
		public TcTypeRefCollection() : base(Native.CLSID_TcTypeRefCollection)
		{
		}
		/// <summary>
		/// Used to wrap handles returned by GetItemRange, Clone and LookupItemByName.
		/// </summary>
		internal TcTypeRefCollection(IntPtr h) : base(h)
		{
		}

		public IEnumerator<ITcTypeRef> GetEnumerator()
		{
			return new TcTypeRefCollectionEnum(this);
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcTypeRefCollectionEnum(this);
		}
		public int Size
		{
			get
			{
				int Size = 0;
				var hr = Native.ITcTypeRefCollection_get_Size(GetHandle(), out Size);
				if (hr < 0) { NativeException.Throw(hr); }
				return Size;
			}
		}

		public ITcTypeRef this[int Index]
		{
			get
			{
				using (var _ppItem = new SharedHandle())
				{
					var hr = Native.ITcTypeRefCollection_get_Item(GetHandle(), Index, out _ppItem.Ptr);
					if (hr < 0) { NativeException.Throw(hr); }
					return _ppItem ? new TcTypeRefImpl(_ppItem.Ptr) : null;
				}
			}
		}

		public ITcTypeRefCollection GetItemRange(int lBound, int uBound)
		{
			using (var _pRange = new SharedHandle())
			{
				var hr = Native.ITcTypeRefCollection_GetItemRange(GetHandle(), lBound, uBound, out _pRange.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _pRange ? new TcTypeRefCollection(_pRange.Ptr) : null;
			}
		}

		public object[] ToArray()
		{
			using (var _ppsa = new ArrayWrapper())
			{
				var hr = Native.ITcTypeRefCollection_ToArray(GetHandle(), out _ppsa.m_psa);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppsa.ToObjectArray();
			}
		}

		public void AddItem(ITcTypeRef pItem)
		{
			var hr = Native.ITcTypeRefCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveItemRange(int lBound, int uBound)
		{
			var hr = Native.ITcTypeRefCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveAll()
		{
			var hr = Native.ITcTypeRefCollection_RemoveAll(GetHandle());
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public ITcTypeRefCollection Clone()
		{
			using (var _ppTgt = new SharedHandle())
			{
				var hr = Native.ITcTypeRefCollection_Clone(GetHandle(), out _ppTgt.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppTgt ? new TcTypeRefCollection(_ppTgt.Ptr) : null;
			}
		}

		public void RemoveItem(ITcTypeRef pItem)
		{
			var hr = Native.ITcTypeRefCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void SetItem(int Index, ITcTypeRef pType)
		{
			// The null check works the same as in AddItem: a null pType reaches the native side as
			// a zero pointer.
			var hr = Native.ITcTypeRefCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		/// <summary>
		/// Creates a new item in the typeref collection with the given arguments
		/// </summary>
		/// <param name="TypeId">Type guid of the referenced type</param>
		/// <param name="Name">Name of the reference</param>
		/// <param name="IsRef">Flag controlling whether the reference is actually a reference</param>
		/// <param name="PointerDepth">Pointer depth of the reference</param>
		/// <param name="Flags">Constant flags</param>
		/// <param name="pProps">Properties of the reference (if any)</param>
		/// <returns>Created item</returns>
		public ITcTypeRef CreateItem(System.Guid TypeId, string Name, bool IsRef = false, int PointerDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null)
		{
			using (var _pName = new StringWrapper(Name))
			using (var _ppItem = new SharedHandle())
			{
				// IsRef, PointerDepth and Flags are passed through unchecked, so any PointerDepth
				// value, including a negative one, reaches the native side.
				var hr = Native.ITcTypeRefCollection_CreateItem(GetHandle(), TypeId, _pName.m_str, IsRef, PointerDepth, Flags, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcTypeRefImpl(_ppItem.Ptr) : null;
			}
		}

		/// <summary>
		/// Search for the item with the given key
		/// </summary>
		/// <param name="Id">Search key (type guid)</param>
		/// <returns>Item with key</returns>
		public ITcTypeRef LookupItemByGuid(System.Guid Id)
		{
			using (var _ppItem = new SharedHandle())
			{
				// Unlike LookupItemByName, this returns a single reference, the one found for the
				// Guid.
				var hr = Native.ITcTypeRefCollection_LookupItemByGuid(GetHandle(), Id, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcTypeRefImpl(_ppItem.Ptr) : null;
			}
		}

		/// <summary>
		/// Name matches are returned as a new collection, so a name shared by several references
		/// gives all of them.
		/// </summary>
		public ITcTypeRefCollection LookupItemByName(string Name)
		{
			using (var _pName = new StringWrapper(Name))
			using (var _ppItem = new SharedHandle())
			{
				var hr = Native.ITcTypeRefCollection_LookupItemByName(GetHandle(), _pName.m_str, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcTypeRefCollection(_ppItem.Ptr) : null;
			}
		}

	}

	/// <summary>
	/// Enumerator class for typerefcollection
	/// </summary>
	public class TcTypeRefCollectionEnum : IEnumerator<ITcTypeRef>
	{
		public TcTypeRefCollectionEnum(TcTypeRefCollection x)
		{
			if (x == null)
				throw new ArgumentException("Collection is invalid.");
			Wrapped_ = x;
			// The size is read once, so the number of steps is fixed even if the collection is
			// edited while it is being enumerated.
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
		public ITcTypeRef Current
		{
			get
			{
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
		private TcTypeRefCollection Wrapped_;
		private int Index_ = -1;
	}
}

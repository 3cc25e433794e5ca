/*
 * Wraps a native collection of relation map entries. Each member sends this object's handle to a
 * Native function, throws through NativeException.Throw on a negative status, and wraps returned
 * handles in TcRelationMapEntryImpl or a new TcRelationMapEntryCollection. Entries can be created
 * from bit size, two bit offsets and a level, or from XML text, and the whole collection can be
 * written out as XML. TcRelationMapEntryCollectionEnum reads the size once and then fetches each
 * element through the indexer.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.Versioning;

	/// <summary>
	/// This type implements a Collection of ::TcRelationMapEntry objects.
	/// </summary>
	public class TcRelationMapEntryCollection : HandleOwner, ITcRelationMapEntryCollection, IEnumerable<ITcRelationMapEntry>, System.Collections.IEnumerable, IDynamicCastable
	{
		/// <summary>
		/// Initializes a new instance of the TcRelationMapEntryCollection class
		/// </summary>
		public TcRelationMapEntryCollection() : base(Native.CLSID_TcRelationMapEntryCollection)
		{
		}
		/// <summary>
		/// Wraps a native handle that already exists; GetItemRange and Clone use it for the handles
		/// they get back.
		/// </summary>
		internal TcRelationMapEntryCollection(IntPtr h) : base(h)
		{
		}

		/// <summary>
		/// Each call builds a new enumerator with its own position and size snapshot.
		/// </summary>
		public IEnumerator<ITcRelationMapEntry> GetEnumerator()
		{
			return new TcRelationMapEntryCollectionEnum(this);
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcRelationMapEntryCollectionEnum(this);
		}
		public int Size
		{
			get
			{
				int Size = 0;
				var hr = Native.ITcRelationMapEntryCollection_get_Size(GetHandle(), out Size);
				// Only a negative status counts as failure; zero and positive codes return the
				// size.
				if (hr < 0) { NativeException.Throw(hr); }
				return Size;
			}
		}

		public ITcRelationMapEntry this[int Index]
		{
			get
			{
				using (var _ppItem = new SharedHandle())
				{
					var hr = Native.ITcRelationMapEntryCollection_get_Item(GetHandle(), Index, out _ppItem.Ptr);
					if (hr < 0) { NativeException.Throw(hr); }
					// The handle holder is disposed as the getter leaves; if no handle was set,
					// null is returned.
					return _ppItem ? new TcRelationMapEntryImpl(_ppItem.Ptr) : null;
				}
			}
		}

		public ITcRelationMapEntryCollection GetItemRange(int lBound, int uBound)
		{
			using (var _pRange = new SharedHandle())
			{
				var hr = Native.ITcRelationMapEntryCollection_GetItemRange(GetHandle(), lBound, uBound, out _pRange.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				// The bounds are passed straight to the native call, which alone checks them; the
				// range comes back as its own collection wrapper.
				return _pRange ? new TcRelationMapEntryCollection(_pRange.Ptr) : null;
			}
		}

		public object[] ToArray()
		{
			using (var _ppsa = new ArrayWrapper())
			{
				// The native array is turned into object[] by the ArrayWrapper before the using
				// block disposes it.
				var hr = Native.ITcRelationMapEntryCollection_ToArray(GetHandle(), out _ppsa.m_psa);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppsa.ToObjectArray();
			}
		}

		public void AddItem(ITcRelationMapEntry pItem)
		{
			// A null entry is sent as IntPtr.Zero, and the resulting status decides whether this
			// throws.
			var hr = Native.ITcRelationMapEntryCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveItemRange(int lBound, int uBound)
		{
			var hr = Native.ITcRelationMapEntryCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			// The range bounds are passed on unchanged, so the native side decides which entries
			// go.
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveAll()
		{
			var hr = Native.ITcRelationMapEntryCollection_RemoveAll(GetHandle());
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public ITcRelationMapEntryCollection Clone()
		{
			using (var _ppTgt = new SharedHandle())
			{
				var hr = Native.ITcRelationMapEntryCollection_Clone(GetHandle(), out _ppTgt.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				// The clone gets a separate wrapper over its own returned handle.
				return _ppTgt ? new TcRelationMapEntryCollection(_ppTgt.Ptr) : null;
			}
		}

		public void RemoveItem(ITcRelationMapEntry pItem)
		{
			var hr = Native.ITcRelationMapEntryCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void SetItem(int Index, ITcRelationMapEntry pType)
		{
			// Replaces the entry at Index; a null entry is sent as IntPtr.Zero.
			var hr = Native.ITcRelationMapEntryCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public string ToXmlString()
		{
			using (var _ppStr = new StringWrapper())
			{
				// The native string received in the StringWrapper becomes a .NET string before the
				// wrapper is released.
				var hr = Native.ITcRelationMapEntryCollection_ToXmlString(GetHandle(), out _ppStr.m_str);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppStr.ToString();
			}
		}

		public ITcRelationMapEntry CreateItem(uint BitSize, uint BitOffsOwn = 0, uint BitOffsType = 0, uint Lvl = 0)
		{
			using (var _ppItem = new SharedHandle())
			{
				// Only BitSize has no default; the two offsets and Lvl default to 0 and go to the
				// native call as given.
				var hr = Native.ITcRelationMapEntryCollection_CreateItem(GetHandle(), BitSize, BitOffsOwn, BitOffsType, Lvl, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcRelationMapEntryImpl(_ppItem.Ptr) : null;
			}
		}

		/// <summary>
		/// Adds a new item to the collection from XML source
		/// </summary>
		/// <param name="pStr">XML source</param>
		/// <returns>Added item</returns>
		public ITcRelationMapEntry CreateItemFromXmlString(string pStr)
		{
			using (var _pStr = new StringWrapper(pStr))
			using (var _ppItem = new SharedHandle())
			{
				// The XML text stays wrapped for the call alone; a failing create returns a
				// negative status and throws.
				var hr = Native.ITcRelationMapEntryCollection_CreateItemFromXmlString(GetHandle(), _pStr.m_str, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcRelationMapEntryImpl(_ppItem.Ptr) : null;
			}
		}

	}

	/// <summary>
	/// Enumerator class for relationmapentrycollection
	/// </summary>
	public class TcRelationMapEntryCollectionEnum : IEnumerator<ITcRelationMapEntry>
	{
		public TcRelationMapEntryCollectionEnum(TcRelationMapEntryCollection x)
		{
			if (x == null)
				throw new ArgumentException("Collection is invalid.");
			Wrapped_ = x;
			// The size is taken once here, so entries added or removed later do not change the
			// number of MoveNext steps.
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
		public ITcRelationMapEntry Current
		{
			get
			{
				// Each read goes through the indexer, making a native call and a new wrapper;
				// before the first MoveNext the index is -1.
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		public bool MoveNext()
		{
			Index_++;
			// With Size_ 2, successive calls move to 0 and 1 and return true, then reach 2 and
			// return false.
			return Index_ < Size_;
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		public void Reset()
		{
			// Going back to -1 makes the next MoveNext revisit index 0, and the stored size is
			// kept.
			Index_ = -1;
		}

		/// <summary>
		/// Dummy member for System.IDisposable
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Upper limit for MoveNext, read from the collection in the constructor.
		/// </summary>
		private int Size_;
		private TcRelationMapEntryCollection Wrapped_;
		private int Index_ = -1;
	}
}

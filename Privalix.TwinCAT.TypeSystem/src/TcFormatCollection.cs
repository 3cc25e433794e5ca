/*
 * Wraps a native collection of format objects in a .NET class. Every member forwards to a Native
 * function with this object's handle, turns a negative status into an exception through
 * NativeException.Throw, and wraps any handle it gets back in TcFormatImpl or a new
 * TcFormatCollection. String and string-array arguments are converted through StringWrapper and
 * StringWrapperCollection for the span of one call, and a null item is passed on as IntPtr.Zero.
 * TcFormatCollectionEnum walks the collection by index through the indexer, so foreach makes one
 * native lookup for each read of Current.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.Versioning;

	/// <summary>
	/// This Collection contains an arbitrary count of ::TcFormat objects.
	/// </summary>
	public class TcFormatCollection : HandleOwner, ITcFormatCollection, IEnumerable<ITcFormat>, System.Collections.IEnumerable, IDynamicCastable
	{
		/// <summary>
		/// Initializes a new instance of the TcFormatCollection class
		/// </summary>
		public TcFormatCollection() : base(Native.CLSID_TcFormatCollection)
		{
		}
		/// <summary>
		/// Wraps a native handle that already exists instead of creating a new object; GetItemRange
		/// and Clone use it for the handles they receive.
		/// </summary>
		internal TcFormatCollection(IntPtr h) : base(h)
		{
		}

		/// <summary>
		/// Both the generic and non-generic enumerators are new TcFormatCollectionEnum instances,
		/// each with its own position and size snapshot.
		/// </summary>
		public IEnumerator<ITcFormat> GetEnumerator()
		{
			return new TcFormatCollectionEnum(this);
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcFormatCollectionEnum(this);
		}
		public int Size
		{
			get
			{
				int Size = 0;
				var hr = Native.ITcFormatCollection_get_Size(GetHandle(), out Size);
				// A negative status is a failure and throws; zero and positive success codes fall
				// through to the return.
				if (hr < 0) { NativeException.Throw(hr); }
				return Size;
			}
		}

		public ITcFormat this[int Index]
		{
			get
			{
				// The handle holder is disposed when the getter leaves, after the item wrapper has
				// been built from its pointer.
				using (var _ppItem = new SharedHandle())
				{
					var hr = Native.ITcFormatCollection_get_Item(GetHandle(), Index, out _ppItem.Ptr);
					if (hr < 0) { NativeException.Throw(hr); }
					// If the call succeeds but the handle holder does not test as set, the indexer
					// yields null instead of a wrapper.
					return _ppItem ? new TcFormatImpl(_ppItem.Ptr) : null;
				}
			}
		}

		/// <summary>
		/// The bounds go to the native call as given, so the native call checks them and sets their
		/// meaning; the result is a separate collection wrapper.
		/// </summary>
		public ITcFormatCollection GetItemRange(int lBound, int uBound)
		{
			using (var _pRange = new SharedHandle())
			{
				var hr = Native.ITcFormatCollection_GetItemRange(GetHandle(), lBound, uBound, out _pRange.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _pRange ? new TcFormatCollection(_pRange.Ptr) : null;
			}
		}

		/// <summary>
		/// The native array comes back in an ArrayWrapper, which turns it into object[] before the
		/// using block disposes the wrapper.
		/// </summary>
		public object[] ToArray()
		{
			using (var _ppsa = new ArrayWrapper())
			{
				var hr = Native.ITcFormatCollection_ToArray(GetHandle(), out _ppsa.m_psa);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppsa.ToObjectArray();
			}
		}

		public void AddItem(ITcFormat pItem)
		{
			// A null item is sent as IntPtr.Zero, and the native side decides whether that
			// succeeds or yields a failure status that throws here.
			var hr = Native.ITcFormatCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveItemRange(int lBound, int uBound)
		{
			var hr = Native.ITcFormatCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public void RemoveAll()
		{
			var hr = Native.ITcFormatCollection_RemoveAll(GetHandle());
			if (hr < 0) { NativeException.Throw(hr); }
		}

		/// <summary>
		/// Returns a clone of the item.
		/// </summary>
		/// <returns>Clone of item.</returns>
		public ITcFormatCollection Clone()
		{
			using (var _ppTgt = new SharedHandle())
			{
				var hr = Native.ITcFormatCollection_Clone(GetHandle(), out _ppTgt.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppTgt ? new TcFormatCollection(_ppTgt.Ptr) : null;
			}
		}

		public void RemoveItem(ITcFormat pItem)
		{
			var hr = Native.ITcFormatCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		/// <summary>
		/// Sets an item (only in arrays with dynamic size)
		/// </summary>
		/// <param name="Index">Index of the element to set.</param>
		/// <param name="pType">New item</param>
		public void SetItem(int Index, ITcFormat pType)
		{
			var hr = Native.ITcFormatCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
			if (hr < 0) { NativeException.Throw(hr); }
		}

		public ITcFormat CreateItem(string Name, string Preview, string PrintfX86, string[] pParamX86, string PrintfX64, string[] pParamX64)
		{
			// Each string and string array is wrapped for the native call, and the using chain
			// disposes all seven holders in reverse order after the call, whether it returns or
			// throws.
			using (var _pName = new StringWrapper(Name))
			using (var _pPreview = new StringWrapper(Preview))
			using (var _pPrintfX86 = new StringWrapper(PrintfX86))
			using (var _parrParamX86 = new StringWrapperCollection(pParamX86))
			using (var _pPrintfX64 = new StringWrapper(PrintfX64))
			using (var _parrParamX64 = new StringWrapperCollection(pParamX64))
			using (var _ppItem = new SharedHandle())
			{
				// Each parameter array goes with its own Count, so the native side receives the
				// x86 and x64 list lengths separately.
				var hr = Native.ITcFormatCollection_CreateItem(GetHandle(), _pName.m_str, _pPreview.m_str, _pPrintfX86.m_str, _parrParamX86, _parrParamX86.Count, _pPrintfX64.m_str, _parrParamX64, _parrParamX64.Count, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcFormatImpl(_ppItem.Ptr) : null;
			}
		}

		public ITcFormat LookupItem(string Name)
		{
			using (var _pName = new StringWrapper(Name))
			using (var _ppItem = new SharedHandle())
			{
				var hr = Native.ITcFormatCollection_LookupItem(GetHandle(), _pName.m_str, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				// A successful lookup that leaves the handle unset returns null; only a failing
				// status throws.
				return _ppItem ? new TcFormatImpl(_ppItem.Ptr) : null;
			}
		}

		public ITcFormat CreateItemFromXmlString(string pStr)
		{
			using (var _pStr = new StringWrapper(pStr))
			using (var _ppItem = new SharedHandle())
			{
				var hr = Native.ITcFormatCollection_CreateItemFromXmlString(GetHandle(), _pStr.m_str, out _ppItem.Ptr);
				if (hr < 0) { NativeException.Throw(hr); }
				return _ppItem ? new TcFormatImpl(_ppItem.Ptr) : null;
			}
		}

	}

	/// <summary>
	/// Enumerator class for formatcollection
	/// </summary>
	public class TcFormatCollectionEnum : IEnumerator<ITcFormat>
	{
		public TcFormatCollectionEnum(TcFormatCollection x)
		{
			if (x == null)
				throw new ArgumentException("Collection is invalid.");
			Wrapped_ = x;
			// The size is read once here, so later AddItem or RemoveItem calls do not change how
			// many steps MoveNext allows.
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
		public ITcFormat Current
		{
			get
			{
				// Each read calls the collection indexer, which makes a native call and builds a
				// new wrapper; a read before the first MoveNext passes -1 to it.
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		public bool MoveNext()
		{
			// Index_ starts at -1, so the first call moves to 0; with Size_ 3 the calls return
			// true at 0, 1 and 2 and false at 3.
			Index_++;
			return Index_ < Size_;
		}

		/// <summary>
		/// Dummy member for System.Collections.IEnumerator
		/// </summary>
		public void Reset()
		{
			// Going back to -1 makes the next MoveNext start again at index 0, and Size_ is not
			// read again.
			Index_ = -1;
		}

		/// <summary>
		/// Dummy member for System.IDisposable
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Element count taken when the enumerator was built, used as the upper limit in MoveNext.
		/// </summary>
		private int Size_;
		private TcFormatCollection Wrapped_;
		private int Index_ = -1;
	}
}

namespace Privalix.TwinCAT.TypeSystem
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.Versioning;

	/// <summary>
	/// This collection contains all ::TcDefault objects
	/// </summary>
	public class TcDefaultCollection : HandleOwner, ITcDefaultCollection, IEnumerable<ITcDefault>, System.Collections.IEnumerable, IDynamicCastable
	{
		/// <summary>
		/// Initializes a new instance of the TcDefaultCollection class
		/// </summary>
		public TcDefaultCollection() : base(Native.CLSID_TcDefaultCollection)
		{
		}
		/// <summary>
		/// This collection only allows reading by index and enumeration; it has no methods to add
		/// or remove items.
		/// </summary>
		internal TcDefaultCollection(IntPtr h) : base(h)
		{
		}

		public IEnumerator<ITcDefault> GetEnumerator()
		{
			return new TcDefaultCollectionEnum(this);
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcDefaultCollectionEnum(this);
		}
		public int Size
		{
			get
			{
				int Size = 0;
				var _ret_ = Native.ITcDefaultCollection_get_Size(GetHandle(), out Size);
				if (_ret_ < 0) { NativeException.Throw(_ret_); }
				return Size;
			}
		}

		public ITcDefault this[int Index]
		{
			get
			{
				using (var _ppItem = new SharedHandle())
				{
					var _ret_ = Native.ITcDefaultCollection_get_Item(GetHandle(), Index, out _ppItem.Ptr);
					if (_ret_ < 0) { NativeException.Throw(_ret_); }
					// An empty item pointer returns null, so a foreach over this collection can
					// give null elements.
					return _ppItem ? new TcDefaultImpl(_ppItem.Ptr) : null;
				}
			}
		}
	}

	/// <summary>
	/// Enumerator class for defaultcollection
	/// </summary>
	public class TcDefaultCollectionEnum : IEnumerator<ITcDefault>
	{
		public TcDefaultCollectionEnum(TcDefaultCollection x)
		{
			if (x == null)
				throw new ArgumentException("Collection is invalid.");
			Wrapped_ = x;
			// The count is taken once, so enumeration depends on the collection not shrinking
			// while it runs.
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
		public ITcDefault Current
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
			// With Size_ 3 this returns true for indexes 0, 1 and 2, and false on the fourth call.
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
		private TcDefaultCollection Wrapped_;
		private int Index_ = -1;
	}
}

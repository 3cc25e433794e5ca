/*
 * Provides .NET collection access to a native value collection. TcValueCollection forwards each
 * member to a Native.ITcValueCollection_* call, and TcValueCollectionEnum enumerates by index. New
 * values are created from a type, a target and a raw byte buffer. A negative status leads to
 * NativeException.Throw, and handle results are wrapped as TcValue or TcValueCollection only when
 * the SharedHandle converts to true.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
	#region TcValueCollectionEnum Class

	/// <summary>
	/// Enumerator that fetches each value through the indexer rather than from a copy.
	/// </summary>
	public class TcValueCollectionEnum : IEnumerator<ITcValue>
	{
		#region Constructors

		/// <summary>
		/// Null input raises ArgumentException. Size is captured once for the whole enumeration.
		/// </summary>
		public TcValueCollectionEnum(TcValueCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		#endregion // Constructors

		#region IEnumerator<ITcValue> implementation

		object IEnumerator.Current
		{
			get
			{
				return Wrapped_[Index_];
			}
		}

		public ITcValue Current
		{
			get
			{
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Advances from -1, so with a cached size of 0 the first call already returns false.
		/// </summary>
		public bool MoveNext()
		{
			++Index_;
			return (Index_ < Size_);
		}

		public void Reset()
		{
			Index_ = -1;
		}

		public void Dispose()
		{
		}

		#endregion // IEnumerator<ITcValue> implementation

		#region Private Fields

		/// <summary>
		/// Element count taken at construction and never re-read.
		/// </summary>
		private int Size_;
		private TcValueCollection Wrapped_;

		private int Index_ = -1;

		#endregion // Private Fields
	}

	#endregion // TcValueCollectionEnum Class

	#region TcValueCollection Class

	/// <summary>
	/// Uses the handle owned through HandleOwner for every native call below.
	/// </summary>
	public class TcValueCollection : HandleOwner, ITcValueCollection
	{
		#region Public Constructors

		public TcValueCollection() : base(Native.CLSID_TcValueCollection)
		{
		}
		#endregion // Public Constructors

		#region Internal Constructors

		/// <summary>
		/// Wraps existing handles, such as those returned by Clone and GetItemRange.
		/// </summary>
		internal TcValueCollection(IntPtr h) : base(h)
		{
		}
		#endregion // Internal Constructors

		#region IEnumerable<ITcValue> implementation

		public IEnumerator<ITcValue> GetEnumerator()
		{
			return new TcValueCollectionEnum(this);
		}

		#endregion // IEnumerable<ITcValue> implementation

		#region IEnumerable implementation

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcValueCollectionEnum(this);
		}

		#endregion // IEnumerable implementation

        #region Public Properties

        /// <summary>
        /// Reads the count from the native side on each access.
        /// </summary>
        public int Size
        {
            get
            {
				int cnt;
                int hr = Native.ITcValueCollection_get_Size(GetHandle(), out cnt);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
                return cnt;
            }
        }

        #endregion // Public Properties

        #region Public Indexers

        /// <summary>
        /// Creates a new TcValue wrapper per access, or returns null when no handle comes back.
        /// </summary>
        public ITcValue this[int Index]
        {
            get
            {
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcValueCollection_get_Item(GetHandle(), Index, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcValue(result.Ptr) : null;
				}
            }
        }

        #endregion Public Indexers

        #region Public Methods

        /// <summary>
        /// Forwards the bounds unchanged and wraps the returned handle as a new collection.
        /// </summary>
        public ITcValueCollection GetItemRange(int lBound, int uBound)
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcValueCollection_GetItemRange(GetHandle(), lBound, uBound, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcValueCollection(result.Ptr) : null;
			}
        }

        public object[] ToArray()
        {
			using (ArrayWrapper result = new ArrayWrapper())
			{
				int hr = Native.ITcValueCollection_ToArray(GetHandle(), out result.m_psa);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return result.ToObjectArray();
			}
        }

        /// <summary>
        /// A null value is sent as IntPtr.Zero.
        /// </summary>
        public void AddItem(ITcValue pItem)
        {
		    int hr = Native.ITcValueCollection_AddItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcValueCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Empties the collection through a single native call; a negative status is thrown.
        /// </summary>
        public void RemoveAll()
        {
            int hr = Native.ITcValueCollection_RemoveAll(GetHandle());
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public ITcValueCollection Clone()
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcValueCollection_Clone(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcValueCollection(result.Ptr) : null;
			}
        }

        public void RemoveItem(ITcValue pItem)
        {
		    int hr = Native.ITcValueCollection_RemoveItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Replaces the entry at Index; null becomes IntPtr.Zero.
        /// </summary>
        public void SetItem(int Index, ITcValue pType)
        {
		    int hr = Native.ITcValueCollection_SetItem(GetHandle(), Index, ((pType == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pType)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Creates a value of pType for Target from the raw bytes in pData. The result comes back
        /// wrapped, or as null when the native side returns no handle.
        /// </summary>
        public ITcValue CreateItem(ITcType pType, TcTarget Target, byte[] pData)
        {
			// The length is derived from the array; a null buffer is passed with a length of 0,
			// and a 16-byte buffer with 16.
			int cbLength_Param = (pData == null) ? 0 : pData.Length;
			using (SharedHandle result = new SharedHandle())
			{
			    int hr = Native.ITcValueCollection_CreateItem(GetHandle(), ((pType == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pType)), Target, (pData), cbLength_Param, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcValue(result.Ptr) : null;
			}
        }

        #endregion Public Methods

	}

	#endregion // TcValueCollection Class
}

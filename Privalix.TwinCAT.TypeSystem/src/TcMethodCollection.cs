/*
 * Exposes a native method collection through a .NET collection API. TcMethodCollection keeps its
 * native handle through HandleOwner and forwards each operation to the matching
 * Native.ITcMethodCollection_* call. TcMethodCollectionEnum walks the collection by index so that
 * foreach works. A negative status is treated as failure and passed to NativeException.Throw
 * before any result is used. A returned handle is received into a SharedHandle and wrapped as a
 * TcMethodImpl or TcMethodCollection only when it converts to true; otherwise the caller gets
 * null. A null object argument is sent as IntPtr.Zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
	#region TcMethodCollectionEnum Class

	/// <summary>
	/// Index-based enumerator over a TcMethodCollection. It keeps no snapshot of the items and
	/// fetches each element through the collection's indexer.
	/// </summary>
	public class TcMethodCollectionEnum : IEnumerator<ITcMethod>
	{
		#region Constructors

		/// <summary>
		/// A null collection raises ArgumentException rather than ArgumentNullException. Size is
		/// read only once, here, so later additions or removals do not change how many steps
		/// MoveNext allows.
		/// </summary>
		public TcMethodCollectionEnum(TcMethodCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		#endregion // Constructors

		#region IEnumerator<ITcMethod> implementation

		object IEnumerator.Current
		{
			get
			{
				// Each read goes back through the indexer, so reading Current twice makes two
				// native lookups and yields two separate wrapper objects.
				return Wrapped_[Index_];
			}
		}

		public ITcMethod Current
		{
			get
			{
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Index_ starts at -1, so the first call moves to 0. With a cached size of 3, calls return
		/// true for indices 0, 1 and 2 and false once the index reaches 3. An empty collection
		/// returns false on the first call.
		/// </summary>
		public bool MoveNext()
		{
			++Index_;
			return (Index_ < Size_);
		}

		public void Reset()
		{
			// Goes back to the position before the first element, the same as the field's initial
			// value, so the next MoveNext lands on index 0.
			Index_ = -1;
		}

		/// <summary>
		/// The enumerator holds no handle of its own, so there is nothing to release here.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion // IEnumerator<ITcMethod> implementation

		#region Private Fields

		/// <summary>
		/// Element count captured by the constructor; MoveNext compares against it and never
		/// queries Size again.
		/// </summary>
		private int Size_;
		private TcMethodCollection Wrapped_;

		private int Index_ = -1;

		#endregion // Private Fields
	}

	#endregion // TcMethodCollectionEnum Class

	#region TcMethodCollection Class

	/// <summary>
	/// The handle this object owns through HandleOwner is what GetHandle supplies to every native
	/// call below.
	/// </summary>
	public class TcMethodCollection : HandleOwner, ITcMethodCollection
	{
		#region Public Constructors

		/// <summary>
		/// Creates a new native collection from its class id through the HandleOwner base.
		/// </summary>
		public TcMethodCollection() : base(Native.CLSID_TcMethodCollection)
		{
		}
		#endregion // Public Constructors

		#region Internal Constructors

		/// <summary>
		/// Wraps a handle that already exists; GetItemRange and Clone use this to return their
		/// results.
		/// </summary>
		internal TcMethodCollection(IntPtr h) : base(h)
		{
		}
		#endregion // Internal Constructors

		#region IEnumerable<ITcMethod> implementation

		public IEnumerator<ITcMethod> GetEnumerator()
		{
			return new TcMethodCollectionEnum(this);
		}

		#endregion // IEnumerable<ITcMethod> implementation

		#region IEnumerable implementation

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcMethodCollectionEnum(this);
		}

		#endregion // IEnumerable implementation

        #region Public Properties

        /// <summary>
        /// Queried from the native side on every read, so the count follows the current contents.
        /// The out value is returned only after a non-negative status.
        /// </summary>
        public int Size
        {
            get
            {
				int cnt;
                int hr = Native.ITcMethodCollection_get_Size(GetHandle(), out cnt);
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
        /// The index is forwarded without a managed range check. A null result means the call
        /// succeeded but returned no handle.
        /// </summary>
        public ITcMethod this[int Index]
        {
            get
            {
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcMethodCollection_get_Item(GetHandle(), Index, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcMethodImpl(result.Ptr) : null;
				}
            }
        }

        #endregion Public Indexers

        #region Public Methods

        /// <summary>
        /// The bounds are passed unchanged. A successful call yields a new collection wrapper over
        /// the returned handle, or null when no handle comes back.
        /// </summary>
        public ITcMethodCollection GetItemRange(int lBound, int uBound)
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcMethodCollection_GetItemRange(GetHandle(), lBound, uBound, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcMethodCollection(result.Ptr) : null;
			}
        }

        /// <summary>
        /// The native call fills the ArrayWrapper, which is converted to object[] before the using
        /// block disposes it.
        /// </summary>
        public object[] ToArray()
        {
			using (ArrayWrapper result = new ArrayWrapper())
			{
				int hr = Native.ITcMethodCollection_ToArray(GetHandle(), out result.m_psa);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return result.ToObjectArray();
			}
        }

        /// <summary>
        /// A null item is sent as IntPtr.Zero instead of being rejected on the managed side.
        /// </summary>
        public void AddItem(ITcMethod pItem)
        {
		    int hr = Native.ITcMethodCollection_AddItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcMethodCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public void RemoveAll()
        {
            int hr = Native.ITcMethodCollection_RemoveAll(GetHandle());
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Returns a separate wrapper over the handle produced by the native clone, never this same
        /// object.
        /// </summary>
        public ITcMethodCollection Clone()
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcMethodCollection_Clone(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcMethodCollection(result.Ptr) : null;
			}
        }

        public void RemoveItem(ITcMethod pItem)
        {
		    int hr = Native.ITcMethodCollection_RemoveItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public void SetItem(int Index, ITcMethod pType)
        {
		    int hr = Native.ITcMethodCollection_SetItem(GetHandle(), Index, ((pType == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pType)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// The native string lands in a StringWrapper and is copied into a managed string before
        /// the wrapper is disposed.
        /// </summary>
        public string ToXmlString()
        {
			using (StringWrapper result = new StringWrapper())
			{
				int hr = Native.ITcMethodCollection_ToXmlString(GetHandle(), out result.m_str);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return result.ToString();
			}
        }

        /// <summary>
        /// Name is wrapped for the native call. Null comes back when the lookup succeeds but yields
        /// no handle.
        /// </summary>
        public ITcMethod LookupItem(string Name)
        {
			using (StringWrapper nameStr = new StringWrapper(Name))
			{
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcMethodCollection_LookupItem(GetHandle(), nameStr.m_str, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcMethodImpl(result.Ptr) : null;
				}
			}
        }

        /// <summary>
        /// Every argument except Name has a default. Each null object reference is sent as
        /// IntPtr.Zero, VTableIndex defaults to -1, and all values go unchanged into a single
        /// native creation call.
        /// </summary>
        public ITcMethod CreateItem(string Name, TcMethodFlags Flags = TcMethodFlags.TC_METHOD_FLAG_UNDEFINED, ITcTypeRef pRetType = null, ITcArrayInfoCollection pRetArrayInfo = null, long RetBitSizeX86 = 0, long RetBitSizeX64 = 0, ITcMethodParamCollection pParam = null, ITcMethodParamCollection pLocals = null, int VTableIndex = -1, ITcPropertyCollection pProps = null, ITcLangTxt pComment = null)
        {
			using (StringWrapper nameStr = new StringWrapper(Name))
			{
				using (SharedHandle result = new SharedHandle())
				{
				    int hr = Native.ITcMethodCollection_CreateItem(GetHandle(), nameStr.m_str, Flags, ((pRetType == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pRetType)), ((pRetArrayInfo == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pRetArrayInfo)), RetBitSizeX86, RetBitSizeX64, ((pParam == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pParam)), ((pLocals == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pLocals)), VTableIndex, ((pProps == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pProps)), ((pComment == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pComment)), out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcMethodImpl(result.Ptr) : null;
				}
			}
        }

        /// <summary>
        /// The XML text is handed to the native side as a wrapped string; the new method comes back
        /// wrapped, or as null when no handle is returned.
        /// </summary>
        public ITcMethod CreateItemFromXmlString(string pStr)
        {
			using (StringWrapper pStrStr = new StringWrapper(pStr))
			{
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcMethodCollection_CreateItemFromXmlString(GetHandle(), pStrStr.m_str, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcMethodImpl(result.Ptr) : null;
				}
			}
        }

        #endregion Public Methods

	}

	#endregion // TcMethodCollection Class
}

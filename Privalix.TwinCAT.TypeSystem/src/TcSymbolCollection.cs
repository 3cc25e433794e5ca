/*
 * Exposes a native symbol collection as a .NET collection. TcSymbolCollection forwards each
 * operation to a Native.ITcSymbolCollection_* call, and TcSymbolCollectionEnum walks it by index.
 * Besides positional access, symbols can be looked up by name, by pid, or by pid together with
 * size and target. Symbols can also be bulk-loaded from a raw byte stream against a type system.
 * Negative status codes are thrown through NativeException.Throw. Handle results become TcSymbol
 * or TcSymbolCollection wrappers only when the SharedHandle converts to true.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
	#region TcSymbolCollectionEnum Class

	/// <summary>
	/// Enumerator that asks the collection's indexer for each symbol as it advances.
	/// </summary>
	public class TcSymbolCollectionEnum : IEnumerator<ITcSymbol>
	{
		#region Constructors

		/// <summary>
		/// Throws ArgumentException for null. The count is read here once and is not refreshed
		/// during enumeration.
		/// </summary>
		public TcSymbolCollectionEnum(TcSymbolCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		#endregion // Constructors

		#region IEnumerator<ITcSymbol> implementation

		object IEnumerator.Current
		{
			get
			{
				// Each read performs a new native lookup and returns a new TcSymbol wrapper.
				return Wrapped_[Index_];
			}
		}

		public ITcSymbol Current
		{
			get
			{
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// The first call moves Index_ from -1 to 0. A cached size of 4 gives true for indices 0 to
		/// 3 and false at 4.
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

		#endregion // IEnumerator<ITcSymbol> implementation

		#region Private Fields

		/// <summary>
		/// Count fixed at construction; MoveNext uses it as its upper limit.
		/// </summary>
		private int Size_;
		private TcSymbolCollection Wrapped_;

		private int Index_ = -1;

		#endregion // Private Fields
	}

	#endregion // TcSymbolCollectionEnum Class

	#region TcSymbolCollection Class

	/// <summary>
	/// Every native call below receives this object's handle through GetHandle.
	/// </summary>
	public class TcSymbolCollection : HandleOwner, ITcSymbolCollection
	{
		#region Public Constructors

		public TcSymbolCollection() : base(Native.CLSID_TcSymbolCollection)
		{
		}
		#endregion // Public Constructors

		#region Internal Constructors

		/// <summary>
		/// Wraps handles returned by GetItemRange and Clone.
		/// </summary>
		internal TcSymbolCollection(IntPtr h) : base(h)
		{
		}
		#endregion // Internal Constructors

		#region IEnumerable<ITcSymbol> implementation

		public IEnumerator<ITcSymbol> GetEnumerator()
		{
			return new TcSymbolCollectionEnum(this);
		}

		#endregion // IEnumerable<ITcSymbol> implementation

		#region IEnumerable implementation

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcSymbolCollectionEnum(this);
		}

		#endregion // IEnumerable implementation

        #region Public Properties

        /// <summary>
        /// Fetched from the native collection on every read.
        /// </summary>
        public int Size
        {
            get
            {
				int cnt;
                int hr = Native.ITcSymbolCollection_get_Size(GetHandle(), out cnt);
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
        /// Returns null when the call succeeds without yielding a handle; failures are thrown
        /// instead.
        /// </summary>
        public ITcSymbol this[int Index]
        {
            get
            {
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcSymbolCollection_get_Item(GetHandle(), Index, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcSymbol(result.Ptr) : null;
				}
            }
        }

        #endregion Public Indexers

        #region Public Methods

        /// <summary>
        /// The bounds are forwarded as given. The result is a separate collection wrapper, or null.
        /// </summary>
        public ITcSymbolCollection GetItemRange(int lBound, int uBound)
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcSymbolCollection_GetItemRange(GetHandle(), lBound, uBound, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcSymbolCollection(result.Ptr) : null;
			}
        }

        public object[] ToArray()
        {
			using (ArrayWrapper result = new ArrayWrapper())
			{
				int hr = Native.ITcSymbolCollection_ToArray(GetHandle(), out result.m_psa);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return result.ToObjectArray();
			}
        }

        /// <summary>
        /// A null symbol is passed as IntPtr.Zero; any rejection comes back as a negative status.
        /// </summary>
        public void AddItem(ITcSymbol pItem)
        {
		    int hr = Native.ITcSymbolCollection_AddItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Both bounds are sent unchanged; a negative status is thrown.
        /// </summary>
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcSymbolCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public void RemoveAll()
        {
            int hr = Native.ITcSymbolCollection_RemoveAll(GetHandle());
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public ITcSymbolCollection Clone()
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcSymbolCollection_Clone(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcSymbolCollection(result.Ptr) : null;
			}
        }

        public void RemoveItem(ITcSymbol pItem)
        {
		    int hr = Native.ITcSymbolCollection_RemoveItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Replaces the symbol at Index. A null replacement is passed as IntPtr.Zero.
        /// </summary>
        public void SetItem(int Index, ITcSymbol pType)
        {
		    int hr = Native.ITcSymbolCollection_SetItem(GetHandle(), Index, ((pType == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pType)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Target defaults to TcTarget.TC_TARGET_32. Null type, comment or properties are each sent
        /// as IntPtr.Zero, and the new symbol comes back wrapped, or as null.
        /// </summary>
        public ITcSymbol CreateItem(string Name, ITcType pType, TcTarget Target = TcTarget.TC_TARGET_32, ITcLangTxt pComment = null, ITcPropertyCollection pProps = null)
        {
			using (StringWrapper nameStr = new StringWrapper(Name))
			{
				using (SharedHandle result = new SharedHandle())
				{
				    int hr = Native.ITcSymbolCollection_CreateItem(GetHandle(), nameStr.m_str, ((pType == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pType)), Target, ((pComment == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pComment)), ((pProps == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pProps)), out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcSymbol(result.Ptr) : null;
				}
			}
        }

        /// <summary>
        /// shortName defaults to true and is passed to the native lookup together with the wrapped
        /// Name.
        /// </summary>
        public ITcSymbol LookupItem(string Name, bool shortName = true)
        {
			using (StringWrapper nameStr = new StringWrapper(Name))
			{
				using (SharedHandle result = new SharedHandle())
				{
				    int hr = Native.ITcSymbolCollection_LookupItem(GetHandle(), nameStr.m_str, shortName, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcSymbol(result.Ptr) : null;
				}
			}
        }

        /// <summary>
        /// Looks a symbol up by its numeric pid alone. Null means the call succeeded without
        /// returning a handle.
        /// </summary>
        public ITcSymbol LookupItemByPid(uint pid)
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcSymbolCollection_LookupItemByPid(GetHandle(), pid, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcSymbol(result.Ptr) : null;
			}
        }

        /// <summary>
        /// Narrows the pid lookup by byte length and target; all three values are forwarded
        /// unchanged.
        /// </summary>
        public ITcSymbol LookupItemByPidAndSize(uint pid, int cbLength, TcTarget Target)
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcSymbolCollection_LookupItemByPidAndSize(GetHandle(), pid, cbLength, Target, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcSymbol(result.Ptr) : null;
			}
        }

        /// <summary>
        /// Loads symbols from a raw ADS byte stream, interpreted according to Version and Mode
        /// against the given type system.
        /// </summary>
        public void AddItemsFromSymbolInfo(ITcTypeSystemEx pTypeSys, TcSymbolHdrVer Version, TcSymbolLoaderMode Mode, byte[] pAdsStream)
        {
			// The byte count travels with the array, so a null stream is passed together with a
			// length of 0.
			int cbLength_pAdsStream = (pAdsStream == null) ? 0 : pAdsStream.Length;
		    int hr = Native.ITcSymbolCollection_AddItemsFromSymbolInfo(GetHandle(), ((pTypeSys == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pTypeSys)), Version, Mode, (pAdsStream), cbLength_pAdsStream);
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        #endregion Public Methods

	}

	#endregion // TcSymbolCollection Class
}

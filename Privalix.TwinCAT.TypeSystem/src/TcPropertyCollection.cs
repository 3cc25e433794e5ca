/*
 * Wraps a native property collection keyed by strings. TcPropertyCollection sends each operation
 * to a Native.ITcPropertyCollection_* call, and TcPropertyCollectionEnum iterates by position.
 * Entries can be reached by position, by key, or by name with optional case-insensitive matching.
 * Keys and Values come back as object arrays, and Import merges another collection into this one.
 * Any negative status is thrown through NativeException.Throw, and a SharedHandle result is
 * wrapped only when it converts to true.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
	#region TcPropertyCollectionEnum Class

	/// <summary>
	/// Positional enumerator that fetches each property through the indexer as it goes.
	/// </summary>
	public class TcPropertyCollectionEnum : IEnumerator<ITcProperty>
	{
		#region Constructors

		/// <summary>
		/// Rejects a null collection with ArgumentException and caches Size for the rest of the
		/// enumeration.
		/// </summary>
		public TcPropertyCollectionEnum(TcPropertyCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		#endregion // Constructors

		#region IEnumerator<ITcProperty> implementation

		object IEnumerator.Current
		{
			get
			{
				// Performs a native lookup on every read, creating a new TcPropertyImpl each time.
				return Wrapped_[Index_];
			}
		}

		public ITcProperty Current
		{
			get
			{
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Starting from -1, a cached size of 1 gives true once, at index 0, and then false.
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

		#endregion // IEnumerator<ITcProperty> implementation

		#region Private Fields

		/// <summary>
		/// Snapshot of the count at construction; changes to the collection afterwards do not
		/// affect it.
		/// </summary>
		private int Size_;
		private TcPropertyCollection Wrapped_;

		private int Index_ = -1;

		#endregion // Private Fields
	}

	#endregion // TcPropertyCollectionEnum Class

	#region TcPropertyCollection Class

	/// <summary>
	/// Property collection in which each entry has a string key; the methods below address entries
	/// by key as well as by position.
	/// </summary>
	public class TcPropertyCollection : HandleOwner, ITcPropertyCollection
	{
		#region Public Constructors

		public TcPropertyCollection() : base(Native.CLSID_TcPropertyCollection)
		{
		}
		#endregion // Public Constructors

		#region Internal Constructors

		/// <summary>
		/// Wraps an existing native handle, as Clone does with its result.
		/// </summary>
		internal TcPropertyCollection(IntPtr h) : base(h)
		{
		}
		#endregion // Internal Constructors

		#region IEnumerable<ITcProperty> implementation

		public IEnumerator<ITcProperty> GetEnumerator()
		{
			return new TcPropertyCollectionEnum(this);
		}

		#endregion // IEnumerable<ITcProperty> implementation

		#region IEnumerable implementation

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcPropertyCollectionEnum(this);
		}

		#endregion // IEnumerable implementation

        #region Public Properties

        /// <summary>
        /// Re-queried on each read instead of being cached in the wrapper.
        /// </summary>
        public int Size
        {
            get
            {
				int cnt;
                int hr = Native.ITcPropertyCollection_get_Size(GetHandle(), out cnt);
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
        /// Positional access, in contrast to the key-based LookupItem below. Null means no handle
        /// was returned.
        /// </summary>
        public ITcProperty this[int Index]
        {
            get
            {
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcPropertyCollection_get_Item(GetHandle(), Index, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcPropertyImpl(result.Ptr) : null;
				}
            }
        }

        #endregion Public Indexers

        #region Public Methods

        /// <summary>
        /// Finds an entry by its key. Compare LookupItemByName, which matches by name and can
        /// ignore case.
        /// </summary>
        public ITcProperty LookupItem(string Key)
        {
			using (StringWrapper keyStr = new StringWrapper(Key))
			{
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcPropertyCollection_LookupItem(GetHandle(), keyStr.m_str, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcPropertyImpl(result.Ptr) : null;
				}
			}
        }

        /// <summary>
        /// Each read makes a new native call and returns a new object[] of the keys.
        /// </summary>
        public object[] Keys
        {
            get
            {
				using (ArrayWrapper result = new ArrayWrapper())
				{
					int hr = Native.ITcPropertyCollection_get_Keys(GetHandle(), out result.m_psa);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return result.ToObjectArray();
				}
            }
        }

        /// <summary>
        /// Built the same way as Keys, through a separate native call.
        /// </summary>
        public object[] Values
        {
            get
            {
				using (ArrayWrapper result = new ArrayWrapper())
				{
					int hr = Native.ITcPropertyCollection_get_Values(GetHandle(), out result.m_psa);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return result.ToObjectArray();
				}
            }
        }

        /// <summary>
        /// Stores pItem under Key. A null item is forwarded as IntPtr.Zero.
        /// </summary>
        public void InsertItem(string Key, ITcProperty pItem)
        {
			using (StringWrapper keyStr = new StringWrapper(Key))
			{
			    int hr = Native.ITcPropertyCollection_InsertItem(GetHandle(), (keyStr.m_str), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
        }

        /// <summary>
        /// Removes by key rather than by item reference, unlike the other collections in this
        /// namespace.
        /// </summary>
        public void RemoveItem(string Key)
        {
			using (StringWrapper keyStr = new StringWrapper(Key))
			{
			    int hr = Native.ITcPropertyCollection_RemoveItem(GetHandle(), (keyStr.m_str));
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
        }

        public void RemoveAll()
        {
            int hr = Native.ITcPropertyCollection_RemoveAll(GetHandle());
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Returns a new wrapper over the cloned handle, or null when the native side returns none.
        /// </summary>
        public ITcPropertyCollection Clone()
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcPropertyCollection_Clone(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcPropertyCollection(result.Ptr) : null;
			}
        }

        public string ToXmlString()
        {
			using (StringWrapper result = new StringWrapper())
			{
				int hr = Native.ITcPropertyCollection_ToXmlString(GetHandle(), out result.m_str);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return result.ToString();
			}
        }

        /// <summary>
        /// Name and Value are both wrapped for the call. The optional description is sent as
        /// IntPtr.Zero when null.
        /// </summary>
        public ITcProperty CreateItem(string Name, string Value, ITcLangTxt pDescription = null)
        {
			using (StringWrapper nameStr = new StringWrapper(Name))
			{
				using (StringWrapper valueStr = new StringWrapper(Value))
				{
					using (SharedHandle result = new SharedHandle())
					{
						int hr = Native.ITcPropertyCollection_CreateItem(GetHandle(), nameStr.m_str, (valueStr.m_str), ((pDescription == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pDescription)), out result.Ptr);
						if (hr < 0)
						{
							NativeException.Throw(hr);
						}
						return ((bool)result) ? new TcPropertyImpl(result.Ptr) : null;
					}
				}
			}
        }

        /// <summary>
        /// Builds a single property from XML text and returns it wrapped, or null when no handle
        /// comes back.
        /// </summary>
        public ITcProperty CreateItemFromXmlString(string pStr)
        {
			using (StringWrapper pStrStr = new StringWrapper(pStr))
			{
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcPropertyCollection_CreateItemFromXmlString(GetHandle(), pStrStr.m_str, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcPropertyImpl(result.Ptr) : null;
				}
			}
        }

        /// <summary>
        /// ignoreCase defaults to true, so a lookup for a name matches entries that differ from it
        /// only in letter case unless false is passed.
        /// </summary>
        public ITcProperty LookupItemByName(string name, bool ignoreCase = true)
        {
			using (StringWrapper nameStr = new StringWrapper(name))
			{
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcPropertyCollection_LookupItemByName(GetHandle(), nameStr.m_str, ignoreCase, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcPropertyImpl(result.Ptr) : null;
				}
			}
        }

        /// <summary>
        /// Copies entries from pSrc into this collection. Override and ByValue both default to
        /// false and are passed through unchanged. A null source is sent as IntPtr.Zero.
        /// </summary>
        public void Import(ITcPropertyCollection pSrc, bool Override = false, bool ByValue = false)
        {
		    int hr = Native.ITcPropertyCollection_Import(GetHandle(), ((pSrc == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pSrc)), Override, ByValue);
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        #endregion Public Methods

	}

	#endregion // TcPropertyCollection Class
}

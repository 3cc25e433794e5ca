/*
 * Gives .NET collection access to a native collection of named constants.
 * TcNamedConstantCollection forwards each member to a Native.ITcNamedConstantCollection_* call on
 * its own handle. TcNamedConstantCollectionEnum steps through the collection by index for foreach.
 * Negative status codes become exceptions through NativeException.Throw. Handle results are
 * wrapped as TcNamedConstantImpl or TcNamedConstantCollection only when the SharedHandle converts
 * to true, and null otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
	#region TcNamedConstantCollectionEnum Class

	/// <summary>
	/// Enumerator that reads each element through the collection's indexer instead of copying the
	/// items up front.
	/// </summary>
	public class TcNamedConstantCollectionEnum : IEnumerator<ITcNamedConstant>
	{
		#region Constructors

		/// <summary>
		/// Null input raises ArgumentException. The element count is fixed at this point for the
		/// whole enumeration.
		/// </summary>
		public TcNamedConstantCollectionEnum(TcNamedConstantCollection x)
		{
			if (x == null)
			{
				throw new ArgumentException("Collection is invalid.");
			}
			Wrapped_ = x;
			Size_ = Wrapped_.Size;
		}

		#endregion // Constructors

		#region IEnumerator<ITcNamedConstant> implementation

		object IEnumerator.Current
		{
			get
			{
				// Every read performs a fresh native lookup at the current index and returns a new
				// wrapper.
				return Wrapped_[Index_];
			}
		}

		public ITcNamedConstant Current
		{
			get
			{
				return Wrapped_[Index_];
			}
		}

		/// <summary>
		/// Moves from -1 to 0 on the first call. For a cached size of 2, it returns true twice and
		/// then false.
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

		#endregion // IEnumerator<ITcNamedConstant> implementation

		#region Private Fields

		/// <summary>
		/// Count taken once at construction; it is never refreshed.
		/// </summary>
		private int Size_;
		private TcNamedConstantCollection Wrapped_;

		private int Index_ = -1;

		#endregion // Private Fields
	}

	#endregion // TcNamedConstantCollectionEnum Class

	#region TcNamedConstantCollection Class

	/// <summary>
	/// Each call below passes this object's handle, obtained through GetHandle, to the native
	/// collection functions.
	/// </summary>
	public class TcNamedConstantCollection : HandleOwner, ITcNamedConstantCollection
	{
		#region Public Constructors

		/// <summary>
		/// Builds a new native collection from the class id.
		/// </summary>
		public TcNamedConstantCollection() : base(Native.CLSID_TcNamedConstantCollection)
		{
		}
		#endregion // Public Constructors

		#region Internal Constructors

		/// <summary>
		/// Used to wrap handles returned by GetItemRange and Clone.
		/// </summary>
		internal TcNamedConstantCollection(IntPtr h) : base(h)
		{
		}
		#endregion // Internal Constructors

		#region IEnumerable<ITcNamedConstant> implementation

		public IEnumerator<ITcNamedConstant> GetEnumerator()
		{
			return new TcNamedConstantCollectionEnum(this);
		}

		#endregion // IEnumerable<ITcNamedConstant> implementation

		#region IEnumerable implementation

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TcNamedConstantCollectionEnum(this);
		}

		#endregion // IEnumerable implementation

        #region Public Properties

        /// <summary>
        /// Asks the native collection each time it is read, so the result tracks additions and
        /// removals.
        /// </summary>
        public int Size
        {
            get
            {
				int cnt;
                int hr = Native.ITcNamedConstantCollection_get_Size(GetHandle(), out cnt);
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
        /// Out-of-range or other failures surface only as a negative status, which is thrown. A
        /// successful call without a handle yields null.
        /// </summary>
        public ITcNamedConstant this[int Index]
        {
            get
            {
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcNamedConstantCollection_get_Item(GetHandle(), Index, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcNamedConstantImpl(result.Ptr) : null;
				}
            }
        }

        #endregion Public Indexers

        #region Public Methods

        /// <summary>
        /// Both bounds go to the native call as given. The result is a distinct collection wrapper,
        /// or null when no handle comes back.
        /// </summary>
        public ITcNamedConstantCollection GetItemRange(int lBound, int uBound)
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcNamedConstantCollection_GetItemRange(GetHandle(), lBound, uBound, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcNamedConstantCollection(result.Ptr) : null;
			}
        }

        /// <summary>
        /// The returned array is converted to object[] before the ArrayWrapper is disposed.
        /// </summary>
        public object[] ToArray()
        {
			using (ArrayWrapper result = new ArrayWrapper())
			{
				int hr = Native.ITcNamedConstantCollection_ToArray(GetHandle(), out result.m_psa);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return result.ToObjectArray();
			}
        }

        /// <summary>
        /// Null is forwarded as IntPtr.Zero, with no managed-side validation.
        /// </summary>
        public void AddItem(ITcNamedConstant pItem)
        {
		    int hr = Native.ITcNamedConstantCollection_AddItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcNamedConstantCollection_RemoveItemRange(GetHandle(), lBound, uBound);
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        public void RemoveAll()
        {
            int hr = Native.ITcNamedConstantCollection_RemoveAll(GetHandle());
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Wraps the clone's handle in a new TcNamedConstantCollection, or returns null when no
        /// handle is produced.
        /// </summary>
        public ITcNamedConstantCollection Clone()
        {
			using (SharedHandle result = new SharedHandle())
			{
				int hr = Native.ITcNamedConstantCollection_Clone(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return ((bool)result) ? new TcNamedConstantCollection(result.Ptr) : null;
			}
        }

        public void RemoveItem(ITcNamedConstant pItem)
        {
		    int hr = Native.ITcNamedConstantCollection_RemoveItem(GetHandle(), ((pItem == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pItem)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Replaces the entry at Index; a null replacement is passed as IntPtr.Zero.
        /// </summary>
        public void SetItem(int Index, ITcNamedConstant pType)
        {
		    int hr = Native.ITcNamedConstantCollection_SetItem(GetHandle(), Index, ((pType == null) ? IntPtr.Zero : HandleOwner.GetHandlePtr(pType)));
			if (hr < 0)
			{
				NativeException.Throw(hr);
			}
        }

        /// <summary>
        /// Serialises the collection on the native side and copies the text out of the
        /// StringWrapper before it is disposed.
        /// </summary>
        public string ToXmlString()
        {
			using (StringWrapper result = new StringWrapper())
			{
				int hr = Native.ITcNamedConstantCollection_ToXmlString(GetHandle(), out result.m_str);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
				return result.ToString();
			}
        }

        /// <summary>
        /// Name and Value are each wrapped as native strings that live until the call returns.
        /// IsReplaceView defaults to false and is passed through unchanged.
        /// </summary>
        public ITcNamedConstant CreateItem(string Name, string Value, bool IsReplaceView = false)
        {
			using (StringWrapper nameStr = new StringWrapper(Name))
			{
				using (StringWrapper valueStr = new StringWrapper(Value))
				{
					using (SharedHandle result = new SharedHandle())
					{
					    int hr = Native.ITcNamedConstantCollection_CreateItem(GetHandle(), nameStr.m_str, (valueStr.m_str), IsReplaceView, out result.Ptr);
						if (hr < 0)
						{
							NativeException.Throw(hr);
						}
						return ((bool)result) ? new TcNamedConstantImpl(result.Ptr) : null;
					}
				}
			}
        }

        /// <summary>
        /// Creates one named constant from XML text and returns it wrapped, or null when the native
        /// side yields no handle.
        /// </summary>
        public ITcNamedConstant CreateItemFromXmlString(string pStr)
        {
			using (StringWrapper pStrStr = new StringWrapper(pStr))
			{
				using (SharedHandle result = new SharedHandle())
				{
					int hr = Native.ITcNamedConstantCollection_CreateItemFromXmlString(GetHandle(), pStrStr.m_str, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
					return ((bool)result) ? new TcNamedConstantImpl(result.Ptr) : null;
				}
			}
        }

        #endregion Public Methods

	}

	#endregion // TcNamedConstantCollection Class
}

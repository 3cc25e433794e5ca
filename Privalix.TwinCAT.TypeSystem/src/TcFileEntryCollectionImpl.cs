/*
 * Wraps a native collection of file entries behind ITcFileEntryCollection. Each property and
 * method other than GetEnumerator calls a Native.ITcFileEntryCollection_* function on the handle
 * from GetHandle(). Negative status codes go to NativeException.Throw. Entries are made with
 * CreateItem from a type and event flags, and taken out with the Remove methods. No member here
 * adds an existing entry or sets one by index.
 */
using System.Collections.Generic;
using System.Collections;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcFileEntryCollectionImpl : HandleOwner, ITcFileEntryCollection
    {
        /// <summary>
        /// The handle goes to HandleOwner and is read back through GetHandle() by every native call
        /// below.
        /// </summary>
        internal TcFileEntryCollectionImpl(System.IntPtr h) : base(h) { }

        #region IEnum

        public IEnumerator<ITcFileEntry> GetEnumerator()
        {
            // Both GetEnumerator overloads return a new TcFileEntryCollectionImplEnum over this
            // collection.
            return new TcFileEntryCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcFileEntryCollectionImplEnum(this);
        }
        #endregion

        // ITcFileEntryCollection
        #region Properties
        public int Size
        {
            get
            {
                int _Out;
                // The count is returned only when the native status is not negative.
                int res = Native.ITcFileEntryCollection_get_Size(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }
        public ITcFileEntry this[int Index]
        {
            get
            {
                using SharedHandle _Out = new SharedHandle();
                // No local range check on Index; the native status decides whether it is valid.
                int res = Native.ITcFileEntryCollection_get_Item(
                    GetHandle(), Index, out _Out.Ptr);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }

                // A returned handle becomes a new TcFileEntryImpl; when the bool conversion of
                // _Out is false the result is null.
                return (bool)_Out ? new TcFileEntryImpl(_Out.Ptr) : null;
            }
        }



        #endregion

        // ITcFileEntryCollection
        #region Methods

        public ITcFileEntryCollection GetItemRange(int lBound, int uBound)
        {
            using SharedHandle _Out = new SharedHandle();
            // lBound and uBound pass through unchanged, and the slice is wrapped as a new
            // TcFileEntryCollectionImpl or returned as null.
            int res = Native.ITcFileEntryCollection_GetItemRange(
                GetHandle(), lBound, uBound, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcFileEntryCollectionImpl(_Out.Ptr) : null;
        }

        public object[] ToArray()
        {
            using ArrayWrapper _Out = new ArrayWrapper();

            // ToObjectArray converts _Out.m_psa while _Out is still in scope, giving an object[]
            // rather than typed entries.
            int res = Native.ITcFileEntryCollection_ToArray(
                GetHandle(), out _Out.m_psa);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToObjectArray();
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int res = Native.ITcFileEntryCollection_RemoveItemRange(
                GetHandle(), lBound, uBound);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveAll()
        {
            int res = Native.ITcFileEntryCollection_RemoveAll(
                GetHandle());
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveItem(ITcFileEntry pItem)
        {
            // A null entry is sent as IntPtr.Zero; otherwise GetHandlePtr supplies its pointer.
            int res = Native.ITcFileEntryCollection_RemoveItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }

        #endregion

        #region Properties
        public bool IsLocked
        {
            get
            {
                bool _Out;
                // Read from native state on every access; no member here consults it before
                // changing the collection.
                int res = Native.ITcFileEntryCollection_get_IsLocked(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }

        #endregion

        #region Methods

        public string ToXmlString()
        {

            using StringWrapper _Out = new StringWrapper();
            // The XML text is taken from _Out.m_str before disposal.
            int res = Native.ITcFileEntryCollection_ToXmlString(
                GetHandle(), out _Out.m_str);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToString();
        }

        public ITcFileEntry CreateItem(TcFileEntryType Type, TcFileEntryEventFlags Flags)
        {
            using SharedHandle _Out = new SharedHandle();
            // Type and Flags are enum values passed straight through; no string marshalling is
            // needed here.
            int res = Native.ITcFileEntryCollection_CreateItem(
                GetHandle(), Type, Flags, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcFileEntryImpl(_Out.Ptr) : null;
        }

        #endregion
    }
}

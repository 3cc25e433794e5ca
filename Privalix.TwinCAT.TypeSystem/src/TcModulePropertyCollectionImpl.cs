/*
 * Exposes a native collection of module properties, kept by handle in the HandleOwner base, as an
 * enumerable ITcModulePropertyCollection. Each member makes one Native call on that handle and
 * converts a negative result code into an exception through NativeException.Throw. Properties can
 * be created from a name and value, from an XML string, or looked up by name. Each of these
 * returns a new wrapper around the returned pointer, or null when that pointer does not test true.
 * String arguments are passed through StringWrapper objects that are released once the call has
 * returned. Enumeration reads Size once and then fetches each element through the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Moves through a TcModulePropertyCollectionImpl by position; it stores only the collection, a
    /// size snapshot and the current index.
    /// </summary>
    internal class TcModulePropertyCollectionImplEnum : IEnumerator<Privalix.TwinCAT.TypeSystem.ITcModuleProperty>
    {
        private int Size_;
        private TcModulePropertyCollectionImpl Wrapped_;
        /// <summary>
        /// Begins at -1 so the first MoveNext moves onto element 0; Reset returns here.
        /// </summary>
        private int Index_ = -1;

        public TcModulePropertyCollectionImplEnum(TcModulePropertyCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection is refused with ArgumentException.
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // The size is taken once at construction; later changes to the collection do not
            // change how many steps MoveNext allows.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                // Each read calls the indexer again, so it costs a native call and yields a fresh
                // wrapper every time.
                return Wrapped_[Index_];
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcModuleProperty Current
        {
            get
            {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_++;
            // For a snapshot of 2, calls return true at 0 and 1 and false at 2; a collection of
            // size 0 returns false on the first call.
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// No handle or other resource is held by the enumerator, so this is empty.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcModulePropertyCollectionImpl : HandleOwner, ITcModulePropertyCollection
    {
        internal TcModulePropertyCollectionImpl(IntPtr h) : base(h) { }

        public IEnumerator<Privalix.TwinCAT.TypeSystem.ITcModuleProperty> GetEnumerator()
        {
            return new TcModulePropertyCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcModulePropertyCollectionImplEnum(this);
        }

        public int Size
        {
            get
            {
                int size;
                // A negative result code raises an exception; any other code lets the count
                // through.
                int eResult = Native.ITcModulePropertyCollection_get_Size(GetHandle(), out size);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return size;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcModuleProperty this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    int eResult = Native.ITcModulePropertyCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    // A wrapper is built only when pVal tests true; otherwise null is returned.
                    return pVal ? new TcModulePropertyImpl(pVal.Ptr) : null;
                }
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection GetItemRange(int lBound, int uBound)
        {
            using (var pVal = new SharedHandle())
            {
                // The bounds go to native code as given; the result is a separate collection
                // wrapper with its own handle.
                int eResult = Native.ITcModulePropertyCollection_GetItemRange(GetHandle(), lBound, uBound, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcModulePropertyCollectionImpl(pVal.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pPsa = new ArrayWrapper())
            {
                int eResult = Native.ITcModulePropertyCollection_ToArray(GetHandle(), out pPsa.m_psa);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The array is converted to managed objects before the ArrayWrapper is disposed at
                // the end of the block.
                return pPsa.ToObjectArray();
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int eResult = Native.ITcModulePropertyCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveAll()
        {
            int eResult = Native.ITcModulePropertyCollection_RemoveAll(GetHandle());
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveItem(Privalix.TwinCAT.TypeSystem.ITcModuleProperty pItem)
        {
            // A null property is sent as IntPtr.Zero rather than being checked here.
            int eResult = Native.ITcModulePropertyCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public bool IsLocked
        {
            get
            {
                bool pLock;
                // The lock flag is returned only after the result code has been checked, so a
                // failed call throws instead of returning false.
                int eResult = Native.ITcModulePropertyCollection_get_IsLocked(GetHandle(), out pLock);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pLock;
            }
        }

        public string ToXmlString()
        {
            using (var pStr = new StringWrapper())
            {
                int eResult = Native.ITcModulePropertyCollection_ToXmlString(GetHandle(), out pStr.m_str);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The string is read from the wrapper inside the using block, while its native
                // string is still held.
                return pStr.ToString();
            }
        }

        /// <summary>
        /// pDescription is optional; when it is left as null, IntPtr.Zero is sent in its place.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcModuleProperty CreateItem(string Name, string Value, Privalix.TwinCAT.TypeSystem.ITcLangTxt pDescription = null)
        {
            // Name and Value are wrapped in that order and released in reverse, only after the
            // native call has returned.
            using (var __sTmp_Name = new StringWrapper(Name))
            {
                using (var __sTmp_Value = new StringWrapper(Value))
                {
                    using (var pVal = new SharedHandle())
                    {
                        int eResult = Native.ITcModulePropertyCollection_CreateItem(GetHandle(), __sTmp_Name.m_str, __sTmp_Value.m_str, pDescription != null ? GetHandlePtr(pDescription) : IntPtr.Zero, out pVal.Ptr);
                        if (eResult < 0)
                        {
                            NativeException.Throw(eResult);
                        }
                        return pVal ? new TcModulePropertyImpl(pVal.Ptr) : null;
                    }
                }
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcModuleProperty CreateItemFromXmlString(string pStr)
        {
            using (var __sTmp_pStr = new StringWrapper(pStr))
            {
                using (var pVal = new SharedHandle())
                {
                    // The XML text is handed to native code as is, and any error it reports comes
                    // back as an exception from NativeException.Throw.
                    int eResult = Native.ITcModulePropertyCollection_CreateItemFromXmlString(GetHandle(), __sTmp_pStr.m_str, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    return pVal ? new TcModulePropertyImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// IgnoreCase defaults to true, so a lookup compares names without regard to case unless
        /// the caller passes false.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcModuleProperty LookupItemByName(string name, bool IgnoreCase = true)
        {
            using (var __sTmp_name = new StringWrapper(name))
            {
                using (var pVal = new SharedHandle())
                {
                    int eResult = Native.ITcModulePropertyCollection_LookupItemByName(GetHandle(), __sTmp_name.m_str, IgnoreCase, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    // A name with no match that still returns a non-negative code gives null here
                    // instead of throwing.
                    return pVal ? new TcModulePropertyImpl(pVal.Ptr) : null;
                }
            }
        }
    }
}

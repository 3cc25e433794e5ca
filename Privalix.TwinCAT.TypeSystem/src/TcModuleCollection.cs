/*
 * Provides an indexable, enumerable view of a native module collection. TcModuleCollection reads
 * its count and items through native calls, wraps each item in a new TcModule, and also offers
 * range extraction and removal. TcModuleCollectionEnum walks such a collection by index: it reads
 * Size once when created and calls the indexer on every Current access, so each foreach step makes
 * a native item lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcModuleCollectionEnum : IEnumerator<ITcModule>
    {

        /// <summary>
        /// The size is captured once in the constructor. Removals made during enumeration do not
        /// shrink it, so MoveNext keeps going up to the original count.
        /// </summary>
        private Int32 Size_;
        private TcModuleCollection Wrapped_;
        /// <summary>
        /// It starts at -1 so the first MoveNext moves to index 0.
        /// </summary>
        private Int32 Index_ = -1;

        public TcModuleCollectionEnum(TcModuleCollection x)
        {
            if (x == null)
            {
                throw new System.ArgumentException("Collection is invalid.");
            }

            Wrapped_ = x;
            Size_ = Wrapped_.Size;

        }

        object IEnumerator.Current
        {
            get
            {
                return Wrapped_[Index_];
            }

        }

        public ITcModule Current
        {
            get
            {
                // Each read makes a new native lookup and builds a new TcModule wrapper, so
                // reading Current twice gives two distinct objects.
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            // For example, with Size_ equal to 3, calls return true at indexes 0, 1 and 2 and
            // false at 3. Index_ keeps growing on further calls.
            Index_ += 1;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// There is nothing to release: the enumerator holds no native handle of its own, only a
        /// reference to the wrapped collection.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class TcModuleCollection : HandleOwner, ITcModuleCollection
    {


        internal TcModuleCollection(nint h) :

            base(h)

        {
        }

        /// <summary>
        /// Each call returns a fresh enumerator with its own index, so repeated or nested foreach
        /// loops over the same collection do not share position.
        /// </summary>
        public IEnumerator<ITcModule> GetEnumerator()
        {

            return new TcModuleCollectionEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcModuleCollectionEnum(this);
        }

        public Int32 Size
        {
            get
            {

                Int32 Size;
                // The count is fetched from native code on every read and is not cached on the
                // collection.
                int _res = Native.ITcModuleCollection_get_Size(GetHandle(), out Size);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return Size;
            }


        }

        public ITcModule this[Int32 Index]
        {
            get
            {

                using (SharedHandle pPtr = new SharedHandle())
                {
                    // The index is forwarded unchecked. An index the native side rejects comes
                    // back as a failure code and is thrown here.
                    int _res = Native.ITcModuleCollection_get_Item(GetHandle(), Index, out pPtr.Ptr);
                    if (_res != 0)
                    {
                        Marshal.ThrowExceptionForHR(_res);
                    }

                    return (bool)pPtr ? new TcModule(pPtr.Ptr) : null;
                }
            }


        }

        public ITcModuleCollection GetItemRange(Int32 lBound, Int32 uBound)
        {

            using (SharedHandle pPtr = new SharedHandle())
            {
                int _res = Native.ITcModuleCollection_GetItemRange(GetHandle(), lBound, uBound, out pPtr.Ptr);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                // This returns a new TcModuleCollection wrapper over the native collection
                // produced by the call, or null when the returned handle converts to false.
                return (bool)pPtr ? new TcModuleCollection(pPtr.Ptr) : null;
            }
        }

        public void RemoveItemRange(Int32 lBound, Int32 uBound)
        {

            int _res = Native.ITcModuleCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }
            return;

        }

        public void RemoveAll()
        {

            // All removal happens on the native side; enumerators created earlier still hold their
            // captured size.
            int _res = Native.ITcModuleCollection_RemoveAll(GetHandle());
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }
            return;

        }

        public void RemoveItem(ITcModule pItem)
        {

            // This uses the same HandleOwner cast as the setters: null goes out as IntPtr.Zero,
            // and an implementation not derived from HandleOwner throws InvalidCastException.
            int _res = Native.ITcModuleCollection_RemoveItem(GetHandle(), pItem == null ? IntPtr.Zero : ((HandleOwner)pItem).GetHandle());
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }
            return;

        }

        public bool IsLocked
        {
            get
            {

                bool bIsLocked;
                int _res = Native.ITcModuleCollection_get_IsLocked(GetHandle(), out bIsLocked);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return bIsLocked;
            }


        }

    }

}

/*
 * Wraps a native method-parameter collection, reached through a handle held by the HandleOwner
 * base, and exposes it as an enumerable of ITcMethodParam. Each operation other than construction
 * and enumeration makes one Native call with the collection handle. A negative status is treated
 * as failure and passed to NativeException.Throw. A returned element or collection pointer becomes
 * a new wrapper object, or null when no pointer came back. The enumerator walks the collection by
 * index: it reads Size once, then fetches each element through the indexer, so every Current read
 * is its own native call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// Class implements iterator
    public class TcMethodParamCollectionEnum : IEnumerator<ITcMethodParam>
    {
        /// <summary>
        /// Starts one before the first element so the first MoveNext lands on index 0; reading
        /// Current before that passes -1 to the indexer and on to the native call.
        /// </summary>
        private int                 Index_ = -1;
        /// <summary>
        /// Copied from Size once, in the constructor; MoveNext compares against this cached count,
        /// so items added or removed later do not change how many steps the enumeration takes.
        /// </summary>
        private int                 Size_;
        /// <summary>
        /// Current reads Wrapped_[Index_] on every access, so two reads of Current at the same
        /// position return two separate wrapper objects for the same element.
        /// </summary>
        private TcMethodParamCollection Wrapped_;

        /// Constructor
        public TcMethodParamCollectionEnum(TcMethodParamCollection x)
        {
            // A null collection is rejected here with ArgumentException; a failing native count on
            // a valid collection surfaces instead from the status check inside Size.
            if (x == null)
            {
                throw (new ArgumentException("Collection is invalid."));
            }

            Wrapped_ = x;
            Size_    = Wrapped_.Size;
        }
        // IEnumerator
        object IEnumerator.Current => Wrapped_[Index_];
        /// The actual value
        public ITcMethodParam Current => Wrapped_[Index_];

        /// <summary>
        /// Move iterator one step forward.
        /// </summary>
        /// <returns>
        /// true     : success.
        ///  false    : no more items.
        /// </returns>
        public bool MoveNext()
        {
            Index_++;
            // With a cached size of 3, the calls at indices 0, 1 and 2 return true and the fourth
            // call, at index 3, returns false; an empty collection returns false on the first
            // call.
            return Index_ < Size_;
        }
        /// Reset iterator
        public void Reset()
        {
            // Moves the cursor back before the first element; the cached size is not read again,
            // so the same count applies after a reset.
            Index_ = -1;
        }
        // IDisposable
        /// Dispose iterator
        public void Dispose() { }
    }

    /// <summary>
    /// Collection of ITcMethodParam
    /// 
    /// Interface only valid with creatector CLSID_TcMethodParamCollection
    /// </summary>
    public class TcMethodParamCollection : HandleOwner, ITcMethodParamCollection, IEnumerable<ITcMethodParam>, IEnumerable, IDynamicCastable
    {
        // Constructor
        ///  Constructor related to CLSID_TcMethodParamCollection
        public TcMethodParamCollection() : base(Native.CLSID_TcMethodParamCollection) { }

        /// <summary>
        /// Wraps a handle the native side has already produced; GetItemRange and Clone build their
        /// results this way, while the public constructor has the base create a new object from the
        /// class id.
        /// </summary>
        internal TcMethodParamCollection(IntPtr h) : base(h) { }
        // IEnumerable
        /// Gets the enumerator of the interface
        /// Return an instance of the TcMethodParamCollectionEnum class
        public IEnumerator<ITcMethodParam> GetEnumerator()
        {
            // Each call builds a new enumerator, which reads Size at once, so starting a foreach
            // over this collection costs one native call.
            return new TcMethodParamCollectionEnum(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcMethodParamCollectionEnum(this);
        }

        // ITcMethodParamCollection
        /// <inheritdoc />
        public int Size
        {
            get
            {
                // The count arrives through the out parameter and is returned only after the
                // status has been checked.
                var ret = Native.ITcMethodParamCollection_get_Size(GetHandle(), out var Size);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return Size;
            }
        }
        /// <inheritdoc />
        public ITcMethodParam this[int Index]
        {
            get
            {
                // The element pointer is written into this SharedHandle; the wrapper is built
                // inside the using block, before the handle is disposed.
                using(var ptrReturn = new SharedHandle())
                {
                    var ret = Native.ITcMethodParamCollection_get_Item(GetHandle(), Index, out ptrReturn.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    // A non-negative status with no pointer gives null rather than an exception,
                    // so callers must check the result.
                    return (bool)ptrReturn ? new TcMethodParamImpl(ptrReturn.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// The bounds reach the native side unchanged; the result wraps a separate native handle
        /// through the internal constructor, or is null if none is returned.
        /// </summary>
        public ITcMethodParamCollection GetItemRange(int lBound, int uBound)
        {
            using(var ptrReturn = new SharedHandle())
            {
                var ret = Native.ITcMethodParamCollection_GetItemRange(GetHandle(), lBound, uBound, out ptrReturn.Ptr);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return (bool)ptrReturn ? new TcMethodParamCollection(ptrReturn.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using(var ppsa = new ArrayWrapper())
            {
                // The native side fills the array held by ArrayWrapper, which is turned into a
                // managed object array before the using block disposes it; unlike the indexer, the
                // elements come back untyped.
                var ret = Native.ITcMethodParamCollection_ToArray(GetHandle(), out ppsa.m_psa);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return ppsa.ToObjectArray();
            }
        }

        public void AddItem(ITcMethodParam pItem)
        {
            // A null item is sent as IntPtr.Zero, and only the native status decides whether that
            // is accepted.
            var ret = Native.ITcMethodParamCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            // lBound and uBound get no managed range check; out-of-range values show up only as a
            // negative native status.
            var ret = Native.ITcMethodParamCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void RemoveAll()
        {
            // Clears the native collection in one call; enumerators created earlier keep their
            // cached size.
            var ret = Native.ITcMethodParamCollection_RemoveAll(GetHandle());
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public ITcMethodParamCollection Clone()
        {
            using(var ppRet = new SharedHandle())
            {
                var ret = Native.ITcMethodParamCollection_Clone(GetHandle(), out ppRet.Ptr);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                // The copy is a new native handle wrapped through the internal constructor, so
                // later changes to it go to that handle and not to this collection's handle.
                return (bool)ppRet ? new TcMethodParamCollection(ppRet.Ptr) : null;
            }
        }

        public void RemoveItem(ITcMethodParam pItem)
        {
            var ret = Native.ITcMethodParamCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void SetItem(int Index, ITcMethodParam pType)
        {
            // pType is the element put at Index; a null element is sent as IntPtr.Zero, and the
            // native call decides whether the index and value are valid.
            var ret = Native.ITcMethodParamCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public string ToXmlString()
        {
            using(var ppStr = new StringWrapper())
            {
                var ret = Native.ITcMethodParamCollection_ToXmlString(GetHandle(), out ppStr.m_str);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                // The text is read from the StringWrapper that received the native string, before
                // that wrapper is disposed at the end of the block.
                return ppStr.ToString();
            }
        }

        public ITcMethodParam LookupItem(string Name)
        {
            using(var pName = new StringWrapper(Name))
                using(var ppRet = new SharedHandle())
                {
                    // The name is passed through StringWrapper; a name that is not found can
                    // return null rather than throw when the status is non-negative.
                    var ret = Native.ITcMethodParamCollection_LookupItem(GetHandle(), pName.m_str, out ppRet.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    return (bool)ppRet ? new TcMethodParamImpl(ppRet.Ptr) : null;
                }
        }

        /// <summary>
        /// Each optional argument defaults to an empty value: zero sizes and Optional, the
        /// undefined flag, and null objects that become IntPtr.Zero. BitSizeX86 and BitSizeX64 are
        /// adjacent long parameters, so swapping them at a call site still compiles.
        /// </summary>
        public ITcMethodParam CreateItem(string             Name, ITcTypeRef pTypeRef,
                                         TcMethodParamFlags Flags = TcMethodParamFlags.TC_METHODPARAM_FLAG_UNDEFINED, uint Optional = 0u,
                                         long BitSizeX86 = 0L, long BitSizeX64 = 0L, ITcArrayInfoCollection pInfo = null,
                                         ITcDefault         pDefault = null, ITcPropertyCollection pProps = null, ITcLangTxt pComment = null,
                                         string             RpcLengthIs = null)
        {
            using(var pName_Name = new StringWrapper(Name))
                using(var pRpcLengthIs_RpcLengthIs = new StringWrapper(RpcLengthIs))
                    using(var ppRet = new SharedHandle())
                    {
                        // Arguments go to the native function in its own order; the size values
                        // and the four object handles must keep this order, since a swap between
                        // values of the same type is not caught by the compiler.
                        var ret = Native.ITcMethodParamCollection_CreateItem(
                            GetHandle(), pName_Name.m_str, pTypeRef != null ? HandleOwner.GetHandlePtr(pTypeRef) : IntPtr.Zero,
                            Flags, Optional, BitSizeX86, BitSizeX64,
                            pInfo != null ? HandleOwner.GetHandlePtr(pInfo) : IntPtr.Zero,
                            pDefault != null ? HandleOwner.GetHandlePtr(pDefault) : IntPtr.Zero,
                            pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero,
                            pComment != null ? HandleOwner.GetHandlePtr(pComment) : IntPtr.Zero, pRpcLengthIs_RpcLengthIs.m_str, out ppRet.Ptr);
                        if (ret < 0)
                        {
                            NativeException.Throw(ret);
                        }

                        return (bool)ppRet ? new TcMethodParamImpl(ppRet.Ptr) : null;
                    }
        }

        public ITcMethodParam CreateItemFromXmlString(string XmlString)
        {
            using(var pXmlString = new StringWrapper(XmlString))
                using(var ppRet = new SharedHandle())
                {
                    // The new parameter is built entirely from the XML text; the result is wrapped
                    // the same way as a CreateItem result, including null when no pointer comes
                    // back.
                    var ret = Native.ITcMethodParamCollection_CreateItemFromXmlString(GetHandle(), pXmlString.m_str, out ppRet.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    return (bool)ppRet ? new TcMethodParamImpl(ppRet.Ptr) : null;
                }
        }
    }

}

/*
 * Gives .NET access to a native collection of data pointers: indexing, enumeration, range and bulk
 * removal, lookup by name or by Pid, and creation. Each member sends this object's handle to the
 * corresponding Native function, checks the HRESULT, and wraps a returned handle in a
 * TcDataPointer or a TcDataPtrCollection, giving null when the handle tests false.
 * TcDataPtrCollectionEnum snapshots Size when built and reads items one index at a time through
 * the indexer. Lookups and CreateItem use the same null rules: a null string becomes empty and a
 * null object becomes IntPtr.Zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem;

/// <summary>
/// A forward-only cursor over TcDataPtrCollection; it yields TcDataPointer items as ITcDataPointer.
/// </summary>
public class TcDataPtrCollectionEnum : IEnumerator<ITcDataPointer>
{
    /* Constructor */

    public TcDataPtrCollectionEnum(TcDataPtrCollection x)
    {
        if (x == null)
            throw new ArgumentException("Collection is invalid.");
        Wrapped_ = x;
        // Size_ is fixed here; if the size call fails, the exception surfaces from GetEnumerator
        // and no enumerator is returned.
        Size_ = Wrapped_.Size;
    }
    
    /* IEnumerator */

    object IEnumerator.Current => Wrapped_[Index_];

    /// <summary>
    /// Each access makes a native item call, so reading Current twice in a loop body costs two
    /// round trips and yields two wrapper objects.
    /// </summary>
    public ITcDataPointer Current => Wrapped_[Index_];

    public bool MoveNext()
    {
        ++Index_;
        // The cursor is advanced before the comparison, so it ends at Size_ and stays past the end
        // until Reset.
        return Index_ < Size_;
    }

    public void Reset()
    {
        Index_ = -1;
    }

    /* IDisposable */

    public void Dispose() { }

    /* Private */

    private int Size_;

    private TcDataPtrCollection Wrapped_;

    /// <summary>
    /// The value -1 marks the position before the first item, shared by construction and Reset.
    /// </summary>
    private int Index_ = -1;
}

public class TcDataPtrCollection : HandleOwner, ITcDataPtrCollection, IEnumerable<ITcDataPointer>
{
    internal TcDataPtrCollection(IntPtr h) : base(h) { }

    /* IEnumerable */

    public IEnumerator<ITcDataPointer> GetEnumerator()
    {
        return new TcDataPtrCollectionEnum(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new TcDataPtrCollectionEnum(this);
    }

    public int Size
    {
        get
        {
            int r;
            
            var __hr = Native.ITcDataPtrCollection_get_Size(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcDataPointer this[ int Index ]
    {
        get
        {
            using( var pPtr = new SharedHandle() )
            {
                
                // The wrapper is created only after the HRESULT check, so a failing call never
                // produces a TcDataPointer.
                var __hr = Native.ITcDataPtrCollection_get_Item(GetHandle(), Index, out pPtr.Ptr);
                    
                if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
                return pPtr ? new TcDataPointer(pPtr.Ptr) : null;
            }
        }
    }

    public ITcDataPtrCollection GetItemRange( int lBound, int uBound )
    {
        using( var pRange = new SharedHandle() )
        {
            
            var __hr = Native.ITcDataPtrCollection_GetItemRange(GetHandle(), lBound, uBound, out pRange.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            // A new TcDataPtrCollection is made around the range handle; it is independent of this
            // wrapper object.
            return pRange ? new TcDataPtrCollection(pRange.Ptr) : null;
        }
    }

    public void RemoveItemRange( int lBound, int uBound )
    {
        
        var __hr = Native.ITcDataPtrCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveAll(  )
    {
        
        var __hr = Native.ITcDataPtrCollection_RemoveAll(GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveItem( ITcDataPointer pItem )
    {
        
        // A non-HandleOwner implementation of ITcDataPointer fails the cast with
        // InvalidCastException before the native call is reached.
        var __hr = Native.ITcDataPtrCollection_RemoveItem(GetHandle(), pItem is null ? IntPtr.Zero : ((HandleOwner)pItem).GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public bool IsLocked
    {
        get
        {
            bool r;
            
            var __hr = Native.ITcDataPtrCollection_get_IsLocked(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcDataPointer LookupItemByName( string Name )
    {
        using( var ppPendingDataPtr = new SharedHandle() )
        {
            
            // A null Name is looked up as an empty string; a found item is wrapped, and a handle
            // that tests false returns null.
            var __hr = Native.ITcDataPtrCollection_LookupItemByName(GetHandle(), Name ?? "", out ppPendingDataPtr.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppPendingDataPtr ? new TcDataPointer(ppPendingDataPtr.Ptr) : null;
        }
    }

    public ITcDataPointer LookupItemByPid( uint Pid )
    {
        using( var ppPendingDataPtr = new SharedHandle() )
        {
            
            // Same result path as LookupItemByName, keyed by the numeric Pid instead of a name.
            var __hr = Native.ITcDataPtrCollection_LookupItemByPid(GetHandle(), Pid, out ppPendingDataPtr.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppPendingDataPtr ? new TcDataPointer(ppPendingDataPtr.Ptr) : null;
        }
    }

    public ITcDataPointer CreateItem( string Name, ITcTypeRef pTypeRef, uint Ptcid, ITcArrayInfo pInfo, uint CtxId, TcDataPtrData Default )
    {
        using( var ppDataPtr = new SharedHandle() )
        {
            
            // pTypeRef and pInfo may each be null and are sent as IntPtr.Zero; Name null becomes
            // empty, and Ptcid, CtxId and the Default value pass through unchanged.
            var __hr = Native.ITcDataPtrCollection_CreateItem(GetHandle(), Name ?? "", pTypeRef is null ? IntPtr.Zero : ((HandleOwner)pTypeRef).GetHandle(), Ptcid, pInfo is null ? IntPtr.Zero : ((HandleOwner)pInfo).GetHandle(), CtxId, Default, out ppDataPtr.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppDataPtr ? new TcDataPointer(ppDataPtr.Ptr) : null;
        }
    }
}

/*
 * Exposes a native data area collection as an indexable, enumerable .NET object. Each member
 * passes this object's handle to a Native function, converts a failing HRESULT with
 * Marshal.ThrowExceptionForHR, and wraps any handle it gets back in a TcDataArea or a
 * TcDataAreaCollection. TcDataAreaCollectionEnum takes Size once when it is constructed and then
 * reads items through the indexer by position. Items are reached by index, by range, or through
 * CreateItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem;

/// <summary>
/// MoveNext and Reset make no native calls; only the constructor (through Size) and Current
/// (through the indexer) reach the native collection.
/// </summary>
public class TcDataAreaCollectionEnum : IEnumerator<ITcDataArea>
{
    /* Constructor */

    public TcDataAreaCollectionEnum(TcDataAreaCollection x)
    {
        if (x == null)
            throw new ArgumentException("Collection is invalid.");
        Wrapped_ = x;
        // The count is a snapshot: if the native collection shrinks during enumeration, Current
        // asks the indexer for positions the collection may no longer hold.
        Size_ = Wrapped_.Size;
    }
    
    /* IEnumerator */

    object IEnumerator.Current => Wrapped_[Index_];

    /// <summary>
    /// Each access creates a new TcDataArea, so two reads of Current for the same slot return
    /// distinct objects.
    /// </summary>
    public ITcDataArea Current => Wrapped_[Index_];

    public bool MoveNext()
    {
        ++Index_;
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

    private TcDataAreaCollection Wrapped_;

    private int Index_ = -1;
}

public class TcDataAreaCollection : HandleOwner, ITcDataAreaCollection, IEnumerable<ITcDataArea>
{
    internal TcDataAreaCollection(IntPtr h) : base(h) { }

    /* IEnumerable */

    public IEnumerator<ITcDataArea> GetEnumerator()
    {
        return new TcDataAreaCollectionEnum(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new TcDataAreaCollectionEnum(this);
    }

    public int Size
    {
        get
        {
            int r;
            
            // Every read of Size is a native call; no count is kept on the managed side.
            var __hr = Native.ITcDataAreaCollection_get_Size(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcDataArea this[ int Index ]
    {
        get
        {
            using( var pPtr = new SharedHandle() )
            {
                
                // The out argument writes straight into pPtr.Ptr, so the handle lands in the
                // SharedHandle that the using block disposes.
                var __hr = Native.ITcDataAreaCollection_get_Item(GetHandle(), Index, out pPtr.Ptr);
                    
                if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
                return pPtr ? new TcDataArea(pPtr.Ptr) : null;
            }
        }
    }

    public ITcDataAreaCollection GetItemRange( int lBound, int uBound )
    {
        using( var pRange = new SharedHandle() )
        {
            
            var __hr = Native.ITcDataAreaCollection_GetItemRange(GetHandle(), lBound, uBound, out pRange.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            // The sub-collection comes back as its own TcDataAreaCollection; a handle that tests
            // false yields null.
            return pRange ? new TcDataAreaCollection(pRange.Ptr) : null;
        }
    }

    public void RemoveItemRange( int lBound, int uBound )
    {
        
        // No value is returned; the only visible outcome is an exception when the HRESULT is a
        // failure.
        var __hr = Native.ITcDataAreaCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveAll(  )
    {
        
        var __hr = Native.ITcDataAreaCollection_RemoveAll(GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveItem( ITcDataArea pItem )
    {
        
        // The item's handle is taken through a HandleOwner cast, so only wrappers of that kind can
        // be removed; null is sent as IntPtr.Zero.
        var __hr = Native.ITcDataAreaCollection_RemoveItem(GetHandle(), pItem is null ? IntPtr.Zero : ((HandleOwner)pItem).GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public bool IsLocked
    {
        get
        {
            bool r;
            
            var __hr = Native.ITcDataAreaCollection_get_IsLocked(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcDataArea CreateItem( string Name, uint No, uint CtxId, ITcPropertyCollection pProps, ITcType pType )
    {
        using( var ppDataArea = new SharedHandle() )
        {
            
            // Name null becomes an empty string, and pProps and pType may each be null and are
            // sent as IntPtr.Zero; No and CtxId pass through unchanged.
            var __hr = Native.ITcDataAreaCollection_CreateItem(GetHandle(), Name ?? "", No, CtxId, pProps is null ? IntPtr.Zero : ((HandleOwner)pProps).GetHandle(), pType is null ? IntPtr.Zero : ((HandleOwner)pType).GetHandle(), out ppDataArea.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppDataArea ? new TcDataArea(ppDataArea.Ptr) : null;
        }
    }
}

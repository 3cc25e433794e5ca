/*
 * Presents a native context collection as an indexable, enumerable .NET object. Each member passes
 * this object's handle from GetHandle to a matching Native function, turns a failing HRESULT into
 * an exception with Marshal.ThrowExceptionForHR, and wraps any handle that comes back in a new
 * TcContext or TcContextCollection. TcContextCollectionEnum walks the collection by position. It
 * reads Size once when created, then fetches an item through the indexer on every access to
 * Current, so a foreach costs one size call plus one native item call per read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem;

/// <summary>
/// Index-based enumerator over a TcContextCollection; Index_ starts at -1 so the first MoveNext
/// lands on item 0.
/// </summary>
public class TcContextCollectionEnum : IEnumerator<ITcContext>
{
    /* Constructor */

    public TcContextCollectionEnum(TcContextCollection x)
    {
        // A null collection is rejected with ArgumentException before any native call is made.
        if (x == null)
            throw new ArgumentException("Collection is invalid.");
        Wrapped_ = x;
        // Size is fetched only once, here, so items added or removed later in the native
        // collection do not change how far MoveNext runs.
        Size_ = Wrapped_.Size;
    }
    
    /* IEnumerator */

    object IEnumerator.Current => Wrapped_[Index_];

    /// <summary>
    /// Each read calls the indexer again and builds a new TcContext for the same slot; nothing is
    /// cached between reads.
    /// </summary>
    public ITcContext Current => Wrapped_[Index_];

    public bool MoveNext()
    {
        // With Size_ 3, successive calls move Index_ to 0, 1 and 2 and return true, then move it
        // to 3 and return false.
        ++Index_;
        return Index_ < Size_;
    }

    public void Reset()
    {
        // Puts the enumerator back before the first item; Size_ is not re-read, so the snapshot
        // from construction still bounds the walk.
        Index_ = -1;
    }

    /* IDisposable */

    public void Dispose() { }

    /* Private */

    private int Size_;

    private TcContextCollection Wrapped_;

    private int Index_ = -1;
}

public class TcContextCollection : HandleOwner, ITcContextCollection, IEnumerable<ITcContext>
{
    internal TcContextCollection(IntPtr h) : base(h) { }

    /* IEnumerable */

    public IEnumerator<ITcContext> GetEnumerator()
    {
        return new TcContextCollectionEnum(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new TcContextCollectionEnum(this);
    }

    public int Size
    {
        get
        {
            int r;
            
            var __hr = Native.ITcContextCollection_get_Size(GetHandle(), out r);
                
            // Marshal.ThrowExceptionForHR throws only for failure codes, so a nonzero success
            // HRESULT falls through and r is returned as written.
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcContext this[ int Index ]
    {
        get
        {
            // The returned TcContext is built from pPtr.Ptr inside the using block, before pPtr is
            // disposed at the block's end.
            using( var pPtr = new SharedHandle() )
            {
                
                var __hr = Native.ITcContextCollection_get_Item(GetHandle(), Index, out pPtr.Ptr);
                    
                if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
                // A handle that tests false gives null instead of a wrapper.
                return pPtr ? new TcContext(pPtr.Ptr) : null;
            }
        }
    }

    public ITcContextCollection GetItemRange( int lBound, int uBound )
    {
        using( var pRange = new SharedHandle() )
        {
            
            var __hr = Native.ITcContextCollection_GetItemRange(GetHandle(), lBound, uBound, out pRange.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            // Returns a separate TcContextCollection around the handle the native call produced
            // for the requested bounds.
            return pRange ? new TcContextCollection(pRange.Ptr) : null;
        }
    }

    public void RemoveItemRange( int lBound, int uBound )
    {
        
        var __hr = Native.ITcContextCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveAll(  )
    {
        
        var __hr = Native.ITcContextCollection_RemoveAll(GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveItem( ITcContext pItem )
    {
        
        // A null item is sent as IntPtr.Zero; a non-null item must derive from HandleOwner, or the
        // cast throws InvalidCastException.
        var __hr = Native.ITcContextCollection_RemoveItem(GetHandle(), pItem is null ? IntPtr.Zero : ((HandleOwner)pItem).GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public bool IsLocked
    {
        get
        {
            bool r;
            
            var __hr = Native.ITcContextCollection_get_IsLocked(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public string ToXmlString(  )
    {
        string __pStr__ = "";
        // The native side hands the XML back through this callback; the lambda stores it in the
        // captured local and returns 0 to its native caller.
        Native.GetStringCallback x = (Ctx, Str) =>
        {
            __pStr__ = Str;
            return 0;
        };
        
        // IntPtr.Zero is passed as the context argument, which the callback ignores.
        var __hr = Native.ITcContextCollection_ToXmlString(GetHandle(), x, IntPtr.Zero);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
        // If the callback is never invoked, the empty string set above is returned; if it runs
        // more than once, the last string wins.
        return __pStr__;
    }

    public ITcContext LookupItemById( uint CtxId )
    {
        using( var pItem = new SharedHandle() )
        {
            
            var __hr = Native.ITcContextCollection_LookupItemById(GetHandle(), CtxId, out pItem.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return pItem ? new TcContext(pItem.Ptr) : null;
        }
    }

    public ITcContext CreateItem( uint CtxId, string Name, ushort AdsPort, TcCtxManualConfig Config, uint Priority, uint CycleTime, uint SortOrder )
    {
        using( var pCtx = new SharedHandle() )
        {
            
            // A null Name is sent as an empty string; the id, port, config, priority, cycle time
            // and sort order go through unchanged.
            var __hr = Native.ITcContextCollection_CreateItem(GetHandle(), CtxId, Name ?? "", AdsPort, Config, Priority, CycleTime, SortOrder, out pCtx.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return pCtx ? new TcContext(pCtx.Ptr) : null;
        }
    }
}

/*
 * Wraps a native collection of data area symbols so it can be indexed, enumerated, trimmed and
 * added to from .NET. Every member forwards this object's handle to the matching Native export,
 * raises an exception for a failing HRESULT, and turns any returned handle into a TcDataAreaSymbol
 * or a TcDataAreaSymbolCollection. TcDataAreaSymbolCollectionEnum counts once at construction and
 * reads each item through the indexer. CreateItem takes two separate 64-bit bit offsets, one per
 * platform layout, and hands both to the native side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem;

/// <summary>
/// Holds the collection, a count snapshot and a cursor; Dispose has nothing to release.
/// </summary>
public class TcDataAreaSymbolCollectionEnum : IEnumerator<ITcDataAreaSymbol>
{
    /* Constructor */

    public TcDataAreaSymbolCollectionEnum(TcDataAreaSymbolCollection x)
    {
        // Throws ArgumentException on a null collection, so the Size read below always has a
        // target.
        if (x == null)
            throw new ArgumentException("Collection is invalid.");
        Wrapped_ = x;
        Size_ = Wrapped_.Size;
    }
    
    /* IEnumerator */

    object IEnumerator.Current => Wrapped_[Index_];

    /// <summary>
    /// No check against Index_ is made here; whatever index the cursor holds is passed to the
    /// indexer as is.
    /// </summary>
    public ITcDataAreaSymbol Current => Wrapped_[Index_];

    public bool MoveNext()
    {
        ++Index_;
        // For an empty collection Size_ is 0, so the first call moves Index_ to 0 and returns
        // false, and Current is never read by foreach.
        return Index_ < Size_;
    }

    public void Reset()
    {
        // After Reset the next MoveNext starts again at index 0 against the original count.
        Index_ = -1;
    }

    /* IDisposable */

    public void Dispose() { }

    /* Private */

    private int Size_;

    private TcDataAreaSymbolCollection Wrapped_;

    private int Index_ = -1;
}

public class TcDataAreaSymbolCollection : HandleOwner, ITcDataAreaSymbolCollection, IEnumerable<ITcDataAreaSymbol>
{
    internal TcDataAreaSymbolCollection(IntPtr h) : base(h) { }

    /* IEnumerable */

    public IEnumerator<ITcDataAreaSymbol> GetEnumerator()
    {
        return new TcDataAreaSymbolCollectionEnum(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new TcDataAreaSymbolCollectionEnum(this);
    }

    public int Size
    {
        get
        {
            int r;
            
            var __hr = Native.ITcDataAreaSymbolCollection_get_Size(GetHandle(), out r);
                
            // A failure HRESULT throws here, before r is returned, so callers never see a partly
            // read size.
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcDataAreaSymbol this[ int Index ]
    {
        get
        {
            using( var pPtr = new SharedHandle() )
            {
                
                // Index is passed to the native call without a managed range check; the native
                // HRESULT decides what an out-of-range index does.
                var __hr = Native.ITcDataAreaSymbolCollection_get_Item(GetHandle(), Index, out pPtr.Ptr);
                    
                if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
                return pPtr ? new TcDataAreaSymbol(pPtr.Ptr) : null;
            }
        }
    }

    public ITcDataAreaSymbolCollection GetItemRange( int lBound, int uBound )
    {
        using( var pRange = new SharedHandle() )
        {
            
            var __hr = Native.ITcDataAreaSymbolCollection_GetItemRange(GetHandle(), lBound, uBound, out pRange.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            // A successful call whose handle tests false returns null rather than an empty
            // collection.
            return pRange ? new TcDataAreaSymbolCollection(pRange.Ptr) : null;
        }
    }

    public void RemoveItemRange( int lBound, int uBound )
    {
        
        var __hr = Native.ITcDataAreaSymbolCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveAll(  )
    {
        
        var __hr = Native.ITcDataAreaSymbolCollection_RemoveAll(GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveItem( ITcDataAreaSymbol pItem )
    {
        
        // Null is forwarded as IntPtr.Zero; how the native side treats that is decided by its
        // HRESULT.
        var __hr = Native.ITcDataAreaSymbolCollection_RemoveItem(GetHandle(), pItem is null ? IntPtr.Zero : ((HandleOwner)pItem).GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public bool IsLocked
    {
        get
        {
            bool r;
            
            // Each read asks the native collection; the lock state is not cached.
            var __hr = Native.ITcDataAreaSymbolCollection_get_IsLocked(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcDataAreaSymbol CreateItem( string Name, ITcTypeRef pRef, uint Ptcid, TcDataAreaSymbolFlags Flags, long BitOffsX86, long BitOffsX64, ITcPropertyCollection pProps )
    {
        using( var ppDataAreaSymbol = new SharedHandle() )
        {
            
            // BitOffsX86 and BitOffsX64 are forwarded unchanged along with Ptcid and Flags; pRef
            // and pProps may be null and become IntPtr.Zero, while a non-null one must be a
            // HandleOwner.
            var __hr = Native.ITcDataAreaSymbolCollection_CreateItem(GetHandle(), Name ?? "", pRef is null ? IntPtr.Zero : ((HandleOwner)pRef).GetHandle(), Ptcid, Flags, BitOffsX86, BitOffsX64, pProps is null ? IntPtr.Zero : ((HandleOwner)pProps).GetHandle(), out ppDataAreaSymbol.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppDataAreaSymbol ? new TcDataAreaSymbol(ppDataAreaSymbol.Ptr) : null;
        }
    }
}

/*
 * Makes a native interface collection usable from .NET as an indexed, enumerable set that can also
 * be serialised to XML. Members forward this object's handle to the matching Native entry point,
 * turn failing HRESULTs into exceptions, and wrap returned handles as TcInterface or
 * TcInterfaceCollection. TcInterfaceCollectionEnum reads Size when constructed and then pulls each
 * item through the indexer. CreateItem passes a managed array of context ids together with its
 * length, counting a null array as zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem;

/// <summary>
/// Enumerates TcInterfaceCollection by position, from 0 up to the count read at construction.
/// </summary>
public class TcInterfaceCollectionEnum : IEnumerator<ITcInterface>
{
    /* Constructor */

    public TcInterfaceCollectionEnum(TcInterfaceCollection x)
    {
        if (x == null)
            throw new ArgumentException("Collection is invalid.");
        Wrapped_ = x;
        // Counting once means a foreach runs over the items present when it started, whatever the
        // native collection does afterwards.
        Size_ = Wrapped_.Size;
    }
    
    /* IEnumerator */

    object IEnumerator.Current => Wrapped_[Index_];

    /// <summary>
    /// Returns a new TcInterface per access, or null when the indexer's handle tests false.
    /// </summary>
    public ITcInterface Current => Wrapped_[Index_];

    public bool MoveNext()
    {
        ++Index_;
        // Pre-increment: the first call checks index 0, so a collection of 1 yields exactly one
        // true before false.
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

    private TcInterfaceCollection Wrapped_;

    private int Index_ = -1;
}

public class TcInterfaceCollection : HandleOwner, ITcInterfaceCollection, IEnumerable<ITcInterface>
{
    internal TcInterfaceCollection(IntPtr h) : base(h) { }

    /* IEnumerable */

    public IEnumerator<ITcInterface> GetEnumerator()
    {
        return new TcInterfaceCollectionEnum(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new TcInterfaceCollectionEnum(this);
    }

    public int Size
    {
        get
        {
            int r;
            
            var __hr = Native.ITcInterfaceCollection_get_Size(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcInterface this[ int Index ]
    {
        get
        {
            using( var pPtr = new SharedHandle() )
            {
                
                // The handle is written into pPtr.Ptr, and the TcInterface is built from it before
                // the using block disposes pPtr.
                var __hr = Native.ITcInterfaceCollection_get_Item(GetHandle(), Index, out pPtr.Ptr);
                    
                if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
                return pPtr ? new TcInterface(pPtr.Ptr) : null;
            }
        }
    }

    public ITcInterfaceCollection GetItemRange( int lBound, int uBound )
    {
        using( var pRange = new SharedHandle() )
        {
            
            var __hr = Native.ITcInterfaceCollection_GetItemRange(GetHandle(), lBound, uBound, out pRange.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            // Bounds go to the native call as given; no managed validation orders or clamps them.
            return pRange ? new TcInterfaceCollection(pRange.Ptr) : null;
        }
    }

    public void RemoveItemRange( int lBound, int uBound )
    {
        
        var __hr = Native.ITcInterfaceCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveAll(  )
    {
        
        // Clears the native collection in one call; enumerators already created keep their old
        // count.
        var __hr = Native.ITcInterfaceCollection_RemoveAll(GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveItem( ITcInterface pItem )
    {
        
        var __hr = Native.ITcInterfaceCollection_RemoveItem(GetHandle(), pItem is null ? IntPtr.Zero : ((HandleOwner)pItem).GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public bool IsLocked
    {
        get
        {
            bool r;
            
            var __hr = Native.ITcInterfaceCollection_get_IsLocked(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public string ToXmlString(  )
    {
        string __pStr__ = "";
        // The lambda captures __pStr__, so the string the native side passes in becomes the
        // method's return value once the call finishes.
        Native.GetStringCallback x = (Ctx, Str) =>
        {
            __pStr__ = Str;
            return 0;
        };
        
        // The callback delegate stays referenced by the local x for the whole native call; the
        // context pointer is IntPtr.Zero.
        var __hr = Native.ITcInterfaceCollection_ToXmlString(GetHandle(), x, IntPtr.Zero);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
        // Returns "" when the callback never ran, or the last string it received.
        return __pStr__;
    }

    public ITcInterface CreateItem( ITcTypeRef pTypeRef, uint[] pCtxIds )
    {
        // A null pCtxIds gives a count of 0; with an array of three ids the count is 3 and the
        // array is passed along with it.
        var SizeOf_pCtxIds__ = pCtxIds == null ? 0 : pCtxIds.Length;
        using( var ppItem = new SharedHandle() )
        {
            
            // pTypeRef null becomes IntPtr.Zero; a non-null type reference must be a HandleOwner
            // for the cast to succeed.
            var __hr = Native.ITcInterfaceCollection_CreateItem(GetHandle(), pTypeRef is null ? IntPtr.Zero : ((HandleOwner)pTypeRef).GetHandle(), pCtxIds, SizeOf_pCtxIds__, out ppItem.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppItem ? new TcInterface(ppItem.Ptr) : null;
        }
    }
}

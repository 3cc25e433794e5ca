/*
 * Adapts a native parameter collection to .NET, supporting access by index, enumeration, removal,
 * lookups by name or Pid, and creation of new parameters. Each member passes the handle from
 * GetHandle to the matching Native function, throws through Marshal.ThrowExceptionForHR on failure
 * codes, and wraps any handle returned in a TcParameter or TcParameterCollection, giving null when
 * the handle tests false. TcParameterCollectionEnum takes a size snapshot up front and fetches
 * items lazily through the indexer. Null strings are sent as empty strings and null object
 * arguments as IntPtr.Zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem;

/// <summary>
/// Holds its collection for its whole life; Dispose does nothing, so abandoning an enumerator
/// leaves no native state behind on this side.
/// </summary>
public class TcParameterCollectionEnum : IEnumerator<ITcParameter>
{
    /* Constructor */

    public TcParameterCollectionEnum(TcParameterCollection x)
    {
        // A null argument throws ArgumentException, not ArgumentNullException, so catch blocks
        // that filter on the null type will not catch it.
        if (x == null)
            throw new ArgumentException("Collection is invalid.");
        Wrapped_ = x;
        Size_ = Wrapped_.Size;
    }
    
    /* IEnumerator */

    object IEnumerator.Current => Wrapped_[Index_];

    /// <summary>
    /// Reads through the collection's indexer, so each access is a native call and a fresh
    /// TcParameter.
    /// </summary>
    public ITcParameter Current => Wrapped_[Index_];

    public bool MoveNext()
    {
        ++Index_;
        // With Size_ 0 this returns false on the first call; with Size_ 2 it returns true twice,
        // then false.
        return Index_ < Size_;
    }

    public void Reset()
    {
        // Only the cursor is reset; the count still comes from construction, not from the
        // collection's current size.
        Index_ = -1;
    }

    /* IDisposable */

    public void Dispose() { }

    /* Private */

    private int Size_;

    private TcParameterCollection Wrapped_;

    private int Index_ = -1;
}

public class TcParameterCollection : HandleOwner, ITcParameterCollection, IEnumerable<ITcParameter>
{
    internal TcParameterCollection(IntPtr h) : base(h) { }

    /* IEnumerable */

    public IEnumerator<ITcParameter> GetEnumerator()
    {
        return new TcParameterCollectionEnum(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new TcParameterCollectionEnum(this);
    }

    public int Size
    {
        get
        {
            int r;
            
            // The count comes straight from the native collection on every read.
            var __hr = Native.ITcParameterCollection_get_Size(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcParameter this[ int Index ]
    {
        get
        {
            using( var pPtr = new SharedHandle() )
            {
                
                var __hr = Native.ITcParameterCollection_get_Item(GetHandle(), Index, out pPtr.Ptr);
                    
                if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
                // Null comes back when the handle tests false after a successful call; a failed
                // call throws first.
                return pPtr ? new TcParameter(pPtr.Ptr) : null;
            }
        }
    }

    public ITcParameterCollection GetItemRange( int lBound, int uBound )
    {
        using( var pRange = new SharedHandle() )
        {
            
            var __hr = Native.ITcParameterCollection_GetItemRange(GetHandle(), lBound, uBound, out pRange.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            // The returned sub-collection has its own handle and can be enumerated, indexed or
            // modified on its own.
            return pRange ? new TcParameterCollection(pRange.Ptr) : null;
        }
    }

    public void RemoveItemRange( int lBound, int uBound )
    {
        
        var __hr = Native.ITcParameterCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveAll(  )
    {
        
        var __hr = Native.ITcParameterCollection_RemoveAll(GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public void RemoveItem( ITcParameter pItem )
    {
        
        // The item is identified by its native handle, taken through a HandleOwner cast; null goes
        // as IntPtr.Zero.
        var __hr = Native.ITcParameterCollection_RemoveItem(GetHandle(), pItem is null ? IntPtr.Zero : ((HandleOwner)pItem).GetHandle());
            
        if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
    }

    public bool IsLocked
    {
        get
        {
            bool r;
            
            var __hr = Native.ITcParameterCollection_get_IsLocked(GetHandle(), out r);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return r;
        }
    }

    public ITcParameter LookupItemByName( string Name )
    {
        using( var ppItem = new SharedHandle() )
        {
            
            // Name null is searched as an empty string; the result is a new TcParameter or null.
            var __hr = Native.ITcParameterCollection_LookupItemByName(GetHandle(), Name ?? "", out ppItem.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppItem ? new TcParameter(ppItem.Ptr) : null;
        }
    }

    public ITcParameter LookupItemByPid( uint Pid )
    {
        using( var ppItem = new SharedHandle() )
        {
            
            // Looks up by the numeric Pid, with the same null-on-false-handle result as the name
            // lookup.
            var __hr = Native.ITcParameterCollection_LookupItemByPid(GetHandle(), Pid, out ppItem.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppItem ? new TcParameter(ppItem.Ptr) : null;
        }
    }

    public ITcParameter CreateItem( string Name, ITcTypeRef pTypeRef, uint Ptcid, uint CtxId, TcParamFlags Flags, ITcPropertyCollection pProps )
    {
        using( var ppParam = new SharedHandle() )
        {
            
            // pTypeRef and pProps may be null and become IntPtr.Zero; Ptcid, CtxId and Flags are
            // forwarded as given.
            var __hr = Native.ITcParameterCollection_CreateItem(GetHandle(), Name ?? "", pTypeRef is null ? IntPtr.Zero : ((HandleOwner)pTypeRef).GetHandle(), Ptcid, CtxId, Flags, pProps is null ? IntPtr.Zero : ((HandleOwner)pProps).GetHandle(), out ppParam.Ptr);
                
            if ( __hr != 0 ) Marshal.ThrowExceptionForHR(__hr);
            return ppParam ? new TcParameter(ppParam.Ptr) : null;
        }
    }
}

namespace Privalix.TwinCAT.TypeSystem;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;

/// <summary>
///     The TcCauseRemedyCollection component implements a collection
///     of ITcCauseRemedy interface pointers.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(ITcCauseRemedyCollection))]
public class TcCauseRemedyCollection : HandleOwner, ITcCauseRemedyCollection
{
    /// <summary>
    /// Creates a new, empty native collection from its class identifier; the handle is owned by the
    /// HandleOwner base.
    /// </summary>
    public TcCauseRemedyCollection() : base(Native.CLSID_TcCauseRemedyCollection) { }

    /// <summary>
    /// Wraps a handle the native side returned, as Clone and GetItemRange do.
    /// </summary>
    internal TcCauseRemedyCollection(IntPtr h) : base(h) { }

    /// <summary>
    /// Function GetEnumerator returns an IEnumerator of ITcCauseRemedy for the wrapped TcCauseRemedyCollection
    /// </summary>
    /// <returns>Returns an IEnumerator of ITcCauseRemedy type for a TcCauseRemedyCollection</returns>
    public IEnumerator<ITcCauseRemedy> GetEnumerator()
    {
        // Size is read when the enumerator is created, so changes made during enumeration are not
        // reflected in the item count.
        return new TcCauseRemedyCollectionEnum(this);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return new TcCauseRemedyCollectionEnum(this);
    }

    /// <summary>
    ///     The property returns the number of items in the collection.
    /// </summary>
    
    public Int32 Size
    {
        get
        {
            Int32 pVal;
			int hr = Native.ITcCauseRemedyCollection_get_Size(GetHandle(), out pVal);
            if (hr < 0)
                NativeException.Throw(hr);
			return pVal;
        }
    }



    /// <summary>
    ///     The property returns one of the collection items.
    /// </summary>
    

    [IndexerName("Item")]
    public ITcCauseRemedy this[Int32 Index]
    {
        get
        {
            using(SharedHandle pVal = new SharedHandle())
            {
                // The out handle is released when the using block ends, after the item wrapper has
                // been built from it.
                int hr = Native.ITcCauseRemedyCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                // A successful call that returns no pointer gives null rather than an empty
                // wrapper.
                return pVal ? new TcCauseRemedyImpl(pVal.Ptr) : null;
            }
        }
    }



    /// <summary>
    ///     The GetItemRange function returns a collection of items
    ///     which are within the range of the collection. If the
    ///     specified range is out of bounds an automation error will be
    ///     returned.
    /// </summary>
    
    public ITcCauseRemedyCollection GetItemRange(Int32 lBound, Int32 uBound)
    {
        using(SharedHandle ppTcCauseRemedyItems = new SharedHandle())
        {
            // Bounds are checked only by the native call; an invalid range becomes an exception.
            int hr = Native.ITcCauseRemedyCollection_GetItemRange(GetHandle(), lBound, uBound, out ppTcCauseRemedyItems.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppTcCauseRemedyItems ? new TcCauseRemedyCollection(ppTcCauseRemedyItems.Ptr) : null;
        }
    }



    /// <summary>
    /// Returns an array representing the current in memory 
    /// structure of the collection.
    /// 
    ///   Prototype: 
    ///      VARIANT ToArray()
    ///   Return value: 
    /// 
    /// Returns a variant of type array ( of type ITcCauseRemedy) containing the
    /// collection items.  Will throw a NativeException on failure.
    /// </summary>
    
	public Object[] ToArray()
    {
        using (ArrayWrapper ppAr = new ArrayWrapper())
        {
            // The ArrayWrapper owns the native array and releases it only after the items have
            // been copied out by ToObjectArray.
            int hr = Native.ITcCauseRemedyCollection_ToArray(GetHandle(), out ppAr.m_psa);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppAr.ToObjectArray();
        }
    }





    /// <summary>
    ///     The AddItem function adds an item to the collection
    /// </summary>
    
	public void AddItem(ITcCauseRemedy pItem)
    {
		// A null item is passed as IntPtr.Zero, and it is left to the native side to accept or
		// reject it.
		int hr = Native.ITcCauseRemedyCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The RemoveItemRange function removes items from the
    ///     collection over the specified range. If the range is invalid
    ///     then the function will fail.
    /// </summary>
    
    public void RemoveItemRange(Int32 lBound, Int32 uBound)
    {
        int hr = Native.ITcCauseRemedyCollection_RemoveItemRange(GetHandle(), lBound, uBound);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The RemoveAll function removes all items from the collection.
    /// </summary>
    
    public void RemoveAll()
    {
        int hr = Native.ITcCauseRemedyCollection_RemoveAll(GetHandle());
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The Clone function returns an entire duplicate of the entire collection.
    /// </summary>
    
    public ITcCauseRemedyCollection Clone()
    {
        using(SharedHandle ppCloned = new SharedHandle())
        {
            // The clone has its own handle, so adding to it or removing from it leaves this
            // collection unchanged.
            int hr = Native.ITcCauseRemedyCollection_Clone(GetHandle(), out ppCloned.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppCloned ? new TcCauseRemedyCollection(ppCloned.Ptr) : null;
        }
    }



    /// <summary>
    ///     The RemoveItem function will remove the specified item
    ///     from the collection. If the specified item does not exist
    ///     in the collection an error will be returned.
    /// </summary>
    
	public void RemoveItem(ITcCauseRemedy pItem)
    {
		int hr = Native.ITcCauseRemedyCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The SetItem function sets the specified item with the
    ///     specified new item.
    /// </summary>
    
    public void SetItem(Int32 Index, ITcCauseRemedy pType)
    {
		int hr = Native.ITcCauseRemedyCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }





    /// <summary>
    ///     The CreateItem function is used to construct a new item and add it to
    ///     the current collection.
    /// </summary>
    
    public ITcCauseRemedy CreateItem(String Idx, ITcLangTxt pCause, ITcLangTxt pRemedy)
    {
        using(StringWrapper Idx_ = new StringWrapper(Idx))
        {
            using(SharedHandle ppCr = new SharedHandle())
            {
                // Cause and remedy texts are passed as handles, and either may be null, which is
                // sent as IntPtr.Zero.
                int hr = Native.ITcCauseRemedyCollection_CreateItem(GetHandle(), Idx_.m_str, pCause != null ? HandleOwner.GetHandlePtr(pCause) : IntPtr.Zero, pRemedy != null ? HandleOwner.GetHandlePtr(pRemedy) : IntPtr.Zero, out ppCr.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                // The new entry is already part of the collection; null is returned only when no
                // pointer comes back.
                return ppCr ? new TcCauseRemedyImpl(ppCr.Ptr) : null;
            }
        }
    }



}

/// <summary>
/// Enumerator that starts at -1 and reads each item through the indexer, so every access is a
/// native call.
/// </summary>
public class TcCauseRemedyCollectionEnum : IEnumerator<ITcCauseRemedy>
{
	private int Index_ = -1;
	private int Size_;
	private TcCauseRemedyCollection Wrapped_;

    public TcCauseRemedyCollectionEnum (TcCauseRemedyCollection x)
	{
		if (x == null)
			throw new ArgumentException("Collection is invalid.");
		Wrapped_ = x;
		// The count is captured once here; an empty collection ends enumeration on the first
		// MoveNext.
		Size_ = Wrapped_.Size;
	}

    object System.Collections.IEnumerator.Current
	{
		get { return Wrapped_[Index_]; }
	}
	
	public ITcCauseRemedy Current 
	{
		// Reading Current before the first MoveNext passes -1 to the native indexer.
		get { return Wrapped_[Index_]; }
	}
	
	public bool MoveNext()
	{
		Index_++;
		// After the end, each further call keeps increasing the index and keeps returning false.
		return (Index_ < Size_);
	}

	public void Reset()
	{
		Index_ = -1;
	}
	public void Dispose()
	{
		return;
	}
}

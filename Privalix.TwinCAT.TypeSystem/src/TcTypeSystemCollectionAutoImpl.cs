namespace Privalix.TwinCAT.TypeSystem;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;

/// <summary>
///     The TcTypeSystemCollection component implements a collection
///     of ITcTypeSystemEx interface pointers.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(ITcTypeSystemCollection))]
public class TcTypeSystemCollection : HandleOwner, ITcTypeSystemCollection
{
    /// <summary>
    /// Creates a new, empty native collection from its class identifier; the handle is owned by the
    /// HandleOwner base.
    /// </summary>
    public TcTypeSystemCollection() : base(Native.CLSID_TcTypeSystemCollection) { }

    /// <summary>
    /// Adopts a handle already returned from native code.
    /// </summary>
    internal TcTypeSystemCollection(IntPtr h) : base(h) { }

    /// <summary>
    /// Function GetEnumerator returns an IEnumerator of ITcTypeSystemEx for the wrapped TcTypeSystemCollection
    /// </summary>
    /// <returns>Returns an IEnumerator of ITcTypeSystemEx type for a TcTypeSystemCollection </returns>
    public IEnumerator<ITcTypeSystemEx> GetEnumerator()
    {
        // Each enumerator takes its count from Size when it is created.
        return new TcTypeSystemCollectionEnum(this);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return new TcTypeSystemCollectionEnum(this);
    }

    /// <summary>
    ///     The property returns the number of items in the collection.
    /// </summary>
    
    public Int32 Size
    {
        get
        {
            Int32 pVal;
			int hr = Native.ITcTypeSystemCollection_get_Size(GetHandle(), out pVal);
            if (hr < 0)
                NativeException.Throw(hr);
			return pVal;
        }
    }



    /// <summary>
    ///     The property returns one of the collection items.
    /// </summary>
    

    [IndexerName("Item")]
    public ITcTypeSystemEx this[Int32 Index]
    {
        get
        {
            using(SharedHandle pVal = new SharedHandle())
            {
                // The out handle is released once the wrapper has been built.
                int hr = Native.ITcTypeSystemCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                // Items are wrapped as TcTypeSystem; a successful call with no pointer gives null.
                return pVal ? new TcTypeSystem(pVal.Ptr) : null;
            }
        }
    }



    /// <summary>
    ///     The GetItemRange function returns a collection of items
    ///     which are within the range of the collection. If the
    ///     specified range is out of bounds an automation error will be
    ///     returned.
    /// </summary>
    
    public ITcTypeSystemCollection GetItemRange(Int32 lBound, Int32 uBound)
    {
        using(SharedHandle ppTcTypeItems = new SharedHandle())
        {
            // Bounds are validated only by the native call.
            int hr = Native.ITcTypeSystemCollection_GetItemRange(GetHandle(), lBound, uBound, out ppTcTypeItems.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppTcTypeItems ? new TcTypeSystemCollection(ppTcTypeItems.Ptr) : null;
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
    /// Returns a variant of type array ( of type ITcTypeSystemEx) containing the
    /// collection items.  Will throw a NativeException on failure.
    /// </summary>
    
	public Object[] ToArray()
    {
        using (ArrayWrapper ppAr = new ArrayWrapper())
        {
            // The ArrayWrapper releases the native array after the items have been copied out.
            int hr = Native.ITcTypeSystemCollection_ToArray(GetHandle(), out ppAr.m_psa);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppAr.ToObjectArray();
        }
    }





    /// <summary>
    ///     The AddItem function adds an item to the collection
    /// </summary>
    
	public void AddItem(ITcTypeSystemEx pItem)
    {
		// A null item is sent as IntPtr.Zero, and the native side decides the outcome.
		int hr = Native.ITcTypeSystemCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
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
        int hr = Native.ITcTypeSystemCollection_RemoveItemRange(GetHandle(), lBound, uBound);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The RemoveAll function removes all items from the collection.
    /// </summary>
    
    public void RemoveAll()
    {
        int hr = Native.ITcTypeSystemCollection_RemoveAll(GetHandle());
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The Clone function returns an entire duplicate of the entire collection.
    /// </summary>
    
    public ITcTypeSystemCollection Clone()
    {
        using(SharedHandle ppCloned = new SharedHandle())
        {
            // The clone has its own handle, separate from this collection's.
            int hr = Native.ITcTypeSystemCollection_Clone(GetHandle(), out ppCloned.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppCloned ? new TcTypeSystemCollection(ppCloned.Ptr) : null;
        }
    }



    /// <summary>
    ///     The RemoveItem function will remove the specified item
    ///     from the collection. If the specified item does not exist
    ///     in the collection an error will be returned.
    /// </summary>
    
	public void RemoveItem(ITcTypeSystemEx pItem)
    {
		int hr = Native.ITcTypeSystemCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The SetItem function sets the specified item with the
    ///     specified new item.
    /// </summary>
    
    public void SetItem(Int32 Index, ITcTypeSystemEx pType)
    {
		// An invalid index or a null item fails only through the native HRESULT.
		int hr = Native.ITcTypeSystemCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }







}

/// <summary>
/// Enumerator that starts at -1 and reads each item on demand through the indexer.
/// </summary>
public class TcTypeSystemCollectionEnum : IEnumerator<ITcTypeSystemEx>
{
	private int Index_ = -1;
	private int Size_;
	private TcTypeSystemCollection Wrapped_;

    public TcTypeSystemCollectionEnum (TcTypeSystemCollection x)
	{
		if (x == null)
			throw new ArgumentException("Collection is invalid.");
		Wrapped_ = x;
		// The count is captured once; an empty collection yields no items.
		Size_ = Wrapped_.Size;
	}

    object System.Collections.IEnumerator.Current
	{
		get { return Wrapped_[Index_]; }
	}
	
	public ITcTypeSystemEx Current 
	{
		// Reading Current outside the valid range passes a bad index to the native indexer.
		get { return Wrapped_[Index_]; }
	}
	
	public bool MoveNext()
	{
		Index_++;
		// After the end is reached, MoveNext keeps returning false.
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

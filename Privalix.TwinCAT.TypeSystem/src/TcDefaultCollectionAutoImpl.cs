namespace Privalix.TwinCAT.TypeSystem;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;

/// <summary>
///     The TcDefaultCollection component implements a collection
///     of ITcDefault interface pointers.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(ITcDefaultCollection))]
public class TcDefaultCollection : HandleOwner, ITcDefaultCollection
{
    /// <summary>
    /// Creates a new, empty native collection from its class identifier; the handle is owned by the
    /// HandleOwner base.
    /// </summary>
    public TcDefaultCollection() : base(Native.CLSID_TcDefaultCollection) { }

    /// <summary>
    /// Wraps a handle the native side has already produced, such as the result of Clone or
    /// GetItemRange, rather than creating a new collection.
    /// </summary>
    internal TcDefaultCollection(IntPtr h) : base(h) { }

    /// <summary>
    /// Function GetEnumerator returns an IEnumerator of ITcDefault for the wrapped TcDefaultCollection
    /// </summary>
    /// <returns>Returns an IEnumerator of ITcDefault type for a TcDefaultCollection</returns>
    public IEnumerator<ITcDefault> GetEnumerator()
    {
        // Each call returns a new enumerator, which reads Size once, so items added or removed
        // afterwards are not seen by an enumeration already in progress.
        return new TcDefaultCollectionEnum(this);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return new TcDefaultCollectionEnum(this);
    }

    /// <summary>
    ///     The property returns the number of items in the collection.
    /// </summary>
    
    public Int32 Size
    {
        get
        {
            Int32 pVal;
			// A negative HRESULT is a failure and is turned into an exception, so callers never
			// receive a size that was not set.
			int hr = Native.ITcDefaultCollection_get_Size(GetHandle(), out pVal);
            if (hr < 0)
                NativeException.Throw(hr);
			return pVal;
        }
    }



    /// <summary>
    ///     The property returns one of the collection items.
    /// </summary>
    

    [IndexerName("Item")]
    public ITcDefault this[Int32 Index]
    {
        get
        {
            using(SharedHandle pVal = new SharedHandle())
            {
                // The out pointer is written directly into the SharedHandle, and the using block
                // disposes that holder after the wrapper has been built from Ptr.
                int hr = Native.ITcDefaultCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                // A call can succeed and still return no item; in that case the result is null and
                // no wrapper is created around an empty handle.
                return pVal ? new TcDefaultImpl(pVal.Ptr) : null;
            }
        }
    }



    /// <summary>
    ///     The GetItemRange function returns a collection of items
    ///     which are within the range of the collection. If the
    ///     specified range is out of bounds an automation error will be
    ///     returned.
    /// </summary>
    
    public ITcDefaultCollection GetItemRange(Int32 lBound, Int32 uBound)
    {
        using(SharedHandle ppTcDefaultItems = new SharedHandle())
        {
            // Range checking is left to the native side; a bad lBound or uBound shows up only as a
            // failing HRESULT and the exception it raises.
            int hr = Native.ITcDefaultCollection_GetItemRange(GetHandle(), lBound, uBound, out ppTcDefaultItems.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            // The range comes back as a separate collection wrapped by the internal constructor,
            // not as a view over this collection.
            return ppTcDefaultItems ? new TcDefaultCollection(ppTcDefaultItems.Ptr) : null;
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
    /// Returns a variant of type array ( of type ITcDefault) containing the
    /// collection items.  Will throw a NativeException on failure.
    /// </summary>
    
	public Object[] ToArray()
    {
        using (ArrayWrapper ppAr = new ArrayWrapper())
        {
            // The native side fills the array wrapper's field, and disposing the ArrayWrapper
            // releases it only after ToObjectArray has copied the items into managed objects.
            int hr = Native.ITcDefaultCollection_ToArray(GetHandle(), out ppAr.m_psa);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppAr.ToObjectArray();
        }
    }





    /// <summary>
    ///     The AddItem function adds an item to the collection
    /// </summary>
    
	public void AddItem(ITcDefault pItem)
    {
		// A null item is passed as IntPtr.Zero, so whether null is accepted depends on the native
		// call, and a rejection surfaces as an exception.
		int hr = Native.ITcDefaultCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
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
        // The whole range is removed by one native call, so indices after the range move down in
        // the native collection.
        int hr = Native.ITcDefaultCollection_RemoveItemRange(GetHandle(), lBound, uBound);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The RemoveAll function removes all items from the collection.
    /// </summary>
    
    public void RemoveAll()
    {
        int hr = Native.ITcDefaultCollection_RemoveAll(GetHandle());
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The Clone function returns an entire duplicate of the entire collection.
    /// </summary>
    
    public ITcDefaultCollection Clone()
    {
        using(SharedHandle ppCloned = new SharedHandle())
        {
            // The duplicate is a new native collection with its own handle, so changing it does
            // not alter this collection's membership.
            int hr = Native.ITcDefaultCollection_Clone(GetHandle(), out ppCloned.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppCloned ? new TcDefaultCollection(ppCloned.Ptr) : null;
        }
    }



    /// <summary>
    ///     The RemoveItem function will remove the specified item
    ///     from the collection. If the specified item does not exist
    ///     in the collection an error will be returned.
    /// </summary>
    
	public void RemoveItem(ITcDefault pItem)
    {
		int hr = Native.ITcDefaultCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The SetItem function sets the specified item with the
    ///     specified new item.
    /// </summary>
    
    public void SetItem(Int32 Index, ITcDefault pType)
    {
		// Index is passed through unchecked; an index out of range fails only through the native
		// HRESULT.
		int hr = Native.ITcDefaultCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }





    /// <summary>
    ///     The ToXmlString function encodes an XML formated string of the
    ///     contents of the current collection.
    /// </summary>
    
    public String ToXmlString()
    {
        using(StringWrapper pStr = new StringWrapper())
        {
            // The string is owned by the wrapper until disposal, so it must be converted with
            // ToString before the using block ends.
            int hr = Native.ITcDefaultCollection_ToXmlString(GetHandle(), out pStr.m_str);
            if (hr < 0)
                NativeException.Throw(hr);
        	return pStr.ToString();
        }
    }



    /// <summary>
    ///     The CreateItem function is used to construct a new item
    ///     instances and add it to the current collection.
    /// </summary>
    
    public ITcDefault CreateItem(TcDefaultValueType Type, Object Data, String Name)
    {
        // Each argument is converted inside its own using block, so every native copy is released
        // even if a later conversion or the native call throws.
        using(VariantWrapper Data_ = new VariantWrapper(Data))
        {
            using(StringWrapper Name_ = new StringWrapper(Name))
            {
                using(SharedHandle ppItem = new SharedHandle())
                {
                    // The native side both creates the item and adds it, so the returned wrapper
                    // points to the instance now held by the collection.
                    int hr = Native.ITcDefaultCollection_CreateItem(GetHandle(), Type, Data_.Pointer, Name_.m_str, out ppItem.Ptr);
                    if (hr < 0)
                        NativeException.Throw(hr);
                    return ppItem ? new TcDefaultImpl(ppItem.Ptr) : null;
                }
            }
        }
    }



    /// <summary>
    ///     The CreateStdItem function is used to construct a new item
    ///     instances and add it to the current collection.
    /// </summary>
    
    public ITcDefault CreateStdItem(String Value, String Min, String Max, String Name)
    {
        using(StringWrapper Value_ = new StringWrapper(Value))
        {
            using(StringWrapper Min_ = new StringWrapper(Min))
            {
                using(StringWrapper Max_ = new StringWrapper(Max))
                {
                    using(StringWrapper Name_ = new StringWrapper(Name))
                    {
                        using(SharedHandle ppItem = new SharedHandle())
                        {
                            // All four strings are converted even when null; how a null Min or Max
                            // is read is left to the native call.
                            int hr = Native.ITcDefaultCollection_CreateStdItem(GetHandle(), Value_.m_str, Min_.m_str, Max_.m_str, Name_.m_str, out ppItem.Ptr);
                            if (hr < 0)
                                NativeException.Throw(hr);
                            return ppItem ? new TcDefaultImpl(ppItem.Ptr) : null;
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    ///     The CreateItemFromXmlString factory method creates a TcDefaultValue instance,
    ///     sets its encapsulated value (based on the supplied XML encoded string) and
    ///     returns the result as an ITcDefault instance.
    /// </summary>
    
    public ITcDefault CreateItemFromXmlString(String pStr)
    {
        using(StringWrapper pStr_ = new StringWrapper(pStr))
        {
            using(SharedHandle ppItem = new SharedHandle())
            {
                // Malformed XML is reported only as a failing HRESULT, which leads to a
                // NativeException.
                int hr = Native.ITcDefaultCollection_CreateItemFromXmlString(GetHandle(), pStr_.m_str, out ppItem.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                return ppItem ? new TcDefaultImpl(ppItem.Ptr) : null;
            }
        }
    }



}

/// <summary>
/// Index-based enumerator that starts before the first item, at -1, and fetches each item from the
/// collection on demand.
/// </summary>
public class TcDefaultCollectionEnum : IEnumerator<ITcDefault>
{
	private int Index_ = -1;
	private int Size_;
	private TcDefaultCollection Wrapped_;

    public TcDefaultCollectionEnum (TcDefaultCollection x)
	{
		if (x == null)
			throw new ArgumentException("Collection is invalid.");
		Wrapped_ = x;
		// Size is read only once, here, so the bound is fixed for the life of this enumerator; an
		// empty collection gives false on the first MoveNext.
		Size_ = Wrapped_.Size;
	}

    object System.Collections.IEnumerator.Current
	{
		get { return Wrapped_[Index_]; }
	}
	
	public ITcDefault Current 
	{
		// Every read of Current makes a native call and returns a new wrapper; reading it before
		// MoveNext, or after MoveNext has returned false, passes an invalid index to the native
		// side.
		get { return Wrapped_[Index_]; }
	}
	
	public bool MoveNext()
	{
		Index_++;
		// Index keeps growing on each later call after the end is reached, and MoveNext keeps
		// returning false.
		return (Index_ < Size_);
	}

	public void Reset()
	{
		Index_ = -1;
	}
	public void Dispose()
	{
		// The enumerator holds no native resource of its own, so disposing it leaves the
		// collection open.
		return;
	}
}

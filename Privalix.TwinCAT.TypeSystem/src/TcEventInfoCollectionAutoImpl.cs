namespace Privalix.TwinCAT.TypeSystem;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;

/// <summary>
///     The TcEventInfoCollection component implements a collection
///     of ITcEventInfo interface pointers.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(ITcEventInfoCollection))]
public class TcEventInfoCollection : HandleOwner, ITcEventInfoCollection
{
    /// <summary>
    /// Creates a new, empty native collection from its class identifier; the handle is owned by the
    /// HandleOwner base.
    /// </summary>
    public TcEventInfoCollection() : base(Native.CLSID_TcEventInfoCollection) { }

    /// <summary>
    /// Adopts a handle returned by native calls such as Clone and GetItemRange.
    /// </summary>
    internal TcEventInfoCollection(IntPtr h) : base(h) { }

    /// <summary>
    /// Function GetEnumerator returns an IEnumerator of ITcEventInfo for the wrapped TcEventInfoCollection
    /// </summary>
    /// <returns>Returns an IEnumerator of ITcEventInfo type for a TcEventInfoCollection</returns>
    public IEnumerator<ITcEventInfo> GetEnumerator()
    {
        // Creates a new enumerator whose size is fixed when it is created.
        return new TcEventInfoCollectionEnum(this);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return new TcEventInfoCollectionEnum(this);
    }

    /// <summary>
    ///     The property returns the number of items in the collection.
    /// </summary>
    
    public Int32 Size
    {
        get
        {
            Int32 pVal;
			int hr = Native.ITcEventInfoCollection_get_Size(GetHandle(), out pVal);
            if (hr < 0)
                NativeException.Throw(hr);
			return pVal;
        }
    }



    /// <summary>
    ///     The property returns one of the collection items.
    /// </summary>
    

    [IndexerName("Item")]
    public ITcEventInfo this[Int32 Index]
    {
        get
        {
            using(SharedHandle pVal = new SharedHandle())
            {
                // The returned handle is released by the SharedHandle once the wrapper has been
                // created.
                int hr = Native.ITcEventInfoCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                // Null is returned when the call succeeds but supplies no item.
                return pVal ? new TcEventInfoImpl(pVal.Ptr) : null;
            }
        }
    }



    /// <summary>
    ///     The GetItemRange function returns a collection of items
    ///     which are within the range of the collection. If the
    ///     specified range is out of bounds an automation error will be
    ///     returned.
    /// </summary>
    
    public ITcEventInfoCollection GetItemRange(Int32 lBound, Int32 uBound)
    {
        using(SharedHandle ppTcEventInfoItems = new SharedHandle())
        {
            // An out-of-bounds range is reported only through a failing HRESULT.
            int hr = Native.ITcEventInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out ppTcEventInfoItems.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppTcEventInfoItems ? new TcEventInfoCollection(ppTcEventInfoItems.Ptr) : null;
        }
    }



    /// <summary>
    /// Returns an array representing the current in memory 
    /// stucture of the collection.
    /// 
    ///   Prototype: 
    ///      VARIANT ToArray()
    ///   Return value: 
    /// 
    /// Returns a variant of type array (of type ITcEventInfo) containing the
    /// collection array.  
    /// </summary>
    
	public Object[] ToArray()
    {
        using (ArrayWrapper ppAr = new ArrayWrapper())
        {
            // The native array stays alive until ToObjectArray has copied its elements.
            int hr = Native.ITcEventInfoCollection_ToArray(GetHandle(), out ppAr.m_psa);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppAr.ToObjectArray();
        }
    }





    /// <summary>
    ///     The AddItem function adds an item to the collection
    /// </summary>
    
	public void AddItem(ITcEventInfo pItem)
    {
		// A null item is sent as IntPtr.Zero, and the native side decides whether that is valid.
		int hr = Native.ITcEventInfoCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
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
        int hr = Native.ITcEventInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The RemoveAll function removes all items from the collection.
    /// </summary>
    
    public void RemoveAll()
    {
        int hr = Native.ITcEventInfoCollection_RemoveAll(GetHandle());
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The Clone function returns an entire duplicate of the entire collection.
    /// </summary>
    
    public ITcEventInfoCollection Clone()
    {
        using(SharedHandle ppCloned = new SharedHandle())
        {
            int hr = Native.ITcEventInfoCollection_Clone(GetHandle(), out ppCloned.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);
            return ppCloned ? new TcEventInfoCollection(ppCloned.Ptr) : null;
        }
    }



    /// <summary>
    ///     The RemoveItem function will remove the specified item
    ///     from the collection. If the specified item does not exist
    ///     in the collection an error will be returned.
    /// </summary>
    
	public void RemoveItem(ITcEventInfo pItem)
    {
		int hr = Native.ITcEventInfoCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
        if (hr < 0)
            NativeException.Throw(hr);
    }



    /// <summary>
    ///     The SetItem function sets the specified item with the
    ///     specified new item.
    /// </summary>
    
    public void SetItem(Int32 Index, ITcEventInfo pType)
    {
		int hr = Native.ITcEventInfoCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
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
            // The native string is read out before the wrapper is disposed.
            int hr = Native.ITcEventInfoCollection_ToXmlString(GetHandle(), out pStr.m_str);
            if (hr < 0)
                NativeException.Throw(hr);
        	return pStr.ToString();
        }
    }



    /// <summary>
    ///     The CreateItem function is used to construct a new item
    ///     instances and add it to the current collection.
    /// </summary>
    
    public ITcEventInfo CreateItem(String Name, UInt32 Id, TcTypeSysEventSeverity S, ITcLangTxt Desc = null, ITcLangTxt Url = null, ITcLangTxt pDisplayName = null, ITcLangTxt pComment = null, ITcCauseRemedyCollection pCRs = null, ITcPropertyCollection pProps = null, String Xml = null)
    {
        // Name and Xml are converted even when null; every optional object argument that is null
        // is sent as IntPtr.Zero.
        using(StringWrapper Name_ = new StringWrapper(Name))
        {
            using(StringWrapper Xml_ = new StringWrapper(Xml))
            {
                using(SharedHandle ppVal = new SharedHandle())
                {
                    // Id and severity are passed unchanged; a duplicate name or id is rejected, if
                    // at all, only by the native call.
                    int hr = Native.ITcEventInfoCollection_CreateItem(GetHandle(), Name_.m_str, Id, S, Desc != null ? HandleOwner.GetHandlePtr(Desc) : IntPtr.Zero, Url != null ? HandleOwner.GetHandlePtr(Url) : IntPtr.Zero, pDisplayName != null ? HandleOwner.GetHandlePtr(pDisplayName) : IntPtr.Zero, pComment != null ? HandleOwner.GetHandlePtr(pComment) : IntPtr.Zero, pCRs != null ? HandleOwner.GetHandlePtr(pCRs) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, Xml_.m_str, out ppVal.Ptr);
                    if (hr < 0)
                        NativeException.Throw(hr);
                    return ppVal ? new TcEventInfoImpl(ppVal.Ptr) : null;
                }
            }
        }
    }



    /// <summary>
    ///     The LookupItem function is used to retrieve a new item
    ///     instances based on the name
    /// </summary>
    
    public ITcEventInfo LookupItem(String Name)
    {
        using(StringWrapper Name_ = new StringWrapper(Name))
        {
            using(SharedHandle ppVal = new SharedHandle())
            {
                // A name that is not found may fail or may return an empty pointer; these give an
                // exception and null respectively.
                int hr = Native.ITcEventInfoCollection_LookupItem(GetHandle(), Name_.m_str, out ppVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                return ppVal ? new TcEventInfoImpl(ppVal.Ptr) : null;
            }
        }
    }



    /// <summary>
    ///     The CreateItemFromXmlString factory method creates an
    ///     instances, sets its encapsulated value (based on the supplied
    ///     XML encoded string) and returns the result as an item.
    /// </summary>
    
    public ITcEventInfo CreateItemFromXmlString(String pStr)
    {
        using(StringWrapper pStr_ = new StringWrapper(pStr))
        {
            using(SharedHandle ppVal = new SharedHandle())
            {
                // Invalid XML becomes a NativeException, and a successful call with no result
                // gives null.
                int hr = Native.ITcEventInfoCollection_CreateItemFromXmlString(GetHandle(), pStr_.m_str, out ppVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);
                return ppVal ? new TcEventInfoImpl(ppVal.Ptr) : null;
            }
        }
    }



}

/// <summary>
/// Enumerator that starts at -1 and fetches each item through a native indexer call.
/// </summary>
public class TcEventInfoCollectionEnum : IEnumerator<ITcEventInfo>
{
	private int Index_ = -1;
	private int Size_;
	private TcEventInfoCollection Wrapped_;

    public TcEventInfoCollectionEnum (TcEventInfoCollection x)
	{
		if (x == null)
			throw new ArgumentException("Collection is invalid.");
		Wrapped_ = x;
		// Size is read only once, so the enumeration bound does not follow later changes to the
		// collection.
		Size_ = Wrapped_.Size;
	}

    object System.Collections.IEnumerator.Current
	{
		get { return Wrapped_[Index_]; }
	}
	
	public ITcEventInfo Current 
	{
		// Each read of Current creates a new wrapper over the item.
		get { return Wrapped_[Index_]; }
	}
	
	public bool MoveNext()
	{
		Index_++;
		// Once past the end, each call keeps returning false.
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

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    /// <summary>
    /// This wraps a native context handle. Every property reads or writes through that handle, with
    /// no cached copy on the managed side.
    /// </summary>
    internal class TcContextImpl : HandleOwner, ITcContext,  IDisposable
    {
        internal TcContextImpl(IntPtr h)
            : base(h)
        {
        }

        public uint Id { 
            get {
                uint x;
                int hr = Native.ITcContext_get_Id(GetHandle(), out x);
                // Native calls return an HRESULT-style code where any negative value is a failure.
                // Zero and positive success codes both fall through as success. Every accessor in
                // this file follows the same rule.
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Id(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string Name { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    // The native call writes the string straight into the wrapper's field. It is
                    // copied into a managed string before the using block ends.
                    int hr = Native.ITcContext_get_Name(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                // The managed value is marshalled into a wrapper that lives only for the duration
                // of the call. A null value is handed to the wrapper unchanged.
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcContext_put_Name(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public ushort AdsPort { 
            get {
                ushort x;
                int hr = Native.ITcContext_get_AdsPort(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_AdsPort(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint CycleTime { 
            get {
                uint x;
                int hr = Native.ITcContext_get_CycleTime(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_CycleTime(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// Flags are passed through unchanged. Any combination of bits goes to the native side,
        /// which decides whether to accept it.
        /// </summary>
        public TcContextFlags Flags { 
            get {
                TcContextFlags x;
                int hr = Native.ITcContext_get_Flags(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Flags(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public TcCtxManualConfig ManualConfig { 
            get {
                TcCtxManualConfig x;
                int hr = Native.ITcContext_get_ManualConfig(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_ManualConfig(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint Priority { 
            get {
                uint x;
                int hr = Native.ITcContext_get_Priority(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Priority(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint SortOrder { 
            get {
                uint x;
                int hr = Native.ITcContext_get_SortOrder(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_SortOrder(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint Index { 
            get {
                uint x;
                int hr = Native.ITcContext_get_Index(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Index(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// The getter and setter go through distinct native entry points. Text written here is not
        /// checked on the managed side, and a rejection is raised as an error.
        /// </summary>
        public string Xml { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcContext_get_Xml(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcContext_put_Xml(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        /// <summary>
        /// This is passed by value as the enum. Values outside the defined members are not filtered
        /// here.
        /// </summary>
        public TcContextType DependsOn { 
            get {
                TcContextType x;
                int hr = Native.ITcContext_get_DependsOn(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_DependsOn(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint Otcid { 
            get {
                uint x;
                int hr = Native.ITcContext_get_Otcid(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Otcid(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// This is read-only here, because no setter is exposed. The lock state can only be
        /// observed through this wrapper.
        /// </summary>
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcContext_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        /// <summary>
        /// This returns a serialised form produced natively. It is separate from the Xml property,
        /// whose setter feeds data back in.
        /// </summary>
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                int hr = Native.ITcContext_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
    }
    /// <summary>
    /// This wraps a native dependency record. Its fields are read and written live through the
    /// handle.
    /// </summary>
    internal class TcDependsOnImpl : HandleOwner, ITcDependsOn,  IDisposable
    {
        internal TcDependsOnImpl(IntPtr h)
            : base(h)
        {
        }

        public Guid Clsid { 
            get {
                Guid x;
                int hr = Native.ITcDependsOn_get_Clsid(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcDependsOn_put_Clsid(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string ClassFactory { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcDependsOn_get_ClassFactory(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcDependsOn_put_ClassFactory(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public string LibId { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcDependsOn_get_LibId(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcDependsOn_put_LibId(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public bool IsRealTimeInstantiable { 
            get {
                bool x;
                int hr = Native.ITcDependsOn_get_IsRealTimeInstantiable(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcDependsOn_put_IsRealTimeInstantiable(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                int hr = Native.ITcDependsOn_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcDependsOn_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
    }
    /// <summary>
    /// This wraps a native file deployment entry. Source and target are exposed only as a pair.
    /// </summary>
    internal class TcFileEntryImpl : HandleOwner, ITcFileEntry,  IDisposable
    {
        internal TcFileEntryImpl(IntPtr h)
            : base(h)
        {
        }

        public string TargetPlatform { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcFileEntry_get_TargetPlatform(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcFileEntry_put_TargetPlatform(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public bool RenameDestination { 
            get {
                bool x;
                int hr = Native.ITcFileEntry_get_RenameDestination(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcFileEntry_put_RenameDestination(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public TcFileEntryEventFlags EventFlags { 
            get {
                TcFileEntryEventFlags x;
                int hr = Native.ITcFileEntry_get_EventFlags(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcFileEntry_put_EventFlags(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public TcFileEntryType EntryType { 
            get {
                TcFileEntryType x;
                int hr = Native.ITcFileEntry_get_EntryType(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcFileEntry_put_EntryType(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// The target is the return value and the source comes back through the out parameter. This
        /// is the reverse of the argument order in SetSourceAndTarget.
        /// </summary>
        public string GetSourceAndTarget(out string pSource)
        {
            using (StringWrapper x = new StringWrapper())
            {
                using (StringWrapper y = new StringWrapper())
                {
                    // The first out slot from the native call is the source and the second is the
                    // target. x and y must stay in this order.
                    int hr = Native.ITcFileEntry_GetSourceAndTarget(GetHandle(), out x.m_str, out y.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Both strings are copied out before either wrapper is disposed. If the native
                    // call fails, neither the out value nor the return value is produced.
                    pSource = x.ToString();
                    return y.ToString();
                }
            }
        }
        /// <summary>
        /// Source and target are sent together in one native call, so there is no call that sets
        /// only one of them.
        /// </summary>
        public void SetSourceAndTarget(string Source, string Target)
        {
            using (StringWrapper xSource = new StringWrapper(Source))
            {
                using (StringWrapper xTarget = new StringWrapper(Target))
                {
                    int hr = Native.ITcFileEntry_SetSourceAndTarget(GetHandle(), xSource.m_str, xTarget.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public string Execute { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcFileEntry_get_Execute(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcFileEntry_put_Execute(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public string Project { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcFileEntry_get_Project(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcFileEntry_put_Project(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcFileEntry_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                int hr = Native.ITcFileEntry_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
    }
    /// <summary>
    /// This wraps a native event message. Text and type references come back as fresh wrappers on
    /// each read.
    /// </summary>
    internal class TcEventMessageImpl : HandleOwner, ITcEventMessage,  IDisposable
    {
        internal TcEventMessageImpl(IntPtr h)
            : base(h)
        {
        }

        public uint Id { 
            get {
                uint x;
                int hr = Native.ITcEventMessage_get_Id(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcEventMessage_put_Id(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public ITcLangTxt Message { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcEventMessage_get_Message(GetHandle(), out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // The native side may hand back a null pointer. That gives null here instead
                    // of a wrapper around an empty handle, so callers must check for null.
                    return (bool)x ? new TcLangTxtImpl(x.Ptr) : null;
                }
            }
            set {
                // A null value is passed down as a zero pointer, not rejected here. Whether that
                // clears the message or fails is decided natively, and a failure is raised as an
                // error.
                int hr = Native.ITcEventMessage_put_Message(GetHandle(), (value == null) ? IntPtr.Zero : GetHandlePtr(value));
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string[] ParaFormats { 
            get {
                using (ArrayWrapper x = new ArrayWrapper())
                {
                    int hr = Native.ITcEventMessage_get_ParaFormats(GetHandle(), out x.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // The native array is converted to managed strings inside the using block,
                    // before the wrapper is released.
                    return x.ToStringArray();
                }
            }
            set {
                using (StringWrapperCollection x = new StringWrapperCollection(value))
                {
                    // The native side receives the array and its element count separately. The
                    // count must come from the same collection that produced the pointers.
                    int hr = Native.ITcEventMessage_put_ParaFormats(GetHandle(), (IntPtr[])x, (int)x.Count);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcEventMessage_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                int hr = Native.ITcEventMessage_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
    }
    /// <summary>
    /// This wraps native event class information. Nested objects are fresh wrappers, or null, on
    /// each read.
    /// </summary>
    internal class TcEventClassInfoImpl : HandleOwner, ITcEventClassInfo,  IDisposable
    {
        internal TcEventClassInfoImpl(IntPtr h)
            : base(h)
        {
        }

        public ITcLangTxt Comment { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcEventClassInfo_get_Comment(GetHandle(), out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcLangTxtImpl(x.Ptr) : null;
                }
            }
            set {
                int hr = Native.ITcEventClassInfo_put_Comment(GetHandle(), (value == null) ? IntPtr.Zero : GetHandlePtr(value));
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public ITcTypeRef TypeRef { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcEventClassInfo_get_TypeRef(GetHandle(), out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcTypeRefImpl(x.Ptr) : null;
                }
            }
            set {
                int hr = Native.ITcEventClassInfo_put_TypeRef(GetHandle(), (value == null) ? IntPtr.Zero : GetHandlePtr(value));
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string Xml { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcEventClassInfo_get_Xml(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcEventClassInfo_put_Xml(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcEventClassInfo_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                int hr = Native.ITcEventClassInfo_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
    }
    internal class TcModuleCollectionImplEnum : IEnumerator<ITcModule>
    {
        private int Size_;
        private TcModuleCollectionImpl Wrapped_;
        /// <summary>
        /// The index starts at -1 so the first MoveNext lands on 0. Reading Current before that
        /// first call sends -1 to the native item getter, and whatever error it reports is raised.
        /// </summary>
        private int Index_ = -1;
        public TcModuleCollectionImplEnum (TcModuleCollectionImpl x)
        {
            // A null collection is rejected here, so later calls can assume the wrapped collection
            // is set. It throws ArgumentException, not ArgumentNullException.
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // The size is read once, here, and never read again. If items are added or removed on
            // the native side during enumeration, the loop still runs over the original count.
            // With Size 3, MoveNext returns true for indexes 0, 1 and 2, and false from 3 onward.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                // Each read of Current goes back to the native collection and builds a new
                // wrapper, so two reads at the same index give two distinct objects. If the
                // collection shrank after the size was captured, the native call reports the bad
                // index and an error is raised.
                return Wrapped_[Index_];
            }
        }

        public ITcModule Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ ++;
            // The index keeps growing on every call, so calling MoveNext again after the end still
            // returns false. A size of zero, or a negative size, makes the first call return
            // false.
            return Index_ < Size_;
        }

        public void Reset()
        {
            // Only the cursor is rewound. The size captured in the constructor is kept, so a
            // collection that changed since then is not re-measured.
            Index_ = -1;
        }
        /// <summary>
        /// This is left empty because the enumerator holds no native handle of its own. Disposing
        /// it does not dispose the wrapped collection.
        /// </summary>
        public void Dispose()
        {
        }
    }
    /// <summary>
    /// This is a live view over a native module collection. Size and items are re-read on every
    /// access.
    /// </summary>
    internal class TcModuleCollectionImpl : HandleOwner, ITcModuleCollection,  IDisposable
    {
        internal TcModuleCollectionImpl(IntPtr h)
            : base(h)
        {
        }

        public IEnumerator<ITcModule> GetEnumerator(){ return new TcModuleCollectionImplEnum(this);}

        IEnumerator IEnumerable.GetEnumerator() { return new TcModuleCollectionImplEnum(this); }

        public int Size { 
            get {
                int x;
                int hr = Native.ITcModuleCollection_get_Size(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        /// <summary>
        /// The index is not range-checked here. Out-of-range values reach the native call and
        /// surface as an error if it reports failure.
        /// </summary>
        public ITcModule this [int Index] { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcModuleCollection_get_Item(GetHandle(), Index, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcModuleImpl(x.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// Both bounds go to the native side unchecked. A null result returns null instead of an
        /// empty collection.
        /// </summary>
        public ITcModuleCollection GetItemRange(int lBound, int uBound)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleCollection_GetItemRange(GetHandle(), lBound, uBound, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                // The range comes back as a new wrapper around its own native handle, so it is
                // disposed separately from this collection.
                return (bool)x ? new TcModuleCollectionImpl(x.Ptr) : null;
            }
        }
        /// <summary>
        /// The elements come back as plain objects converted from a native array. They are not
        /// wrapped as ITcModule here.
        /// </summary>
        public object[] ToArray()
        {
            using (ArrayWrapper x = new ArrayWrapper())
            {
                int hr = Native.ITcModuleCollection_ToArray(GetHandle(), out x.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcModuleCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveAll()
        {
            int hr = Native.ITcModuleCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// A null item is sent as a zero pointer. The native side decides what removing nothing
        /// means.
        /// </summary>
        public void RemoveItem(ITcModule pItem)
        {
            int hr = Native.ITcModuleCollection_RemoveItem(GetHandle(), (pItem == null) ? IntPtr.Zero : GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcModuleCollection_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
    }
    internal class TcModuleInfoCollectionImplEnum : IEnumerator<ITcModuleInfo>
    {
        private int Size_;
        private TcModuleInfoCollectionImpl Wrapped_;
        private int Index_ = -1;
        public TcModuleInfoCollectionImplEnum (TcModuleInfoCollectionImpl x)
        {
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public ITcModuleInfo Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ ++;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }
        public void Dispose()
        {
        }
    }
    /// <summary>
    /// This is a native collection of module information with lookups by key, name, class id and
    /// guid.
    /// </summary>
    internal class TcModuleInfoCollectionImpl : HandleOwner, ITcModuleInfoCollection,  IDisposable
    {
        internal TcModuleInfoCollectionImpl(IntPtr h)
            : base(h)
        {
        }

        public IEnumerator<ITcModuleInfo> GetEnumerator(){ return new TcModuleInfoCollectionImplEnum(this);}

        IEnumerator IEnumerable.GetEnumerator() { return new TcModuleInfoCollectionImplEnum(this); }

        public int Size { 
            get {
                int x;
                int hr = Native.ITcModuleInfoCollection_get_Size(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public ITcModuleInfo this [int Index] { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcModuleInfoCollection_get_Item(GetHandle(), Index, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// When no item matches, the result is null, unless the native side reports failure, in
        /// which case an error is raised.
        /// </summary>
        public ITcModuleInfo LookupItem(Guid Key)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleInfoCollection_LookupItem(GetHandle(), Key, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
            }
        }
        /// <summary>
        /// Keys and Values are fetched by separate native calls. If the collection changes in
        /// between, the two arrays may not line up.
        /// </summary>
        public object[] Keys { 
            get {
                using (ArrayWrapper x = new ArrayWrapper())
                {
                    int hr = Native.ITcModuleInfoCollection_get_Keys(GetHandle(), out x.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToObjectArray();
                }
            }
        }
        public object[] Values { 
            get {
                using (ArrayWrapper x = new ArrayWrapper())
                {
                    int hr = Native.ITcModuleInfoCollection_get_Values(GetHandle(), out x.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToObjectArray();
                }
            }
        }
        /// <summary>
        /// The name is marshalled only for this call. The match rules, such as case, are decided
        /// natively.
        /// </summary>
        public ITcModuleInfo LookupItemByName(string Name)
        {
            using (StringWrapper xName = new StringWrapper(Name))
            {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcModuleInfoCollection_LookupItemByName(GetHandle(), xName.m_str, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
                }
            }
        }
        public ITcModuleInfo LookupItemByClassId(Guid Id)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleInfoCollection_LookupItemByClassId(GetHandle(), Id, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
            }
        }
        public ITcModuleInfo LookupItemByGuid(Guid Id)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleInfoCollection_LookupItemByGuid(GetHandle(), Id, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
            }
        }
    }
    internal class TcLicenceInfoCollectionImplEnum : IEnumerator<ITcLicenceInfo>
    {
        private int Size_;
        private TcLicenceInfoCollectionImpl Wrapped_;
        private int Index_ = -1;
        public TcLicenceInfoCollectionImplEnum (TcLicenceInfoCollectionImpl x)
        {
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public ITcLicenceInfo Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ ++;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }
        public void Dispose()
        {
        }
    }
    /// <summary>
    /// This is a native licence collection that supports adding, replacing, removing, cloning and
    /// lookup.
    /// </summary>
    internal class TcLicenceInfoCollectionImpl : HandleOwner, ITcLicenceInfoCollection,  IDisposable
    {
        internal TcLicenceInfoCollectionImpl(IntPtr h)
            : base(h)
        {
        }

        public IEnumerator<ITcLicenceInfo> GetEnumerator(){ return new TcLicenceInfoCollectionImplEnum(this);}

        IEnumerator IEnumerable.GetEnumerator() { return new TcLicenceInfoCollectionImplEnum(this); }

        public int Size { 
            get {
                int x;
                int hr = Native.ITcLicenceInfoCollection_get_Size(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public ITcLicenceInfo this [int Index] { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcLicenceInfoCollection_get_Item(GetHandle(), Index, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcLicenceInfoImpl(x.Ptr) : null;
                }
            }
        }
        public ITcLicenceInfoCollection GetItemRange(int lBound, int uBound)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcLicenceInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcLicenceInfoCollectionImpl(x.Ptr) : null;
            }
        }
        public object[] ToArray()
        {
            using (ArrayWrapper x = new ArrayWrapper())
            {
                int hr = Native.ITcLicenceInfoCollection_ToArray(GetHandle(), out x.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToObjectArray();
            }
        }
        /// <summary>
        /// A null item is passed down as a zero pointer instead of being rejected on the managed
        /// side.
        /// </summary>
        public void AddItem(ITcLicenceInfo pItem)
        {
            int hr = Native.ITcLicenceInfoCollection_AddItem(GetHandle(), (pItem == null) ? IntPtr.Zero : GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcLicenceInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveAll()
        {
            int hr = Native.ITcLicenceInfoCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// The clone gets its own native handle and wrapper. Changes to it are made through that
        /// handle, not this one.
        /// </summary>
        public ITcLicenceInfoCollection Clone()
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcLicenceInfoCollection_Clone(GetHandle(), out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcLicenceInfoCollectionImpl(x.Ptr) : null;
            }
        }
        public void RemoveItem(ITcLicenceInfo pItem)
        {
            int hr = Native.ITcLicenceInfoCollection_RemoveItem(GetHandle(), (pItem == null) ? IntPtr.Zero : GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// The index and item are both forwarded unchecked. A null item becomes a zero pointer.
        /// </summary>
        public void SetItem(int Index, ITcLicenceInfo pType)
        {
            int hr = Native.ITcLicenceInfoCollection_SetItem(GetHandle(), Index, (pType == null) ? IntPtr.Zero : GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// This returns null when the native side gives back no item without reporting an error.
        /// </summary>
        public ITcLicenceInfo LookupItem(Guid Id)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcLicenceInfoCollection_LookupItem(GetHandle(), Id, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcLicenceInfoImpl(x.Ptr) : null;
            }
        }
    }
    /// <summary>
    /// This enumerator follows the same rules as the other enumerators here: the size is captured
    /// once and items are fetched live.
    /// </summary>
    internal class TcLicenceCollectionImplEnum : IEnumerator<ITcLicence>
    {
        private int Size_;
        private TcLicenceCollectionImpl Wrapped_;
        private int Index_ = -1;
        public TcLicenceCollectionImplEnum (TcLicenceCollectionImpl x)
        {
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public ITcLicence Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ ++;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }
        public void Dispose()
        {
        }
    }
#pragma warning restore 1591
}

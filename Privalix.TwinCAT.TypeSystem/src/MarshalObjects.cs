namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Wraps one native index-range handle. Every member asks the native object again on each
    /// access, so repeated reads cost a native call each time and always reflect the current native
    /// state. Any negative result code is turned into an exception.
    /// </summary>
    internal class TcIndexRangeImpl : HandleOwner, ITcIndexRange
    {

        internal TcIndexRangeImpl(System.IntPtr h) : base(h)
        {
        }

        public int Dimension
        {
            get
            {
                int value;
                int nativeResult = Native.ITcIndexRange_get_Dimension(GetHandle(), out value);
                // Only negative codes count as failures. Zero and positive success codes both fall
                // through and return the value.
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        /// <summary>
        /// Each call returns a fresh copy, so changing the returned array does not change the
        /// range.
        /// </summary>
        public long[] lBound
        {
            get
            {
                // The ArrayWrapper holds the native array and releases it when disposed, even if
                // Throw leaves the block early.
                using (var arrayWrapper = new ArrayWrapper())
                {
                    int nativeResult = Native.ITcIndexRange_get_lBound(GetHandle(), out arrayWrapper.m_psa);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    long[] value;
                    // Copies the native array into a managed array before the wrapper frees it.
                    // The returned array therefore stays valid after the using block ends.
                    arrayWrapper.ToArray(out value);
                    return value;
                }
            }
        }

        public long[] uBound
        {
            get
            {
                using (var arrayWrapper = new ArrayWrapper())
                {
                    int nativeResult = Native.ITcIndexRange_get_uBound(GetHandle(), out arrayWrapper.m_psa);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    long[] value;
                    arrayWrapper.ToArray(out value);
                    return value;
                }
            }
        }

        /// <summary>
        /// Returns a new managed copy of the extents on each read.
        /// </summary>
        public long[] Extent
        {
            get
            {
                using (var arrayWrapper = new ArrayWrapper())
                {
                    int nativeResult = Native.ITcIndexRange_get_Extent(GetHandle(), out arrayWrapper.m_psa);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    long[] value;
                    arrayWrapper.ToArray(out value);
                    return value;
                }
            }
        }

        public long ElementCount
        {
            get
            {
                long value;
                int nativeResult = Native.ITcIndexRange_get_ElementCount(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        /// <summary>
        /// Reports whether pIndex lies inside this range. A null argument is passed as IntPtr.Zero,
        /// and the native layer decides the result or the error.
        /// </summary>
        public bool CheckBoundsIndex(ITcIndex pIndex)
        {
            bool value;
            int nativeResult = Native.ITcIndexRange_CheckBoundsIndex(GetHandle(), (pIndex != null) ? HandleOwner.GetHandlePtr(pIndex) : System.IntPtr.Zero, out value);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            return value;
        }

        /// <summary>
        /// Reports whether pRange lies within this range's bounds. A null argument is forwarded as
        /// IntPtr.Zero.
        /// </summary>
        public bool CheckBoundsRange(ITcIndexRange pRange)
        {
            bool value;
            int nativeResult = Native.ITcIndexRange_CheckBoundsRange(GetHandle(), (pRange != null) ? HandleOwner.GetHandlePtr(pRange) : System.IntPtr.Zero, out value);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            return value;
        }

        /// <summary>
        /// Returns a new wrapper that owns the cloned native object. If the native call succeeds
        /// but yields no handle, null is returned instead of an empty wrapper.
        /// </summary>
        public ITcIndexRange Clone()
        {
            // The SharedHandle is disposed when this block ends. The new wrapper is built from its
            // Ptr inside the block, so it is created before that disposal happens.
            using (var sharedHandle = new SharedHandle())
            {
                int nativeResult = Native.ITcIndexRange_Clone(GetHandle(), out sharedHandle.Ptr);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                // Tests the SharedHandle through its implicit bool conversion. The wrapper is
                // created only when the native layer actually returned a handle.
                return sharedHandle ? new TcIndexRangeImpl(sharedHandle.Ptr) : null;
            }
        }

        /// <summary>
        /// Turns a flat position, counted across all dimensions, into a multi-dimensional index
        /// object. ToFlatIndex performs the reverse mapping.
        /// </summary>
        public ITcIndex GetIndex(long FlatIdx)
        {
            using (var sharedHandle = new SharedHandle())
            {
                int nativeResult = Native.ITcIndexRange_GetIndex(GetHandle(), FlatIdx, out sharedHandle.Ptr);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return sharedHandle ? new TcIndexImpl(sharedHandle.Ptr) : null;
            }
        }

        /// <summary>
        /// Maps a multi-dimensional index to its single flat position within this range. A null
        /// pIndex is sent to the native layer as a zero pointer rather than being rejected here.
        /// </summary>
        public long ToFlatIndex(ITcIndex pIndex)
        {
            long value;
            int nativeResult = Native.ITcIndexRange_ToFlatIndex(GetHandle(), (pIndex != null) ? HandleOwner.GetHandlePtr(pIndex) : System.IntPtr.Zero, out value);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            return value;
        }
    }

    /// <summary>
    /// Wraps a symbol that carries communication addressing: net id, port, index group and offset.
    /// Every getter fetches its value from the native object on each access.
    /// </summary>
    internal class TcAdsSymbolImpl : TcSymbol, ITcAdsSymbol
    {

        internal TcAdsSymbolImpl(System.IntPtr h) : base(h)
        {
        }

        /// <summary>
        /// Returns the net id as raw bytes copied from the native array. NetIdStr returns the same
        /// id as text.
        /// </summary>
        public byte[] NetId
        {
            get
            {
                using (var arrayWrapper = new ArrayWrapper())
                {
                    int nativeResult = Native.ITcAdsSymbol_get_NetId(GetHandle(), out arrayWrapper.m_psa);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    byte[] value;
                    arrayWrapper.ToArray(out value);
                    return value;
                }
            }
        }

        public string NetIdStr
        {
            get
            {
                // The StringWrapper owns the native string and frees it on dispose. ToString
                // copies the text out before that happens.
                using (var stringWrapper = new StringWrapper())
                {
                    int nativeResult = Native.ITcAdsSymbol_get_NetIdStr(GetHandle(), out stringWrapper.m_str);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    return stringWrapper.ToString();
                }
            }
        }

        public ushort Port
        {
            get
            {
                ushort value;
                int nativeResult = Native.ITcAdsSymbol_get_Port(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public uint IndexGroup
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcAdsSymbol_get_IndexGroup(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public uint IndexOffset
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcAdsSymbol_get_IndexOffset(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public string AdsSymbolName
        {
            get
            {
                using (var stringWrapper = new StringWrapper())
                {
                    int nativeResult = Native.ITcAdsSymbol_get_AdsSymbolName(GetHandle(), out stringWrapper.m_str);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    return stringWrapper.ToString();
                }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                bool value;
                int nativeResult = Native.ITcAdsSymbol_get_IsReadOnly(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }
    }

#if false // TcBuffer.cs is built instead: the same members plus the OnValueChanged event
    /// <summary>
    /// Wraps a native data buffer. Data, ByteSize and the bit-addressed accessors all read and
    /// write the native storage directly rather than a managed cache.
    /// </summary>
    internal class TcBufferImpl : HandleOwner, ITcBuffer
    {

        internal TcBufferImpl(System.IntPtr h) : base(h)
        {
        }

        /// <summary>
        /// Reading returns a copy, so writes to the returned array only take effect if the array is
        /// assigned back through the setter.
        /// </summary>
        public byte[] Data
        {
            get
            {
                using (var arrayWrapper = new ArrayWrapper())
                {
                    int nativeResult = Native.ITcBuffer_get_Data(GetHandle(), out arrayWrapper.m_psa);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    byte[] value;
                    arrayWrapper.ToArray(out value);
                    return value;
                }
            }
            set
            {
                // The length is read from value itself, so a null array throws in managed code
                // before the native layer is ever called. This differs from SetDataAt, which maps
                // null to an empty call.
                int nativeResult = Native.ITcBuffer_put_Data(GetHandle(), value, value.Length);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        /// <summary>
        /// The size is reported in bytes, while GetDataAt and SetDataAt take bit offsets. Multiply
        /// by 8 to compare them, so a ByteSize of 4 allows bits 0 to 31.
        /// </summary>
        public long ByteSize
        {
            get
            {
                long value;
                int nativeResult = Native.ITcBuffer_get_ByteSize(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public TcValueAccessMode AccessMode
        {
            get
            {
                TcValueAccessMode value;
                int nativeResult = Native.ITcBuffer_get_AccessMode(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        /// <summary>
        /// Returns null when the native layer supplies no collection. A failed native call throws
        /// instead of returning null.
        /// </summary>
        public ITcNvpCollection AddressInfos
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcBuffer_get_AddressInfos(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcNvpCollection(sharedHandle.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Reads the bits from BitOffSet up to BitOffSet + BitSize as a byte array. Both values are
        /// in bits, so BitOffSet 8 with BitSize 16 covers bytes 1 and 2.
        /// </summary>
        public byte[] GetDataAt(long BitOffSet, long BitSize)
        {
            using (var arrayWrapper = new ArrayWrapper())
            {
                int nativeResult = Native.ITcBuffer_GetDataAt(GetHandle(), BitOffSet, BitSize, out arrayWrapper.m_psa);
                if (nativeResult < 0)
                    NativeException.Throw(nativeResult);
                    byte[] value;
                arrayWrapper.ToArray(out value);
                return value;
            }
        }

        /// <summary>
        /// Writes pData into the buffer at a bit position. Both the offset and the size are counted
        /// in bits, not bytes. For example, BitOffSet 12 with BitSize 4 addresses the upper four
        /// bits of byte 1. Checking that the range is valid is left to the native layer.
        /// </summary>
        public void SetDataAt(long BitOffSet, long BitSize, byte[] pData)
        {
            // A null array is turned into a length of 0 here. The native layer therefore receives
            // a null pointer with a zero count instead of the call failing in managed code.
            var num = (pData == null) ? 0 : pData.Length;
            int nativeResult = Native.ITcBuffer_SetDataAt(GetHandle(), BitOffSet, BitSize, pData, num);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        /// <summary>
        /// Changes the buffer size to NewByteSize, which is measured in bytes, not bits. CopyData
        /// is passed through to the native layer unchanged, and the native layer decides how
        /// existing contents are kept.
        /// </summary>
        public void Resize(long NewByteSize, bool CopyData)
        {
            int nativeResult = Native.ITcBuffer_Resize(GetHandle(), NewByteSize, CopyData);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }
    }
#endif

    /// <summary>
    /// Forwards a value-changed notification to the native event sink. A null sender is passed as
    /// IntPtr.Zero.
    /// </summary>
    internal class TcBufferEventsImpl : HandleOwner, ITcBufferEvents
    {

        internal TcBufferEventsImpl(System.IntPtr h) : base(h)
        {
        }

        public void ValueChanged(ITcBuffer sender)
        {
            int nativeResult = Native.ITcBufferEvents_ValueChanged(GetHandle(), (sender != null) ? HandleOwner.GetHandlePtr(sender) : System.IntPtr.Zero);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }
    }

#if false // TcTypedBuffer.cs is built instead: the same members plus the OnValueChanged event
    /// <summary>
    /// A buffer that also knows its element type and target. The element accessors address the data
    /// by element index rather than by bit offset.
    /// </summary>
    internal class TcTypedBufferImpl : TcBufferImpl, ITcTypedBuffer
    {

        internal TcTypedBufferImpl(System.IntPtr h) : base(h)
        {
        }

        /// <summary>
        /// Builds a new TcTypeImpl on each read, so two reads may return different wrapper
        /// instances. Null is returned when no type handle comes back.
        /// </summary>
        public ITcType Type
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcTypedBuffer_get_Type(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcTypeImpl(sharedHandle.Ptr) : null;
                }
            }
        }

        public TcTarget Target
        {
            get
            {
                TcTarget value;
                int nativeResult = Native.ITcTypedBuffer_get_Target(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public long ElementCount
        {
            get
            {
                long value;
                int nativeResult = Native.ITcTypedBuffer_get_ElementCount(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        /// <summary>
        /// Returns a copy of the bytes for the element at Idx. Range checking of Idx happens in the
        /// native layer.
        /// </summary>
        public byte[] GetElementData(long Idx)
        {
            using (var arrayWrapper = new ArrayWrapper())
            {
                int nativeResult = Native.ITcTypedBuffer_GetElementData(GetHandle(), Idx, out arrayWrapper.m_psa);
                if (nativeResult < 0)
                    NativeException.Throw(nativeResult);
                    byte[] value;
                arrayWrapper.ToArray(out value);
                return value;
            }
        }

        /// <summary>
        /// Replaces the data of the element at Idx. As in SetDataAt, a null pData is sent as a null
        /// pointer with a count of 0.
        /// </summary>
        public void SetElementData(long Idx, byte[] pData)
        {
            var num = (pData == null) ? 0 : pData.Length;
            int nativeResult = Native.ITcTypedBuffer_SetElementData(GetHandle(), Idx, pData, num);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }
    }
#endif

    /// <summary>
    /// Wraps a native module interface described by an IID and a type reference. Setters write
    /// straight through to the native object.
    /// </summary>
    internal class TcInterfaceImpl : HandleOwner, ITcInterface
    {

        internal TcInterfaceImpl(System.IntPtr h) : base(h)
        {
        }

        public System.Guid Iid
        {
            get
            {
                System.Guid value;
                int nativeResult = Native.ITcInterface_get_Iid(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public ITcTypeRef TypeRef
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcInterface_get_TypeRef(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcTypeRefImpl(sharedHandle.Ptr) : null;
                }
            }

            // Assigning null clears the reference by sending IntPtr.Zero. It is not rejected in
            // managed code.
            set
            {
                int nativeResult = Native.ITcInterface_put_TypeRef(GetHandle(), (value != null) ? HandleOwner.GetHandlePtr(value) : System.IntPtr.Zero);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public uint[] ContextIds
        {
            get
            {
                using (var arrayWrapper = new ArrayWrapper())
                {
                    int nativeResult = Native.ITcInterface_get_ContextIds(GetHandle(), out arrayWrapper.m_psa);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    uint[] value;
                    arrayWrapper.ToArray(out value);
                    return value;
                }
            }

            set
            {
                // The count is taken from value.Length, so a null array throws in managed code
                // before anything reaches the native layer.
                int nativeResult = Native.ITcInterface_put_ContextIds(GetHandle(), value, value.Length);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public string Xml
        {
            get
            {
                using (var stringWrapper = new StringWrapper())
                {
                    int nativeResult = Native.ITcInterface_get_Xml(GetHandle(), out stringWrapper.m_str);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    return stringWrapper.ToString();
                }
            }

            // The string is marshalled through a StringWrapper, which frees its native copy after
            // the call, including when Throw leaves the block.
            set
            {
                using (var stringWrapper = new StringWrapper(value))
                {
                    int nativeResult = Native.ITcInterface_put_Xml(GetHandle(), stringWrapper.m_str);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                }
            }
        }

        public bool DisableCodeGen
        {
            get
            {
                bool value;
                int nativeResult = Native.ITcInterface_get_DisableCodeGen(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcInterface_put_DisableCodeGen(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public bool IsLocked
        {
            get
            {
                bool value;
                int nativeResult = Native.ITcInterface_get_IsLocked(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        /// <summary>
        /// Asks the native layer whether this interface inherits from the one identified by Iid.
        /// </summary>
        public bool DerivesFromInterface(System.Guid Iid)
        {
            bool value;
            int nativeResult = Native.ITcInterface_DerivesFromInterface(GetHandle(), Iid, out value);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            return value;
        }

        /// <summary>
        /// Serialises the interface to XML. The native string is copied out before the wrapper
        /// releases it.
        /// </summary>
        public string ToXmlString()
        {
            using (var stringWrapper = new StringWrapper())
            {
                int nativeResult = Native.ITcInterface_ToXmlString(GetHandle(), out stringWrapper.m_str);
                if (nativeResult < 0)
                    NativeException.Throw(nativeResult);
                return stringWrapper.ToString();
            }
        }
    }

    /// <summary>
    /// A communication symbol that also carries parameter metadata: group, flags, ids, texts and
    /// default.
    /// </summary>
    internal class TcParameterImpl : TcAdsSymbolImpl, ITcParameter
    {

        internal TcParameterImpl(System.IntPtr h) : base(h)
        {
        }

        public string Group
        {
            get
            {
                using (var stringWrapper = new StringWrapper())
                {
                    int nativeResult = Native.ITcParameter_get_Group(GetHandle(), out stringWrapper.m_str);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    return stringWrapper.ToString();
                }
            }

            set
            {
                using (var stringWrapper = new StringWrapper(value))
                {
                    int nativeResult = Native.ITcParameter_put_Group(GetHandle(), stringWrapper.m_str);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                }
            }
        }

        public TcParamFlags Flags
        {
            get
            {
                TcParamFlags value;
                int nativeResult = Native.ITcParameter_get_Flags(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcParameter_put_Flags(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public uint Ptcid
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcParameter_get_Ptcid(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcParameter_put_Ptcid(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public uint ContextId
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcParameter_get_ContextId(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcParameter_put_ContextId(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        /// <summary>
        /// Wraps the returned native text object. Setting null sends IntPtr.Zero.
        /// </summary>
        public ITcLangTxt Url
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcParameter_get_Url(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcLangTxtImpl(sharedHandle.Ptr) : null;
                }
            }

            set
            {
                int nativeResult = Native.ITcParameter_put_Url(GetHandle(), (value != null) ? HandleOwner.GetHandlePtr(value) : System.IntPtr.Zero);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public bool IsLocked
        {
            get
            {
                bool value;
                int nativeResult = Native.ITcParameter_get_IsLocked(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public void SetShortName(string Name)
        {
            using (var stringWrapper = new StringWrapper(Name))
            {
                int nativeResult = Native.ITcParameter_SetShortName(GetHandle(), stringWrapper.m_str);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public void SetDisplayName(ITcLangTxt pDisplay)
        {
            int nativeResult = Native.ITcParameter_SetDisplayName(GetHandle(), (pDisplay != null) ? HandleOwner.GetHandlePtr(pDisplay) : System.IntPtr.Zero);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        public void SetComment(ITcLangTxt pComment)
        {
            int nativeResult = Native.ITcParameter_SetComment(GetHandle(), (pComment != null) ? HandleOwner.GetHandlePtr(pComment) : System.IntPtr.Zero);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        /// <summary>
        /// This property can only be written. Reading the type reference has to go through another
        /// interface.
        /// </summary>
        public ITcTypeRef TypeRef
        {
            set
            {
                int nativeResult = Native.ITcParameter_put_TypeRef(GetHandle(), (value != null) ? HandleOwner.GetHandlePtr(value) : System.IntPtr.Zero);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public ITcModulePropertyCollection ParameterProperties
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcParameter_get_ParameterProperties(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcModulePropertyCollectionImpl(sharedHandle.Ptr) : null;
                }
            }
        }

        public string ToXmlString()
        {
            using (var stringWrapper = new StringWrapper())
            {
                int nativeResult = Native.ITcParameter_ToXmlString(GetHandle(), out stringWrapper.m_str);
                if (nativeResult < 0)
                    NativeException.Throw(nativeResult);
                return stringWrapper.ToString();
            }
        }

        /// <summary>
        /// Returns null when the native layer reports no default handle.
        /// </summary>
        public ITcDefault ParameterDefault
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcParameter_get_ParameterDefault(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcDefaultImpl(sharedHandle.Ptr) : null;
                }
            }
        }
    }

    /// <summary>
    /// A parameter with array dimensions. The dimensions are edited one at a time by index.
    /// </summary>
    internal class TcArrayParameterImpl : TcParameterImpl, ITcArrayParameter
    {

        internal TcArrayParameterImpl(System.IntPtr h) : base(h)
        {
        }

        public int ElmCount
        {
            get
            {
                int value;
                int nativeResult = Native.ITcArrayParameter_get_ElmCount(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public int DimCount
        {
            get
            {
                int value;
                int nativeResult = Native.ITcArrayParameter_get_DimCount(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        /// <summary>
        /// Returns the dimension data by value, copied out of the native layer. Changing the result
        /// has no effect unless it is passed to SetDim.
        /// </summary>
        public TcDimData GetDim(int Index)
        {
            TcDimData value;
            int nativeResult = Native.ITcArrayParameter_GetDim(GetHandle(), Index, out value);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            return value;
        }

        public void SetDim(int Index, TcDimData DimData)
        {
            int nativeResult = Native.ITcArrayParameter_SetDim(GetHandle(), Index, DimData);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        /// <summary>
        /// Appends a dimension after the existing ones, so DimCount is expected to grow by one.
        /// </summary>
        public void AddDim(TcDimData DimData)
        {
            int nativeResult = Native.ITcArrayParameter_AddDim(GetHandle(), DimData);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        /// <summary>
        /// Removes the dimension at Index. Any later dimensions may shift position afterwards, so
        /// indexes read before the call should not be reused.
        /// </summary>
        public void RemoveDim(int Index)
        {
            int nativeResult = Native.ITcArrayParameter_RemoveDim(GetHandle(), Index);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        /// <summary>
        /// Changes the element count of the dimension at Index to Count. Whether Count is valid is
        /// decided by the native layer.
        /// </summary>
        public void ChangeElmCnt(int Index, int Count)
        {
            int nativeResult = Native.ITcArrayParameter_ChangeElmCnt(GetHandle(), Index, Count);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }
    }

    /// <summary>
    /// A symbol placed inside a data area, with its own flags, id and texts.
    /// </summary>
    internal class TcDataAreaSymbolImpl : TcAdsSymbolImpl, ITcDataAreaSymbol
    {

        internal TcDataAreaSymbolImpl(System.IntPtr h) : base(h)
        {
        }

        public TcDataAreaSymbolFlags Flags
        {
            get
            {
                TcDataAreaSymbolFlags value;
                int nativeResult = Native.ITcDataAreaSymbol_get_Flags(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataAreaSymbol_put_Flags(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public uint Ptcid
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcDataAreaSymbol_get_Ptcid(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataAreaSymbol_put_Ptcid(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        /// <summary>
        /// The bit offset depends on Target, so the same symbol can report different offsets for
        /// different targets.
        /// </summary>
        public long GetBitOffSet(TcTarget Target)
        {
            long value;
            int nativeResult = Native.ITcDataAreaSymbol_GetBitOffSet(GetHandle(), Target, out value);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            return value;
        }

        public bool IsLocked
        {
            get
            {
                bool value;
                int nativeResult = Native.ITcDataAreaSymbol_get_IsLocked(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public void SetShortName(string Name)
        {
            using (var stringWrapper = new StringWrapper(Name))
            {
                int nativeResult = Native.ITcDataAreaSymbol_SetShortName(GetHandle(), stringWrapper.m_str);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public void SetDisplayName(ITcLangTxt pDisplay)
        {
            int nativeResult = Native.ITcDataAreaSymbol_SetDisplayName(GetHandle(), (pDisplay != null) ? HandleOwner.GetHandlePtr(pDisplay) : System.IntPtr.Zero);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        public void SetComment(ITcLangTxt pComment)
        {
            int nativeResult = Native.ITcDataAreaSymbol_SetComment(GetHandle(), (pComment != null) ? HandleOwner.GetHandlePtr(pComment) : System.IntPtr.Zero);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        /// <summary>
        /// This property is write-only. A null value clears the reference through IntPtr.Zero.
        /// </summary>
        public ITcTypeRef TypeRef
        {
            set
            {
                int nativeResult = Native.ITcDataAreaSymbol_put_TypeRef(GetHandle(), (value != null) ? HandleOwner.GetHandlePtr(value) : System.IntPtr.Zero);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public ITcModulePropertyCollection DataAreaSymbolProperties
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcDataAreaSymbol_get_DataAreaSymbolProperties(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcModulePropertyCollectionImpl(sharedHandle.Ptr) : null;
                }
            }
        }
    }

    /// <summary>
    /// Wraps a native data area, which is a communication symbol holding a collection of symbols
    /// plus layout settings.
    /// </summary>
    internal class TcDataAreaImpl : TcAdsSymbolImpl, ITcDataArea
    {

        internal TcDataAreaImpl(System.IntPtr h) : base(h)
        {
        }

        public bool DisableCodeGen
        {
            get
            {
                bool value;
                int nativeResult = Native.ITcDataArea_get_DisableCodeGen(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataArea_put_DisableCodeGen(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public uint AreaNo
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcDataArea_get_AreaNo(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataArea_put_AreaNo(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public TcDataAreaType AreaType
        {
            get
            {
                TcDataAreaType value;
                int nativeResult = Native.ITcDataArea_get_AreaType(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataArea_put_AreaType(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public TcDataAreaFlags Flags
        {
            get
            {
                TcDataAreaFlags value;
                int nativeResult = Native.ITcDataArea_get_Flags(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataArea_put_Flags(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        /// <summary>
        /// The alignment is given in bits, not bytes.
        /// </summary>
        public int AlignmentBits
        {
            get
            {
                int value;
                int nativeResult = Native.ITcDataArea_get_AlignmentBits(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataArea_put_AlignmentBits(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public uint Span
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcDataArea_get_Span(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataArea_put_Span(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        public uint ContextId
        {
            get
            {
                uint value;
                int nativeResult = Native.ITcDataArea_get_ContextId(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }

            set
            {
                int nativeResult = Native.ITcDataArea_put_ContextId(GetHandle(), value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        /// <summary>
        /// The size depends on Target and is returned in bytes, unlike the bit offsets used for the
        /// symbols.
        /// </summary>
        public uint GetByteSize(TcTarget Target)
        {
            uint value;
            int nativeResult = Native.ITcDataArea_GetByteSize(GetHandle(), Target, out value);
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            return value;
        }

        public uint[] Exclude
        {
            get
            {
                using (var arrayWrapper = new ArrayWrapper())
                {
                    int nativeResult = Native.ITcDataArea_get_Exclude(GetHandle(), out arrayWrapper.m_psa);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    uint[] value;
                    arrayWrapper.ToArray(out value);
                    return value;
                }
            }

            set
            {
                // The count comes from value.Length, so a null array throws in managed code before
                // the native call is made.
                int nativeResult = Native.ITcDataArea_put_Exclude(GetHandle(), value, value.Length);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        /// <summary>
        /// Returns a new collection wrapper over the area's symbols, or null when no handle comes
        /// back.
        /// </summary>
        public ITcDataAreaSymbolCollection Symbols
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcDataArea_get_Symbols(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcDataAreaSymbolCollectionImpl(sharedHandle.Ptr) : null;
                }
            }
        }

        public string Xml
        {
            get
            {
                using (var stringWrapper = new StringWrapper())
                {
                    int nativeResult = Native.ITcDataArea_get_Xml(GetHandle(), out stringWrapper.m_str);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    return stringWrapper.ToString();
                }
            }

            set
            {
                using (var stringWrapper = new StringWrapper(value))
                {
                    int nativeResult = Native.ITcDataArea_put_Xml(GetHandle(), stringWrapper.m_str);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                }
            }
        }

        public string CreateDataTypeAttr
        {
            get
            {
                using (var stringWrapper = new StringWrapper())
                {
                    int nativeResult = Native.ITcDataArea_get_CreateDataTypeAttr(GetHandle(), out stringWrapper.m_str);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    return stringWrapper.ToString();
                }
            }

            set
            {
                using (var stringWrapper = new StringWrapper(value))
                {
                    int nativeResult = Native.ITcDataArea_put_CreateDataTypeAttr(GetHandle(), stringWrapper.m_str);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                bool value;
                int nativeResult = Native.ITcDataArea_get_IsLocked(GetHandle(), out value);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                return value;
            }
        }

        public ITcModulePropertyCollection DataAreaProperties
        {
            get
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nativeResult = Native.ITcDataArea_get_DataAreaProperties(GetHandle(), out sharedHandle.Ptr);
                    if (nativeResult < 0)
                NativeException.Throw(nativeResult);
                    return sharedHandle ? new TcModulePropertyCollectionImpl(sharedHandle.Ptr) : null;
                }
            }
        }

        public void SetShortName(string Name)
        {
            using (var stringWrapper = new StringWrapper(Name))
            {
                int nativeResult = Native.ITcDataArea_SetShortName(GetHandle(), stringWrapper.m_str);
                if (nativeResult < 0)
                NativeException.Throw(nativeResult);
            }
        }

        /// <summary>
        /// Asks the native layer to recompute the bit offsets of the contained symbols. It is not
        /// run automatically when the layout properties are changed here.
        /// </summary>
        public void UpdateSymbolBitOffsets()
        {
            int nativeResult = Native.ITcDataArea_UpdateSymbolBitOffsets(GetHandle());
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }

        /// <summary>
        /// Asks the native layer to rebuild the area's data type. It is not triggered by the
        /// property setters.
        /// </summary>
        public void UpdateDataType()
        {
            int nativeResult = Native.ITcDataArea_UpdateDataType(GetHandle());
            if (nativeResult < 0)
                NativeException.Throw(nativeResult);
        }
    }

    /// <summary>
    /// Wraps native vendor information: a name and image data.
    /// </summary>
    internal class TcVendorInfoImpl : HandleOwner, ITcVendorInfo
    {

        internal TcVendorInfoImpl(System.IntPtr h) : base(h)
        {
        }

        public string Name
        {
            get
            {
                using (var stringWrapper = new StringWrapper())
                {
                    int nativeResult = Native.ITcVendorInfo_get_Name(GetHandle(), out stringWrapper.m_str);
                    if (nativeResult < 0)
                        NativeException.Throw(nativeResult);
                    return stringWrapper.ToString();
                }
            }
        }

        /// <summary>
        /// Passes x14 to the native call unchanged and returns the image bytes copied out of the
        /// wrapped array. The wrapper is disposed even when the native call fails and the exception
        /// is thrown.
        /// </summary>
        public byte[] GetImageData(bool x14)
        {
            using (var arrayWrapper = new ArrayWrapper())
            {
                int nativeResult = Native.ITcVendorInfo_GetImageData(GetHandle(), x14, out arrayWrapper.m_psa);
                if (nativeResult < 0)
                    NativeException.Throw(nativeResult);
                    byte[] value;
                arrayWrapper.ToArray(out value);
                return value;
            }
        }
    }
}

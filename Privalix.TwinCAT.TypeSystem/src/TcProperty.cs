/*
 * Wraps five native type-system objects (a default value, an IEC default, a format, a read-only
 * property and an editable module property) as managed interfaces over handles held by
 * HandleOwner. Each member passes GetHandle() to a matching Native function, sends a negative
 * HRESULT to NativeException.Throw, and converts the out value. Strings go through StringWrapper,
 * string arrays through ArrayWrapper.ToStringArray, and nested objects through a SharedHandle
 * wrapped in TcDefaultCollection or TcLangTxtImpl. TcModulePropertyImpl is the only class with
 * setters, which marshal managed values in the other direction. No result is cached, so every read
 * is a new native call.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Read-only wrapper whose SubItems getter returns a nested TcDefaultCollection, so default
    /// entries can be walked level by level through that collection type.
    /// </summary>
    internal class TcDefaultImpl : HandleOwner, ITcDefault
    {
        internal TcDefaultImpl(IntPtr h) : base(h) { }
        public Privalix.TwinCAT.TypeSystem.TcDefaultValueType ValueType { 
            get
            {
                // A plain enum out value needs no wrapper, so no using block is needed here.
                TcDefaultValueType valueType;
                {
                    int hr = Native.ITcDefault_get_ValueType(GetHandle(), out valueType);
                    // Negative codes are failures, and zero and positive success codes fall
                    // through to the return.
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return valueType;
            }
            }
        public string Name { 
            get
            {
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcDefault_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
            }
        public string Data { 
            get
            {
                // Data, Min and Max all come back as text, so any numeric comparison between them
                // must parse the strings in the caller.
                using (StringWrapper Data = new StringWrapper())
                {
                    int hr = Native.ITcDefault_get_Data(GetHandle(), out Data.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Data.ToString();
                }
            }
            }
        public string Min { 
            get
            {
                using (StringWrapper Min = new StringWrapper())
                {
                    int hr = Native.ITcDefault_get_Min(GetHandle(), out Min.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Min.ToString();
                }
            }
            }
        public string Max { 
            get
            {
                using (StringWrapper Max = new StringWrapper())
                {
                    int hr = Native.ITcDefault_get_Max(GetHandle(), out Max.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Max.ToString();
                }
            }
            }
        public string[] Category { 
            get
            {
                // The native array is received through m_psa, and ToStringArray builds the managed
                // string[] before the using block disposes the ArrayWrapper.
                using (ArrayWrapper Category = new ArrayWrapper())
                {
                    int hr = Native.ITcDefault_get_Category(GetHandle(), out Category.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Category.ToStringArray();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcDefaultCollection SubItems { 
            get
            {
                using (SharedHandle SubItems = new SharedHandle())
                {
                    int hr = Native.ITcDefault_get_SubItems(GetHandle(), out SubItems.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // The collection wrapper is built only when the SharedHandle evaluates true;
                    // otherwise the caller gets null.
                    return SubItems ? new TcDefaultCollection(SubItems.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcDefaultCollection)null;
                }
            }
            }
        
        /// <summary>
        /// Exports the default values as an xml string
        ///         </summary>
        /// <remarks>
        /// 
        ///         This schema of this xml string is not public!
        ///         Thus parsing the xml string is not recommend. Please use the
        ///         interface functions instead. 
        ///        
        ///         </remarks>
        public string ToXmlString()
        {
            {
                using (StringWrapper __result = new StringWrapper())
                {
                    // Separate native entry point from every property getter, and its output is
                    // not parsed or checked here.
                    int hr = Native.ITcDefault_ToXmlString(GetHandle(),out __result.m_str);

                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __result.ToString();
                }
            }
        }
    }
    /// <summary>
    /// Holds no state beyond its handle, and its single method forwards a flag to native code.
    /// </summary>
    internal class TcDefaultIecImpl : HandleOwner, ITcDefaultIec
    {
        internal TcDefaultIecImpl(IntPtr h) : base(h) { }
        
        /// <summary>
        /// Returns a declaration in IEC syntax
        ///         </summary>
        /// <param name="UseShortNames">
        /// [in] If true, the function returns a declaration which is based = on short variable names (e.g.
        /// RR := 1)
        ///             </param>
        public string IecDeclaration(bool UseShortNames)
        {
            {
                using (StringWrapper __declaration = new StringWrapper())
                {
                    // UseShortNames is passed through unchanged, so both declaration forms are
                    // produced on the native side and none is assembled here.
                    int hr = Native.ITcDefaultIec_IecDeclaration(GetHandle(), UseShortNames, out __declaration.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __declaration.ToString();
                }
            }
        }
    }
    /// <summary>
    /// Read-only format wrapper: two text properties plus two target-specific queries.
    /// </summary>
    internal class TcFormatImpl : HandleOwner, ITcFormat
    {
        internal TcFormatImpl(IntPtr h) : base(h) { } 
        public string Name { 
            get
            {
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcFormat_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
            }
        public string Preview { 
            get
            {
                using (StringWrapper Preview = new StringWrapper())
                {
                    int hr = Native.ITcFormat_get_Preview(GetHandle(), out Preview.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Preview.ToString();
                }
            }
            }
        
        /// <summary>
        /// Returns the printf format string of the DumpElem.
        ///         </summary>
        /// <param name="Target">
        /// [in] Target platform
        ///             </param>
        public string GetPrintf(Privalix.TwinCAT.TypeSystem.TcTarget Target)
        {
            {
                using (StringWrapper __printfFormat = new StringWrapper())
                {
                    // GetPrintf and GetParameters each take Target separately, so a caller pairing
                    // a format string with its parameter list has to pass the same Target to both.
                    int hr = Native.ITcFormat_GetPrintf(GetHandle(), Target, out __printfFormat.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __printfFormat.ToString();
                }
            }
        }
        
        /// <summary>
        /// Returns the parameters for the printf format string of the DumpElem.
        ///         </summary>
        /// <param name="Target">
        /// [in] Target platform
        ///             </param>
        public string[] GetParameters(Privalix.TwinCAT.TypeSystem.TcTarget Target)
        {
            {
                using (ArrayWrapper Parameters = new ArrayWrapper())
                {
                    // The parameter list arrives as a native array in m_psa and is turned into a
                    // managed string[] before the wrapper is disposed.
                    int hr = Native.ITcFormat_GetParameters(GetHandle(), Target, out Parameters.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Parameters.ToStringArray();
                }
            }
        }
    }
    /// <summary>
    /// Read-only property: Value as text plus three typed readers, each asking native code for its
    /// own conversion.
    /// </summary>
    internal class TcPropertyImpl : HandleOwner, ITcProperty
    {
        internal TcPropertyImpl(IntPtr h) : base(h) { } 
        public string Name { 
            get
            {
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcProperty_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
            }
        public string Value { 
            get
            {
                using (StringWrapper Value = new StringWrapper())
                {
                    int hr = Native.ITcProperty_get_Value(GetHandle(), out Value.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Value.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Description { 
            get
            {
                using (SharedHandle Description = new SharedHandle())
                {
                    // Gives null instead of a wrapper when the SharedHandle evaluates false.
                    int hr = Native.ITcProperty_get_Description(GetHandle(), out Description.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Description ? new TcLangTxtImpl(Description.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        
        /// <summary>
        /// Returns the value of the property as 32-bit integer.
        ///             </summary>
        public int GetLongValue()
        {
            {
                int __result;
 
                // The conversion is left to the native call; the managed side never parses Value,
                // and any native failure surfaces only through the HRESULT check below.
                int hr = Native.ITcProperty_GetLongValue(GetHandle(), out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return __result;
            }
        }
        
        /// <summary>
        /// Returns the value of the property as 64-bit integer.
        ///             </summary>
        public long GetLongLongValue()
        {
            {
                long __result;
 
                // 64-bit counterpart of GetLongValue for values outside the int range; for
                // example, 5000000000 exceeds int.MaxValue (2147483647), so only this method can
                // return it.
                int hr = Native.ITcProperty_GetLongLongValue(GetHandle(), out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return __result;
            }
        }
        
        /// <summary>
        /// Returns the value of the property as double value.
        ///             </summary>
        public double GetDoubleValue()
        {
            {
                double __result;
 
                // Same pattern as the integer readers: the native side converts, and only a
                // negative HRESULT is treated as an error.
                int hr = Native.ITcProperty_GetDoubleValue(GetHandle(), out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return __result;
            }
        }
        
        /// <summary>
        /// Exports the property as an xml string
        ///         </summary>
        /// <remarks>
        /// 
        ///         This schema of this xml string is not public!
        ///         Thus parsing the xml string is not recommend. Please use the
        ///         interface functions instead. 
        ///        
        ///         </remarks>
        public string ToXmlString()
        {
            {
                using (StringWrapper __result = new StringWrapper())
                {
                    // Separate native entry point from the property getters; the xml is returned
                    // as received.
                    int hr = Native.ITcProperty_ToXmlString(GetHandle(),out __result.m_str);

                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __result.ToString();
                }
            }
        }
    }
    /// <summary>
    /// Editable counterpart of TcPropertyImpl: Name, Value and Description have setters, while
    /// IsLocked has only a getter on this wrapper.
    /// </summary>
    internal class TcModulePropertyImpl : HandleOwner, ITcModuleProperty
    {
        internal TcModulePropertyImpl(IntPtr h) : base(h) { }
        public bool IsLocked { 
            get
            {
                bool fLocked;
                {
                    // A plain bool out value needs no wrapper to release, so this getter has no
                    // using block.
                    int hr = Native.ITcModuleProperty_get_IsLocked(GetHandle(), out fLocked);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return fLocked;
            }
            }
        public string Name { 
            get
            {
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcModuleProperty_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
                set
            {
                // StringWrapper(value) holds the managed string in the form the native call takes,
                // and the using block disposes it after put_Name returns, even when the failure
                // check throws.
                using (StringWrapper Name = new StringWrapper(value))
                {
                   int hr = Native.ITcModuleProperty_put_Name(GetHandle(), Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
               
            }
            }
        public string Value { 
            get
            {
                using (StringWrapper Value = new StringWrapper())
                {
                    int hr = Native.ITcModuleProperty_get_Value(GetHandle(), out Value.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Value.ToString();
                }
            }
                set
            {
                using (StringWrapper Value = new StringWrapper(value))
                {
                   // Same marshalling as the Name setter: the wrapper is built from value and
                   // disposed once the native call finishes.
                   int hr = Native.ITcModuleProperty_put_Value(GetHandle(), Value.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
               
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Description { 
            get
            {
                using (SharedHandle Description = new SharedHandle())
                {
                    int hr = Native.ITcModuleProperty_get_Description(GetHandle(), out Description.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Returns null instead of a wrapper when the SharedHandle evaluates false, as
                    // the read-only TcPropertyImpl does.
                    return Description ? new TcLangTxtImpl(Description.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
                set
            {
                   // A null Description is sent as IntPtr.Zero; otherwise the pointer is taken
                   // from the value with HandleOwner.GetHandlePtr. No SharedHandle is used here
                   // because nothing is received back.
                   int hr = Native.ITcModuleProperty_put_Description(GetHandle(), value != null ?  HandleOwner.GetHandlePtr(value) : IntPtr.Zero);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
               
            }
            }
    }
}

/*
 * Exposes native type-system objects as four managed wrapper classes, each holding one native
 * handle through HandleOwner. Every member takes the same path: it passes GetHandle() and an out
 * slot to a Native function, sends a negative status to NativeException.Throw, and turns the out
 * value into a managed result. Text comes back through StringWrapper. Object results come through
 * SharedHandle, which is tested before a new wrapper such as TcTypeRefImpl or
 * TcArrayInfoCollection is built around its pointer; a false test yields null. Each object read
 * builds a new wrapper instance, and only TcPropertyItemImpl.Flags can be written.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Wraps one member of a structured type; every property makes a fresh native call, so values
    /// reflect the native object at the time of the read.
    /// </summary>
    internal class TcSubItemImpl: HandleOwner, ITcSubItem
    {
        /// <summary>
        /// The handle is handed to HandleOwner, and every member below gets it back through
        /// GetHandle(); the class itself keeps no fields, so there is no managed state to go stale.
        /// </summary>
        internal TcSubItemImpl(IntPtr h) : base(h) { } 
        public string Name { 
            get
            {
                // The native call writes the text into the wrapper's m_str field, and ToString
                // turns it into a managed string inside the using block, before the wrapper is
                // disposed.
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcSubItem_get_Name(GetHandle(), out Name.m_str);
                    // A negative status counts as failure and goes to NativeException.Throw; zero
                    // and positive values, for example 0 or 1, both count as success and fall
                    // through to the return.
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // The string is built from m_str here, while the wrapper is still alive;
                    // reading m_str after the using block ends would read from a disposed wrapper.
                    return Name.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt DisplayName { 
            get
            {
                // SharedHandle receives the native pointer through its Ptr field; the object
                // itself is then used as the condition that decides between a wrapper and null.
                using (SharedHandle DisplayName = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_DisplayName(GetHandle(), out DisplayName.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Callers must be ready for a null DisplayName: when the handle tests false,
                    // no empty text object is put in its place.
                    return DisplayName ? new TcLangTxtImpl(DisplayName.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcTypeRef TypeRef { 
            get
            {
                // The same pattern as the other getters, with different local names: the returned
                // wrapper takes Ptr before the SharedHandle is disposed.
                using (SharedHandle __result = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_TypeRef(GetHandle(),out __result.Ptr);

                    // A failed status stops the getter before the SharedHandle is tested, so no
                    // wrapper is built from a pointer that a failed call left behind.
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Every read builds a new TcTypeRefImpl, so two reads of TypeRef give two
                    // distinct objects, and a comparison by reference treats them as different
                    // even when they wrap the same native type.
                    return __result ? new TcTypeRefImpl(__result.Ptr) : (ITcTypeRef)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection ArrayInfos { 
            get
            {
                using (SharedHandle ArrayInfos = new SharedHandle())
                {
                    // ArrayInfos and EnumInfos follow the same null-or-wrapper rule, and nothing
                    // here checks what kind of member this is before asking the native side.
                    int hr = Native.ITcSubItem_get_ArrayInfos(GetHandle(), out ArrayInfos.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // A null result means the handle tested false; an empty collection object is
                    // never made here in its place.
                    return ArrayInfos ? new TcArrayInfoCollection(ArrayInfos.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcEnumInfoCollection EnumInfos { 
            get
            {
                using (SharedHandle EnumInfos = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_EnumInfos(GetHandle(), out EnumInfos.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return EnumInfos ? new TcEnumInfoCollection(EnumInfos.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcEnumInfoCollection)null;
                }
            }
            }
        /// <summary>
        /// Comment, Unit and DisplayName all come back as TcLangTxtImpl, so they share one text
        /// type and differ only in the native entry each getter calls.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment { 
            get
            {
                using (SharedHandle Comment = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_Comment(GetHandle(), out Comment.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Comment ? new TcLangTxtImpl(Comment.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Unit { 
            get
            {
                using (SharedHandle Unit = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_Unit(GetHandle(), out Unit.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Unit ? new TcLangTxtImpl(Unit.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcDefault Default { 
            get
            {
                // The result is wrapped in TcDefaultImpl, the same class that
                // TcMethodParamImpl.Default uses, so member defaults and parameter defaults are
                // read through one API.
                using (SharedHandle Default = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_Default(GetHandle(), out Default.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Default ? new TcDefaultImpl(Default.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcDefault)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Properties { 
            get
            {
                using (SharedHandle Properties = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_Properties(GetHandle(), out Properties.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Each read makes a new TcPropertyCollection; keep one instance when iterating
                    // rather than reading Properties inside the loop, which makes a native call on
                    // every access.
                    return Properties ? new TcPropertyCollection(Properties.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcPropertyCollection)null;
                }
            }
            }
        /// <summary>
        /// Xml and ToXmlString call two different native entries, and nothing in this class ties
        /// the two strings together, so code that needs them to be equal has no such promise here.
        /// </summary>
        public string Xml { 
            get
            {
                using (StringWrapper Xml = new StringWrapper())
                {
                    int hr = Native.ITcSubItem_get_Xml(GetHandle(), out Xml.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Xml.ToString();
                }
            }
            }
        /// <summary>
        /// Flags come back as a bit set in TcSubItemFlags; several bits can be set at once.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.TcSubItemFlags Flags { 
            get
            {
                // Declared outside the inner block so it stays in scope for the return after the
                // status check; the inner braces only limit the scope of hr.
                TcSubItemFlags flags;
                {
                    // The native side writes the flag value straight into the enum variable, with
                    // no masking here, so bits that TcSubItemFlags does not name pass through
                    // unchanged.
                    int hr = Native.ITcSubItem_get_Flags(GetHandle(), out flags);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return flags;
            }
            }
        
        /// <summary>
        /// Determines the size of the subitem reffered type in the target system.
        ///             </summary>
        /// <param name="Target">
        /// [in] Target platform
        ///             </param>
        public long GetBitSize(Privalix.TwinCAT.TypeSystem.TcTarget Target = Privalix.TwinCAT.TypeSystem.TcTarget.TC_TARGET_32)
        {
            {
                // Target defaults to TC_TARGET_32, so GetBitSize() with no argument asks about the
                // 32-bit layout; pass the target explicitly for any other platform, because the
                // native side receives it with each call.
                long __result;
 
                int hr = Native.ITcSubItem_GetBitSize(GetHandle(), Target, out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                // The size is returned as a long in bits, exactly as the native side wrote it,
                // with no rounding to bytes.
                return __result;
            }
        }
        
        /// <summary>
        /// Determines the bit offset of the subitem reffered type in the target system.
        ///             </summary>
        /// <param name="Target">
        /// [in] Target platform
        ///             </param>
        public long GetBitOffSet(Privalix.TwinCAT.TypeSystem.TcTarget Target = Privalix.TwinCAT.TypeSystem.TcTarget.TC_TARGET_32)
        {
            {
                // Uses the same default target as GetBitSize, and an end position only holds when
                // both calls use one target: for offset 32 and size 16 from the same target, the
                // member ends at bit 48.
                long __result;
 
                int hr = Native.ITcSubItem_GetBitOffSet(GetHandle(), Target, out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                // The offset comes back unchanged; nothing here adds offsets of enclosing items.
                return __result;
            }
        }
        
        /// <summary>
        /// Exports the subitem information as an xml string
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
                    // Same flow as the Xml getter but through ITcSubItem_ToXmlString; a negative
                    // status is passed to NativeException.Throw before any string is built.
                    int hr = Native.ITcSubItem_ToXmlString(GetHandle(),out __result.m_str);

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
    /// Wraps a property item of a type; unlike the other wrappers in this file, Flags can also be
    /// written.
    /// </summary>
    internal class TcPropertyItemImpl : HandleOwner, ITcPropertyItem
    {
        internal TcPropertyItemImpl(IntPtr h) : base(h) { } 
        public string Name { 
            get
            {
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcPropertyItem_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcTypeRef TypeRef { 
            get
            {
                using (SharedHandle TypeRef = new SharedHandle())
                {
                    int hr = Native.ITcPropertyItem_get_TypeRef(GetHandle(), out TypeRef.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // As with TcSubItemImpl.TypeRef, a new TcTypeRefImpl is made on each read, or
                    // null when the handle tests false.
                    return TypeRef ? new TcTypeRefImpl(TypeRef.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcTypeRef)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection ArrayInfos { 
            get
            {
                using (SharedHandle ArrayInfos = new SharedHandle())
                {
                    int hr = Native.ITcPropertyItem_get_ArrayInfos(GetHandle(), out ArrayInfos.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ArrayInfos ? new TcArrayInfoCollection(ArrayInfos.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection)null;
                }
            }
            }
        
        /// <summary>
        /// Determines the size of the item   type in the target system.
        ///             </summary>
        /// <param name="Target">
        /// [in] Target platform
        ///             </param>
        public long GetBitSize(Privalix.TwinCAT.TypeSystem.TcTarget Target)
        {
            {
                // Target has no default here, unlike GetBitSize in TcSubItemImpl and
                // TcMethodParamImpl, so every call must name the platform.
                long __result;
 
                int hr = Native.ITcPropertyItem_GetBitSize(GetHandle(), Target, out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return __result;
            }
        }
        /// <summary>
        /// Getter of GetCodeOffs, read from native get_GetCodeOffs.
        /// </summary>
        public uint GetCodeOffs { 
            get
            {
                // Read as an unsigned 32-bit value and returned unchanged; nothing here compares
                // it with SetCodeOffs or treats zero as a special case.
                uint getCodeOffs;
                {
                    int hr = Native.ITcPropertyItem_get_GetCodeOffs(GetHandle(), out getCodeOffs);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return getCodeOffs;
            }
            }
        /// <summary>
        /// Getter of SetCodeOffs, read from native get_SetCodeOffs.
        /// </summary>
        public uint SetCodeOffs { 
            get
            {
                uint setCodeOffs;
                {
                    // Read separately from GetCodeOffs, so the two values come from two native
                    // calls and are not one combined snapshot.
                    int hr = Native.ITcPropertyItem_get_SetCodeOffs(GetHandle(), out setCodeOffs);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return setCodeOffs;
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Unit { 
            get
            {
                using (SharedHandle Unit = new SharedHandle())
                {
                    int hr = Native.ITcPropertyItem_get_Unit(GetHandle(), out Unit.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Unit ? new TcLangTxtImpl(Unit.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment { 
            get
            {
                using (SharedHandle Comment = new SharedHandle())
                {
                    int hr = Native.ITcPropertyItem_get_Comment(GetHandle(), out Comment.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Comment ? new TcLangTxtImpl(Comment.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Properties { 
            get
            {
                using (SharedHandle Properties = new SharedHandle())
                {
                    int hr = Native.ITcPropertyItem_get_Properties(GetHandle(), out Properties.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Properties ? new TcPropertyCollection(Properties.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcPropertyCollection)null;
                }
            }
            }
        public string Xml { 
            get
            {
                using (StringWrapper Xml = new StringWrapper())
                {
                    // Like TcSubItemImpl.Xml, this reads through a different native entry from
                    // ToXmlString below.
                    int hr = Native.ITcPropertyItem_get_Xml(GetHandle(), out Xml.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Xml.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.TcPropertyItemFlags Flags { 
            get
            {
                // The local has the same name as the property; inside this getter, Flags means the
                // local, and the property could only be reached through this.
                TcPropertyItemFlags Flags;
                {
                    int hr = Native.ITcPropertyItem_get_Flags(GetHandle(), out Flags);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return Flags;
            }
                // The setter writes the whole flag set at once, so to change one bit, read Flags,
                // change that bit, and assign the result back.
                set
            {
                   // The value goes to the native side unchanged and is not read back, so a later
                   // get shows whatever the native object kept.
                   int hr = Native.ITcPropertyItem_put_Flags(GetHandle(), value);
                    // A negative status from put_Flags is passed to NativeException.Throw; nothing
                    // here restores the flags that were there before.
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
               
            }
            }
        
        /// <summary>
        /// Exports the property items as an xml string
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
                    // Uses ITcPropertyItem_ToXmlString, so the text describes this property item
                    // rather than the type that holds it.
                    int hr = Native.ITcPropertyItem_ToXmlString(GetHandle(),out __result.m_str);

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
    /// Wraps a method description, with its return type, its parameters and its local variables.
    /// </summary>
    internal class TcMethodImpl : HandleOwner, ITcMethod
    {
        internal TcMethodImpl(IntPtr h) : base(h) { } 
        public string Name { 
            get
            {
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcMethod_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment { 
            get
            {
                using (SharedHandle Comment = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_Comment(GetHandle(), out Comment.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Comment ? new TcLangTxtImpl(Comment.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcTypeRef RetTypeRef { 
            get
            {
                // The return type is read on its own; RetArrayInfos and GetRetBitSize are separate
                // native calls, so a caller who needs all three makes three calls.
                using (SharedHandle RetTypeRef = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_RetTypeRef(GetHandle(), out RetTypeRef.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return RetTypeRef ? new TcTypeRefImpl(RetTypeRef.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcTypeRef)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection RetArrayInfos { 
            get
            {
                using (SharedHandle RetArrayInfos = new SharedHandle())
                {
                    // Null when the handle tests false, just like ArrayInfos on the other
                    // wrappers; the getter does not decide whether the return type is an array.
                    int hr = Native.ITcMethod_get_RetArrayInfos(GetHandle(), out RetArrayInfos.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return RetArrayInfos ? new TcArrayInfoCollection(RetArrayInfos.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcMethodParamCollection Parameters { 
            get
            {
                using (SharedHandle Parameters = new SharedHandle())
                {
                    // Each read builds a new TcMethodParamCollection around the pointer; iterate
                    // one instance rather than reading Parameters again inside the loop.
                    int hr = Native.ITcMethod_get_Parameters(GetHandle(), out Parameters.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Parameters ? new TcMethodParamCollection(Parameters.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcMethodParamCollection)null;
                }
            }
            }
        /// <summary>
        /// Returned as the same collection type as Parameters, but read from a separate native
        /// list.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcMethodParamCollection LocalParameters { 
            get
            {
                using (SharedHandle LocalParameters = new SharedHandle())
                {
                    // Goes through its own native entry, get_LocalParameters, so the two
                    // collections are never merged or checked against each other here.
                    int hr = Native.ITcMethod_get_LocalParameters(GetHandle(), out LocalParameters.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return LocalParameters ? new TcMethodParamCollection(LocalParameters.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcMethodParamCollection)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Properties { 
            get
            {
                using (SharedHandle Properties = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_Properties(GetHandle(), out Properties.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Properties ? new TcPropertyCollection(Properties.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcPropertyCollection)null;
                }
            }
            }
        /// <summary>
        /// Signed, so the native side can report a negative index.
        /// </summary>
        public int VTableIndex { 
            get
            {
                // Declared outside the inner block so it stays in scope for the return; no range
                // check is made, and code that indexes a table with it must check the value
                // itself.
                int _index;
                {
                    int hr = Native.ITcMethod_get_VTableIndex(GetHandle(), out _index);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return _index;
            }
            }
        public string IecDeclaration { 
            get
            {
                using (StringWrapper __declaration = new StringWrapper())
                {
                    // Unlike TcDefaultIecImpl.IecDeclaration, this is a property with no
                    // short-name argument, so it always asks the native side for its one form of
                    // the text.
                    int hr = Native.ITcMethod_get_IecDeclaration(GetHandle(), out __declaration.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __declaration.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.TcMethodFlags Flags { 
            get
            {
                TcMethodFlags flags;
                {
                    // The flags are written straight into the enum variable and returned without
                    // masking, the same as the Flags getters of the other wrappers here.
                    int hr = Native.ITcMethod_get_Flags(GetHandle(), out flags);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return flags;
            }
            }
        
        /// <summary>
        /// Determines the return bitsize of the associated method
        /// </summary>
        public uint GetRetBitSize(Privalix.TwinCAT.TypeSystem.TcTarget Target = Privalix.TwinCAT.TypeSystem.TcTarget.TC_TARGET_32)
        {
            {
                // Returns uint, unlike the long results of the GetBitSize methods, so this call
                // can never report a negative size; Target defaults to TC_TARGET_32 as it does
                // elsewhere.
                uint __result;
 
                int hr = Native.ITcMethod_GetRetBitSize(GetHandle(), Target, out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return __result;
            }
        }
        
        /// <summary>
        /// Exports the method infos as an xml string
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
                    // Exports the method through ITcMethod_ToXmlString; each call asks the native
                    // side anew, and no earlier result is reused.
                    int hr = Native.ITcMethod_ToXmlString(GetHandle(),out __result.m_str);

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
    /// Wraps one method parameter; each getter reads its value anew from the native object.
    /// </summary>
    internal class TcMethodParamImpl : HandleOwner, ITcMethodParam
    {
        internal TcMethodParamImpl(IntPtr h) : base(h) { } 
        public string Name { 
            get
            {
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcMethodParam_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment { 
            get
            {
                using (SharedHandle Comment = new SharedHandle())
                {
                    int hr = Native.ITcMethodParam_get_Comment(GetHandle(), out Comment.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Comment ? new TcLangTxtImpl(Comment.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcTypeRef TypeRef { 
            get
            {
                using (SharedHandle TypeRef = new SharedHandle())
                {
                    // The parameter's type is wrapped in a new TcTypeRefImpl on every read, or
                    // null when the handle tests false.
                    int hr = Native.ITcMethodParam_get_TypeRef(GetHandle(), out TypeRef.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return TypeRef ? new TcTypeRefImpl(TypeRef.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcTypeRef)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection ArrayInfos { 
            get
            {
                using (SharedHandle ArrayInfos = new SharedHandle())
                {
                    int hr = Native.ITcMethodParam_get_ArrayInfos(GetHandle(), out ArrayInfos.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ArrayInfos ? new TcArrayInfoCollection(ArrayInfos.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcDefault Default { 
            get
            {
                using (SharedHandle Default = new SharedHandle())
                {
                    // Null when the handle tests false, so callers must check it before reading
                    // Data, Min or Max from the TcDefaultImpl it would wrap.
                    int hr = Native.ITcMethodParam_get_Default(GetHandle(), out Default.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Default ? new TcDefaultImpl(Default.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcDefault)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Properties { 
            get
            {
                using (SharedHandle Properties = new SharedHandle())
                {
                    int hr = Native.ITcMethodParam_get_Properties(GetHandle(), out Properties.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Properties ? new TcPropertyCollection(Properties.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcPropertyCollection)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.TcMethodParamFlags Flags { 
            get
            {
                TcMethodParamFlags flags;
                {
                    // The flag bits come back as the native side wrote them; nothing here checks
                    // whether they agree with Optional.
                    int hr = Native.ITcMethodParam_get_Flags(GetHandle(), out flags);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return flags;
            }
            }
        /// <summary>
        /// Returned as a string, not a number, exactly as the native side provides it.
        /// </summary>
        public string RpcLength { 
            get
            {
                using (StringWrapper RpcLength = new StringWrapper())
                {
                    // Callers that need a number must parse it themselves; an empty or non-numeric
                    // text is passed on as it is.
                    int hr = Native.ITcMethodParam_get_RpcLength(GetHandle(), out RpcLength.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return RpcLength.ToString();
                }
            }
            }
        /// <summary>
        /// Returned as a raw unsigned value rather than a bool; it is passed on unchanged.
        /// </summary>
        public uint Optional { 
            get
            {
                uint optional;
                {
                    // Declared outside the inner block so it stays in scope for the return after
                    // the status check.
                    int hr = Native.ITcMethodParam_get_Optional(GetHandle(), out optional);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return optional;
            }
            }
        
        /// <summary>
        /// Determines the size of the parameter type in the target system.
        ///             </summary>
        /// <param name="Target">
        /// [in] Target platform
        ///             </param>
        public long GetBitSize(Privalix.TwinCAT.TypeSystem.TcTarget Target = Privalix.TwinCAT.TypeSystem.TcTarget.TC_TARGET_32)
        {
            {
                // Target defaults to TC_TARGET_32, the same as TcSubItemImpl.GetBitSize, so a call
                // with no argument gives the 32-bit size of the parameter type.
                long __result;
 
                int hr = Native.ITcMethodParam_GetBitSize(GetHandle(), Target, out __result);

                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return __result;
            }
        }
        
        /// <summary>
        /// Exports the method infos as an xml string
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
                    // Same flow as the other ToXmlString methods: the text is copied out of the
                    // wrapper before the using block disposes it.
                    int hr = Native.ITcMethodParam_ToXmlString(GetHandle(),out __result.m_str);

                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __result.ToString();
                }
            }
        }
    }
}

/*
 * Wraps a native type-system object behind managed interfaces. Each property and method of
 * TcTypeImpl calls a matching Native entry point with the handle from HandleOwner. It throws
 * through NativeException when the returned status is negative, and otherwise turns the out value
 * into a managed string, array, value or new wrapper object. Object results arrive in a
 * SharedHandle and are wrapped only when it converts to true, so an absent object comes back as
 * null. Managed inputs go through StringWrapper or VariantWrapper, or through the handle of
 * another handle-owning wrapper, with null mapped to IntPtr.Zero or a zero length. TcTypeSupplImpl
 * and TcTmlTypeImpl apply the same pattern to further native interfaces, and TcTmlTypeImpl also
 * inherits every TcTypeImpl member.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Declares no fields of its own and caches nothing. Every member reads the handle back through
    /// GetHandle and asks the native side again, so two reads of the same property can return
    /// different results if the native object changes between them.
    /// </summary>
    internal class TcTypeImpl : HandleOwner, ITcType
    {
        /// <summary>
        /// Passes the raw handle straight to the HandleOwner base. Every member below later reads
        /// it back with GetHandle, and this class keeps no other state.
        /// </summary>
        internal TcTypeImpl(IntPtr h) : base(h) { }

        #region ITcType

        /// <summary>
        /// The native call writes the string into the StringWrapper's m_str field. ToString runs as
        /// part of the return expression, before the using declaration disposes the wrapper at the
        /// end of the getter, so the managed copy is taken while the native string is still held.
        /// </summary>
        public string Name
        {
            get
            {
                using var wrapper = new StringWrapper();
                var ret = Native.ITcType_get_Name(base.GetHandle(), out wrapper.m_str);
                // Only a negative status counts as failure here. Zero and any positive status both
                // fall through to the return, so a positive code from the native side is not
                // reported to the caller.
                if (ret < 0)
                    NativeException.Throw(ret);
                return wrapper.ToString();
            }
        }

        /// <summary>
        /// Value-type results such as this Guid come straight back through the out variable, so no
        /// wrapper or disposal step is needed; failure is still reported only through the status
        /// check.
        /// </summary>
        public Guid Guid
        {
            get
            {
                var ret = Native.ITcType_get_Guid(base.GetHandle(), out var retVal);
                if (ret < 0)
                    NativeException.Throw(ret);
                return retVal;
            }
        }

        /// <summary>
        /// Object-valued getters all share one shape. The native call fills a SharedHandle, and a
        /// managed wrapper is built only when that handle converts to true. Otherwise the getter
        /// returns null after a successful status, so callers must check for null as well as handle
        /// NativeException.
        /// </summary>
        public ITcLangTxt DisplayName
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_DisplayName(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                // The TcLangTxtImpl is constructed from shared.Ptr before the using declaration
                // disposes the SharedHandle, because the return expression is evaluated before
                // disposal at the end of the scope.
                return (bool)shared ? new TcLangTxtImpl(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// Same flow as DisplayName. A non-negative status with a SharedHandle that converts to
        /// false returns null instead of an empty text object.
        /// </summary>
        public ITcLangTxt Comment
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Comment(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcLangTxtImpl(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// The result is wrapped as TcTypeRefImpl, the same wrapper ExtendsType and CreateTypeRef
        /// use, so callers get one concrete type-reference class from all three.
        /// </summary>
        public ITcTypeRef BaseTypeRef
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_BaseTypeRef(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcTypeRefImpl(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// Each read builds a new TcArrayInfoCollection around the returned pointer, so two reads
        /// give two distinct managed objects and reference equality between them is false.
        /// </summary>
        public ITcArrayInfoCollection ArrayInfos
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_ArrayInfos(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcArrayInfoCollection(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// Collections are wrapped by classes without the Impl suffix (here TcEnumInfoCollection),
        /// unlike the single-object results such as TcLangTxtImpl.
        /// </summary>
        public ITcEnumInfoCollection EnumInfos
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_EnumInfos(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcEnumInfoCollection(shared.Ptr) : null;
            }
        }

        public ITcLangTxt Unit
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Unit(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcLangTxtImpl(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// PropertyItems has its own native entry point, separate from Properties below and from
        /// TcTypeSupplImpl.GetPropertyItems, which takes a recursive flag this getter does not
        /// have.
        /// </summary>
        public ITcPropertyItemCollection PropertyItems
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_PropertyItems(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcPropertyItemCollection(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// SubItems takes no recursive flag here. TcTypeSupplImpl.GetSubItems offers the flagged
        /// variant through a separate native call.
        /// </summary>
        public ITcSubItemCollection SubItems
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_SubItems(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcSubItemCollection(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// Methods and AllMethods in the ITcTypeEx region call different native functions. Both
        /// wrap the result in TcMethodCollection, so the two collections have the same managed
        /// type.
        /// </summary>
        public ITcMethodCollection Methods
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Methods(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcMethodCollection(shared.Ptr) : null;
            }
        }

        public ITcDefault Default
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Default(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcDefaultImpl(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// Implements returns type references, not GUIDs. Compare Hides, HiddenTypes and HiddenBy,
        /// which come back as TcGuidCollection.
        /// </summary>
        public ITcTypeRefCollection Implements
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Implements(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcTypeRefCollection(shared.Ptr) : null;
            }
        }

        public ITcTypeRef ExtendsType
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_ExtendsType(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcTypeRefImpl(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// String arrays come back through the ArrayWrapper's m_psa field. ToStringArray converts
        /// them inside the using scope, before the wrapper is disposed.
        /// </summary>
        public string[] Actions
        {
            get
            {
                using var wrapper = new ArrayWrapper();
                var ret = Native.ITcType_get_Actions(base.GetHandle(), out wrapper.m_psa);
                if (ret < 0)
                    NativeException.Throw(ret);
                return wrapper.ToStringArray();
            }
        }

        public ITcFormatCollection Formats
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Formats(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcFormatCollection(shared.Ptr) : null;
            }
        }

        public ITcPropertyCollection Properties
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Properties(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcPropertyCollection(shared.Ptr) : null;
            }
        }

        public ITcGuidCollection Hides
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Hides(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcGuidCollection(shared.Ptr) : null;
            }
        }

        public ITcRelationCollection Relations
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_Relations(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcRelationCollection(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// Xml is read through its own native getter, separate from ToXmlString further down. The
        /// wrapper makes no link between the two results.
        /// </summary>
        public string Xml
        {
            get
            {
                using var wrapper = new StringWrapper();
                var ret = Native.ITcType_get_Xml(base.GetHandle(), out wrapper.m_str);
                if (ret < 0)
                    NativeException.Throw(ret);
                return wrapper.ToString();
            }
        }

        /// <summary>
        /// The function-pointer description is exposed as a TcMethodImpl, the same wrapper used for
        /// single method entries, and is null when the SharedHandle converts to false.
        /// </summary>
        public ITcMethod FunctionPtr
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_FunctionPtr(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcMethodImpl(shared.Ptr) : null;
            }
        }

        public ITcEventInfoCollection EventIds
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_EventIds(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcEventInfoCollection(shared.Ptr) : null;
            }
        }

        public ITcNamedConstantCollection NamedConstants
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_NamedConstants(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcNamedConstantCollection(shared.Ptr) : null;
            }
        }

        public string NameSpace
        {
            get
            {
                using var wrapper = new StringWrapper();
                var ret = Native.ITcType_get_NameSpace(base.GetHandle(), out wrapper.m_str);
                if (ret < 0)
                    NativeException.Throw(ret);
                return wrapper.ToString();
            }
        }

        /// <summary>
        /// The legacy object is wrapped only as the generic UnknownImpl, so callers get no typed
        /// members from it here.
        /// </summary>
        public IUnknown LegacyType
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_LegacyType(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new UnknownImpl(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// IsRegistered is read from the native side on each access, and Register further down does
        /// not update any managed state, so every read reflects the native object at that moment.
        /// </summary>
        public bool IsRegistered
        {
            get
            {
                var ret = Native.ITcType_get_IsRegistered(base.GetHandle(), out var retVal);
                if (ret < 0)
                    NativeException.Throw(ret);
                return retVal;
            }
        }

        /// <summary>
        /// Version is forwarded unchanged. ToArray copies the bytes out into retVal before the
        /// using declaration disposes the ArrayWrapper, and the managed array is what gets
        /// returned.
        /// </summary>
        public byte[] GetAdsSymbolInfo(TcSymbolHdrVer Version)
        {
            using var wrapper = new ArrayWrapper();
            var ret = Native.ITcType_GetAdsSymbolInfo(base.GetHandle(), Version, out wrapper.m_psa);
            if (ret < 0)
                NativeException.Throw(ret);
            wrapper.ToArray(out byte[] retVal);
            return retVal;
        }

        /// <summary>
        /// DefaultValue wraps its result in TcValue, the same class CreateValue and
        /// CreateValueWithBuffer return.
        /// </summary>
        public ITcValue DefaultValue
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_DefaultValue(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcValue(shared.Ptr) : null;
            }
        }

        public string ShortName
        {
            get
            {
                using var wrapper = new StringWrapper();
                var ret = Native.ITcType_get_ShortName(base.GetHandle(), out wrapper.m_str);
                if (ret < 0)
                    NativeException.Throw(ret);
                return wrapper.ToString();
            }
        }

        public ITcGuidCollection HiddenTypes
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_HiddenTypes(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcGuidCollection(shared.Ptr) : null;
            }
        }

        public ITcGuidCollection HiddenBy
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_HiddenBy(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcGuidCollection(shared.Ptr) : null;
            }
        }

        public TcTypeCategory TypeCategory
        {
            get
            {
                var ret = Native.ITcType_get_TypeCategory(base.GetHandle(), out var retVal);
                if (ret < 0)
                    NativeException.Throw(ret);
                return retVal;
            }
        }

        /// <summary>
        /// The count is fetched fresh on every access and is never cached, so consecutive reads can
        /// differ if other references to the native object change.
        /// </summary>
        public uint RefCount
        {
            get
            {
                var ret = Native.ITcType_get_RefCount(base.GetHandle(), out var retVal);
                if (ret < 0)
                    NativeException.Throw(ret);
                return retVal;
            }
        }

        public TcTypeFlags TypeFlags
        {
            get
            {
                var ret = Native.ITcType_get_TypeFlags(base.GetHandle(), out var retVal);
                if (ret < 0)
                    NativeException.Throw(ret);
                return retVal;
            }
        }

        /// <summary>
        /// Each read returns a new TcTypeSystem wrapper around the pointer, so reading twice yields
        /// two separate managed objects even when the native side is the same.
        /// </summary>
        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_TypeSystem(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcTypeSystem(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// The property type is written fully qualified. It still resolves to the ITcTypeDesc in
        /// this namespace and is wrapped as TcTypeDescImpl.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcTypeDesc TypeDesc
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_TypeDesc(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcTypeDescImpl(shared.Ptr) : null;
            }
        }

        public string IecFolder
        {
            get
            {
                using var wrapper = new StringWrapper();
                var ret = Native.ITcType_get_IecFolder(base.GetHandle(), out wrapper.m_str);
                if (ret < 0)
                    NativeException.Throw(ret);
                return wrapper.ToString();
            }
        }

        /// <summary>
        /// Produces its string through ITcType_ToXmlString, a call distinct from the Xml getter.
        /// Apart from the status check, it uses the same StringWrapper flow as the string
        /// properties.
        /// </summary>
        public string ToXmlString()
        {
            using var wrapper = new StringWrapper();
            var ret = Native.ITcType_ToXmlString(base.GetHandle(), out wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return wrapper.ToString();
        }

        /// <summary>
        /// Name is marshalled through StringWrapper(Name) and passed in by value as m_str. A
        /// non-negative status with no handle returns null, so a lookup can yield null instead of
        /// throwing.
        /// </summary>
        public ITcProperty LookupTmpProperty(string Name)
        {
            using var wrapper = new StringWrapper(Name);
            using var shared = new SharedHandle();
            var ret = Native.ITcType_LookupTmpProperty(base.GetHandle(), wrapper.m_str, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcPropertyImpl(shared.Ptr) : null;
        }

        /// <summary>
        /// All three strings are wrapped before the native call, and the using declarations keep
        /// them alive until the method returns. Nothing is returned; failure shows only as a
        /// NativeException.
        /// </summary>
        public void AddTmpProperty(string Name, string Value, string Description)
        {
            using var nameStr = new StringWrapper(Name);
            using var valueStr = new StringWrapper(Value);
            using var descriptionStr = new StringWrapper(Description);
            var ret = Native.ITcType_AddTmpProperty(base.GetHandle(), nameStr.m_str, valueStr.m_str, descriptionStr.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
        }

        /// <summary>
        /// Only the status is checked. The call gives no managed signal of whether the named
        /// property existed beyond what the status code reports.
        /// </summary>
        public void RemoveTmpProperty(string Name)
        {
            using var wrapper = new StringWrapper(Name);
            var ret = Native.ITcType_RemoveTmpProperty(base.GetHandle(), wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
        }

        /// <summary>
        /// Target defaults to TC_TARGET_32. A call with no argument always asks for the 32-bit
        /// target's size; nothing here inspects the running process to pick a target.
        /// </summary>
        public long GetBitSize(Privalix.TwinCAT.TypeSystem.TcTarget Target = TcTarget.TC_TARGET_32)
        {
            var ret = Native.ITcType_GetBitSize(base.GetHandle(), Target, out var retVal);
            if (ret < 0)
                NativeException.Throw(ret);
            return retVal;
        }

        /// <summary>
        /// The byte size comes from its own native call rather than being derived from GetBitSize.
        /// No division or rounding happens in managed code, so the two results are exactly what the
        /// native side reports.
        /// </summary>
        public long GetByteSize(Privalix.TwinCAT.TypeSystem.TcTarget Target = TcTarget.TC_TARGET_32)
        {
            var ret = Native.ITcType_GetByteSize(base.GetHandle(), Target, out var retVal);
            if (ret < 0)
                NativeException.Throw(ret);
            return retVal;
        }

        /// <summary>
        /// The alignment is returned as uint, while the two size methods above return long. The
        /// Target default is again TC_TARGET_32.
        /// </summary>
        public uint GetAlignmentReq(Privalix.TwinCAT.TypeSystem.TcTarget Target = TcTarget.TC_TARGET_32)
        {
            var ret = Native.ITcType_GetAlignmentReq(base.GetHandle(), Target, out var retVal);
            if (ret < 0)
                NativeException.Throw(ret);
            return retVal;
        }

        /// <summary>
        /// GetCName and CreateCName further down call separate native functions with the same
        /// Target default, and no relation between their results is enforced here.
        /// </summary>
        public string GetCName(Privalix.TwinCAT.TypeSystem.TcTarget Target = TcTarget.TC_TARGET_32)
        {
            using var wrapper = new StringWrapper();
            var ret = Native.ITcType_GetCName(base.GetHandle(), Target, out wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return wrapper.ToString();
        }

        public string GetIecDeclaration(Privalix.TwinCAT.TypeSystem.TcTarget Target = TcTarget.TC_TARGET_32)
        {
            using var wrapper = new StringWrapper();
            var ret = Native.ITcType_GetIecDeclaration(base.GetHandle(), Target, out wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return wrapper.ToString();
        }

        /// <summary>
        /// Recursive defaults to true, so a call with no argument asks for the recursive set. The
        /// result is a GUID collection, or null when no handle comes back.
        /// </summary>
        public ITcGuidCollection ReferencedTypes(bool Recursive = true)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcType_ReferencedTypes(base.GetHandle(), Recursive, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcGuidCollection(shared.Ptr) : null;
        }

        /// <summary>
        /// Mirrors ReferencedTypes but asks the reverse relation through ITcType_ReferencedBy, with
        /// the same default of true for Recursive.
        /// </summary>
        public ITcGuidCollection ReferencedBy(bool Recursive = true)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcType_ReferencedBy(base.GetHandle(), Recursive, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcGuidCollection(shared.Ptr) : null;
        }

        /// <summary>
        /// With all defaults (IsReference false, PtrDepth 0, Flags TC_CONST_FLAG_UNDEFINED, no
        /// props), the native side receives IntPtr.Zero for pProps. PtrDepth is forwarded without
        /// range checks, so any int value reaches the native call as is.
        /// </summary>
        public ITcTypeRef CreateTypeRef(bool IsReference = false, int PtrDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null)
        {
            using var shared = new SharedHandle();
            // An optional interface argument is turned into a raw pointer with
            // HandleOwner.GetHandlePtr only when it is non-null; a null argument is sent as
            // IntPtr.Zero.
            var ret = Native.ITcType_CreateTypeRef(base.GetHandle(), IsReference, PtrDepth, Flags, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcTypeRefImpl(shared.Ptr) : null;
        }

        /// <summary>
        /// The length goes next to the array because the native side receives both. For example, a
        /// 4-byte Data passes SizeData 4, while a null Data passes null with SizeData 0.
        /// </summary>
        public ITcValue CreateValue(Privalix.TwinCAT.TypeSystem.TcTarget Target, byte[] Data)
        {
            var SizeData = Data == null ? 0 : Data.Length;
            using var shared = new SharedHandle();
            var ret = Native.ITcType_CreateValue(base.GetHandle(), Target, Data, SizeData, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcValue(shared.Ptr) : null;
        }

        /// <summary>
        /// BitOffset is forwarded unchanged as a long, and a null pBuffer becomes IntPtr.Zero.
        /// Nothing here checks the offset against the buffer's size.
        /// </summary>
        public ITcValue CreateValueWithBuffer(Privalix.TwinCAT.TypeSystem.TcTarget Target, long BitOffset, ITcBuffer pBuffer)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcType_CreateValueWithBuffer(base.GetHandle(), Target, BitOffset, pBuffer != null ? HandleOwner.GetHandlePtr(pBuffer) : IntPtr.Zero, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcValue(shared.Ptr) : null;
        }

        /// <summary>
        /// Each array's length is computed on its own and passed beside it. For example, plBound
        /// {0,0} with puBound {2,3,4} sends sizes 2 and 3, because nothing here checks that the two
        /// bound arrays match. A null array sends size 0.
        /// </summary>
        public ITcValueSet CreateValueSet(long[] plBound, long[] puBound, Privalix.TwinCAT.TypeSystem.TcTarget Target, byte[] Data)
        {
            var SizePlBound = plBound == null ? 0 : plBound.Length;
            var SizePuBound = puBound == null ? 0 : puBound.Length;
            var SizeData = Data == null ? 0 : Data.Length;
            using var shared = new SharedHandle();
            var ret = Native.ITcType_CreateValueSet(base.GetHandle(), plBound, SizePlBound, puBound, SizePuBound, Target, Data, SizeData, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcValueSet(shared.Ptr) : null;
        }

        /// <summary>
        /// Elements and the size of Data are sent independently. For example, Elements 10 with a
        /// 4-byte Data passes 10 and 4 unchanged, since no check relates the two here.
        /// </summary>
        public ITcValueSet Create1dValueSet(long Elements, Privalix.TwinCAT.TypeSystem.TcTarget Target, byte[] Data)
        {
            var SizeData = Data == null ? 0 : Data.Length;
            using var shared = new SharedHandle();
            var ret = Native.ITcType_Create1dValueSet(base.GetHandle(), Elements, Target, Data, SizeData, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcValueSet(shared.Ptr) : null;
        }

        /// <summary>
        /// Like Create1dValueSet, but the data stays in pBuffer starting at BitOffset instead of
        /// being copied from a managed array.
        /// </summary>
        public ITcValueSet Create1dValueSetWithBuffer(long Elements, Privalix.TwinCAT.TypeSystem.TcTarget Target, long BitOffset, ITcBuffer pBuffer)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcType_Create1dValueSetWithBuffer(base.GetHandle(), Elements, Target, BitOffset, pBuffer != null ? HandleOwner.GetHandlePtr(pBuffer) : IntPtr.Zero, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcValueSet(shared.Ptr) : null;
        }

        /// <summary>
        /// Both optional arguments, pRange and pBuffer, are turned into handles only when non-null;
        /// a null range or buffer reaches native code as IntPtr.Zero.
        /// </summary>
        public ITcValueSet CreateValueSetWithBuffer(ITcIndexRange pRange, Privalix.TwinCAT.TypeSystem.TcTarget Target, long BitOffset, ITcBuffer pBuffer)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcType_CreateValueSetWithBuffer(base.GetHandle(), pRange != null ? HandleOwner.GetHandlePtr(pRange) : IntPtr.Zero, Target, BitOffset, pBuffer != null ? HandleOwner.GetHandlePtr(pBuffer) : IntPtr.Zero, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcValueSet(shared.Ptr) : null;
        }

        /// <summary>
        /// The name goes through StringWrapper, while pComment and pProps are optional handle
        /// arguments. The result is wrapped as TcSymbol, or returned as null when no handle comes
        /// back.
        /// </summary>
        public ITcSymbol CreateSymbol(string Name, Privalix.TwinCAT.TypeSystem.TcTarget Target = TcTarget.TC_TARGET_32, ITcLangTxt pComment = null, ITcPropertyCollection pProps = null)
        {
            using var wrapper = new StringWrapper(Name);
            using var shared = new SharedHandle();
            var ret = Native.ITcType_CreateSymbol(base.GetHandle(), wrapper.m_str, Target, pComment != null ? HandleOwner.GetHandlePtr(pComment) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcSymbol(shared.Ptr) : null;
        }

        /// <summary>
        /// Data and Format are each boxed into a VariantWrapper and passed by Pointer. Both
        /// wrappers and the result StringWrapper stay alive until ToString has copied the text.
        /// </summary>
        public string ByteArrayToString(object Data, object Format)
        {
            using var dataVariant = new VariantWrapper(Data);
            using var formatVariant = new VariantWrapper(Format);
            using var result = new StringWrapper();
            var ret = Native.ITcType_ByteArrayToString(base.GetHandle(), dataVariant.Pointer, formatVariant.Pointer, out result.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return result.ToString();
        }

        /// <summary>
        /// Unlike the other outputs, the result VariantWrapper is passed by its Pointer rather than
        /// as an out argument. ToObject then reads the filled variant back as a managed object
        /// before the wrappers are disposed.
        /// </summary>
        public object StringToByteArray(string valueStr)
        {
            using var wrapper = new StringWrapper(valueStr);
            using var result = new VariantWrapper();
            var ret = Native.ITcType_StringToByteArray(base.GetHandle(), wrapper.m_str, result.Pointer);
            if (ret < 0)
                NativeException.Throw(ret);
            return result.ToObject();
        }

        /// <summary>
        /// Takes no arguments and returns nothing. A negative status throws; any other status
        /// returns silently.
        /// </summary>
        public void Register()
        {
            var ret = Native.ITcType_Register(base.GetHandle());
            if (ret < 0)
                NativeException.Throw(ret);
        }

        /// <summary>
        /// The source length is derived here. For example, 12 bytes of pSrcData send SizeSrcData
        /// 12, and a null pSrcData sends 0. A null pDstType goes to native code as IntPtr.Zero, and
        /// the mapped bytes are copied out with ToArray before the ArrayWrapper is disposed.
        /// </summary>
        public byte[] MapData(Privalix.TwinCAT.TypeSystem.TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, Privalix.TwinCAT.TypeSystem.TcTarget DstPlatform)
        {
            var SizeSrcData = pSrcData == null ? 0 : pSrcData.Length;
            using var wrapper = new ArrayWrapper();
            var ret = Native.ITcType_MapData(base.GetHandle(), SrcPlatform, pSrcData, SizeSrcData, pDstType != null ? HandleOwner.GetHandlePtr(pDstType) : IntPtr.Zero, DstPlatform, out wrapper.m_psa);
            if (ret < 0)
                NativeException.Throw(ret);
            wrapper.ToArray(out byte[] retVal);
            return retVal;
        }

        /// <summary>
        /// Same inputs as MapData, but the result goes into pBuffer rather than being returned. A
        /// null pBuffer is still passed, as IntPtr.Zero.
        /// </summary>
        public void MapDataToBuffer(Privalix.TwinCAT.TypeSystem.TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, Privalix.TwinCAT.TypeSystem.TcTarget DstPlatform, ITcBuffer pBuffer)
        {
            var SizeSrcData = pSrcData == null ? 0 : pSrcData.Length;
            var ret = Native.ITcType_MapDataToBuffer(base.GetHandle(), SrcPlatform, pSrcData, SizeSrcData, pDstType != null ? HandleOwner.GetHandlePtr(pDstType) : IntPtr.Zero, DstPlatform, pBuffer != null ? HandleOwner.GetHandlePtr(pBuffer) : IntPtr.Zero);
            if (ret < 0)
                NativeException.Throw(ret);
        }

        /// <summary>
        /// Reads its source from pSrcBuffer instead of a byte array, so no source length is
        /// computed here. The result is copied out the same way as in MapData.
        /// </summary>
        public byte[] MapDataFromBuffer(Privalix.TwinCAT.TypeSystem.TcTarget SrcPlatform, ITcBuffer pSrcBuffer, ITcType pDstType, Privalix.TwinCAT.TypeSystem.TcTarget DstPlatform)
        {
            using var wrapper = new ArrayWrapper();
            var ret = Native.ITcType_MapDataFromBuffer(base.GetHandle(), SrcPlatform, pSrcBuffer != null ? HandleOwner.GetHandlePtr(pSrcBuffer) : IntPtr.Zero, pDstType != null ? HandleOwner.GetHandlePtr(pDstType) : IntPtr.Zero, DstPlatform, out wrapper.m_psa);
            if (ret < 0)
                NativeException.Throw(ret);
            wrapper.ToArray(out byte[] retVal);
            return retVal;
        }

        public string CreateCName(TcTarget Target = TcTarget.TC_TARGET_32)
        {
            using var wrapper = new StringWrapper();
            var ret = Native.ITcType_CreateCName(base.GetHandle(), Target, out wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return wrapper.ToString();
        }

        #endregion ITcType

        #region ITcTypeEx

        /// <summary>
        /// Uses ITcType_get_AllMethods, a separate native call from the Methods getter, though both
        /// are wrapped as TcMethodCollection or returned as null.
        /// </summary>
        public ITcMethodCollection AllMethods
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcType_get_AllMethods(base.GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcMethodCollection(shared.Ptr) : null;
            }
        }

        /// <summary>
        /// The block-form using disposes the wrapper only after the return value is computed, the
        /// same timing as the using declarations elsewhere.
        /// </summary>
        public string RemovableEnumPrefix
        {
            get
            {
                using (var wrapper = new StringWrapper())
                {
                    var ret = Native.ITcType_get_RemovableEnumPrefix(GetHandle(), out wrapper.m_str);
                    if (ret < 0)
                        NativeException.Throw(ret);
                    return wrapper.ToString();
                }
            }
        }

        /// <summary>
        /// createInclusionGuard is forwarded as a plain bool. The wrapper adds nothing to the
        /// returned text.
        /// </summary>
        public string CreateCDeclaration(bool createInclusionGuard)
        {
            using var wrapper = new StringWrapper();
            var ret = Native.ITcType_CreateCDeclaration(GetHandle(), createInclusionGuard, out wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return wrapper.ToString();
        }

        /// <summary>
        /// bUseNamespaceForMembers is forwarded unchanged. CreateIecDeclaration has no Target
        /// parameter, unlike GetIecDeclaration above.
        /// </summary>
        public string CreateIecDeclaration(bool bUseNamespaceForMembers)
        {
            using var wrapper = new StringWrapper();
            var ret = Native.ITcType_CreateIecDeclaration(GetHandle(), bUseNamespaceForMembers, out wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return wrapper.ToString();
        }

        public string CTypeName
        {
            get
            {
                using (var wrapper = new StringWrapper())
                {
                    var ret = Native.ITcType_get_CTypeName(GetHandle(), out wrapper.m_str);
                    if (ret < 0)
                        NativeException.Throw(ret);
                    return wrapper.ToString();
                }
            }
        }

        public string CDeclarationsOfMethods
        {
            get
            {
                using (var wrapper = new StringWrapper())
                {
                    var ret = Native.ITcType_get_CDeclarationsOfMethods(GetHandle(), out wrapper.m_str);
                    if (ret < 0)
                        NativeException.Throw(ret);
                    return wrapper.ToString();
                }
            }
        }

        public string CDeclarationsOfDataFields
        {
            get
            {
                using (var wrapper = new StringWrapper())
                {
                    var ret = Native.ITcType_get_CDeclarationsOfDataFields(GetHandle(), out wrapper.m_str);
                    if (ret < 0)
                        NativeException.Throw(ret);
                    return wrapper.ToString();
                }
            }
        }

        /// <summary>
        /// MethodIdx is not checked against MethodCount here. An out-of-range index is left to the
        /// native side and shows up only through a negative status. Owner is marshalled through its
        /// own StringWrapper.
        /// </summary>
        public string CreateCSignatureOfMethod(uint MethodIdx, bool IgnoreParamNames, string Owner)
        {
            using var ownerStr = new StringWrapper(Owner);
            using var result = new StringWrapper();
            var ret = Native.ITcType_CreateCSignatureOfMethod(GetHandle(), MethodIdx, IgnoreParamNames, ownerStr.m_str, out result.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return result.ToString();
        }

        public string CreateCDeclarationOfMethod(uint MethodIdx)
        {
            using var wrapper = new StringWrapper();
            var ret = Native.ITcType_CreateCDeclarationOfMethod(GetHandle(), MethodIdx, out wrapper.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return wrapper.ToString();
        }

        /// <summary>
        /// Owner and CustomImpl are each wrapped before the call, and the generated text comes back
        /// in a third StringWrapper that is read before all three are disposed.
        /// </summary>
        public string CreateCDefinitionOfMethod(uint MethodIdx, string Owner, string CustomImpl)
        {
            using var ownerStr = new StringWrapper(Owner);
            using var customImplStr = new StringWrapper(CustomImpl);
            using var result = new StringWrapper();
            var ret = Native.ITcType_CreateCDefinitionOfMethod(GetHandle(), MethodIdx, ownerStr.m_str, customImplStr.m_str, out result.m_str);
            if (ret < 0)
                NativeException.Throw(ret);
            return result.ToString();
        }

        /// <summary>
        /// Read fresh on each access. It can serve as the upper bound for the MethodIdx arguments
        /// above, but those methods do not consult it.
        /// </summary>
        public uint MethodCount
        {
            get
            {
                var ret = Native.ITcType_get_MethodCount(GetHandle(), out var retVal);
                if (ret < 0)
                    NativeException.Throw(ret);
                return retVal;
            }
        }

        public uint ImplementedInterfaceCount
        {
            get
            {
                var ret = Native.ITcType_get_ImplementedInterfaceCount(GetHandle(), out var retVal);
                if (ret < 0)
                    NativeException.Throw(ret);
                return retVal;
            }
        }

        #endregion ITcTypeEx
    }

    /// <summary>
    /// Holds its own handle through HandleOwner and does not derive from TcTypeImpl, so none of the
    /// ITcType members are available on it; it exposes only the four recursive-flag getters.
    /// </summary>
    internal class TcTypeSupplImpl : HandleOwner, ITcTypeSuppl
    {
        internal TcTypeSupplImpl(IntPtr h) : base(h) { }

        #region ITcTypeSuppl

        /// <summary>
        /// recursive is forwarded unchanged, and each call returns a new TcMethodCollection, or
        /// null when the SharedHandle converts to false.
        /// </summary>
        public ITcMethodCollection GetMethods(bool recursive)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcTypeSuppl_GetMethods(GetHandle(), recursive, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcMethodCollection(shared.Ptr) : null;
        }

        public ITcSubItemCollection GetSubItems(bool recursive)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcTypeSuppl_GetSubItems(GetHandle(), recursive, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcSubItemCollection(shared.Ptr) : null;
        }

        /// <summary>
        /// Returns type references, the same collection type as TcTypeImpl.Implements, but adds the
        /// recursive choice.
        /// </summary>
        public ITcTypeRefCollection GetImplements(bool recursive)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcTypeSuppl_GetImplements(GetHandle(), recursive, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcTypeRefCollection(shared.Ptr) : null;
        }

        public ITcPropertyItemCollection GetPropertyItems(bool recursive)
        {
            using var shared = new SharedHandle();
            var ret = Native.ITcTypeSuppl_GetPropertyItems(GetHandle(), recursive, out shared.Ptr);
            if (ret < 0)
                NativeException.Throw(ret);
            return (bool)shared ? new TcPropertyItemCollection(shared.Ptr) : null;
        }

        #endregion ITcTypeSuppl
    }

    /// <summary>
    /// Derives from TcTypeImpl, so one handle serves both the inherited ITcType_ calls and the
    /// ITcTmlType_ calls below.
    /// </summary>
    internal class TcTmlTypeImpl : TcTypeImpl, ITcTmlType
    {
        /// <summary>
        /// Forwards h to the TcTypeImpl constructor, which passes it on to HandleOwner; no extra
        /// state is stored.
        /// </summary>
        internal TcTmlTypeImpl(IntPtr h) : base(h) { }

        #region ITcTmlType

        public string LibraryFolder
        {
            get
            {
                using var wrapper = new StringWrapper();
                var ret = Native.ITcTmlType_get_LibraryFolder(GetHandle(), out wrapper.m_str);
                if (ret < 0)
                    NativeException.Throw(ret);
                return wrapper.ToString();
            }
        }

        /// <summary>
        /// The result is wrapped as TcTmlLicenceCollectionImpl, or null when no handle comes back.
        /// </summary>
        public ITcTmlLicenceCollection Licenses
        {
            get
            {
                using var shared = new SharedHandle();
                var ret = Native.ITcTmlType_get_Licenses(GetHandle(), out shared.Ptr);
                if (ret < 0)
                    NativeException.Throw(ret);
                return (bool)shared ? new TcTmlLicenceCollectionImpl(shared.Ptr) : null;
            }
        }

        #endregion ITcTmlType
    }
}

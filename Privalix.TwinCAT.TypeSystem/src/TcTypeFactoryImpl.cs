/*
 * Builds native type-system objects from several starting points: a description, an XML string, a
 * binary buffer, or symbol information produced for a port. It can also build types directly,
 * including opaque, atomic, enum, alias, array, struct, string, pointer and reference types, plus
 * type references by name or GUID. Every method passes the handle from GetHandle() and its
 * arguments to one Native function, then wraps the returned handle in TcTypeImpl, TcTypeRefImpl,
 * TcTypeDescImpl or TcTypeCollection. It returns null when that handle tests false. Type
 * references made here are what the enum, alias, array, pointer and reference builders take as
 * their base or referenced type.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;

    internal class TcTypeFactoryImpl : HandleOwner, ITcTypeFactory, IDynamicCastable, IDisposable
    {
        internal TcTypeFactoryImpl(IntPtr h)
            : base(h)
        {
        }

        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                // Returns a TcTypeSystem wrapper rather than an ...Impl class. It is null when the
                // native handle tests false, and ret is disposed after the wrapper is constructed.
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcTypeFactory_get_TypeSystem(GetHandle(), out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeSystem(ret.Ptr) : (ITcTypeSystemEx)null;
                }
            }
        }

        public ITcType CreateTypeFromDesc(ITcTypeDesc pTypeDescr)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // A description obtained from CreateTypeDesc can be passed here. A null
                // description is sent to native code as IntPtr.Zero and is not rejected in managed
                // code.
                int hr = Native.ITcTypeFactory_CreateTypeFromDesc(GetHandle(), pTypeDescr != null ? HandleOwner.GetHandlePtr(pTypeDescr) : IntPtr.Zero, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
            }
        }

        public ITcType CreateTypeFromXmlString(string String)
        {
            // The XML text is marshalled through StringWrapper. Both it and ret stay alive until
            // the native call and the wrapper construction are done.
            using (StringWrapper StringSW = new StringWrapper(String))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcTypeFactory_CreateTypeFromXmlString(GetHandle(), StringSW.m_str, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        public ITcType CreateTypeFromBinaryBuffer(byte[] pBuffer)
        {
            // A null buffer becomes a length of 0 and is passed as null. For example, a 16-byte
            // array is sent with noOfBytes 16.
            int noOfBytes = pBuffer == null ? 0 : pBuffer.Length;
            using (SharedHandle ret = new SharedHandle())
            {
                int hr = Native.ITcTypeFactory_CreateTypeFromBinaryBuffer(GetHandle(), pBuffer, noOfBytes, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
            }
        }

        /// <summary>
        /// Opaque and the other named builders take separate bit sizes for x86 and x64 targets, and
        /// pass both through unchanged. Optional properties and hides default to null, which is
        /// sent as IntPtr.Zero.
        /// </summary>
        public ITcType CreateOpaqueType(string Name, long BitSizeX86, long BitSizeX64, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcTypeFactory_CreateOpaqueType(GetHandle(), NameSW.m_str, BitSizeX86, BitSizeX64, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        public ITcType CreateAtomicType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // Flags is forwarded as given; no combination of flags is checked in managed
                    // code.
                    int hr = Native.ITcTypeFactory_CreateAtomicType(GetHandle(), NameSW.m_str, BitSizeX86, BitSizeX64, Flags, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        public ITcType CreateEnumType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcEnumInfoCollection pEnumInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // The base type is given as a type reference, for example one made by
                    // CreateTypeRefByName. Enum entries come from pEnumInfos; either may be null
                    // and is then sent as IntPtr.Zero.
                    int hr = Native.ITcTypeFactory_CreateEnumType(GetHandle(), NameSW.m_str, BitSizeX86, BitSizeX64, Flags, pBaseType != null ? HandleOwner.GetHandlePtr(pBaseType) : IntPtr.Zero, pEnumInfos != null ? HandleOwner.GetHandlePtr(pEnumInfos) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        public ITcType CreateAliasType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // An alias carries its own name and bit sizes as well as the base type
                    // reference. All of them go to the native call unchanged.
                    int hr = Native.ITcTypeFactory_CreateAliasType(GetHandle(), NameSW.m_str, BitSizeX86, BitSizeX64, Flags, pBaseType != null ? HandleOwner.GetHandlePtr(pBaseType) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        public ITcType CreateArrayType(ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // The unnamed array form takes only the element type reference and the dimension
                // collection. CreateCustomArrayType adds a name, bit sizes, flags, properties and
                // hides.
                int hr = Native.ITcTypeFactory_CreateArrayType(GetHandle(), pBaseType != null ? HandleOwner.GetHandlePtr(pBaseType) : IntPtr.Zero, pArrayInfos != null ? HandleOwner.GetHandlePtr(pArrayInfos) : IntPtr.Zero, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
            }
        }

        public ITcType CreateCustomArrayType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcTypeFactory_CreateCustomArrayType(GetHandle(), NameSW.m_str, BitSizeX86, BitSizeX64, Flags, pBaseType != null ? HandleOwner.GetHandlePtr(pBaseType) : IntPtr.Zero, pArrayInfos != null ? HandleOwner.GetHandlePtr(pArrayInfos) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        public ITcType CreateStructType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // The explicitly sized struct form passes both bit sizes together with the
                    // member collection pSubItemInfos.
                    int hr = Native.ITcTypeFactory_CreateStructType(GetHandle(), NameSW.m_str, BitSizeX86, BitSizeX64, Flags, pSubItemInfos != null ? HandleOwner.GetHandlePtr(pSubItemInfos) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        /// <summary>
        /// Unlike CreateStructType, the aligned struct form takes no bit sizes, so none are passed
        /// to native code.
        /// </summary>
        public ITcType CreateAlignedStructType(string Name, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcTypeFactory_CreateAlignedStructType(GetHandle(), NameSW.m_str, Flags, pSubItemInfos != null ? HandleOwner.GetHandlePtr(pSubItemInfos) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        /// <summary>
        /// Pack mode defaults to 8, flags to TC_TYPE_FLAG_UNDEFINED, and all collections to null. A
        /// call with only a name therefore reaches native code with 8, undefined flags and three
        /// IntPtr.Zero handles.
        /// </summary>
        public ITcType CreatePackedStructType(string Name, uint PackMode = 8u, TcTypeFlags Flags = TcTypeFlags.TC_TYPE_FLAG_UNDEFINED, ITcSubItemCollection pSubItemInfos = null, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcTypeFactory_CreatePackedStructType(GetHandle(), NameSW.m_str, PackMode, Flags, pSubItemInfos != null ? HandleOwner.GetHandlePtr(pSubItemInfos) : IntPtr.Zero, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, pHides != null ? HandleOwner.GetHandlePtr(pHides) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
                }
            }
        }

        public ITcTypeDesc CreateTypeDesc(TcTypeCategory Cat)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // The category picks which kind of description native code creates. The result is
                // wrapped as TcTypeDescImpl, ready for CreateTypeFromDesc.
                int hr = Native.ITcTypeFactory_CreateTypeDesc(GetHandle(), Cat, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeDescImpl(ret.Ptr) : (ITcTypeDesc)null;
            }
        }

        public ITcTypeCollection CreateTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version)
        {
            // Takes a byte stream of the kind GenerateSymbolInfoOfPort returns. Version should
            // describe that stream's header. A null stream is sent as null with length 0, and the
            // result is a collection wrapper, not a single type.
            int noOfBytes = pStream == null ? 0 : pStream.Length;
            using (SharedHandle ret = new SharedHandle())
            {
                int hr = Native.ITcTypeFactory_CreateTypesFromAdsSymbolInfo(GetHandle(), pStream, noOfBytes, Version, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeCollection(ret.Ptr) : (ITcTypeCollection)null;
            }
        }

        public ITcType CreateStringType(long nCharacters, long CharByteSize = 1L)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // Both counts go to native code as 64-bit values. With no second argument,
                // CharByteSize is 1, so a call with 80 characters sends 80 and 1.
                int hr = Native.ITcTypeFactory_CreateStringType(GetHandle(), nCharacters, CharByteSize, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
            }
        }

        public ITcType CreatePointerType(int Lvl, TcConstFlags Flags, ITcTypeRef pRefType)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // Lvl and Flags go across unchanged; no range check on the level happens here.
                int hr = Native.ITcTypeFactory_CreatePointerType(GetHandle(), Lvl, Flags, pRefType != null ? HandleOwner.GetHandlePtr(pRefType) : IntPtr.Zero, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
            }
        }

        public ITcType CreateReferenceType(bool IsConst, ITcTypeRef pRefType)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // IsConst travels as a separate flag alongside the referenced type reference,
                // which may be null and is then sent as IntPtr.Zero.
                int hr = Native.ITcTypeFactory_CreateReferenceType(GetHandle(), IsConst, pRefType != null ? HandleOwner.GetHandlePtr(pRefType) : IntPtr.Zero, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
            }
        }

        public ITcTypeRef CreateTypeRefByName(string name, bool IsReference = false, int PtrDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null)
        {
            using (StringWrapper nameSW = new StringWrapper(name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // Defaults make a plain reference: not a reference, pointer depth 0,
                    // TC_CONST_FLAG_UNDEFINED and no properties. The name is not checked here
                    // against existing types.
                    int hr = Native.ITcTypeFactory_CreateTypeRefByName(GetHandle(), nameSW.m_str, IsReference, PtrDepth, Flags, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeRefImpl(ret.Ptr) : (ITcTypeRef)null;
                }
            }
        }

        public ITcTypeRef CreateTypeRefByGuid(Guid guid, bool IsReference = false, int PointerDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // Mirrors CreateTypeRefByName but identifies the type by GUID. The GUID is passed
                // by value, so it needs no wrapper.
                int hr = Native.ITcTypeFactory_CreateTypeRefByGuid(GetHandle(), guid, IsReference, PointerDepth, Flags, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeRefImpl(ret.Ptr) : (ITcTypeRef)null;
            }
        }
    }
}

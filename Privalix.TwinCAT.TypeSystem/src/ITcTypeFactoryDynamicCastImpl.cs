/*
 * Supplies the ITcTypeFactory members for an object that is cast to that interface at run time,
 * for building types from descriptions, XML, binary buffers and ADS symbol data, and for creating
 * type references. Each member casts the object to HandleOwner, takes an ITcTypeFactory from
 * GetQueryInterface, and forwards every argument unchanged. The types it returns are the target's
 * objects, and sizes, flags and names are not checked here.
 */
#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute lets the runtime use these default bodies for an object cast dynamically to
    /// ITcTypeFactory; an object that is not a HandleOwner makes each member throw
    /// InvalidCastException.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTypeFactoryDynamicCastImpl : ITcTypeFactory, IDynamicCastable, IDisposable
    {
        ITcTypeSystemEx ITcTypeFactory.TypeSystem
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().TypeSystem; }
        }

        /// <summary>
        /// Takes the same ITcTypeDesc type that CreateTypeDesc returns; the description is passed
        /// by reference and not copied here.
        /// </summary>
        ITcType ITcTypeFactory.CreateTypeFromDesc(ITcTypeDesc pTypeDescr)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateTypeFromDesc(pTypeDescr);
        }

        ITcType ITcTypeFactory.CreateTypeFromXmlString(string String)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateTypeFromXmlString(String);
        }

        ITcType ITcTypeFactory.CreateTypeFromBinaryBuffer(byte[] pBuffer)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateTypeFromBinaryBuffer(pBuffer);
        }

        /// <summary>
        /// BitSizeX86 and BitSizeX64 are forwarded as two independent values; nothing here relates
        /// one to the other or rejects zero or negative sizes.
        /// </summary>
        ITcType ITcTypeFactory.CreateOpaqueType(string Name, long BitSizeX86, long BitSizeX64, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateOpaqueType(Name, BitSizeX86, BitSizeX64, pProps, pHides);
        }

        ITcType ITcTypeFactory.CreateAtomicType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateAtomicType(Name, BitSizeX86, BitSizeX64, Flags, pProps, pHides);
        }

        ITcType ITcTypeFactory.CreateEnumType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcEnumInfoCollection? pEnumInfos, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateEnumType(Name, BitSizeX86, BitSizeX64, Flags, pBaseType, pEnumInfos, pProps, pHides);
        }

        ITcType ITcTypeFactory.CreateAliasType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateAliasType(Name, BitSizeX86, BitSizeX64, Flags, pBaseType, pProps, pHides);
        }

        /// <summary>
        /// Unlike CreateCustomArrayType, this form takes no name, sizes or flags, only the element
        /// type reference and the array infos.
        /// </summary>
        ITcType ITcTypeFactory.CreateArrayType(ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateArrayType(pBaseType, pArrayInfos);
        }

        ITcType ITcTypeFactory.CreateCustomArrayType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateCustomArrayType(Name, BitSizeX86, BitSizeX64, Flags, pBaseType, pArrayInfos, pProps, pHides);
        }

        ITcType ITcTypeFactory.CreateStructType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateStructType(Name, BitSizeX86, BitSizeX64, Flags, pSubItemInfos, pProps, pHides);
        }

        /// <summary>
        /// No bit sizes are passed here, unlike CreateStructType; the layout comes from
        /// pSubItemInfos inside the target.
        /// </summary>
        ITcType ITcTypeFactory.CreateAlignedStructType(string Name, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateAlignedStructType(Name, Flags, pSubItemInfos, pProps, pHides);
        }

        /// <summary>
        /// PackMode is forwarded unchanged; which values are valid is decided by the target.
        /// </summary>
        ITcType ITcTypeFactory.CreatePackedStructType(string Name, uint PackMode, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection? pProps, ITcGuidCollection? pHides)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreatePackedStructType(Name, PackMode, Flags, pSubItemInfos, pProps, pHides);
        }

        ITcTypeDesc ITcTypeFactory.CreateTypeDesc(TcTypeCategory Cat)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateTypeDesc(Cat);
        }

        /// <summary>
        /// The input stream uses the same TcSymbolHdrVer enum as ITcType.GetAdsSymbolInfo and
        /// ITcAdsSymbolInfoGen.GenerateSymbolInfoOfPort, and all types found come back in one
        /// collection.
        /// </summary>
        ITcTypeCollection ITcTypeFactory.CreateTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateTypesFromAdsSymbolInfo(pStream, Version);
        }

        ITcType ITcTypeFactory.CreateStringType(long nCharacters, long CharByteSize)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateStringType(nCharacters, CharByteSize);
        }

        /// <summary>
        /// Lvl is forwarded as given, with no range check here.
        /// </summary>
        ITcType ITcTypeFactory.CreatePointerType(int Lvl, TcConstFlags Flags, ITcTypeRef pRefType)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreatePointerType(Lvl, Flags, pRefType);
        }

        ITcType ITcTypeFactory.CreateReferenceType(bool IsConst, ITcTypeRef pRefType)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateReferenceType(IsConst, pRefType);
        }

        /// <summary>
        /// CreateTypeRefByName and CreateTypeRefByGuid take the same reference, pointer and const
        /// arguments and differ only in how the referred type is named.
        /// </summary>
        ITcTypeRef ITcTypeFactory.CreateTypeRefByName(string name, bool IsReference, int PtrDepth, TcConstFlags Flags, ITcPropertyCollection? pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateTypeRefByName(name, IsReference, PtrDepth, Flags, pProps);
        }

        ITcTypeRef ITcTypeFactory.CreateTypeRefByGuid(Guid guid, bool IsReference, int PointerDepth, TcConstFlags Flags, ITcPropertyCollection? pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeFactory>().CreateTypeRefByGuid(guid, IsReference, PointerDepth, Flags, pProps);
        }
    }
}

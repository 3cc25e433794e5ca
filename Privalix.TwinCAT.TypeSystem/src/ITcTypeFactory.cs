/*
 * Declares the factory that builds types, type descriptors and type references for the type system
 * exposed as TypeSystem. Types come from a descriptor, XML, a binary buffer or an ADS symbol
 * stream, or from dedicated creators for opaque, atomic, enum, alias, array, struct, string,
 * pointer and reference types.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("04a996dc-32bb-3127-78e8-30f4d7a8015e")]
    public interface ITcTypeFactory : IDynamicCastable, IDisposable
    {

        ITcTypeSystemEx TypeSystem { get; }

        ITcType CreateTypeFromDesc(ITcTypeDesc pTypeDescr);

        ITcType CreateTypeFromXmlString(string String);

        ITcType CreateTypeFromBinaryBuffer(byte[] pBuffer);

        /// <summary>
        /// Opaque types take no Flags. The atomic, enum, alias, custom array and plain struct
        /// creators take Flags plus separate x86 and x64 bit sizes.
        /// </summary>
        ITcType CreateOpaqueType(string Name, long BitSizeX86, long BitSizeX64, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        ITcType CreateAtomicType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        ITcType CreateEnumType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcEnumInfoCollection pEnumInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        ITcType CreateAliasType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        /// <summary>
        /// Needs only the base type and the array infos, with no name, sizes or flags, unlike
        /// CreateCustomArrayType.
        /// </summary>
        ITcType CreateArrayType(ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos);

        ITcType CreateCustomArrayType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        ITcType CreateStructType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        /// <summary>
        /// The aligned struct creator takes no bit sizes. The packed one makes everything after
        /// Name optional, with PackMode defaulting to 8 and Flags to undefined.
        /// </summary>
        ITcType CreateAlignedStructType(string Name, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        ITcType CreatePackedStructType(string Name, uint PackMode = 8, TcTypeFlags Flags = TcTypeFlags.TC_TYPE_FLAG_UNDEFINED, ITcSubItemCollection pSubItemInfos = null, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null);

        ITcTypeDesc CreateTypeDesc(TcTypeCategory Cat);

        ITcTypeCollection CreateTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version);

        /// <summary>
        /// CharByteSize defaults to 1. For 80 characters of 2 bytes each, the call is
        /// CreateStringType(80, 2).
        /// </summary>
        ITcType CreateStringType(long nCharacters, long CharByteSize = 1);

        /// <summary>
        /// Pointers take an int level and const flags, while references take only a bool. These
        /// correspond to ITcTypeRef's PointerDepth, ConstFlags and IsConst.
        /// </summary>
        ITcType CreatePointerType(int Lvl, TcConstFlags Flags, ITcTypeRef pRefType);

        ITcType CreateReferenceType(bool IsConst, ITcTypeRef pRefType);

        ITcTypeRef CreateTypeRefByName(string name, bool IsReference = false, int PtrDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null);

        /// <summary>
        /// Both creators share the optional parameters of ITcType.CreateTypeRef. The depth
        /// parameter is named PtrDepth in the name version and PointerDepth here, which matters for
        /// named arguments.
        /// </summary>
        ITcTypeRef CreateTypeRefByGuid(Guid guid, bool IsReference = false, int PointerDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null);
    }
}

/*
 * Declares a read-only type. It covers identity (name, Guid, namespace), structure (base type,
 * arrays, enums, sub items, methods, implemented interfaces), per-target sizes and names, creation
 * of values and symbols over byte arrays or buffers, mapping of data between targets, and C or IEC
 * declaration text. The TypeDesc property yields an ITcTypeDesc, and ITcTypeDesc.CreateType
 * returns an ITcType, so the two interfaces link in both directions by signature.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("b9ce513b-fc6a-ba98-a08e-3372b8fd7ddf")]
    public interface ITcType : IDynamicCastable, IDisposable
    {

        string Name { get; }

        Guid Guid { get; }

        ITcLangTxt DisplayName { get; }

        ITcLangTxt Comment { get; }

        ITcTypeRef BaseTypeRef { get; }

        ITcArrayInfoCollection ArrayInfos { get; }

        ITcEnumInfoCollection EnumInfos { get; }

        ITcLangTxt Unit { get; }

        ITcPropertyItemCollection PropertyItems { get; }

        ITcSubItemCollection SubItems { get; }

        ITcMethodCollection Methods { get; }

        ITcDefault Default { get; }

        ITcTypeRefCollection Implements { get; }

        ITcTypeRef ExtendsType { get; }

        string[] Actions { get; }

        ITcFormatCollection Formats { get; }

        ITcPropertyCollection Properties { get; }

        ITcGuidCollection Hides { get; }

        ITcRelationCollection Relations { get; }

        string Xml { get; }

        ITcMethod FunctionPtr { get; }

        ITcEventInfoCollection EventIds { get; }

        ITcNamedConstantCollection NamedConstants { get; }

        string NameSpace { get; }

        IUnknown LegacyType { get; }

        bool IsRegistered { get; }

        /// <summary>
        /// The byte array comes paired with a TcSymbolHdrVer, the same pairing that
        /// ITcTypeFactory.CreateTypesFromAdsSymbolInfo and
        /// ITcSymbolCollection.AddItemsFromSymbolInfo take as input.
        /// </summary>
        byte[] GetAdsSymbolInfo(TcSymbolHdrVer Version);

        ITcValue DefaultValue { get; }

        string ShortName { get; }

        ITcGuidCollection HiddenTypes { get; }

        ITcGuidCollection HiddenBy { get; }

        TcTypeCategory TypeCategory { get; }

        uint RefCount { get; }

        TcTypeFlags TypeFlags { get; }

        ITcTypeSystemEx TypeSystem { get; }

        ITcTypeDesc TypeDesc { get; }

        string IecFolder { get; }

        string ToXmlString();

        ITcProperty LookupTmpProperty(string Name);

        void AddTmpProperty(string Name, string Value, string Description);

        void RemoveTmpProperty(string Name);

        /// <summary>
        /// Target defaults to TC_TARGET_32. When these methods are called through this interface,
        /// the interface's default applies even if an implementing class declares a different one.
        /// </summary>
        long GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32);

        long GetByteSize(TcTarget Target = TcTarget.TC_TARGET_32);

        uint GetAlignmentReq(TcTarget Target = TcTarget.TC_TARGET_32);

        string GetCName(TcTarget Target = TcTarget.TC_TARGET_32);

        string GetIecDeclaration(TcTarget Target = TcTarget.TC_TARGET_32);

        /// <summary>
        /// Both return Guids rather than types, so each result still needs a lookup, for example
        /// through ITcTypeCollection.LookupItem. Recursive defaults to true.
        /// </summary>
        ITcGuidCollection ReferencedTypes(bool Recursive = true);

        ITcGuidCollection ReferencedBy(bool Recursive = true);

        /// <summary>
        /// The optional parameters (reference flag, pointer depth, const flags, properties) match
        /// those of ITcTypeFactory.CreateTypeRefByName and CreateTypeRefByGuid, and the members
        /// that ITcTypeRef exposes.
        /// </summary>
        ITcTypeRef CreateTypeRef(bool IsReference = false, int PtrDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null);

        ITcValue CreateValue(TcTarget Target, byte[] Data);

        ITcValue CreateValueWithBuffer(TcTarget Target, long BitOffset, ITcBuffer pBuffer);

        /// <summary>
        /// Lower and upper bounds arrive as two separate long arrays. Create1dValueSet takes only
        /// an element count, and the WithBuffer variants take a count or an ITcIndexRange plus a
        /// bit offset into an ITcBuffer.
        /// </summary>
        ITcValueSet CreateValueSet(long[] plBound, long[] puBound, TcTarget Target, byte[] Data);

        ITcValueSet Create1dValueSet(long Elements, TcTarget Target, byte[] Data);

        ITcValueSet Create1dValueSetWithBuffer(long Elements, TcTarget Target, long BitOffset, ITcBuffer pBuffer);

        ITcValueSet CreateValueSetWithBuffer(ITcIndexRange pRange, TcTarget Target, long BitOffset, ITcBuffer pBuffer);

        ITcSymbol CreateSymbol(string Name, TcTarget Target = TcTarget.TC_TARGET_32, ITcLangTxt pComment = null, ITcPropertyCollection pProps = null);

        /// <summary>
        /// Data, Format and the result of StringToByteArray are all typed object, so callers cast
        /// them themselves.
        /// </summary>
        string ByteArrayToString(object Data, object Format);

        object StringToByteArray(string valueStr);

        void Register();

        /// <summary>
        /// The source and destination platforms are both explicit. The three mapping variants
        /// differ only in whether the source or the result is a byte array or an ITcBuffer.
        /// </summary>
        byte[] MapData(TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, TcTarget DstPlatform);

        void MapDataToBuffer(TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, TcTarget DstPlatform, ITcBuffer pBuffer);

        byte[] MapDataFromBuffer(TcTarget SrcPlatform, ITcBuffer pSrcBuffer, ITcType pDstType, TcTarget DstPlatform);

        string CreateCName(TcTarget Target = TcTarget.TC_TARGET_32);

        ITcMethodCollection AllMethods { get; }

        string RemovableEnumPrefix { get; }

        string CreateCDeclaration(bool createInclusionGuard);

        string CreateIecDeclaration(bool bUseNamespaceForMembers);

        string CTypeName { get; }

        string CDeclarationsOfMethods { get; }

        string CDeclarationsOfDataFields { get; }

        /// <summary>
        /// MethodIdx is a uint like MethodCount, so indices from 0 to MethodCount - 1 pass without
        /// casts.
        /// </summary>
        string CreateCSignatureOfMethod(uint MethodIdx, bool IgnoreParamNames, string Owner);

        string CreateCDeclarationOfMethod(uint MethodIdx);

        string CreateCDefinitionOfMethod(uint MethodIdx, string Owner, string CustomImpl);

        uint MethodCount { get; }

        uint ImplementedInterfaceCount { get; }
    }
}

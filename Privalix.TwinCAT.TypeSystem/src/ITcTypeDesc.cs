/*
 * Declares the editable description of a type. Most structural members have setters, and it adds
 * import from XML or a binary buffer, packing and alignment, per-target setters for size, C name
 * and IEC declaration, and CreateType, which returns an ITcType. Guid, TypeSystem and TypeCategory
 * have no setters. ForceGuid and SetGuidFromHash are the members named for setting the Guid, and a
 * TcTypeCategory is passed in through ITcTypeFactory.CreateTypeDesc.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("b05aff43-c32a-090c-9616-1fbf49bc5572")]
    public interface ITcTypeDesc : IDynamicCastable, IDisposable
    {

        Guid Guid { get; }

        string Name { get; set; }

        string NameSpace { get; set; }

        ITcLangTxt DisplayName { get; set; }

        ITcLangTxt Comment { get; set; }

        ITcTypeRef BaseTypeRef { get; set; }

        ITcArrayInfoCollection ArrayInfos { get; set; }

        ITcEnumInfoCollection EnumInfos { get; set; }

        ITcLangTxt Unit { get; set; }

        ITcPropertyItemCollection PropertyItems { get; set; }

        ITcSubItemCollection SubItems { get; set; }

        ITcMethodCollection Methods { get; set; }

        ITcDefault Default { get; set; }

        ITcTypeRefCollection Implements { get; set; }

        ITcTypeRef ExtendsType { get; set; }

        string[] Actions { get; set; }

        ITcFormatCollection Formats { get; set; }

        ITcPropertyCollection Properties { get; set; }

        ITcGuidCollection Hides { get; set; }

        ITcRelationCollection Relations { get; set; }

        string Xml { get; set; }

        ITcMethod FunctionPtr { get; set; }
        
        TcTypeFlags TypeFlags { get; set; }

        ITcEventInfoCollection EventIds { get; set; }

        ITcTypeSystemEx TypeSystem { get; }

        ITcNamedConstantCollection NamedConstants { get; set; }

        TcTypeCategory TypeCategory { get; }

        IUnknown LegacyTypeDesc { get; }

        /// <summary>
        /// The XML import takes a string and the binary import a byte array, the same inputs as
        /// ITcTypeFactory.CreateTypeFromXmlString and CreateTypeFromBinaryBuffer. Those factory
        /// methods return an ITcType instead.
        /// </summary>
        void ImportFromXmlString(string String);

        void ImportFromBinaryBuffer(byte[] pBuffer);

        /// <summary>
        /// Bytes defaults to 8, the same default as PackMode in
        /// ITcTypeFactory.CreatePackedStructType.
        /// </summary>
        void Pack(uint Bytes = 8);

        void Align();

        ITcType CreateType();

        string ToXmlString();

        long GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32);

        /// <summary>
        /// The setters require a target, while the matching getters default to TC_TARGET_32. Sizes
        /// are long bit counts here, as in GetBitSize.
        /// </summary>
        void SetBitSize(TcTarget Target, long BitSize);

        string GetCName(TcTarget Target = TcTarget.TC_TARGET_32);

        void SetCName(TcTarget Target, string CName);

        string GetIecDeclaration(TcTarget Target = TcTarget.TC_TARGET_32);

        void SetIecDeclaration(TcTarget Target, string IecDecl);

        /// <summary>
        /// This takes an ITcType, whereas the Hides property holds an ITcGuidCollection.
        /// </summary>
        void Hide(ITcType pType);

        void ForceGuid(Guid Id);

        void SetGuidFromHash();

        ITcMethodCollection AllMethods { get; }

        string RemovableEnumPrefix { get; set; }

        uint GetAlignmentReq(TcTarget Target = TcTarget.TC_TARGET_32);

        string CreateCDeclaration(bool createInclusionGuard);

        string CreateIecDeclaration(bool bUseNamespaceForMembers);

        string CTypeName { get; }

        string CDeclarationsOfMethods { get; }

        string CDeclarationsOfDataFields { get; }

        string CreateCSignatureOfMethod(uint MethodIdx, bool IgnoreParamNames, string Owner);

        string CreateCDeclarationOfMethod(uint MethodIdx);

        string CreateCDefinitionOfMethod(uint MethodIdx, string Owner, string CustomImpl);

        uint MethodCount { get; }

        uint ImplementedInterfaceCount { get; }
    }
}

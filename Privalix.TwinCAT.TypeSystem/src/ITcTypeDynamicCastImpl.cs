/*
 * Supplies the ITcType members for an object that is cast to ITcType at run time, for data types,
 * their layout per target, value creation, data mapping and C and IEC declaration text. Every
 * member follows one path: cast the object to HandleOwner, ask it through GetQueryInterface for an
 * ITcType, and forward the call with arguments and result unchanged. No state lives here; the
 * lookup is repeated on each access, so two reads of the same property are two calls to the
 * target. Any order that calls must follow, such as Register before IsRegistered, is kept by the
 * target.
 */
#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute lets the runtime take these default member bodies for an object cast
    /// dynamically to ITcType; the members are explicit implementations, so they are reached only
    /// through an ITcType-typed reference.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTypeDynamicCastImpl : ITcType, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// The cast to HandleOwner is a runtime check: an object of any other class makes every
        /// member here throw InvalidCastException before the target is reached.
        /// </summary>
        string ITcType.Name
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Name; }
        }

        Guid ITcType.Guid
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Guid; }
        }

        /// <summary>
        /// DisplayName, Comment and Unit return the target's ITcLangTxt objects as they come, with
        /// no copy or conversion here.
        /// </summary>
        ITcLangTxt ITcType.DisplayName
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().DisplayName; }
        }

        ITcLangTxt ITcType.Comment
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Comment; }
        }

        ITcTypeRef ITcType.BaseTypeRef
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().BaseTypeRef; }
        }

        ITcArrayInfoCollection ITcType.ArrayInfos
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().ArrayInfos; }
        }

        ITcEnumInfoCollection ITcType.EnumInfos
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().EnumInfos; }
        }

        ITcLangTxt ITcType.Unit
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Unit; }
        }

        ITcPropertyItemCollection ITcType.PropertyItems
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().PropertyItems; }
        }

        ITcSubItemCollection ITcType.SubItems
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().SubItems; }
        }

        /// <summary>
        /// Methods and AllMethods are two separate members, each forwarded to its own target
        /// member; this code does not build one from the other.
        /// </summary>
        ITcMethodCollection ITcType.Methods
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Methods; }
        }

        ITcDefault ITcType.Default
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Default; }
        }

        ITcTypeRefCollection ITcType.Implements
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Implements; }
        }

        ITcTypeRef ITcType.ExtendsType
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().ExtendsType; }
        }

        string[] ITcType.Actions
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Actions; }
        }

        ITcFormatCollection ITcType.Formats
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Formats; }
        }

        ITcPropertyCollection ITcType.Properties
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Properties; }
        }

        ITcGuidCollection ITcType.Hides
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Hides; }
        }

        ITcRelationCollection ITcType.Relations
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Relations; }
        }

        string ITcType.Xml
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().Xml; }
        }

        ITcMethod ITcType.FunctionPtr
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().FunctionPtr; }
        }

        ITcEventInfoCollection ITcType.EventIds
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().EventIds; }
        }

        ITcNamedConstantCollection ITcType.NamedConstants
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().NamedConstants; }
        }

        string ITcType.NameSpace
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().NameSpace; }
        }

        /// <summary>
        /// The legacy object is handed back as the IUnknown the target returns, with no further
        /// cast.
        /// </summary>
        IUnknown ITcType.LegacyType
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().LegacyType; }
        }

        /// <summary>
        /// IsRegistered is read from the target on each access, so its value after Register depends
        /// only on the target.
        /// </summary>
        bool ITcType.IsRegistered
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().IsRegistered; }
        }

        /// <summary>
        /// The byte array is whatever the target produces for Version; the same header version enum
        /// is taken by ITcTypeFactory.CreateTypesFromAdsSymbolInfo.
        /// </summary>
        byte[] ITcType.GetAdsSymbolInfo(TcSymbolHdrVer Version)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().GetAdsSymbolInfo(Version);
        }

        ITcValue ITcType.DefaultValue
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().DefaultValue; }
        }

        string ITcType.ShortName
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().ShortName; }
        }

        ITcGuidCollection ITcType.HiddenTypes
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().HiddenTypes; }
        }

        ITcGuidCollection ITcType.HiddenBy
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().HiddenBy; }
        }

        TcTypeCategory ITcType.TypeCategory
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().TypeCategory; }
        }

        /// <summary>
        /// RefCount is read live from the target, so two reads can differ if references are added
        /// or released in between.
        /// </summary>
        uint ITcType.RefCount
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().RefCount; }
        }

        TcTypeFlags ITcType.TypeFlags
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().TypeFlags; }
        }

        ITcTypeSystemEx ITcType.TypeSystem
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().TypeSystem; }
        }

        ITcTypeDesc ITcType.TypeDesc
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().TypeDesc; }
        }

        string ITcType.IecFolder
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().IecFolder; }
        }

        string ITcType.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().ToXmlString();
        }

        /// <summary>
        /// LookupTmpProperty, AddTmpProperty and RemoveTmpProperty each fetch the target anew; the
        /// set of temporary properties they share is held by the target, not here, and duplicate or
        /// missing names are handled there.
        /// </summary>
        ITcProperty ITcType.LookupTmpProperty(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().LookupTmpProperty(Name);
        }

        void ITcType.AddTmpProperty(string Name, string Value, string Description)
        {
            ((HandleOwner)this).GetQueryInterface<ITcType>().AddTmpProperty(Name, Value, Description);
        }

        void ITcType.RemoveTmpProperty(string Name)
        {
            ((HandleOwner)this).GetQueryInterface<ITcType>().RemoveTmpProperty(Name);
        }

        /// <summary>
        /// GetBitSize and GetByteSize are separate forwards; neither is computed from the other
        /// here, so any rounding from bits to bytes is the target's.
        /// </summary>
        long ITcType.GetBitSize(TcTarget Target)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().GetBitSize(Target);
        }

        long ITcType.GetByteSize(TcTarget Target)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().GetByteSize(Target);
        }

        uint ITcType.GetAlignmentReq(TcTarget Target)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().GetAlignmentReq(Target);
        }

        string ITcType.GetCName(TcTarget Target)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().GetCName(Target);
        }

        string ITcType.GetIecDeclaration(TcTarget Target)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().GetIecDeclaration(Target);
        }

        ITcGuidCollection ITcType.ReferencedTypes(bool Recursive)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().ReferencedTypes(Recursive);
        }

        ITcGuidCollection ITcType.ReferencedBy(bool Recursive)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().ReferencedBy(Recursive);
        }

        /// <summary>
        /// PtrDepth, Flags and pProps are passed through unchanged; no range check on PtrDepth is
        /// made here.
        /// </summary>
        ITcTypeRef ITcType.CreateTypeRef(bool IsReference, int PtrDepth, TcConstFlags Flags, ITcPropertyCollection pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateTypeRef(IsReference, PtrDepth, Flags, pProps);
        }

        /// <summary>
        /// Data is forwarded as given; how its length must match the type's byte size for Target is
        /// decided by the target.
        /// </summary>
        ITcValue ITcType.CreateValue(TcTarget Target, byte[] Data)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateValue(Target, Data);
        }

        /// <summary>
        /// BitOffset places the value inside pBuffer; it is forwarded as is, so offset and buffer
        /// size checks are the target's.
        /// </summary>
        ITcValue ITcType.CreateValueWithBuffer(TcTarget Target, long BitOffset, ITcBuffer pBuffer)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateValueWithBuffer(Target, BitOffset, pBuffer);
        }

        /// <summary>
        /// plBound and puBound are forwarded as given; how the two arrays pair up and how Data must
        /// fit them is checked, if at all, by the target.
        /// </summary>
        ITcValueSet ITcType.CreateValueSet(long[] plBound, long[] puBound, TcTarget Target, byte[] Data)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateValueSet(plBound, puBound, Target, Data);
        }

        /// <summary>
        /// The one-dimensional forms take only an element count instead of bound arrays; Elements
        /// and Data go to the target untouched.
        /// </summary>
        ITcValueSet ITcType.Create1dValueSet(long Elements, TcTarget Target, byte[] Data)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().Create1dValueSet(Elements, Target, Data);
        }

        ITcValueSet ITcType.Create1dValueSetWithBuffer(long Elements, TcTarget Target, long BitOffset, ITcBuffer pBuffer)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().Create1dValueSetWithBuffer(Elements, Target, BitOffset, pBuffer);
        }

        ITcValueSet ITcType.CreateValueSetWithBuffer(ITcIndexRange pRange, TcTarget Target, long BitOffset, ITcBuffer pBuffer)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateValueSetWithBuffer(pRange, Target, BitOffset, pBuffer);
        }

        ITcSymbol ITcType.CreateSymbol(string Name, TcTarget Target, ITcLangTxt pComment, ITcPropertyCollection pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateSymbol(Name, Target, pComment, pProps);
        }

        /// <summary>
        /// Data and Format are typed object here and passed on as is, so what they may hold is set
        /// by the target.
        /// </summary>
        string ITcType.ByteArrayToString(object Data, object Format)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().ByteArrayToString(Data, Format);
        }

        /// <summary>
        /// The result comes back as object, not byte[], exactly as the target returns it.
        /// </summary>
        object ITcType.StringToByteArray(string valueStr)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().StringToByteArray(valueStr);
        }

        void ITcType.Register()
        {
            ((HandleOwner)this).GetQueryInterface<ITcType>().Register();
        }

        /// <summary>
        /// pDstType is passed as the caller's reference and is not resolved through
        /// GetQueryInterface here; the same holds for pBuffer in the buffer variants.
        /// </summary>
        byte[] ITcType.MapData(TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, TcTarget DstPlatform)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().MapData(SrcPlatform, pSrcData, pDstType, DstPlatform);
        }

        void ITcType.MapDataToBuffer(TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, TcTarget DstPlatform, ITcBuffer pBuffer)
        {
            ((HandleOwner)this).GetQueryInterface<ITcType>().MapDataToBuffer(SrcPlatform, pSrcData, pDstType, DstPlatform, pBuffer);
        }

        byte[] ITcType.MapDataFromBuffer(TcTarget SrcPlatform, ITcBuffer pSrcBuffer, ITcType pDstType, TcTarget DstPlatform)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().MapDataFromBuffer(SrcPlatform, pSrcBuffer, pDstType, DstPlatform);
        }

        string ITcType.CreateCName(TcTarget Target)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateCName(Target);
        }

        ITcMethodCollection ITcType.AllMethods
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().AllMethods; }
        }

        string ITcType.RemovableEnumPrefix
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().RemovableEnumPrefix; }
        }

        string ITcType.CreateCDeclaration(bool createInclusionGuard)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateCDeclaration(createInclusionGuard);
        }

        string ITcType.CreateIecDeclaration(bool bUseNamespaceForMembers)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateIecDeclaration(bUseNamespaceForMembers);
        }

        string ITcType.CTypeName
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().CTypeName; }
        }

        string ITcType.CDeclarationsOfMethods
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().CDeclarationsOfMethods; }
        }

        string ITcType.CDeclarationsOfDataFields
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().CDeclarationsOfDataFields; }
        }

        /// <summary>
        /// MethodIdx is forwarded unchanged; no check against MethodCount is made here, so an index
        /// out of range reaches the target.
        /// </summary>
        string ITcType.CreateCSignatureOfMethod(uint MethodIdx, bool IgnoreParamNames, string Owner)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateCSignatureOfMethod(MethodIdx, IgnoreParamNames, Owner);
        }

        string ITcType.CreateCDeclarationOfMethod(uint MethodIdx)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateCDeclarationOfMethod(MethodIdx);
        }

        string ITcType.CreateCDefinitionOfMethod(uint MethodIdx, string Owner, string CustomImpl)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcType>().CreateCDefinitionOfMethod(MethodIdx, Owner, CustomImpl);
        }

        uint ITcType.MethodCount
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().MethodCount; }
        }

        /// <summary>
        /// The count is read from the target on each access; nothing here compares it with
        /// Implements.
        /// </summary>
        uint ITcType.ImplementedInterfaceCount
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcType>().ImplementedInterfaceCount; }
        }
    }
}

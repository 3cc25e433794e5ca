/*
 * Supplies forwarding implementations that let an object stand in for each of the type-system
 * interfaces below when it is cast to one at run time. Each interface carries
 * DynamicInterfaceCastableImplementation, so the runtime can use its default members for an object
 * whose IDynamicInterfaceCastable logic returns that interface type. Every member casts the
 * receiving object to HandleOwner, asks it for the matching interface through GetQueryInterface,
 * and passes the call or assignment through unchanged. These interfaces hold no state, and each
 * access makes a fresh GetQueryInterface call, so whatever that call returns or throws decides the
 * outcome of every member.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    #region TryCast Implementations

    /// <summary>
    /// Enum entry view. All ten members are explicit implementations, so they are reached only
    /// through an ITcEnumInfo reference and never as public members of the object. The cast to
    /// HandleOwner throws InvalidCastException if the object the runtime passes as this is not a
    /// HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcEnumInfoDynamicCastImpl : ITcEnumInfo, IDynamicCastable, IDisposable
    {
        ITcLangTxt ITcEnumInfo.Text => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().Text;
        ITcLangTxt ITcEnumInfo.Comment => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().Comment;
        uint ITcEnumInfo.Value => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().Value;
        uint ITcEnumInfo.HexDigitCount => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().HexDigitCount;
        bool ITcEnumInfo.IsDefaultValue => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().IsDefaultValue;
        /// <summary>
        /// The Mode argument is passed on as given; this layer neither checks nor maps it.
        /// </summary>
        string ITcEnumInfo.GetValueText(TcEnumInfoValTxt Mode) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().GetValueText(Mode);
        string ITcEnumInfo.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().ToXmlString();
        bool ITcEnumInfo.IsSigned => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().IsSigned;
        /// <summary>
        /// SignedValue and UnsignedValue are fetched by separate queries, so reading both costs two
        /// GetQueryInterface calls. How they relate to Value and IsSigned is left entirely to the
        /// queried object.
        /// </summary>
        long ITcEnumInfo.SignedValue => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().SignedValue;
        ulong ITcEnumInfo.UnsignedValue => ((HandleOwner)this).GetQueryInterface<ITcEnumInfo>().UnsignedValue;
    }

    /// <summary>
    /// Cause/remedy entry view with three read-only members. The ITcLangTxt objects it returns come
    /// straight from the queried interface without any wrapping.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcCauseRemedyDynamicCastImpl : ITcCauseRemedy, IDynamicCastable, IDisposable
    {
        string ITcCauseRemedy.Idx => ((HandleOwner)this).GetQueryInterface<ITcCauseRemedy>().Idx;
        ITcLangTxt ITcCauseRemedy.Cause => ((HandleOwner)this).GetQueryInterface<ITcCauseRemedy>().Cause;
        ITcLangTxt ITcCauseRemedy.Remedy => ((HandleOwner)this).GetQueryInterface<ITcCauseRemedy>().Remedy;
    }

    /// <summary>
    /// Event description view. Collection-valued members such as CauseRemedys and Properties return
    /// whatever collection the queried ITcEventInfo hands back, and no copy is made here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcEventInfoDynamicCastImpl : ITcEventInfo, IDynamicCastable, IDisposable
    {
        TcTypeSysEventSeverity ITcEventInfo.Severity => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().Severity;
        ITcLangTxt ITcEventInfo.Comment => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().Comment;
        string ITcEventInfo.Name => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().Name;
        ITcLangTxt ITcEventInfo.DisplayName => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().DisplayName;
        ITcLangTxt ITcEventInfo.DescUrl => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().DescUrl;
        ITcLangTxt ITcEventInfo.DescText => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().DescText;
        ITcCauseRemedyCollection ITcEventInfo.CauseRemedys => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().CauseRemedys;
        string ITcEventInfo.Xml => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().Xml;
        ITcPropertyCollection ITcEventInfo.Properties => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().Properties;
        /// <summary>
        /// Id and IdString are separate forwards, and this layer does not derive one from the
        /// other.
        /// </summary>
        uint ITcEventInfo.Id => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().Id;
        string ITcEventInfo.IdString => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().IdString;
        string ITcEventInfo.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcEventInfo>().ToXmlString();
    }

    /// <summary>
    /// Sub-item view with eleven read-only properties and three methods, each forwarded one to one
    /// to the queried ITcSubItem.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcSubItemDynamicCastImpl : ITcSubItem, IDynamicCastable, IDisposable
    {
        string ITcSubItem.Name => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().Name;
        ITcLangTxt ITcSubItem.DisplayName => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().DisplayName;
        ITcTypeRef ITcSubItem.TypeRef => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().TypeRef;
        ITcArrayInfoCollection ITcSubItem.ArrayInfos => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().ArrayInfos;
        ITcEnumInfoCollection ITcSubItem.EnumInfos => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().EnumInfos;
        ITcLangTxt ITcSubItem.Comment => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().Comment;
        ITcLangTxt ITcSubItem.Unit => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().Unit;
        ITcDefault ITcSubItem.Default => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().Default;
        ITcPropertyCollection ITcSubItem.Properties => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().Properties;
        string ITcSubItem.Xml => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().Xml;
        TcSubItemFlags ITcSubItem.Flags => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().Flags;
        /// <summary>
        /// Bit size and bit offset both take a TcTarget, so they may answer differently per target.
        /// Target is passed through unchanged, and nothing is cached, so every call asks again.
        /// </summary>
        long ITcSubItem.GetBitSize(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().GetBitSize(Target);
        long ITcSubItem.GetBitOffSet(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().GetBitOffSet(Target);
        string ITcSubItem.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcSubItem>().ToXmlString();
    }

    /// <summary>
    /// Property item view, in which Flags is the only member with a setter.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPropertyItemDynamicCastImpl : ITcPropertyItem, IDynamicCastable, IDisposable
    {
        string ITcPropertyItem.Name => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().Name;
        ITcTypeRef ITcPropertyItem.TypeRef => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().TypeRef;
        ITcArrayInfoCollection ITcPropertyItem.ArrayInfos => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().ArrayInfos;
        long ITcPropertyItem.GetBitSize(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().GetBitSize(Target);
        uint ITcPropertyItem.GetCodeOffs => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().GetCodeOffs;
        uint ITcPropertyItem.SetCodeOffs => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().SetCodeOffs;
        ITcLangTxt ITcPropertyItem.Unit => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().Unit;
        ITcLangTxt ITcPropertyItem.Comment => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().Comment;
        ITcPropertyCollection ITcPropertyItem.Properties => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().Properties;
        string ITcPropertyItem.Xml => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().Xml;
        TcPropertyItemFlags ITcPropertyItem.Flags { 
            get => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().Flags;
            // The setter queries the interface anew and assigns on the returned object, so the
            // write goes to whatever object GetQueryInterface yields at that moment. A later read
            // queries again and sees the new value only if the same underlying object answers.
            set => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().Flags = value;
        }
        string ITcPropertyItem.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcPropertyItem>().ToXmlString();
    }

    /// <summary>
    /// Method description view. Parameters and LocalParameters are two distinct forwards, each
    /// returning its own ITcMethodParamCollection.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcMethodDynamicCastImpl : ITcMethod, IDynamicCastable, IDisposable
    {
        string ITcMethod.Name => ((HandleOwner)this).GetQueryInterface<ITcMethod>().Name;
        ITcLangTxt ITcMethod.Comment => ((HandleOwner)this).GetQueryInterface<ITcMethod>().Comment;
        ITcTypeRef ITcMethod.RetTypeRef => ((HandleOwner)this).GetQueryInterface<ITcMethod>().RetTypeRef;
        ITcArrayInfoCollection ITcMethod.RetArrayInfos => ((HandleOwner)this).GetQueryInterface<ITcMethod>().RetArrayInfos;
        ITcMethodParamCollection ITcMethod.Parameters => ((HandleOwner)this).GetQueryInterface<ITcMethod>().Parameters;
        ITcMethodParamCollection ITcMethod.LocalParameters => ((HandleOwner)this).GetQueryInterface<ITcMethod>().LocalParameters;
        ITcPropertyCollection ITcMethod.Properties => ((HandleOwner)this).GetQueryInterface<ITcMethod>().Properties;
        int ITcMethod.VTableIndex => ((HandleOwner)this).GetQueryInterface<ITcMethod>().VTableIndex;
        string ITcMethod.IecDeclaration => ((HandleOwner)this).GetQueryInterface<ITcMethod>().IecDeclaration;
        TcMethodFlags ITcMethod.Flags => ((HandleOwner)this).GetQueryInterface<ITcMethod>().Flags;
        /// <summary>
        /// GetRetBitSize returns uint, while the sub-item and parameter GetBitSize methods return
        /// long. The type comes from the ITcMethod member it forwards to.
        /// </summary>
        uint ITcMethod.GetRetBitSize(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcMethod>().GetRetBitSize(Target);
        string ITcMethod.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcMethod>().ToXmlString();
    }

    /// <summary>
    /// Method parameter view with eleven forwarded members, none of them writable.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcMethodParamDynamicCastImpl : ITcMethodParam, IDynamicCastable, IDisposable
    {
        string ITcMethodParam.Name => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().Name;
        ITcLangTxt ITcMethodParam.Comment => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().Comment;
        ITcTypeRef ITcMethodParam.TypeRef => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().TypeRef;
        ITcArrayInfoCollection ITcMethodParam.ArrayInfos => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().ArrayInfos;
        ITcDefault ITcMethodParam.Default => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().Default;
        ITcPropertyCollection ITcMethodParam.Properties => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().Properties;
        TcMethodParamFlags ITcMethodParam.Flags => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().Flags;
        /// <summary>
        /// RpcLength is a string and Optional a uint, and both are passed through exactly as the
        /// queried object reports them.
        /// </summary>
        string ITcMethodParam.RpcLength => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().RpcLength;
        uint ITcMethodParam.Optional => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().Optional;
        long ITcMethodParam.GetBitSize(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().GetBitSize(Target);
        string ITcMethodParam.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcMethodParam>().ToXmlString();
    }

    /// <summary>
    /// Default value view. The string array from Category is returned without being copied here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcDefaultDynamicCastImpl : ITcDefault, IDynamicCastable, IDisposable
    {
        TcDefaultValueType ITcDefault.ValueType => ((HandleOwner)this).GetQueryInterface<ITcDefault>().ValueType;
        string ITcDefault.Name => ((HandleOwner)this).GetQueryInterface<ITcDefault>().Name;
        string ITcDefault.Data => ((HandleOwner)this).GetQueryInterface<ITcDefault>().Data;
        string ITcDefault.Min => ((HandleOwner)this).GetQueryInterface<ITcDefault>().Min;
        string ITcDefault.Max => ((HandleOwner)this).GetQueryInterface<ITcDefault>().Max;
        string[] ITcDefault.Category => ((HandleOwner)this).GetQueryInterface<ITcDefault>().Category;
        /// <summary>
        /// SubItems returns a collection of ITcDefault, so defaults can nest. Each element is
        /// whatever that collection yields.
        /// </summary>
        ITcDefaultCollection ITcDefault.SubItems => ((HandleOwner)this).GetQueryInterface<ITcDefault>().SubItems;
        string ITcDefault.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcDefault>().ToXmlString();
    }

    /// <summary>
    /// Single-member view for declaration text. UseShortNames is handed on without interpretation.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcDefaultIecDynamicCastImpl : ITcDefaultIec, IDynamicCastable, IDisposable
    {
        string ITcDefaultIec.IecDeclaration(bool UseShortNames) => ((HandleOwner)this).GetQueryInterface<ITcDefaultIec>().IecDeclaration(UseShortNames);
    }

    /// <summary>
    /// Format view. GetPrintf and GetParameters both take a TcTarget and are forwarded separately,
    /// so each call makes its own query for the given target.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcFormatDynamicCastImpl : ITcFormat, IDynamicCastable, IDisposable
    {
        string ITcFormat.Name => ((HandleOwner)this).GetQueryInterface<ITcFormat>().Name;
        string ITcFormat.Preview => ((HandleOwner)this).GetQueryInterface<ITcFormat>().Preview;
        string ITcFormat.GetPrintf(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcFormat>().GetPrintf(Target);
        string[] ITcFormat.GetParameters(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcFormat>().GetParameters(Target);
    }

    /// <summary>
    /// Named property view. GetLongValue returns int, GetLongLongValue long and GetDoubleValue
    /// double, each as a separate forward. Any parsing of Value, or any failure when it does not
    /// fit, belongs to the queried object.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPropertyDynamicCastImpl : ITcProperty, IDynamicCastable, IDisposable
    {
        string ITcProperty.Name => ((HandleOwner)this).GetQueryInterface<ITcProperty>().Name;
        string ITcProperty.Value => ((HandleOwner)this).GetQueryInterface<ITcProperty>().Value;
        ITcLangTxt ITcProperty.Description => ((HandleOwner)this).GetQueryInterface<ITcProperty>().Description;
        int ITcProperty.GetLongValue() => ((HandleOwner)this).GetQueryInterface<ITcProperty>().GetLongValue();
        long ITcProperty.GetLongLongValue() => ((HandleOwner)this).GetQueryInterface<ITcProperty>().GetLongLongValue();
        double ITcProperty.GetDoubleValue() => ((HandleOwner)this).GetQueryInterface<ITcProperty>().GetDoubleValue();
        string ITcProperty.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcProperty>().ToXmlString();
    }

    /// <summary>
    /// Module property view. Name, Value and Description can each be assigned, while IsLocked is
    /// read-only.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModulePropertyDynamicCastImpl : ITcModuleProperty, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// IsLocked is only reported here; the setters below do not check it before forwarding a
        /// write.
        /// </summary>
        bool ITcModuleProperty.IsLocked => ((HandleOwner)this).GetQueryInterface<ITcModuleProperty>().IsLocked;
        string ITcModuleProperty.Name { 
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleProperty>().Name; 
            // Each setter makes its own GetQueryInterface call and assigns on that result, just as
            // each getter reads from a fresh query.
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleProperty>().Name = value; 
        }
        string ITcModuleProperty.Value { 
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleProperty>().Value;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleProperty>().Value = value;
        }
        ITcLangTxt ITcModuleProperty.Description { 
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleProperty>().Description;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleProperty>().Description = value;
        }
    }

    /// <summary>
    /// Relation view. RelatedTypeId and RelatedTypeName come from separate queries, so this layer
    /// does not keep them consistent with each other.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcRelationDynamicCastImpl : ITcRelation, IDynamicCastable, IDisposable
    {
        Guid ITcRelation.RelatedTypeId => ((HandleOwner)this).GetQueryInterface<ITcRelation>().RelatedTypeId;
        string ITcRelation.RelatedTypeName => ((HandleOwner)this).GetQueryInterface<ITcRelation>().RelatedTypeName;
        uint ITcRelation.Priority => ((HandleOwner)this).GetQueryInterface<ITcRelation>().Priority;
        TcRelationFlags ITcRelation.Flags => ((HandleOwner)this).GetQueryInterface<ITcRelation>().Flags;
        /// <summary>
        /// Names and MappedNames are two independent arrays; this layer does not pair them or
        /// compare their lengths.
        /// </summary>
        string[] ITcRelation.Names => ((HandleOwner)this).GetQueryInterface<ITcRelation>().Names;
        string[] ITcRelation.MappedNames => ((HandleOwner)this).GetQueryInterface<ITcRelation>().MappedNames;
        /// <summary>
        /// RelationMap returns a collection of ITcRelationMapEntry, whose forwarding view follows
        /// next.
        /// </summary>
        ITcRelationMapEntryCollection ITcRelation.RelationMap => ((HandleOwner)this).GetQueryInterface<ITcRelation>().RelationMap;
        string ITcRelation.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcRelation>().ToXmlString();
    }

    /// <summary>
    /// Map entry view with four uint values for bit offsets, size and level. They are passed
    /// through as-is, and no arithmetic on them happens here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcRelationMapEntryDynamicCastImpl : ITcRelationMapEntry, IDynamicCastable, IDisposable
    {
        uint ITcRelationMapEntry.BitOffsOwn => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntry>().BitOffsOwn;
        uint ITcRelationMapEntry.BitOffsType => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntry>().BitOffsType;
        uint ITcRelationMapEntry.BitSize => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntry>().BitSize;
        uint ITcRelationMapEntry.Level => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntry>().Level;
        string ITcRelationMapEntry.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntry>().ToXmlString();
    }

    /// <summary>
    /// Named constant view. Its numeric getters mirror those of ITcProperty and are forwarded the
    /// same way, each with its own query.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcNamedConstantDynamicCastImpl : ITcNamedConstant, IDynamicCastable, IDisposable
    {
        string ITcNamedConstant.Name => ((HandleOwner)this).GetQueryInterface<ITcNamedConstant>().Name;
        string ITcNamedConstant.Value => ((HandleOwner)this).GetQueryInterface<ITcNamedConstant>().Value;
        /// <summary>
        /// IsReplaceView is read like every other flag in this file; this layer does not act on it.
        /// </summary>
        bool ITcNamedConstant.IsReplaceView => ((HandleOwner)this).GetQueryInterface<ITcNamedConstant>().IsReplaceView;
        int ITcNamedConstant.GetLongValue() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstant>().GetLongValue();
        long ITcNamedConstant.GetLongLongValue() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstant>().GetLongLongValue();
        double ITcNamedConstant.GetDoubleValue() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstant>().GetDoubleValue();
        string ITcNamedConstant.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstant>().ToXmlString();
    }

    #endregion
}

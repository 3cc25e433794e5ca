/*
 * Lets an object be used as any of fifteen interfaces it does not implement statically, by
 * forwarding each member to another object that does. Each nested interface carries
 * DynamicInterfaceCastableImplementation, the form the runtime requires for a type that an
 * IDynamicInterfaceCastable object returns when asked how to satisfy a cast. When a member runs,
 * `this` is the original object: the body casts it to HandleOwner, calls GetQueryInterface<T>()
 * for the same interface T, and invokes the same member on the result. These interfaces hold no
 * state, so every call, getter and setter resolves its target again and passes arguments and
 * results through unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    #region IDynamicCastable Implementations

    #region Interface ITcArrayDataPointer
    /// <summary>
    /// Implements ITcArrayDataPointer only through explicit default members, so the runtime can run
    /// these bodies against a HandleOwner after a dynamic cast; none of them is reachable by name
    /// on the class itself.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcArrayDataPointerDynamicCastImpl : ITcArrayDataPointer
    {
        /// <summary>
        /// The cast to HandleOwner throws InvalidCastException if these bodies ever run for an
        /// object of another type. The result of GetQueryInterface is used directly, so a null
        /// result would surface as NullReferenceException at the member call.
        /// </summary>
        int ITcArrayDataPointer.ElmCount
            => ((HandleOwner)this).GetQueryInterface<ITcArrayDataPointer>().ElmCount;
        int ITcArrayDataPointer.DimCount
            => ((HandleOwner)this).GetQueryInterface<ITcArrayDataPointer>().DimCount;
        /// <summary>
        /// Index reaches the resolved object unchanged, and this layer does no bounds check of its
        /// own. Any range rule comes from the object that GetQueryInterface returns.
        /// </summary>
        TcDimData ITcArrayDataPointer.GetDim(int Index)
            => ((HandleOwner)this).GetQueryInterface<ITcArrayDataPointer>().GetDim(Index);
        void ITcArrayDataPointer.SetDim(int Index, TcDimData DimData)
            => ((HandleOwner)this).GetQueryInterface<ITcArrayDataPointer>().SetDim(Index, DimData);
        /// <summary>
        /// Adding and removing dimensions each resolve the target separately. A sequence such as
        /// AddDim followed by DimCount therefore makes two independent GetQueryInterface calls.
        /// </summary>
        void ITcArrayDataPointer.AddDim(TcDimData DimData)
            => ((HandleOwner)this).GetQueryInterface<ITcArrayDataPointer>().AddDim(DimData);
        void ITcArrayDataPointer.RemoveDim(int Index)
            => ((HandleOwner)this).GetQueryInterface<ITcArrayDataPointer>().RemoveDim(Index);
    }
    #endregion

    #region Interface ITcValue
    /// <summary>
    /// Forwards every ITcValue member the same way. Values returned by RootValue, ParentValue,
    /// SubValues and the lookup methods are handed back exactly as the resolved object returns
    /// them, without being wrapped again by this layer.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcValueDynamicCastImpl : ITcValue
    {
        ITcValue ITcValue.RootValue 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().RootValue;
        ITcValue ITcValue.ParentValue 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().ParentValue;
        int ITcValue.NumSubValues 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().NumSubValues;
        ITcValueCollection ITcValue.SubValues 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().SubValues;
        bool ITcValue.IsX64 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().IsX64;
        /// <summary>
        /// Name is passed through as given, including null or an empty string. How a missing name
        /// is reported depends entirely on the resolved object.
        /// </summary>
        ITcValue ITcValue.LookupSubValueByName(string Name) 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().LookupSubValueByName(Name);
        ITcValue ITcValue.LookupSubValueByIndex(ITcIndex pIndex) 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().LookupSubValueByIndex(pIndex);
        /// <summary>
        /// The byte array returned here is the resolved object's own return value. This layer
        /// neither copies nor inspects it.
        /// </summary>
        byte[] ITcValue.GetValueDataAtIndex(ITcIndex pIndex) 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().GetValueDataAtIndex(pIndex);
        /// <summary>
        /// The pData array reference goes straight through without being copied here. Whether later
        /// changes to the caller's array matter is decided by the resolved object.
        /// </summary>
        void ITcValue.SetValueDataAtIndex(ITcIndex pIndex, byte[] pData) 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().SetValueDataAtIndex(pIndex, pData);
        ITcValue ITcValue.CloneAsRoot() 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().CloneAsRoot();
        string ITcValue.GetValueString(object Format) 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().GetValueString(Format);
        void ITcValue.SetValueString(string valueStr) 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().SetValueString(valueStr);
        /// <summary>
        /// vValue2 is forwarded as a plain object, so a value-type argument is boxed at the call
        /// site before it reaches the resolved ITcValue.
        /// </summary>
        int ITcValue.CompareTo(object vValue2) 
            => ((HandleOwner)this).GetQueryInterface<ITcValue>().CompareTo(vValue2);
    }
    #endregion

    #region Interface ITcValueSet
    /// <summary>
    /// Forwards ITcValueSet. Its IsX64 is a separate member from ITcValue.IsX64, and each one
    /// resolves through its own interface type in GetQueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcValueSetDynamicCastImpl : ITcValueSet
    {
        int ITcValueSet.Dimension
            => ((HandleOwner)this).GetQueryInterface<ITcValueSet>().Dimension;
        ITcIndexRange ITcValueSet.Bounds
            => ((HandleOwner)this).GetQueryInterface<ITcValueSet>().Bounds;
        bool ITcValueSet.IsX64 => ((HandleOwner)this).GetQueryInterface<ITcValueSet>().IsX64;
        ITcValue ITcValueSet.ReferenceValue(ITcIndex pIdx) 
            => ((HandleOwner)this).GetQueryInterface<ITcValueSet>().ReferenceValue(pIdx);
        /// <summary>
        /// The subset returned for pRange comes back unchanged, so any casting behaviour it has is
        /// whatever the resolved object gives it.
        /// </summary>
        ITcValueSet ITcValueSet.ReferenceValueSubSet(ITcIndexRange pRange) 
            => ((HandleOwner)this).GetQueryInterface<ITcValueSet>().ReferenceValueSubSet(pRange);
        ITcValueSet ITcValueSet.Clone() 
            => ((HandleOwner)this).GetQueryInterface<ITcValueSet>().Clone();
    }
    #endregion

    #region Interface ITcParameter
    /// <summary>
    /// Forwards ITcParameter, including read-write properties whose getter and setter each resolve
    /// their target on their own.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcParameterDynamicCastImpl : ITcParameter
    {
        string ITcParameter.Group
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Group;
            set => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Group = value;
        }
        /// <summary>
        /// A compound assignment such as `p.Flags |= x` through this interface calls
        /// GetQueryInterface twice: once for the get and again for the set. Both steps reach
        /// whatever object is returned at that moment.
        /// </summary>
        TcParamFlags ITcParameter.Flags
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Flags;
            set => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Flags = value;
        }
        uint ITcParameter.Ptcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Ptcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Ptcid = value;
        }
        uint ITcParameter.ContextId
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcParameter>().ContextId;
            set => ((HandleOwner)this).GetQueryInterface<ITcParameter>().ContextId = value;
        }
        ITcLangTxt ITcParameter.Url
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Url;
            set => ((HandleOwner)this).GetQueryInterface<ITcParameter>().Url = value;
        }
        bool ITcParameter.IsLocked => ((HandleOwner)this).GetQueryInterface<ITcParameter>().IsLocked;
        void ITcParameter.SetShortName(string Name) 
            => ((HandleOwner)this).GetQueryInterface<ITcParameter>().SetShortName(Name);
        void ITcParameter.SetDisplayName(ITcLangTxt pDisplay) 
            => ((HandleOwner)this).GetQueryInterface<ITcParameter>().SetDisplayName(pDisplay);
        void ITcParameter.SetComment(ITcLangTxt pComment) 
            => ((HandleOwner)this).GetQueryInterface<ITcParameter>().SetComment(pComment);
        /// <summary>
        /// Only a setter is declared here. Assigning forwards the ITcTypeRef reference unchanged to
        /// the resolved object's TypeRef.
        /// </summary>
        ITcTypeRef ITcParameter.TypeRef 
        {
            set => ((HandleOwner)this).GetQueryInterface<ITcParameter>().TypeRef = value;
        }
        ITcModulePropertyCollection ITcParameter.ParameterProperties 
            => ((HandleOwner)this).GetQueryInterface<ITcParameter>().ParameterProperties;
        /// <summary>
        /// The XML text is produced entirely by the resolved object; this layer adds nothing to it.
        /// </summary>
        string ITcParameter.ToXmlString() 
            => ((HandleOwner)this).GetQueryInterface<ITcParameter>().ToXmlString();
        ITcDefault ITcParameter.ParameterDefault 
            => ((HandleOwner)this).GetQueryInterface<ITcParameter>().ParameterDefault;
    }
    #endregion

    #region Interface ITcDataAreaSymbol
    /// <summary>
    /// Forwards ITcDataAreaSymbol. Its SetShortName, SetDisplayName and SetComment look like those
    /// on ITcParameter, but they resolve through ITcDataAreaSymbol, so an object cast to both
    /// interfaces reaches whichever target GetQueryInterface returns for each type.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcDataAreaSymbolDynamicCastImpl : ITcDataAreaSymbol
    {
        TcDataAreaSymbolFlags ITcDataAreaSymbol.Flags
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().Flags;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().Flags = value;
        }
        uint ITcDataAreaSymbol.Ptcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().Ptcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().Ptcid = value;
        }
        /// <summary>
        /// Target is forwarded by value, and the long offset is returned exactly as the resolved
        /// object computes it.
        /// </summary>
        long ITcDataAreaSymbol.GetBitOffSet(TcTarget Target) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().GetBitOffSet(Target);
        bool ITcDataAreaSymbol.IsLocked 
            => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().IsLocked;
        void ITcDataAreaSymbol.SetShortName(string Name) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().SetShortName(Name);
        void ITcDataAreaSymbol.SetDisplayName(ITcLangTxt pDisplay) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().SetDisplayName(pDisplay);
        void ITcDataAreaSymbol.SetComment(ITcLangTxt pComment) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().SetComment(pComment);
        /// <summary>
        /// This TypeRef is write-only through this interface as well: assignment forwards the
        /// value, and no getter is declared.
        /// </summary>
        ITcTypeRef ITcDataAreaSymbol.TypeRef 
        {
            set => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().TypeRef = value;
        }
        ITcModulePropertyCollection ITcDataAreaSymbol.DataAreaSymbolProperties 
            => ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbol>().DataAreaSymbolProperties;
    }
    #endregion

    #region Interface ITcDataArea
    /// <summary>
    /// Forwards ITcDataArea, the largest set here. It mixes read-write settings, read-only views
    /// and two update operations, all routed through a fresh GetQueryInterface&lt;ITcDataArea&gt;()
    /// call each time.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcDataAreaDynamicCastImpl : ITcDataArea
    {
        bool ITcDataArea.DisableCodeGen
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().DisableCodeGen;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().DisableCodeGen = value;
        }
        uint ITcDataArea.AreaNo
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().AreaNo;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().AreaNo = value;
        }
        TcDataAreaType ITcDataArea.AreaType
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().AreaType;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().AreaType = value;
        }
        TcDataAreaFlags ITcDataArea.Flags
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Flags;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Flags = value;
        }
        int ITcDataArea.AlignmentBits
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().AlignmentBits;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().AlignmentBits = value;
        }
        uint ITcDataArea.Span
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Span;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Span = value;
        }
        uint ITcDataArea.ContextId
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().ContextId;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().ContextId = value;
        }
        uint ITcDataArea.GetByteSize(TcTarget Target) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().GetByteSize(Target);
        /// <summary>
        /// The uint array reference passes through in both directions without a copy in this layer.
        /// Null and empty arrays are forwarded as they are.
        /// </summary>
        uint[] ITcDataArea.Exclude
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Exclude;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Exclude = value;
        }
        ITcDataAreaSymbolCollection ITcDataArea.Symbols 
            => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Symbols;
        /// <summary>
        /// Xml is forwarded as a plain string in both directions, with no parsing or validation at
        /// this level.
        /// </summary>
        string ITcDataArea.Xml
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Xml;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().Xml = value;
        }
        string ITcDataArea.CreateDataTypeAttr
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().CreateDataTypeAttr;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().CreateDataTypeAttr = value;
        }
        bool ITcDataArea.IsLocked 
            => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().IsLocked;
        ITcModulePropertyCollection ITcDataArea.DataAreaProperties 
            => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().DataAreaProperties;
        void ITcDataArea.SetShortName(string Name) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().SetShortName(Name);
        /// <summary>
        /// This layer imposes no order between the two update calls and the property setters above.
        /// Each call is issued on the resolved object at the moment it is made.
        /// </summary>
        void ITcDataArea.UpdateSymbolBitOffsets() 
            => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().UpdateSymbolBitOffsets();
        void ITcDataArea.UpdateDataType() 
            => ((HandleOwner)this).GetQueryInterface<ITcDataArea>().UpdateDataType();
    }
    #endregion

    #region ITcInterfacePointer
    /// <summary>
    /// Forwards ITcInterfacePointer, covering its settings, its default and its short name.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcInterfacePointerDynamicCastImpl : ITcInterfacePointer
    {
        bool ITcInterfacePointer.DisableCodeGen
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().DisableCodeGen;
            set => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().DisableCodeGen = value;
        }
        uint ITcInterfacePointer.Ptcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().Ptcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().Ptcid = value;
        }
        /// <summary>
        /// Guid is a struct, so the getter hands the caller a copy. Changing that copy does not
        /// reach the resolved object unless it is assigned back through the setter.
        /// </summary>
        Guid ITcInterfacePointer.Iid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().Iid;
            set => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().Iid = value;
        }
        ITcTypeRef ITcInterfacePointer.TypeRef
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().TypeRef;
            set => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().TypeRef = value;
        }
        uint[] ITcInterfacePointer.ContextIds
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().ContextIds;
            set => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().ContextIds = value;
        }
        /// <summary>
        /// The out parameter is passed directly to the inner call. pIsParent is therefore assigned
        /// by the resolved object before the uint result is returned, which meets C#'s
        /// definite-assignment rule for this body.
        /// </summary>
        uint ITcInterfacePointer.GetDefault(out bool pIsParent) 
            => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().GetDefault(out pIsParent);
        /// <summary>
        /// IsParent and Otcid are forwarded together in one call, so they reach the resolved object
        /// as a single pair.
        /// </summary>
        void ITcInterfacePointer.SetDefault(bool IsParent, uint Otcid) 
            => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().SetDefault(IsParent, Otcid);
        bool ITcInterfacePointer.IsLocked 
            => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().IsLocked;
        void ITcInterfacePointer.SetShortName(string Name) 
            => ((HandleOwner)this).GetQueryInterface<ITcInterfacePointer>().SetShortName(Name);
    }
    #endregion

    #region ITcDataPointer
    /// <summary>
    /// Forwards ITcDataPointer, including a list of defaults addressed by uint index through
    /// NumDefaults, GetDefault, AddDefault, SetDefault, RemoveDefault and ClearDefaults.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcDataPointerDynamicCastImpl : ITcDataPointer
    {
        bool ITcDataPointer.DisableCodeGen
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().DisableCodeGen;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().DisableCodeGen = value;
        }
        uint ITcDataPointer.Ptcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().Ptcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().Ptcid = value;
        }
        ITcTypeRef ITcDataPointer.TypeRef
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().TypeRef;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().TypeRef = value;
        }
        ITcArrayInfoCollection ITcDataPointer.ArrayInfos
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().ArrayInfos;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().ArrayInfos = value;
        }
        uint[] ITcDataPointer.ContextIds
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().ContextIds;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().ContextIds = value;
        }
        uint ITcDataPointer.NumDefaults 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().NumDefaults;
        /// <summary>
        /// Idx is unsigned, so a negative index cannot be passed. Values past NumDefaults are
        /// forwarded unchanged because this layer checks no range.
        /// </summary>
        TcDataPtrData ITcDataPointer.GetDefault(uint Idx) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().GetDefault(Idx);
        void ITcDataPointer.AddDefault(TcDataPtrData Def) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().AddDefault(Def);
        void ITcDataPointer.SetDefault(uint Idx, TcDataPtrData Def) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().SetDefault(Idx, Def);
        /// <summary>
        /// Each default operation resolves the target separately. A loop that reads NumDefaults and
        /// then removes by index issues one GetQueryInterface call per step.
        /// </summary>
        void ITcDataPointer.RemoveDefault(uint Idx) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().RemoveDefault(Idx);
        void ITcDataPointer.ClearDefaults() 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().ClearDefaults();
        string ITcDataPointer.Xml
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().Xml;
            set => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().Xml = value;
        }
        bool ITcDataPointer.IsLocked 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().IsLocked;
        void ITcDataPointer.SetShortName(string Name) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPointer>().SetShortName(Name);
    }
    #endregion

    #region Interface ITcDataPtrValue
    /// <summary>
    /// Forwards the read-only identity members and the indexed data members of ITcDataPtrValue.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcDataPtrValueDynamicCastImpl : ITcDataPtrValue
    {
        string ITcDataPtrValue.Name 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPtrValue>().Name;
        ITcDataPointer ITcDataPtrValue.DataPtr 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPtrValue>().DataPtr;
        uint ITcDataPtrValue.NumElements 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPtrValue>().NumElements;
        /// <summary>
        /// Idx is forwarded unchanged; NumElements is not consulted here before the call.
        /// </summary>
        TcDataPtrData ITcDataPtrValue.GetData(uint Idx) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPtrValue>().GetData(Idx);
        void ITcDataPtrValue.SetData(uint Idx, TcDataPtrData Data) 
            => ((HandleOwner)this).GetQueryInterface<ITcDataPtrValue>().SetData(Idx, Data);
    }
    #endregion

    #region ITcInterfacePtrValue
    /// <summary>
    /// Forwards ITcInterfacePtrValue. Only UlongData is writable, and it is forwarded as a uint in
    /// both directions.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcInterfacePtrValueDynamicCastImpl : ITcInterfacePtrValue
    {
        string ITcInterfacePtrValue.Name 
            => ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrValue>().Name;
        ITcInterfacePointer ITcInterfacePtrValue.InterfacePtr 
            => ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrValue>().InterfacePtr;
        uint ITcInterfacePtrValue.UlongData
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrValue>().UlongData;
            set => ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrValue>().UlongData = value;
        }
    }
    #endregion

    #region ITcParameterValue
    /// <summary>
    /// Forwards ITcParameterValue's two read-only members. Parameter returns the resolved object's
    /// ITcParameter without rewrapping it.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcParameterValueDynamicCastImpl : ITcParameterValue
    {
        string ITcParameterValue.Name 
            => ((HandleOwner)this).GetQueryInterface<ITcParameterValue>().Name;
        ITcParameter ITcParameterValue.Parameter 
            => ((HandleOwner)this).GetQueryInterface<ITcParameterValue>().Parameter;
    }
    #endregion

    #region Interface ITcTypedBuffer
    /// <summary>
    /// Forwards ITcTypedBuffer. Element indices are 64-bit longs, passed through with no conversion
    /// and no range check against ElementCount.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTypedBufferDynamicCastImpl : ITcTypedBuffer
    {
        ITcType ITcTypedBuffer.Type => ((HandleOwner)this).GetQueryInterface<ITcTypedBuffer>().Type;
        TcTarget ITcTypedBuffer.Target 
            => ((HandleOwner)this).GetQueryInterface<ITcTypedBuffer>().Target;
        long ITcTypedBuffer.ElementCount 
            => ((HandleOwner)this).GetQueryInterface<ITcTypedBuffer>().ElementCount;
        byte[] ITcTypedBuffer.GetElementData(long Idx) 
            => ((HandleOwner)this).GetQueryInterface<ITcTypedBuffer>().GetElementData(Idx);
        /// <summary>
        /// pData is forwarded as a reference; its length is not compared here with any element
        /// size.
        /// </summary>
        void ITcTypedBuffer.SetElementData(long Idx, byte[] pData) 
            => ((HandleOwner)this).GetQueryInterface<ITcTypedBuffer>().SetElementData(Idx, pData);
    }
    #endregion

    #region Interface ITcTmlType
    /// <summary>
    /// Forwards the read-only ITcTmlType members. ITcTmlTypeDesc below exposes the same two names
    /// with setters, and it resolves through its own interface type.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTmlTypeDynamicCastImpl : ITcTmlType
    {
        string ITcTmlType.LibraryFolder
            => ((HandleOwner)this).GetQueryInterface<ITcTmlType>().LibraryFolder;
        ITcTmlLicenceCollection ITcTmlType.Licenses
            => ((HandleOwner)this).GetQueryInterface<ITcTmlType>().Licenses;
    }
    #endregion

    #region Interface ITcTmlTypeDesc
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTmlTypeDescDynamicCastImpl : ITcTmlTypeDesc
    {
        /// <summary>
        /// Both accessors forward to ITcTmlTypeDesc, so a value written here is visible through
        /// ITcTmlType only if GetQueryInterface returns objects that share it.
        /// </summary>
        string ITcTmlTypeDesc.LibraryFolder 
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcTmlTypeDesc>().LibraryFolder;
            set => ((HandleOwner)this).GetQueryInterface<ITcTmlTypeDesc>().LibraryFolder = value;
        }

        ITcTmlLicenceCollection ITcTmlTypeDesc.Licenses 
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcTmlTypeDesc>().Licenses;
            set => ((HandleOwner)this).GetQueryInterface<ITcTmlTypeDesc>().Licenses = value;
        }
    }
    #endregion

    #region Interface ITcAdsSymbol
    /// <summary>
    /// Forwards ITcAdsSymbol, whose members are all read-only. The empty parentheses on the
    /// attribute make no difference to it.
    /// </summary>
    [DynamicInterfaceCastableImplementation()]
    internal interface ITcAdsSymbolDynamicCastImpl : ITcAdsSymbol
    {
        /// <summary>
        /// NetId and NetIdStr are separate calls that each resolve the target again. Reading both
        /// therefore makes two independent GetQueryInterface calls.
        /// </summary>
        byte[] ITcAdsSymbol.NetId
            => ((HandleOwner)this).GetQueryInterface<ITcAdsSymbol>().NetId;
        string ITcAdsSymbol.NetIdStr
            => ((HandleOwner)this).GetQueryInterface<ITcAdsSymbol>().NetIdStr;
        ushort ITcAdsSymbol.Port
            => ((HandleOwner)this).GetQueryInterface<ITcAdsSymbol>().Port;
        uint ITcAdsSymbol.IndexGroup 
            => ((HandleOwner)this).GetQueryInterface<ITcAdsSymbol>().IndexGroup;
        uint ITcAdsSymbol.IndexOffset
            => ((HandleOwner)this).GetQueryInterface<ITcAdsSymbol>().IndexOffset;
        /// <summary>
        /// The symbol name string is returned as the resolved object supplies it, null included.
        /// </summary>
        string ITcAdsSymbol.AdsSymbolName
            => ((HandleOwner)this).GetQueryInterface<ITcAdsSymbol>().AdsSymbolName;
        bool ITcAdsSymbol.IsReadOnly 
            => ((HandleOwner)this).GetQueryInterface<ITcAdsSymbol>().IsReadOnly;
    }
    #endregion

    #endregion IDynamicCastable Interfaces
}

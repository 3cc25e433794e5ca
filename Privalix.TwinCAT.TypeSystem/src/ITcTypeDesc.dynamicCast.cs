/*
 * Gives a dynamically cast object the full ITcTypeDesc surface by routing every property, setter
 * and method to the ITcTypeDesc that its HandleOwner hands back from GetQueryInterface. No member
 * holds state or computes a value: names, collections, XML, bit sizes, C and IEC declarations and
 * GUID changes all come from or go to that target. Because the lookup is repeated on every access,
 * setting Name and then calling ToXmlString makes separate lookups. Such a sequence sees
 * consistent data only if those lookups reach the same target object.
 */
#pragma warning disable CS8019
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
	#pragma warning disable CS8019 // unnecessary using directive, the usings are necessary for interfaces inheriting from COM interfaces

	/// <summary>
	/// The members are explicit implementations of ITcTypeDesc, so they are reached only through
	/// that interface type, not as members of this interface or of HandleOwner.
	/// </summary>
	[DynamicInterfaceCastableImplementation]
	internal interface ITcTypeDescDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcTypeDesc, IDynamicCastable, System.IDisposable
	{
		/// <summary>
		/// Guid is get-only here; it is changed through ForceGuid or SetGuidFromHash further down,
		/// which also only forward.
		/// </summary>
		System.Guid Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Guid => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Guid;

		/// <summary>
		/// For each settable property the get and set bodies are independent: each casts to
		/// HandleOwner and calls GetQueryInterface, and the setter passes value through unchanged,
		/// null included.
		/// </summary>
		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Name { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Name; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Name = value; }

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.NameSpace { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().NameSpace; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().NameSpace = value; }

		Privalix.TwinCAT.TypeSystem.ITcLangTxt Privalix.TwinCAT.TypeSystem.ITcTypeDesc.DisplayName { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().DisplayName; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().DisplayName = value; }

		Privalix.TwinCAT.TypeSystem.ITcLangTxt Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Comment { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Comment; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Comment = value; }

		Privalix.TwinCAT.TypeSystem.ITcTypeRef Privalix.TwinCAT.TypeSystem.ITcTypeDesc.BaseTypeRef { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().BaseTypeRef; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().BaseTypeRef = value; }

		/// <summary>
		/// Collection properties such as ArrayInfos return whatever collection object the target
		/// returns, and assigning one simply passes the new object to the target's setter.
		/// </summary>
		Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.ArrayInfos { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ArrayInfos; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ArrayInfos = value; }

		Privalix.TwinCAT.TypeSystem.ITcEnumInfoCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.EnumInfos { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().EnumInfos; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().EnumInfos = value; }

		Privalix.TwinCAT.TypeSystem.ITcLangTxt Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Unit { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Unit; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Unit = value; }

		Privalix.TwinCAT.TypeSystem.ITcPropertyItemCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.PropertyItems { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().PropertyItems; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().PropertyItems = value; }

		Privalix.TwinCAT.TypeSystem.ITcSubItemCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.SubItems { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().SubItems; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().SubItems = value; }

		Privalix.TwinCAT.TypeSystem.ITcMethodCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Methods { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Methods; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Methods = value; }

		Privalix.TwinCAT.TypeSystem.ITcDefault Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Default { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Default; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Default = value; }

		Privalix.TwinCAT.TypeSystem.ITcTypeRefCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Implements { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Implements; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Implements = value; }

		Privalix.TwinCAT.TypeSystem.ITcTypeRef Privalix.TwinCAT.TypeSystem.ITcTypeDesc.ExtendsType { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ExtendsType; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ExtendsType = value; }

		string[] Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Actions { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Actions; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Actions = value; }

		Privalix.TwinCAT.TypeSystem.ITcFormatCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Formats { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Formats; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Formats = value; }

		Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Properties { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Properties; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Properties = value; }

		Privalix.TwinCAT.TypeSystem.ITcGuidCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Hides { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Hides; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Hides = value; }

		Privalix.TwinCAT.TypeSystem.ITcRelationCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Relations { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Relations; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Relations = value; }

		/// <summary>
		/// Xml has both a getter and a setter here, alongside ImportFromXmlString and ToXmlString
		/// below, and all three forward independently.
		/// </summary>
		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Xml { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Xml; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Xml = value; }

		Privalix.TwinCAT.TypeSystem.ITcMethod Privalix.TwinCAT.TypeSystem.ITcTypeDesc.FunctionPtr { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().FunctionPtr; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().FunctionPtr = value; }

		/// <summary>
		/// TypeFlags is forwarded as the TcTypeFlags value itself, with no masking or merging here,
		/// so the assigned value reaches the target exactly as the caller combined it.
		/// </summary>
		TcTypeFlags Privalix.TwinCAT.TypeSystem.ITcTypeDesc.TypeFlags { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().TypeFlags; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().TypeFlags = value; }

		Privalix.TwinCAT.TypeSystem.ITcEventInfoCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.EventIds { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().EventIds; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().EventIds = value; }

		/// <summary>
		/// TypeSystem, TypeCategory and LegacyTypeDesc have no setter here, so they can only be
		/// read through this wrapper.
		/// </summary>
		Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx Privalix.TwinCAT.TypeSystem.ITcTypeDesc.TypeSystem => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().TypeSystem;

		Privalix.TwinCAT.TypeSystem.ITcNamedConstantCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.NamedConstants { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().NamedConstants; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().NamedConstants = value; }

		TcTypeCategory Privalix.TwinCAT.TypeSystem.ITcTypeDesc.TypeCategory => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().TypeCategory;

		/// <summary>
		/// LegacyTypeDesc comes back typed as IUnknown, and no cast to a richer interface is done
		/// here.
		/// </summary>
		IUnknown Privalix.TwinCAT.TypeSystem.ITcTypeDesc.LegacyTypeDesc => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().LegacyTypeDesc;

		/// <summary>
		/// ImportFromXmlString and ImportFromBinaryBuffer pass the string or byte array as given;
		/// parsing and any failure come from the target, and exceptions propagate because nothing
		/// here catches them.
		/// </summary>
		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.ImportFromXmlString(string String) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ImportFromXmlString(String);

		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.ImportFromBinaryBuffer(System.Byte[] pBuffer) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ImportFromBinaryBuffer(pBuffer);

		/// <summary>
		/// Pack forwards the Bytes count unchanged, and there is no range check on it here.
		/// </summary>
		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Pack(System.UInt32 Bytes) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Pack(Bytes);

		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Align() => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Align();

		/// <summary>
		/// CreateType returns the ITcType that the target builds, and this member neither wraps nor
		/// keeps it.
		/// </summary>
		Privalix.TwinCAT.TypeSystem.ITcType Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CreateType() => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CreateType();

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ToXmlString();

		/// <summary>
		/// The Get and Set pairs keyed by TcTarget forward that key with every call; a value set
		/// for one target is kept, if at all, by the target object and not here.
		/// </summary>
		Int64 Privalix.TwinCAT.TypeSystem.ITcTypeDesc.GetBitSize(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().GetBitSize(Target);

		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.SetBitSize(TcTarget Target, Int64 BitSize) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().SetBitSize(Target, BitSize);

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.GetCName(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().GetCName(Target);

		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.SetCName(TcTarget Target, string CName) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().SetCName(Target, CName);

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.GetIecDeclaration(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().GetIecDeclaration(Target);

		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.SetIecDeclaration(TcTarget Target, string IecDecl) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().SetIecDeclaration(Target, IecDecl);

		/// <summary>
		/// Hide and ForceGuid forward their argument without any check here.
		/// </summary>
		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.Hide(Privalix.TwinCAT.TypeSystem.ITcType pType) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().Hide(pType);

		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.ForceGuid(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ForceGuid(Id);

		/// <summary>
		/// SetGuidFromHash takes no input here, so whatever it derives is derived by the target.
		/// </summary>
		void Privalix.TwinCAT.TypeSystem.ITcTypeDesc.SetGuidFromHash() => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().SetGuidFromHash();

		/// <summary>
		/// AllMethods is separate from the settable Methods property above and is read-only here;
		/// both are fetched from the target on each access.
		/// </summary>
		Privalix.TwinCAT.TypeSystem.ITcMethodCollection Privalix.TwinCAT.TypeSystem.ITcTypeDesc.AllMethods => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().AllMethods;

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.RemovableEnumPrefix { get => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().RemovableEnumPrefix; set => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().RemovableEnumPrefix = value; }

		/// <summary>
		/// GetAlignmentReq returns the target's unsigned value for the given TcTarget without
		/// adjustment.
		/// </summary>
		uint Privalix.TwinCAT.TypeSystem.ITcTypeDesc.GetAlignmentReq(TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().GetAlignmentReq(Target);

		/// <summary>
		/// The C and IEC generators below return text produced entirely by the target, and their
		/// bool arguments are forwarded as given.
		/// </summary>
		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CreateCDeclaration(bool createInclusionGuard) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CreateCDeclaration(createInclusionGuard);

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CreateIecDeclaration(bool bUseNamespaceForMembers) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CreateIecDeclaration(bUseNamespaceForMembers);

		/// <summary>
		/// CTypeName and the two CDeclarations properties are get-only strings, each read through a
		/// new lookup on every access.
		/// </summary>
		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CTypeName => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CTypeName;

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CDeclarationsOfMethods => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CDeclarationsOfMethods;

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CDeclarationsOfDataFields => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CDeclarationsOfDataFields;

		/// <summary>
		/// MethodIdx is forwarded unchanged with no bounds check against MethodCount, and the Owner
		/// and CustomImpl strings also pass straight through.
		/// </summary>
		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CreateCSignatureOfMethod(uint MethodIdx, bool IgnoreParamNames, string Owner) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CreateCSignatureOfMethod(MethodIdx, IgnoreParamNames, Owner);

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CreateCDeclarationOfMethod(uint MethodIdx) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CreateCDeclarationOfMethod(MethodIdx);

		string Privalix.TwinCAT.TypeSystem.ITcTypeDesc.CreateCDefinitionOfMethod(uint MethodIdx, string Owner, string CustomImpl) => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().CreateCDefinitionOfMethod(MethodIdx, Owner, CustomImpl);

		/// <summary>
		/// MethodCount and ImplementedInterfaceCount are read-only counts fetched on each access,
		/// so a loop that uses MethodCount as its bound reads it again each time the bound is
		/// evaluated.
		/// </summary>
		uint Privalix.TwinCAT.TypeSystem.ITcTypeDesc.MethodCount => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().MethodCount;

		uint Privalix.TwinCAT.TypeSystem.ITcTypeDesc.ImplementedInterfaceCount => ((HandleOwner)this).GetQueryInterface<ITcTypeDesc>().ImplementedInterfaceCount;
	}
}

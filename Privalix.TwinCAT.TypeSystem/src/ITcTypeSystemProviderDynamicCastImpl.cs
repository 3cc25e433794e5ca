/*
 * Supplies a body for each ITcTypeSystemProvider member, marked with
 * DynamicInterfaceCastableImplementation so the runtime can use them for an object that is cast to
 * ITcTypeSystemProvider dynamically. Each body casts the receiver to HandleOwner, asks it through
 * GetQueryInterface for an ITcTypeSystemProvider, and calls the member of the same name on that
 * result with the same arguments. No argument is checked or changed and no result is wrapped, so
 * exceptions and null returns reach the caller as the provider gives them. The explicit cast
 * requires the receiver to derive from HandleOwner, or the call fails with InvalidCastException
 * before the query is made. An interface holds no instance state, so the query is made again on
 * every call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Privalix.TwinCAT.TypeSystem;
namespace Privalix.TwinCAT.TypeSystem
{

/// <summary>
/// This is the dynamic-cast fallback for ITcTypeSystemProvider. It creates no objects itself. Each
/// factory member returns whatever the provider obtained from the handle produces.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcTypeSystemProviderDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcTypeSystemProvider, IDynamicCastable, IDisposable
{
/// <summary>
/// Dim and the Indices array are forwarded without checking that their lengths agree. The array
/// reference is passed as is.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcIndex ITcTypeSystemProvider.CreateIndex(int Dim, long[] Indices) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateIndex(Dim, Indices); }
/// <summary>
/// The lBound and uBound arrays are forwarded together with Dim. Nothing here checks that both hold
/// Dim entries.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcIndexRange ITcTypeSystemProvider.CreateIndexRange(int Dim, long[] lBound, long[] uBound) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateIndexRange(Dim, lBound, uBound); }
/// <summary>
/// pTTs and pLcIds are passed as two separate arrays. Pairing them by position, and any length
/// mismatch, is left to the provider.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcLangTxt ITcTypeSystemProvider.CreateLangTxt(string Text, string TextId, string[] pTTs, uint[] pLcIds) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateLangTxt(Text, TextId, pTTs, pLcIds); }
/// <summary>
/// ByteSize is a long and is forwarded without a range check. Zero or negative sizes reach the
/// provider unchanged.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcBuffer ITcTypeSystemProvider.CreateBuffer(Privalix.TwinCAT.TypeSystem.TcValueAccessMode Mode, long ByteSize) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateBuffer(Mode, ByteSize); }
/// <summary>
/// Value is typed as object and is passed on without conversion.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcNvp ITcTypeSystemProvider.CreateNvp(string Name, object Value) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateNvp(Name, Value); }
/// <summary>
/// Target and Name go on unchanged. A null or empty Name is not rejected here, so how it is handled
/// depends on the provider that the query returns.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx ITcTypeSystemProvider.CreateTypeSystem(Privalix.TwinCAT.TypeSystem.TcTarget Target, string Name) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeSystem(Target, Name); }
/// <summary>
/// This factory and those after it share one shape: one query, one call, and the returned
/// collection handed back as is, null included. Calling a factory twice makes two provider calls,
/// so whether both calls give the same object is up to the provider.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcNvpCollection ITcTypeSystemProvider.CreateNvpCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateNvpCollection(); }
Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection ITcTypeSystemProvider.CreateArrayInfoCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateArrayInfoCollection(); }
Privalix.TwinCAT.TypeSystem.ITcEnumInfoCollection ITcTypeSystemProvider.CreateEnumInfoCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateEnumInfoCollection(); }
/// <summary>
/// Not to be confused with CreatePropertyItemCollection. The two forward to different provider
/// members and return different interface types.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcPropertyCollection ITcTypeSystemProvider.CreatePropertyCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreatePropertyCollection(); }
Privalix.TwinCAT.TypeSystem.ITcNamedConstantCollection ITcTypeSystemProvider.CreateNamedConstantCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateNamedConstantCollection(); }
Privalix.TwinCAT.TypeSystem.ITcValueCollection ITcTypeSystemProvider.CreateValueCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateValueCollection(); }
Privalix.TwinCAT.TypeSystem.ITcSymbolCollection ITcTypeSystemProvider.CreateSymbolCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateSymbolCollection(); }
Privalix.TwinCAT.TypeSystem.ITcMethodCollection ITcTypeSystemProvider.CreateMethodCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateMethodCollection(); }
Privalix.TwinCAT.TypeSystem.ITcMethodParamCollection ITcTypeSystemProvider.CreateMethodParamCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateMethodParamCollection(); }
Privalix.TwinCAT.TypeSystem.ITcSubItemCollection ITcTypeSystemProvider.CreateSubItemCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateSubItemCollection(); }
Privalix.TwinCAT.TypeSystem.ITcPropertyItemCollection ITcTypeSystemProvider.CreatePropertyItemCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreatePropertyItemCollection(); }
/// <summary>
/// Distinct from CreateRelationMapEntryCollection, which follows it. Each maps only to the provider
/// member of its own name.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcRelationCollection ITcTypeSystemProvider.CreateRelationCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateRelationCollection(); }
Privalix.TwinCAT.TypeSystem.ITcRelationMapEntryCollection ITcTypeSystemProvider.CreateRelationMapEntryCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateRelationMapEntryCollection(); }
/// <summary>
/// CreateTypeCollection and CreateTypeRefCollection are separate provider calls with separate
/// result types. A plain type collection is not returned where a type reference collection is asked
/// for.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcTypeCollection ITcTypeSystemProvider.CreateTypeCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeCollection(); }
Privalix.TwinCAT.TypeSystem.ITcTypeRefCollection ITcTypeSystemProvider.CreateTypeRefCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeRefCollection(); }
Privalix.TwinCAT.TypeSystem.ITcFormatCollection ITcTypeSystemProvider.CreateFormatCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateFormatCollection(); }
Privalix.TwinCAT.TypeSystem.ITcDefaultCollection ITcTypeSystemProvider.CreateDefaultCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateDefaultCollection(); }
Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection ITcTypeSystemProvider.CreateCauseRemedyCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateCauseRemedyCollection(); }
Privalix.TwinCAT.TypeSystem.ITcEventInfoCollection ITcTypeSystemProvider.CreateEventInfoCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateEventInfoCollection(); }
/// <summary>
/// This returns a collection of type systems. CreateTypeSystem, by contrast, returns a single
/// ITcTypeSystemEx built from a target and a name.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcTypeSystemCollection ITcTypeSystemProvider.CreateTypeSystemCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeSystemCollection(); }
Privalix.TwinCAT.TypeSystem.ITcGuidCollection ITcTypeSystemProvider.CreateGuidCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateGuidCollection(); }
/// <summary>
/// Like every member here, this is an explicit interface implementation. It is reachable only
/// through an ITcTypeSystemProvider reference, not as a public member of this interface's own
/// surface.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcStringCollection ITcTypeSystemProvider.CreateStringCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateStringCollection(); }
}
}

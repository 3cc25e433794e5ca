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
/// The runtime uses this interface when an object that handles dynamic casting is cast to
/// ITcCauseRemedyCollection without implementing it itself. Every member assumes that object is a
/// HandleOwner. Any other object fails the cast with InvalidCastException before anything is
/// forwarded.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcCauseRemedyCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection, IEnumerable<ITcCauseRemedy>, IEnumerable, IDynamicCastable, IDisposable
{
/// <summary>
/// Each member calls GetQueryInterface again instead of caching the result. An interface cannot
/// hold instance fields, so the adapter keeps no state of its own and always goes through the
/// wrapped handle.
/// </summary>
int ITcCauseRemedyCollection.Size { get { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().Size; } }
/// <summary>
/// The index is passed on unchanged. This layer checks no bounds, so out-of-range or negative
/// indices are handled by whatever the obtained interface does.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcCauseRemedy ITcCauseRemedyCollection.this[int Index] { get { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>()[Index]; } }
/// <summary>
/// lBound and uBound go through as given. Whether uBound is inclusive, and what happens when lBound
/// is greater than uBound, is decided by the underlying collection.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection ITcCauseRemedyCollection.GetItemRange(int lBound, int uBound) { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().GetItemRange(lBound, uBound); }
object[] ITcCauseRemedyCollection.ToArray() { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().ToArray(); }
/// <summary>
/// Null or duplicate items are not filtered here. They reach the underlying collection as they are.
/// </summary>
void ITcCauseRemedyCollection.AddItem(Privalix.TwinCAT.TypeSystem.ITcCauseRemedy pItem) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().AddItem(pItem); }
void ITcCauseRemedyCollection.RemoveItemRange(int lBound, int uBound) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().RemoveItemRange(lBound, uBound); }
void ITcCauseRemedyCollection.RemoveAll() { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().RemoveAll(); }
Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection ITcCauseRemedyCollection.Clone() { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().Clone(); }
void ITcCauseRemedyCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcCauseRemedy pItem) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().RemoveItem(pItem); }
/// <summary>
/// The parameter is named pType even though it is the item stored at Index. It is forwarded in the
/// same position.
/// </summary>
void ITcCauseRemedyCollection.SetItem(int Index, Privalix.TwinCAT.TypeSystem.ITcCauseRemedy pType) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().SetItem(Index, pType); }
/// <summary>
/// The argument order must match the target signature exactly: Idx, then cause, then remedy.
/// Swapping the two ITcLangTxt arguments would still compile.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcCauseRemedy ITcCauseRemedyCollection.CreateItem(string Idx, Privalix.TwinCAT.TypeSystem.ITcLangTxt pCause, Privalix.TwinCAT.TypeSystem.ITcLangTxt pRemedy) { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().CreateItem(Idx, pCause, pRemedy); }
}
/// <summary>
/// This is the dynamic-cast fallback for ITcEventInfoCollection. It relies on the same HandleOwner
/// precondition as the cause/remedy adapter.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcEventInfoCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcEventInfoCollection, IEnumerable<ITcEventInfo>, IEnumerable, IDynamicCastable, IDisposable
{
int ITcEventInfoCollection.Size { get { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().Size; } }
Privalix.TwinCAT.TypeSystem.ITcEventInfo ITcEventInfoCollection.this[int Index] { get { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>()[Index]; } }
Privalix.TwinCAT.TypeSystem.ITcEventInfoCollection ITcEventInfoCollection.GetItemRange(int lBound, int uBound) { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().GetItemRange(lBound, uBound); }
object[] ITcEventInfoCollection.ToArray() { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().ToArray(); }
void ITcEventInfoCollection.AddItem(Privalix.TwinCAT.TypeSystem.ITcEventInfo pItem) { ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().AddItem(pItem); }
void ITcEventInfoCollection.RemoveItemRange(int lBound, int uBound) { ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().RemoveItemRange(lBound, uBound); }
void ITcEventInfoCollection.RemoveAll() { ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().RemoveAll(); }
Privalix.TwinCAT.TypeSystem.ITcEventInfoCollection ITcEventInfoCollection.Clone() { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().Clone(); }
void ITcEventInfoCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcEventInfo pItem) { ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().RemoveItem(pItem); }
void ITcEventInfoCollection.SetItem(int Index, Privalix.TwinCAT.TypeSystem.ITcEventInfo pType) { ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().SetItem(Index, pType); }
string ITcEventInfoCollection.ToXmlString() { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().ToXmlString(); }
/// <summary>
/// Ten arguments are forwarded positionally. Desc, Url, pDisplayName and pComment share the type
/// ITcLangTxt, so any reordering would compile but silently swap fields.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcEventInfo ITcEventInfoCollection.CreateItem(string Name, uint Id, Privalix.TwinCAT.TypeSystem.TcTypeSysEventSeverity S, Privalix.TwinCAT.TypeSystem.ITcLangTxt Desc, Privalix.TwinCAT.TypeSystem.ITcLangTxt Url, Privalix.TwinCAT.TypeSystem.ITcLangTxt pDisplayName, Privalix.TwinCAT.TypeSystem.ITcLangTxt pComment, Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection pCRs, Privalix.TwinCAT.TypeSystem.ITcPropertyCollection pProps, string Xml) { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().CreateItem(Name, Id, S, Desc, Url, pDisplayName, pComment, pCRs, pProps, Xml); }
/// <summary>
/// The result of a failed lookup, such as null or an exception, comes straight from the underlying
/// collection. This adapter adds no handling.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcEventInfo ITcEventInfoCollection.LookupItem(string Name) { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().LookupItem(Name); }
/// <summary>
/// The XML string is not parsed or validated here. Empty or malformed input is handled by the
/// underlying implementation.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcEventInfo ITcEventInfoCollection.CreateItemFromXmlString(string pStr) { return ((HandleOwner)this).GetQueryInterface<ITcEventInfoCollection>().CreateItemFromXmlString(pStr); }
}
/// <summary>
/// The element type here is ITcTypeSystemEx. This matches the IEnumerable&lt;ITcTypeSystemEx&gt;
/// declared alongside the collection interface.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcTypeSystemCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcTypeSystemCollection, IEnumerable<ITcTypeSystemEx>, IEnumerable, IDynamicCastable, IDisposable
{
int ITcTypeSystemCollection.Size { get { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().Size; } }
Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx ITcTypeSystemCollection.this[int Index] { get { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>()[Index]; } }
Privalix.TwinCAT.TypeSystem.ITcTypeSystemCollection ITcTypeSystemCollection.GetItemRange(int lBound, int uBound) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().GetItemRange(lBound, uBound); }
object[] ITcTypeSystemCollection.ToArray() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().ToArray(); }
void ITcTypeSystemCollection.AddItem(Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx pItem) { ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().AddItem(pItem); }
void ITcTypeSystemCollection.RemoveItemRange(int lBound, int uBound) { ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().RemoveItemRange(lBound, uBound); }
void ITcTypeSystemCollection.RemoveAll() { ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().RemoveAll(); }
Privalix.TwinCAT.TypeSystem.ITcTypeSystemCollection ITcTypeSystemCollection.Clone() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().Clone(); }
void ITcTypeSystemCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx pItem) { ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().RemoveItem(pItem); }
void ITcTypeSystemCollection.SetItem(int Index, Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx pType) { ((HandleOwner)this).GetQueryInterface<ITcTypeSystemCollection>().SetItem(Index, pType); }
}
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
Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx ITcTypeSystemProvider.CreateTypeSystem(Privalix.TwinCAT.TypeSystem.TcTarget Target, string Name) { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeSystem(Target, Name); }
Privalix.TwinCAT.TypeSystem.ITcNvpCollection ITcTypeSystemProvider.CreateNvpCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateNvpCollection(); }
Privalix.TwinCAT.TypeSystem.ITcArrayInfoCollection ITcTypeSystemProvider.CreateArrayInfoCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateArrayInfoCollection(); }
Privalix.TwinCAT.TypeSystem.ITcEnumInfoCollection ITcTypeSystemProvider.CreateEnumInfoCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateEnumInfoCollection(); }
Privalix.TwinCAT.TypeSystem.ITcPropertyCollection ITcTypeSystemProvider.CreatePropertyCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreatePropertyCollection(); }
Privalix.TwinCAT.TypeSystem.ITcNamedConstantCollection ITcTypeSystemProvider.CreateNamedConstantCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateNamedConstantCollection(); }
Privalix.TwinCAT.TypeSystem.ITcValueCollection ITcTypeSystemProvider.CreateValueCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateValueCollection(); }
Privalix.TwinCAT.TypeSystem.ITcSymbolCollection ITcTypeSystemProvider.CreateSymbolCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateSymbolCollection(); }
Privalix.TwinCAT.TypeSystem.ITcMethodCollection ITcTypeSystemProvider.CreateMethodCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateMethodCollection(); }
Privalix.TwinCAT.TypeSystem.ITcMethodParamCollection ITcTypeSystemProvider.CreateMethodParamCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateMethodParamCollection(); }
Privalix.TwinCAT.TypeSystem.ITcSubItemCollection ITcTypeSystemProvider.CreateSubItemCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateSubItemCollection(); }
Privalix.TwinCAT.TypeSystem.ITcPropertyItemCollection ITcTypeSystemProvider.CreatePropertyItemCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreatePropertyItemCollection(); }
Privalix.TwinCAT.TypeSystem.ITcRelationCollection ITcTypeSystemProvider.CreateRelationCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateRelationCollection(); }
Privalix.TwinCAT.TypeSystem.ITcRelationMapEntryCollection ITcTypeSystemProvider.CreateRelationMapEntryCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateRelationMapEntryCollection(); }
Privalix.TwinCAT.TypeSystem.ITcTypeCollection ITcTypeSystemProvider.CreateTypeCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeCollection(); }
Privalix.TwinCAT.TypeSystem.ITcTypeRefCollection ITcTypeSystemProvider.CreateTypeRefCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeRefCollection(); }
Privalix.TwinCAT.TypeSystem.ITcFormatCollection ITcTypeSystemProvider.CreateFormatCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateFormatCollection(); }
Privalix.TwinCAT.TypeSystem.ITcDefaultCollection ITcTypeSystemProvider.CreateDefaultCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateDefaultCollection(); }
Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection ITcTypeSystemProvider.CreateCauseRemedyCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateCauseRemedyCollection(); }
Privalix.TwinCAT.TypeSystem.ITcEventInfoCollection ITcTypeSystemProvider.CreateEventInfoCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateEventInfoCollection(); }
Privalix.TwinCAT.TypeSystem.ITcTypeSystemCollection ITcTypeSystemProvider.CreateTypeSystemCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateTypeSystemCollection(); }
Privalix.TwinCAT.TypeSystem.ITcGuidCollection ITcTypeSystemProvider.CreateGuidCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateGuidCollection(); }
Privalix.TwinCAT.TypeSystem.ITcStringCollection ITcTypeSystemProvider.CreateStringCollection() { return ((HandleOwner)this).GetQueryInterface<ITcTypeSystemProvider>().CreateStringCollection(); }
}
/// <summary>
/// Listener calls arriving through this adapter are forwarded to the listener interface obtained
/// from the wrapped handle.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcReportLogListenerDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcReportLogListener, IDynamicCastable, IDisposable
{
/// <summary>
/// MsgCtrlMask is forwarded as a raw uint. It is not decoded here.
/// </summary>
void ITcReportLogListener.OnReportLog(IUnknown sender, uint MsgCtrlMask, string Message) { ((HandleOwner)this).GetQueryInterface<ITcReportLogListener>().OnReportLog(sender, MsgCtrlMask, Message); }
}
/// <summary>
/// Registration goes through the interface obtained from the handle, so the listener object passed
/// in is the one the underlying log receives.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcReportLogDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcReportLog, IDynamicCastable, IDisposable
{
void ITcReportLog.RegisterLogListener(Privalix.TwinCAT.TypeSystem.ITcReportLogListener log) { ((HandleOwner)this).GetQueryInterface<ITcReportLog>().RegisterLogListener(log); }
/// <summary>
/// Unregistering forwards the same reference that was given. No matching against earlier
/// registrations happens in this adapter.
/// </summary>
void ITcReportLog.UnregisterLogListener(Privalix.TwinCAT.TypeSystem.ITcReportLogListener log) { ((HandleOwner)this).GetQueryInterface<ITcReportLog>().UnregisterLogListener(log); }
}
/// <summary>
/// This fallback exposes ITcPropertyProvider through the wrapped handle.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcPropertyProviderDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcPropertyProvider, IDynamicCastable, IDisposable
{
/// <summary>
/// An unknown or null Key is forwarded unchanged. The result for a missing property comes from the
/// underlying provider.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcNvp ITcPropertyProvider.LookupProperty(string Key) { return ((HandleOwner)this).GetQueryInterface<ITcPropertyProvider>().LookupProperty(Key); }
}
/// <summary>
/// This fallback exposes ITcNvp through the wrapped handle.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcNvpDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcNvp, IDynamicCastable, IDisposable
{
string ITcNvp.Name { get { return ((HandleOwner)this).GetQueryInterface<ITcNvp>().Name; } }
/// <summary>
/// The getter and the setter each query the interface separately. A value written here is read back
/// only through the object the handle yields.
/// </summary>
object ITcNvp.Value { get { return ((HandleOwner)this).GetQueryInterface<ITcNvp>().Value; } set { ((HandleOwner)this).GetQueryInterface<ITcNvp>().Value = value; } }
/// <summary>
/// The clone is produced by the underlying object. This adapter does not copy anything itself.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcNvp ITcNvp.Clone() { return ((HandleOwner)this).GetQueryInterface<ITcNvp>().Clone(); }
}
}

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
}

/*
 * Forwards ITcCauseRemedyCollection to the native object when the runtime supplies these interface
 * bodies in a dynamic cast: each member turns this into a HandleOwner, queries it for the
 * collection interface and calls the same member there. Arguments and results pass through
 * unchanged, so index and bound rules, and what a missing item gives, are whatever the native
 * collection does.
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

[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcCauseRemedyCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection, IEnumerable<ITcCauseRemedy>, IEnumerable, IDynamicCastable, IDisposable
{
int ITcCauseRemedyCollection.Size { get { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().Size; } }
/// <summary>
/// Index goes to the native indexer as given; no range check happens on this side.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcCauseRemedy ITcCauseRemedyCollection.this[int Index] { get { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>()[Index]; } }
/// <summary>
/// lBound and uBound are passed in that order, and the range returned is the native collection's
/// own object.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection ITcCauseRemedyCollection.GetItemRange(int lBound, int uBound) { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().GetItemRange(lBound, uBound); }
object[] ITcCauseRemedyCollection.ToArray() { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().ToArray(); }
void ITcCauseRemedyCollection.AddItem(Privalix.TwinCAT.TypeSystem.ITcCauseRemedy pItem) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().AddItem(pItem); }
void ITcCauseRemedyCollection.RemoveItemRange(int lBound, int uBound) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().RemoveItemRange(lBound, uBound); }
void ITcCauseRemedyCollection.RemoveAll() { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().RemoveAll(); }
Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection ITcCauseRemedyCollection.Clone() { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().Clone(); }
void ITcCauseRemedyCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcCauseRemedy pItem) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().RemoveItem(pItem); }
void ITcCauseRemedyCollection.SetItem(int Index, Privalix.TwinCAT.TypeSystem.ITcCauseRemedy pType) { ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().SetItem(Index, pType); }
/// <summary>
/// Idx, pCause and pRemedy reach the native CreateItem untouched, and the new item comes back from
/// there.
/// </summary>
Privalix.TwinCAT.TypeSystem.ITcCauseRemedy ITcCauseRemedyCollection.CreateItem(string Idx, Privalix.TwinCAT.TypeSystem.ITcLangTxt pCause, Privalix.TwinCAT.TypeSystem.ITcLangTxt pRemedy) { return ((HandleOwner)this).GetQueryInterface<ITcCauseRemedyCollection>().CreateItem(Idx, pCause, pRemedy); }
}
}

/*
 * Supplies the ITcTypeSystemCollection members for an object that is cast to that interface at run
 * time without implementing it itself. Each member casts the object to HandleOwner, asks it
 * through GetQueryInterface for an ITcTypeSystemCollection, and forwards the call with its
 * arguments unchanged, returning whatever that yields.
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
/// The attribute marks this interface as a source of member bodies for dynamic casting. Inside it,
/// this is the cast object, so the HandleOwner cast throws InvalidCastException for any object not
/// derived from HandleOwner.
/// </summary>
[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcTypeSystemCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcTypeSystemCollection, IEnumerable<ITcTypeSystemEx>, IEnumerable, IDynamicCastable, IDisposable
{
/// <summary>
/// The query runs anew on every access; nothing is cached between calls.
/// </summary>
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
}

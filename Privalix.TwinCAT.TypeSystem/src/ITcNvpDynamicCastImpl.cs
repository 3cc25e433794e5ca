/*
 * Relays the ITcNvp members of a dynamically cast object to the target from
 * GetQueryInterface<ITcNvp>() on its HandleOwner. Name is read-only, Value can be read and written
 * without conversion, and Clone returns whatever object the target produces.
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
internal interface ITcNvpDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcNvp, IDynamicCastable, IDisposable
{
string ITcNvp.Name { get { return ((HandleOwner)this).GetQueryInterface<ITcNvp>().Name; } }
object ITcNvp.Value { get { return ((HandleOwner)this).GetQueryInterface<ITcNvp>().Value; } set { ((HandleOwner)this).GetQueryInterface<ITcNvp>().Value = value; } }
Privalix.TwinCAT.TypeSystem.ITcNvp ITcNvp.Clone() { return ((HandleOwner)this).GetQueryInterface<ITcNvp>().Clone(); }
}
}

/*
 * Relays LookupProperty for a dynamically cast object. The key goes to the ITcPropertyProvider
 * that GetQueryInterface returns on its HandleOwner, and whatever the target returns, including
 * for an unknown key, comes back unchanged.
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
internal interface ITcPropertyProviderDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcPropertyProvider, IDynamicCastable, IDisposable
{
Privalix.TwinCAT.TypeSystem.ITcNvp ITcPropertyProvider.LookupProperty(string Key) { return ((HandleOwner)this).GetQueryInterface<ITcPropertyProvider>().LookupProperty(Key); }
}
}

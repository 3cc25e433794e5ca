/*
 * Supplies the dynamic-cast implementation of ITcModuleInfoCollection, a keyed, read-only
 * collection. Each member casts the receiver to HandleOwner, obtains an ITcModuleInfoCollection
 * through GetQueryInterface, and forwards the index, key or name. The queried collection decides
 * which entry matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleInfoCollectionDynamicCastImpl : ITcModuleInfoCollection, IEnumerable<ITcModuleInfo>, IEnumerable, IDynamicCastable, System.IDisposable
    {
        int ITcModuleInfoCollection.Size
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>().Size;
        }
        Privalix.TwinCAT.TypeSystem.ITcModuleInfo ITcModuleInfoCollection.this[int Index]
        {
            // Index passes unchanged, with no bounds check in this wrapper.
            get=> ((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>()[Index];
        }
        /// <summary>
        /// LookupItem takes a Guid key, as do LookupItemByClassId and LookupItemByGuid below. All
        /// three forward unchanged, and the queried collection decides which field each key
        /// matches.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcModuleInfo ITcModuleInfoCollection.LookupItem(Guid Key) => ((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>().LookupItem(Key);
        /// <summary>
        /// Keys and Values both come back as untyped object[] arrays from the queried collection.
        /// </summary>
        object[] ITcModuleInfoCollection.Keys=> ((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>().Keys;
        object[] ITcModuleInfoCollection.Values=> ((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>().Values;
        /// <summary>
        /// Name is forwarded as given, so case handling and any null behaviour belong to the
        /// queried collection.
        /// </summary>
        TwinCAT.TypeSystem.ITcModuleInfo ITcModuleInfoCollection.LookupItemByName(string Name)=>((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>().LookupItemByName(Name);
        TwinCAT.TypeSystem.ITcModuleInfo ITcModuleInfoCollection.LookupItemByClassId(System.Guid Id)=>((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>().LookupItemByClassId(Id);
        TwinCAT.TypeSystem.ITcModuleInfo ITcModuleInfoCollection.LookupItemByGuid(System.Guid Id)=>((HandleOwner)this).GetQueryInterface<ITcModuleInfoCollection>().LookupItemByGuid(Id);
    }
}

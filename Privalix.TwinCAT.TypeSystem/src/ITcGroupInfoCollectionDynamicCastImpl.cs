using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Read-only forwarding implementation: this contract exposes lookup and range reads but no add
    /// or remove members.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGroupInfoCollectionDynamicCastImpl
        : ITcGroupInfoCollection
    {
        // ITcGroupInfoCollection Interface implementation
        #region ITcGroupInfoCollection

        int ITcGroupInfoCollection.Size
        {
            // Every call queries the interface again instead of caching it, so each access goes
            // through HandleOwner.
            get { return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                    .Size; }
        }

        ITcGroupInfo ITcGroupInfoCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                    [Index];
            }
        }

        ITcGroupInfoCollection ITcGroupInfoCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        object[] ITcGroupInfoCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                .ToArray();
        }

        /// <summary>
        /// Lookup is by name only; the result for an unknown name is whatever the native lookup
        /// returns.
        /// </summary>
        ITcGroupInfo ITcGroupInfoCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                .LookupItem(Name);
        }

        #endregion ITcGroupInfoCollection
    }
}

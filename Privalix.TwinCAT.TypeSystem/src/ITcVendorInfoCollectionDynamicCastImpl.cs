/*
 * Exposes ITcVendorInfoCollection for an object cast to it at run time. Size, indexing, range,
 * array copy and lookup by name are each forwarded to the interface that GetQueryInterface returns
 * from the object cast as HandleOwner. No member here adds or removes items.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// The HandleOwner cast throws InvalidCastException for any object not derived from
    /// HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcVendorInfoCollectionDynamicCastImpl
        : ITcVendorInfoCollection
    {
        // ITcVendorInfoCollection Interface implementation
        #region ITcVendorInfoCollection

        int ITcVendorInfoCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>()
                    .Size; }
        }

        ITcVendorInfo ITcVendorInfoCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>()
                    [Index];
            }
        }

        ITcVendorInfoCollection ITcVendorInfoCollection.GetItemRange(
            int lBound, int uBound)
        {
            // The bounds are forwarded unchecked and the returned collection is passed back as is.
            return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        object[] ITcVendorInfoCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>().ToArray();
        }

        ITcVendorInfo ITcVendorInfoCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>()
                .LookupItem(Name);
        }

        #endregion ITcVendorInfoCollection
    }
}

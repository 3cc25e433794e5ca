/*
 * Supplies the dynamic-cast implementation of ITcGroupInfo, a read-only view. Every member is a
 * getter or a query method that casts the receiver to HandleOwner and forwards to the ITcGroupInfo
 * that GetQueryInterface returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGroupInfoDynamicCastImpl : ITcGroupInfo, IDynamicCastable, System.IDisposable
    {
        string ITcGroupInfo.Name
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroupInfo>().Name;
        }
        string ITcGroupInfo.DisplayName
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroupInfo>().DisplayName;
        }
        bool ITcGroupInfo.IsDefault
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroupInfo>().IsDefault;
        }
        uint ITcGroupInfo.SortOrder
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroupInfo>().SortOrder;
        }
        string ITcGroupInfo.ParentGroup
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroupInfo>().ParentGroup;
        }
        /// <summary>
        /// Returns the ITcVendorInfo reference the queried object produces, without wrapping it.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcVendorInfo ITcGroupInfo.VendorInfo
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroupInfo>().VendorInfo;
        }
        /// <summary>
        /// x14 is forwarded as is; unlike ITcGroup, this interface has no matching setter.
        /// </summary>
        byte[] ITcGroupInfo.GetImageData(bool x14) => ((HandleOwner)this).GetQueryInterface<ITcGroupInfo>().GetImageData(x14);
    }
}

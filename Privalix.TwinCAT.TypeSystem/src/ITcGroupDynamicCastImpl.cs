/*
 * Supplies the dynamic-cast implementation of ITcGroup. Every member casts the receiver to
 * HandleOwner, obtains an ITcGroup through GetQueryInterface, and forwards the access. Image data
 * is read and written through a method pair keyed by the x14 flag rather than through a property.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGroupDynamicCastImpl : ITcGroup, IDynamicCastable, System.IDisposable
    {
        string ITcGroup.Name
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().Name;
            set=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().Name=value;
        }
        string ITcGroup.DisplayName
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().DisplayName;
            set=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().DisplayName=value;
        }
        bool ITcGroup.IsDefault
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().IsDefault;
            set=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().IsDefault=value;
        }
        uint ITcGroup.SortOrder
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().SortOrder;
            set=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().SortOrder=value;
        }
        string ITcGroup.ParentGroup
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().ParentGroup;
            set=> ((HandleOwner)this).GetQueryInterface<ITcGroup>().ParentGroup=value;
        }
        /// <summary>
        /// The x14 flag passes unchanged to the queried ITcGroup, and the returned byte array is
        /// that object's result as given.
        /// </summary>
        byte[] ITcGroup.GetImageData(bool x14) => ((HandleOwner)this).GetQueryInterface<ITcGroup>().GetImageData(x14);
        /// <summary>
        /// Takes the same x14 flag as GetImageData and forwards it together with pData in one call.
        /// </summary>
        void ITcGroup.SetImageData(bool x14, byte[] pData)=>((HandleOwner)this).GetQueryInterface<ITcGroup>().SetImageData(x14,pData);
        string ITcGroup.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcGroup>().ToXmlString();
    }
}

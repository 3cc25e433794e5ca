using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Dynamic-cast implementation of ITcGroup, the writable counterpart of the group info view.
    /// The same HandleOwner cast rule applies.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGroupDynamicCastImpl : ITcGroup, IDynamicCastable, System.IDisposable
    {
        string ITcGroup.Name
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().Name;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().Name=value;
        }
        string ITcGroup.DisplayName
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().DisplayName;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().DisplayName=value;
        }
        bool ITcGroup.IsDefault
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().IsDefault;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().IsDefault=value;
        }
        uint ITcGroup.SortOrder
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().SortOrder;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().SortOrder=value;
        }
        string ITcGroup.ParentGroup
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().ParentGroup;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().ParentGroup=value;
        }
        /// <summary>
        /// Getting and setting image data take the same flag. Pass the same flag value to read back
        /// data that was set.
        /// </summary>
        byte[] ITcGroup.GetImageData(bool x14) => ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().GetImageData(x14);
        /// <summary>
        /// The data array is forwarded as given. A null or empty array is not checked at this
        /// layer.
        /// </summary>
        void ITcGroup.SetImageData(bool x14, byte[] pData)=>((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().SetImageData(x14,pData);
        string ITcGroup.ToXmlString() => ((HandleOwner)(object)this).GetQueryInterface<ITcGroup>().ToXmlString();
    }
}

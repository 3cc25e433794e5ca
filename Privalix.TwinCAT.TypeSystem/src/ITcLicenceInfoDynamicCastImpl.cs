using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcLicenceInfo the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcLicenceInfoDynamicCastImpl : ITcLicenceInfo, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// Every member of this interface is a getter. Licence data cannot be changed through it.
        /// </summary>
        uint ITcLicenceInfo.NumInstances => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().NumInstances;
        Guid ITcLicenceInfo.LicenceId => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().LicenceId;
        string ITcLicenceInfo.OrderNo => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().OrderNo;
        string ITcLicenceInfo.DisplayName => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().DisplayName;
        ITcLangTxt ITcLicenceInfo.Comment => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().Comment;
        byte[] ITcLicenceInfo.ImageData => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().ImageData;
        /// <summary>
        /// SortOrder is a string here, while ITcGroupCollection.CreateItem takes SortOrder as a
        /// uint.
        /// </summary>
        string ITcLicenceInfo.SortOrder => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().SortOrder;
        bool ITcLicenceInfo.NoSelfGeneration => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().NoSelfGeneration;
        uint ITcLicenceInfo.Restriction => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().Restriction;
        /// <summary>
        /// The count comes from the forwarded call. Cat is passed unchanged.
        /// </summary>
        uint ITcLicenceInfo.GetNumLicenceInfos(TcLicenceCategory Cat) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().GetNumLicenceInfos(Cat);
    }
}

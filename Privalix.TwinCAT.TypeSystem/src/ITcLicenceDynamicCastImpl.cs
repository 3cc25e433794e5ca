/*
 * Supplies the dynamic-cast implementation of ITcLicence. Each member casts the receiver to
 * HandleOwner, obtains an ITcLicence through GetQueryInterface, and forwards the property access
 * or call. The per-category licence infos are reached only through three category-keyed methods,
 * and the category value is passed along unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcLicenceDynamicCastImpl : ITcLicence, IDynamicCastable, System.IDisposable
    {
        uint ITcLicence.NumInstances
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().NumInstances;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().NumInstances=value;
        }
        System.Guid ITcLicence.LicenceId
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().LicenceId;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().LicenceId=value;
        }
        string ITcLicence.OrderNo
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().OrderNo;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().OrderNo=value;
        }
        string ITcLicence.DisplayName
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().DisplayName;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().DisplayName=value;
        }
        Privalix.TwinCAT.TypeSystem.ITcLangTxt ITcLicence.Comment
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().Comment;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().Comment=value;
        }
        /// <summary>
        /// ImageData is a byte array exchanged by reference in both directions.
        /// </summary>
        byte[] ITcLicence.ImageData
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().ImageData;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().ImageData=value;
        }
        /// <summary>
        /// SortOrder here is a string, unlike the uint SortOrder of ITcContext and ITcGroup.
        /// </summary>
        string ITcLicence.SortOrder
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().SortOrder;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().SortOrder=value;
        }
        bool ITcLicence.NoSelfGeneration
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().NoSelfGeneration;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().NoSelfGeneration=value;
        }
        uint ITcLicence.Restriction
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().Restriction;
            set=> ((HandleOwner)this).GetQueryInterface<ITcLicence>().Restriction=value;
        }
        /// <summary>
        /// Returns the count the queried object reports for Cat. Read it before calling
        /// RemoveLicenceInfo, because Index is passed on there without any range check in this
        /// wrapper.
        /// </summary>
        uint ITcLicence.GetNumLicenceInfos(TwinCAT.TypeSystem.TcLicenceCategory Cat) => ((HandleOwner)this).GetQueryInterface<ITcLicence>().GetNumLicenceInfos(Cat);
        /// <summary>
        /// Cat and Index are forwarded together. An Index at or beyond GetNumLicenceInfos(Cat) is
        /// not rejected here and reaches the queried object as given.
        /// </summary>
        void ITcLicence.RemoveLicenceInfo(TwinCAT.TypeSystem.TcLicenceCategory Cat, uint Index)=>((HandleOwner)this).GetQueryInterface<ITcLicence>().RemoveLicenceInfo(Cat,Index);
        /// <summary>
        /// Names only the category selected by Cat in the forwarded call.
        /// </summary>
        void ITcLicence.RemoveAllLicenceInfos(TwinCAT.TypeSystem.TcLicenceCategory Cat)=>((HandleOwner)this).GetQueryInterface<ITcLicence>().RemoveAllLicenceInfos(Cat);
        string ITcLicence.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcLicence>().ToXmlString();
    }
}

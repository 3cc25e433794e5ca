/*
 * Supplies the dynamic-cast implementation of ITcTmlLicence as a read-only view. Each getter and
 * ToXmlString casts the receiver to HandleOwner and forwards to the ITcTmlLicence that
 * GetQueryInterface returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTmlLicenceDynamicCastImpl : ITcTmlLicence, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Every property here is getter-only, so nothing can be written through this interface.
        /// </summary>
        System.Guid ITcTmlLicence.LicenceId
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcTmlLicence>().LicenceId;
        }
        System.Guid ITcTmlLicence.OemId
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcTmlLicence>().OemId;
        }
        bool ITcTmlLicence.NoTrialLicense
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcTmlLicence>().NoTrialLicense;
        }
        /// <summary>
        /// Comment is returned as the ITcLangTxt reference the queried object supplies.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcLangTxt ITcTmlLicence.Comment
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcTmlLicence>().Comment;
        }
        string ITcTmlLicence.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcTmlLicence>().ToXmlString();
    }
}

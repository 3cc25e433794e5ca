/*
 * Relays ITcTmlDesc on a dynamically cast object to the target from
 * GetQueryInterface<ITcTmlDesc>(). The vendor, licence and library members are read-only, and
 * export, import and XML output all run at the target.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcTmlDesc the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTmlDescDynamicCastImpl : ITcTmlDesc, IDynamicCastable, IDisposable
    {
        ITcVendor ITcTmlDesc.Vendor => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().Vendor;
        ITcLicenceCollection ITcTmlDesc.Licenses => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().Licenses;
        ITcModuleLib ITcTmlDesc.Library => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().Library;
        /// <summary>
        /// ExportTmlStr fills all three out strings from one target call, so they always come from
        /// the same export.
        /// </summary>
        void ITcTmlDesc.ExportTmlStr(out string pDTs, out string pLics, out string pLib) => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ExportTmlStr(out pDTs, out pLics, out pLib);
        /// <summary>
        /// The path goes to the target unchanged for both export and import, and any file error
        /// surfaces from the target call.
        /// </summary>
        void ITcTmlDesc.ExportTml(string Path) => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ExportTml(Path);
        void ITcTmlDesc.ImportTml(string Path) => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ImportTml(Path);
        string ITcTmlDesc.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ToXmlString();
    }
}

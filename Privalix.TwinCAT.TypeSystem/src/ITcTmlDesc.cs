/*
 * Declares a descriptor that groups a vendor, licences and a module library. It can export its
 * content into three out strings or to a path, import from a path, and produce XML.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("ea6034ce-0d89-86e1-5d8d-1f01d9915c98")]
    public interface ITcTmlDesc : IDynamicCastable, IDisposable
    {
        ITcVendor Vendor { get; }

        ITcLicenceCollection Licenses { get; }

        ITcModuleLib Library { get; }

        void ExportTmlStr(out string pDTs, out string pLics, out string pLib);

        void ExportTml(string Path);

        void ImportTml(string Path);

        string ToXmlString();
    }
}

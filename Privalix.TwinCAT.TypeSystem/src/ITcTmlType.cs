/*
 * Extends ITcType with a library folder and a licence collection, both read-only.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("f92c7671-83b3-5e97-528b-2025436ab24e")]
    public interface ITcTmlType : ITcType, IDynamicCastable, IDisposable
    {

        string LibraryFolder { get; }

        ITcTmlLicenceCollection Licenses { get; }
    }
}

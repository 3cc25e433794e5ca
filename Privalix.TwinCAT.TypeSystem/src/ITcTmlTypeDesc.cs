/*
 * Extends ITcTypeDesc with a settable library folder and licence collection, the writable
 * counterparts of the members on ITcTmlType.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("31752cf0-0e39-e576-395b-23b4cad42461")]
    public interface ITcTmlTypeDesc : ITcTypeDesc, IDynamicCastable, IDisposable
    {

        string LibraryFolder { get; set; }

        ITcTmlLicenceCollection Licenses { get; set; }
    }
}

/*
 * Declares a POU info record whose name, folder and type reference can be set, while its property
 * collection and lock flag are read-only.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to POU infos.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("ad51e8d5-82b5-8f12-edac-99468b7ae9d3")]
    public interface ITcPouInfo : IDynamicCastable, System.IDisposable
    {
        string Name { get; set; }

        string Folder { get; set; }

        ITcTypeRef TypeRef { get; set; }

        ITcPropertyCollection Properties { get; }

        bool IsLocked { get; }
    }
}

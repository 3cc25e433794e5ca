/*
 * Declares a module property with an editable name, string value and language-text description,
 * plus a lock flag that can only be read.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a module property.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("3479295a-f41a-3585-0b62-121e48cdfdf8")]
    public interface ITcModuleProperty : IDynamicCastable, System.IDisposable
    {
        bool IsLocked { get; }

        string Name { get; set; }

        string Value { get; set; }

        ITcLangTxt Description { get; set; }
    }
}

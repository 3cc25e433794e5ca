/*
 * Describes a configuration by an ITcLangTxt name, a group string, a Guid id and raw image bytes,
 * all of them settable. It also gives read-only access to a string collection of module
 * configurations and a property collection, and has an XML string form.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("924f9a70-56ec-c567-691a-3c1acaae7f67")]
    public interface ITcConfiguration : IDynamicCastable, IDisposable
    {
        ITcLangTxt Name { get; set; }
        string Group { get; set; }
        Guid Id { get; set; }
        byte[] ImageData { get; set; }
        ITcStringCollection ModuleConfigurations { get; }
        ITcPropertyCollection Properties { get; }

        string ToXmlString();
    }
}

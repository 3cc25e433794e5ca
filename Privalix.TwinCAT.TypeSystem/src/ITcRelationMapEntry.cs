/*
 * Declares one relation map entry: three uint bit values, a uint level and an XML text form.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("ed86c173-d7ca-4c0b-ced7-422ca2a5961e")]
    public interface ITcRelationMapEntry : IDynamicCastable, IDisposable
    {

        /// <summary>
        /// These are uint values, while ITcType and ITcSubItem report bit sizes as long, so a long
        /// size above 4294967295 cannot be copied into an entry without a range check.
        /// </summary>
        uint BitOffsOwn { get; }

        uint BitOffsType { get; }

        uint BitSize { get; }

        uint Level { get; }

        string ToXmlString();
    }
}

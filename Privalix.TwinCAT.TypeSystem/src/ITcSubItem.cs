/*
 * Declares one member of a structured type: its name, a type reference, array or enum info,
 * language texts, a default, properties and a per-target bit size and offset.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("441494b9-65be-657b-5cc8-56f70452b66a")]
    public interface ITcSubItem : IDynamicCastable, IDisposable
    {

        string Name { get; }

        ITcLangTxt DisplayName { get; }

        ITcTypeRef TypeRef { get; }

        ITcArrayInfoCollection ArrayInfos { get; }

        ITcEnumInfoCollection EnumInfos { get; }

        ITcLangTxt Comment { get; }

        ITcLangTxt Unit { get; }

        ITcDefault Default { get; }

        ITcPropertyCollection Properties { get; }

        string Xml { get; }

        TcSubItemFlags Flags { get; }

        /// <summary>
        /// Size and offset both default to TC_TARGET_32 when no target is passed, so a 64-bit
        /// layout must be asked for explicitly.
        /// </summary>
        long GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32);

        long GetBitOffSet(TcTarget Target = TcTarget.TC_TARGET_32);

        string ToXmlString();
    }
}

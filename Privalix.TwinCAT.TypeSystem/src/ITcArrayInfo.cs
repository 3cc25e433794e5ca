/*
 * Describes one array entry by its int lower and upper bounds, a uint element count, pointer and
 * reference flags, and a level and pointer-to level. ToXmlString gives a text form of the entry.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("8a23b2e8-49b7-a7ee-9260-61fb48726f47")]
    public interface ITcArrayInfo : IDynamicCastable, IDisposable
    {
        int LowerBound { get; }
        uint Elements { get; }
        int UpperBound { get; }
        uint PtrToLevel { get; }
        bool IsPtrTo { get; }
        bool IsRefTo { get; }
        bool IsPtrRefTo { get; }
        uint Level { get; }

        string ToXmlString();
    }
}

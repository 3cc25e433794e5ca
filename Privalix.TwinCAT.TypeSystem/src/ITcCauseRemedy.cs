/*
 * Pairs an index string with a cause text and a remedy text, each an ITcLangTxt, and all three are
 * read-only through this interface.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("f009fb02-627f-474e-3464-c42ea8124088")]
    public interface ITcCauseRemedy : IDynamicCastable, IDisposable
    {
        string Idx { get; }
        ITcLangTxt Cause { get; }
        ITcLangTxt Remedy { get; }
    }
}

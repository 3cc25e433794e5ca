/*
 * Declares a named link with a settable link name, a TcSymbolLinkData payload and a read-only
 * IsLocked flag.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("d46a995e-83fe-5c21-fbca-90962ff893d4")]
    public interface ITcSymbolLink : IDynamicCastable, IDisposable
    {

        string Name { get; set; }

        string LinkName { get; set; }

        TcSymbolLinkData Data { get; set; }

        bool IsLocked { get; }
    }
}

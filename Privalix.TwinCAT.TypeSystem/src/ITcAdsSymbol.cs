/*
 * Describes a symbol addressed over ADS. It exposes the target net id both as raw bytes and as a
 * string, along with the port, the index group and offset pair, the ADS symbol name and a
 * read-only flag. It also inherits the symbol, cast and dispose contracts.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("c7fbe536-1882-e9e8-ff6b-7b390c598e5f")]
    public interface ITcAdsSymbol : ITcSymbol, IDynamicCastable, IDisposable
    {
        byte[] NetId { get; }
        string NetIdStr { get; }
        ushort Port { get; }
        uint IndexGroup { get; }
        uint IndexOffset { get; }
        string AdsSymbolName { get; }
        bool IsReadOnly { get; }
    }
}

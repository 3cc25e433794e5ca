/*
 * Gathers symbols and produces a symbol-info byte array for a single port. Symbols can be built
 * from raw addressing data with AddNewSymbol or passed in as whole ITcSymbol objects with
 * AddSymbol. The caller picks the header version and content selection, and TypeSystem exposes the
 * type system the generator uses.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("666b14d0-16d0-d065-2bf7-039d9b67d810")]
    public interface ITcAdsSymbolInfoGen : IDynamicCastable, IDisposable
    {
        ITcTypeSystemEx TypeSystem { get; }

        /// <summary>
        /// Port is an int and IndexGroup and IndexOffset are longs here, wider than the ushort and
        /// uint types ITcAdsSymbol reports.
        /// </summary>
        void AddNewSymbol(string Name, Guid TypeId, int Port, long IndexGroup, long IndexOffset, ITcPropertyCollection pProps, string Comment);
        void AddSymbol(ITcSymbol pSymbol);
        void Reset();
        byte[] GenerateSymbolInfoOfPort(int Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content);
    }
}

/*
 * Matches ITcArrayDataPointer for a parameter symbol, with the same element count, dimension count
 * and dimension get, set, add and remove. It adds ChangeElmCnt, which takes an index and a count.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("f869f2f0-6aba-8390-09da-ab0407b3c333")]
    public interface ITcArrayParameter : ITcParameter, ITcAdsSymbol, ITcSymbol, IDynamicCastable, IDisposable
    {
        int ElmCount { get; }
        int DimCount { get; }

        TcDimData GetDim(int Index);
        void SetDim(int Index, TcDimData DimData);
        void AddDim(TcDimData DimData);
        void RemoveDim(int Index);
        void ChangeElmCnt(int Index, int Count);
    }
}

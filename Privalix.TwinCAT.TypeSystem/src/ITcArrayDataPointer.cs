/*
 * Adds array shape to a data pointer that is also an ADS symbol. It reports an element count and a
 * dimension count, and gets, sets, adds or removes the TcDimData of each dimension by index.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("5a108a76-03ab-9933-a81f-a4607073f541")]
    public interface ITcArrayDataPointer : ITcDataPointer, ITcAdsSymbol, ITcSymbol, IDynamicCastable, IDisposable
    {
        int ElmCount { get; }
        int DimCount { get; }

        TcDimData GetDim(int Index);
        void SetDim(int Index, TcDimData DimData);
        void AddDim(TcDimData DimData);
        void RemoveDim(int Index);
    }
}

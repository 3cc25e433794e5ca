/*
 * Supplies the ITcAdsSymbolInfoGen members for an object that is cast to that interface at run
 * time. Each member casts the object to HandleOwner, obtains an ITcAdsSymbolInfoGen from it
 * through GetQueryInterface, and forwards the call with its arguments and result unchanged. The
 * lookup runs again on every call, because an interface holds no fields to keep the target in.
 */
#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute lets the runtime use these default member bodies for an object cast
    /// dynamically to ITcAdsSymbolInfoGen; inside them, this is that object, so the cast to
    /// HandleOwner throws InvalidCastException for any other class.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcAdsSymbolInfoGenDynamicCastImpl : ITcAdsSymbolInfoGen, IDynamicCastable, IDisposable
    {
        ITcTypeSystemEx ITcAdsSymbolInfoGen.TypeSystem
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcAdsSymbolInfoGen>().TypeSystem; }
        }

        /// <summary>
        /// The nullable pProps and Comment are passed through as given, null included; whether null
        /// is accepted is decided by the target, not here.
        /// </summary>
        void ITcAdsSymbolInfoGen.AddNewSymbol(string Name, Guid TypeId, int Port, long IndexGroup, long IndexOffset, ITcPropertyCollection? pProps, string? Comment)
        {
            ((HandleOwner)this).GetQueryInterface<ITcAdsSymbolInfoGen>().AddNewSymbol(Name, TypeId, Port, IndexGroup, IndexOffset, pProps, Comment);
        }

        void ITcAdsSymbolInfoGen.AddSymbol(ITcSymbol pSymbol)
        {
            ((HandleOwner)this).GetQueryInterface<ITcAdsSymbolInfoGen>().AddSymbol(pSymbol);
        }

        void ITcAdsSymbolInfoGen.Reset()
        {
            ((HandleOwner)this).GetQueryInterface<ITcAdsSymbolInfoGen>().Reset();
        }

        byte[] ITcAdsSymbolInfoGen.GenerateSymbolInfoOfPort(int Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcAdsSymbolInfoGen>().GenerateSymbolInfoOfPort(Port, Version, Content);
        }
    }
}

/*
 * Forwards every ITcArrayParameter member to the object returned by
 * GetQueryInterface<ITcArrayParameter>() on the same instance, viewed as a HandleOwner. Each
 * property read or method call does a fresh query and then delegates, so no state is kept here.
 * Any object cast to ITcArrayParameter through this path must be a HandleOwner, or the cast in
 * each member throws InvalidCastException.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// The attribute lets the .NET IDynamicInterfaceCastable mechanism use these default bodies
    /// when an object that does not declare ITcArrayParameter is cast to it at run time.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcArrayParameterDynamicCastImpl : ITcArrayParameter
    {
        ///<inheritdoc cref="ITcArrayParameter.ElmCount"/>
        Int32 ITcArrayParameter.ElmCount => ((HandleOwner)this).GetQueryInterface<ITcArrayParameter>().ElmCount;
        ///<inheritdoc cref="ITcArrayParameter.DimCount"/>
        Int32 ITcArrayParameter.DimCount => ((HandleOwner)this).GetQueryInterface<ITcArrayParameter>().DimCount;
        ///<inheritdoc cref="ITcArrayParameter.GetDim(Int32)"/>
        TcDimData ITcArrayParameter.GetDim(Int32 Index) => ((HandleOwner)this).GetQueryInterface<ITcArrayParameter>().GetDim(Index);
        ///<inheritdoc cref="ITcArrayParameter.SetDim(Int32, TcDimData)"/>
        void ITcArrayParameter.SetDim(Int32 Index, TcDimData DimData) => ((HandleOwner)this).GetQueryInterface<ITcArrayParameter>().SetDim(Index, DimData);
        ///<inheritdoc cref="ITcArrayParameter.AddDim(TcDimData)"/>
        void ITcArrayParameter.AddDim(TcDimData DimData) => ((HandleOwner)this).GetQueryInterface<ITcArrayParameter>().AddDim(DimData);
        ///<inheritdoc cref="ITcArrayParameter.RemoveDim(Int32)"/>
        void ITcArrayParameter.RemoveDim(Int32 Index) => ((HandleOwner)this).GetQueryInterface<ITcArrayParameter>().RemoveDim(Index);
        ///<inheritdoc cref="ITcArrayParameter.ChangeElmCnt(Int32, Int32)"/>
        void ITcArrayParameter.ChangeElmCnt(Int32 Index, Int32 Count) => ((HandleOwner)this).GetQueryInterface<ITcArrayParameter>().ChangeElmCnt(Index, Count);
    }
}

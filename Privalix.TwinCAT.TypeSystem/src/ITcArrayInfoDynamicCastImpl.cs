/*
 * Supplies the ITcArrayInfo members for an object that is cast to that interface at run time. Each
 * member casts the object to HandleOwner, takes an ITcArrayInfo from GetQueryInterface, and
 * returns whatever that target reports. Nothing is cached, so each property read is a fresh lookup
 * and a fresh call.
 */
#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [DynamicInterfaceCastableImplementation]
    internal interface ITcArrayInfoDynamicCastImpl : ITcArrayInfo, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// LowerBound, UpperBound and Elements are fetched from the target separately; nothing here
        /// derives Elements from the two bounds or checks that they agree.
        /// </summary>
        int ITcArrayInfo.LowerBound
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().LowerBound; }
        }

        uint ITcArrayInfo.Elements
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().Elements; }
        }

        int ITcArrayInfo.UpperBound
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().UpperBound; }
        }

        /// <summary>
        /// PtrToLevel and the three Is flags are separate reads, each with its own
        /// GetQueryInterface call, so reading several of them repeats the lookup once per property.
        /// </summary>
        uint ITcArrayInfo.PtrToLevel
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().PtrToLevel; }
        }

        bool ITcArrayInfo.IsPtrTo
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().IsPtrTo; }
        }

        bool ITcArrayInfo.IsRefTo
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().IsRefTo; }
        }

        bool ITcArrayInfo.IsPtrRefTo
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().IsPtrRefTo; }
        }

        uint ITcArrayInfo.Level
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().Level; }
        }

        string? ITcArrayInfo.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcArrayInfo>().ToXmlString();
        }
    }
}

/*
 * Supplies the ITcTypeSuppl members for an object that is cast to that interface at run time. Each
 * member casts the object to HandleOwner, takes an ITcTypeSuppl from GetQueryInterface, and
 * forwards the recursive flag unchanged.
 */
#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [DynamicInterfaceCastableImplementation]
    internal interface ITcTypeSupplDynamicCastImpl : ITcTypeSuppl, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// Whether recursive also walks base or implemented types is decided by the target; the
        /// flag only passes through here.
        /// </summary>
        ITcMethodCollection ITcTypeSuppl.GetMethods(bool recursive)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeSuppl>().GetMethods(recursive);
        }

        ITcSubItemCollection ITcTypeSuppl.GetSubItems(bool recursive)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeSuppl>().GetSubItems(recursive);
        }

        ITcTypeRefCollection ITcTypeSuppl.GetImplements(bool recursive)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeSuppl>().GetImplements(recursive);
        }

        ITcPropertyItemCollection ITcTypeSuppl.GetPropertyItems(bool recursive)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeSuppl>().GetPropertyItems(recursive);
        }
    }
}

/*
 * Declares four getters, for methods, sub items, implemented interfaces and property items. Each
 * takes a required recursive flag and returns the same collection type as the matching property on
 * ITcType.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("8b3688c8-2a54-7b2e-b8b6-48d7b8338e6f")]
    public interface ITcTypeSuppl : IDynamicCastable, IDisposable
    {
        ITcMethodCollection GetMethods(bool recursive);

        ITcSubItemCollection GetSubItems(bool recursive);

        ITcTypeRefCollection GetImplements(bool recursive);

        ITcPropertyItemCollection GetPropertyItems(bool recursive);
    }
}

/*
 * Adds no members; it wraps a module-instance handle and inherits every TcModuleInst operation
 * unchanged.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using Privalix.TwinCAT.TypeSystem.Interop;
    using System;
    using static Privalix.TwinCAT.TypeSystem.TcTypeSystem;

    public class TcModuleInstCpp : TcModuleInst, ITcModuleInstCpp
    {
        internal TcModuleInstCpp(IntPtr h) : base(h)
        {
        }
    }
}

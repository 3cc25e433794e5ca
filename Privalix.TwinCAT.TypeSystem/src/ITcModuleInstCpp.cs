using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// A module instance of a C++ module class; it adds no members to ITcModuleInst.
    /// </summary>
    [Guid("5d3a8b6e-2f41-4c7a-9e0b-7c1f4a2d6e93")]
    public interface ITcModuleInstCpp : ITcModuleInst, IDynamicCastable, IDisposable
    {
    }
}

using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Adds no members; those of ITcModuleInst and ITcModule go through their own shims.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleInstCppDynamicCastImpl : ITcModuleInstCpp, IDynamicCastable, IDisposable
    {
    }
}

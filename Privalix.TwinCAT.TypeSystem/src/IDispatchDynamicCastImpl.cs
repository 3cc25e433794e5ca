using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Any native object; it has no members to forward.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface IDispatchDynamicCastImpl : IDispatch, IDynamicCastable, IDisposable
    {
    }
}

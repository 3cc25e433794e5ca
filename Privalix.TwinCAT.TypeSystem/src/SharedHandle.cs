/*
 * Holds a native pointer in the public Ptr field, filled by native out parameters, with disposal
 * routed through Dispose(true).
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    internal partial class SharedHandle : IDisposable
    {
        public IntPtr Ptr = IntPtr.Zero;

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

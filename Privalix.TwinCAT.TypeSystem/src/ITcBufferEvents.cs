/*
 * Callback contract whose ValueChanged receives the ITcBuffer as its sender, so one handler can
 * tell several buffers apart.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("c04af2f3-6d41-bf9e-fab0-75e3f86ba279")]
    public interface ITcBufferEvents : IDynamicCastable, IDisposable
    {
        void ValueChanged(ITcBuffer sender);
    }
}

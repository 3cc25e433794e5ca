/*
 * Wraps a native handle as a HandleOwner declared IDispatch and IDynamicCastable.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    class DispatchImpl : HandleOwner, IDispatch, IDynamicCastable
    {
        internal DispatchImpl(System.IntPtr h) : base(h)
        { }
    }
}

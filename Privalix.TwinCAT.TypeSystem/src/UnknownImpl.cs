/*
 * Gives a raw native handle the bare HandleOwner wrapper, with no members of its own.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    class UnknownImpl : HandleOwner, IUnknown, IDynamicCastable
    {
        internal UnknownImpl(System.IntPtr h) : base(h)
        { }
    }
}

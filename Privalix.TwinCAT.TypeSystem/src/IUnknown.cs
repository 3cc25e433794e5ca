using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Any native object, whatever else it implements; As&lt;T&gt; asks it for more.
    /// </summary>
    [Guid("00000000-0000-0000-c000-000000000046")]
    public interface IUnknown : IDynamicCastable, IDisposable
    {
    }

    [Guid("00020400-0000-0000-c000-000000000046")]
    public interface IDispatch : IUnknown
    {
    }
}

/*
 * Owns one native handle for managed wrappers and lets instances be cast to interfaces they do not
 * declare. Through IDynamicInterfaceCastable, the runtime calls IsInterfaceImplemented, which
 * queries the handle for the interface's GUID. It then builds an instance of the matching
 * implementation type around the returned pointer and caches it per interface. GetQueryInterface
 * reads from that same cache, and Dispose releases the handle once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public partial class HandleOwner : IDisposable, IDynamicInterfaceCastable
    {
        /// <summary>
        /// Created on the first successful query. It is keyed by interface type handle and holds
        /// the implementation object built for that interface.
        /// </summary>
        private Dictionary<RuntimeTypeHandle, object> _typeToNativeImpl;
        protected IntPtr Handle_ = IntPtr.Zero;

        public HandleOwner(IntPtr h)
        {
            // A zero handle is rejected. A nonzero one is passed to TcTypeSystemLib_AddHandle,
            // unlike in the clsid constructor, whose handle comes from
            // TcTypeSystemLib_CreateHandle.
            if (h.ToInt64() == 0)
                throw new ArgumentException("Invalid Handle.");
            Handle_ = h;
            Native.TcTypeSystemLib_AddHandle(Handle_);
        }

        internal HandleOwner(Guid clsid)
        {
            var ptr = IntPtr.Zero;
            // A negative HRESULT throws through NativeException.Throw. A success that still
            // returns a zero pointer is rejected too.
            var nResult = Native.TcTypeSystemLib_CreateHandle(clsid, out ptr);
            if (nResult < 0)
                NativeException.Throw(nResult);
            if (ptr.ToInt64() == 0)
                throw new ArgumentException("Invalid Handle.");
            Handle_ = ptr;
        }

        ~HandleOwner()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool Disposing)
        {
            // Handle_ is zeroed after release, so a second Dispose, or the finalizer after
            // Dispose, does not release it again.
            if (Handle_.ToInt64() != 0)
            {
                Native.TcTypeSystemLib_ReleaseHandle(Handle_);
                Handle_ = IntPtr.Zero;
            }
        }

        internal IntPtr GetHandle()
        {
            return Handle_;
        }

        /// <summary>
        /// Objects that are not HandleOwner instances fall back to ImplementationFactory.
        /// </summary>
        internal static IntPtr GetHandlePtr(object o)
        {
            if (o is HandleOwner owner)
                return owner.GetHandle();
            return ImplementationFactory.GetHandlePtr(o);
        }

        public RuntimeTypeHandle GetInterfaceImplementation(RuntimeTypeHandle interfaceType)
        {
            return ImplementationFactory.GetDynamicInterfaceCastableImplementation(Type.GetTypeFromHandle(interfaceType)).TypeHandle;
        }

        public bool IsInterfaceImplemented(RuntimeTypeHandle interfaceType, bool throwIfNotImplemented)
        {
            // A cached entry answers at once. Otherwise every step below must succeed, and each
            // failure either throws NotImplementedException or returns false, depending on
            // throwIfNotImplemented.
            if (_typeToNativeImpl != null)
                if (_typeToNativeImpl.ContainsKey(interfaceType))
                    return true;

            var typ = Type.GetTypeFromHandle(interfaceType);
            if (!(Attribute.GetCustomAttribute(typ, typeof(GuidAttribute), false) is GuidAttribute giid))
            {
                if (throwIfNotImplemented) throw new NotImplementedException();
                return false;
            }

            if (!Guid.TryParse(giid.Value, out Guid iid))
            {
                if (throwIfNotImplemented) throw new NotImplementedException();
                return false;
            }

            var itftyp = ImplementationFactory.GetImplementationType(typ);
            
            if (itftyp == default(Type))
            {
                if (throwIfNotImplemented) throw new NotImplementedException();
                return false;
            }

            using (var iPtr = new SharedHandle())
            {
                if (Native.TcTypeSystemLib_QueryInterface(GetHandle(), iid, out iPtr.Ptr) < 0)
                {
                    if (throwIfNotImplemented) throw new NotImplementedException();
                    return false;
                }

                // The implementation type needs a non-public instance constructor with exactly one
                // parameter, which receives the queried interface pointer.
                var c = itftyp.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance).
                    FirstOrDefault(ctor => ctor.GetParameters().Length == 1);
                if (c == default(ConstructorInfo))
                {
                    if (throwIfNotImplemented) throw new NotImplementedException();
                    return false;
                }

                if (_typeToNativeImpl == null)
                    _typeToNativeImpl = new Dictionary<RuntimeTypeHandle, object>();
                // Because the result is cached here, the query and construction happen once per
                // interface per instance.
                _typeToNativeImpl.Add(interfaceType, c.Invoke(new object[] { iPtr.Ptr }));

                return true;
            }
        }

        /// <summary>
        /// Returns default(T), which is null for interfaces, when the interface is unavailable;
        /// nothing is thrown.
        /// </summary>
        public T GetQueryInterface<T>()
        {
            if (IsInterfaceImplemented(typeof(T).TypeHandle, false))
            {
                if (_typeToNativeImpl != null && _typeToNativeImpl.TryGetValue(typeof(T).TypeHandle, out var impl))
                    return (T)impl;
            }
            return default(T);  // not found
        }

        /// <summary>
        /// Returns true when As&lt;T&gt; gives a non-null result.
        /// </summary>
        public bool Is<T>(out T result)
        {
            result = As<T>();
            return result != null;
        }
    }
}

/*
 * Wraps a native type reference, which names a type by GUID and name. It also carries reference,
 * pointer-depth and const information and its own properties, and can be resolved against a type
 * system or asked for its bit size. Each member makes one Native call with the handle from
 * GetHandle(), and any negative HRESULT is passed to NativeException.Throw. Resolution and sizing
 * depend on the ITcTypeSystemEx passed in, so the same reference can give different results
 * against different type systems.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;

    internal class TcTypeRefImpl : HandleOwner, ITcTypeRef, IDynamicCastable, IDisposable
    {
        internal TcTypeRefImpl(IntPtr h)
            : base(h)
        {
        }

        public Guid TypeGuid
        {
            get
            {
                Guid ret;
                // The GUID is a value type filled through out, so unlike the string getters no
                // wrapper or disposal is involved.
                int hr = Native.ITcTypeRef_get_TypeGuid(GetHandle(), out ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public string TypeName
        {
            get
            {
                using (StringWrapper ret = new StringWrapper())
                {
                    // TypeName and TypeNameSpace are read by separate calls. Each one is copied
                    // from its StringWrapper before that wrapper is disposed.
                    int hr = Native.ITcTypeRef_get_TypeName(GetHandle(), out ret.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret.ToString();
                }
            }
        }

        public string TypeNameSpace
        {
            get
            {
                using (StringWrapper ret = new StringWrapper())
                {
                    int hr = Native.ITcTypeRef_get_TypeNameSpace(GetHandle(), out ret.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret.ToString();
                }
            }
        }

        public bool IsReference
        {
            get
            {
                int hr = Native.ITcTypeRef_get_IsReference(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public bool IsPointer
        {
            get
            {
                int hr = Native.ITcTypeRef_get_IsPointer(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public bool IsConst
        {
            get
            {
                int hr = Native.ITcTypeRef_get_IsConst(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public bool IsReferenceToConst
        {
            get
            {
                // IsReferenceToConst is its own native query. It is not computed here from
                // IsReference and IsConst.
                int hr = Native.ITcTypeRef_get_IsReferenceToConst(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public int PointerDepth
        {
            get
            {
                // Same kind of value as the PtrDepth or PointerDepth argument the factory takes
                // when it creates a reference, read back from the native object.
                int hr = Native.ITcTypeRef_get_PointerDepth(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public TcConstFlags ConstFlags
        {
            get
            {
                int hr = Native.ITcTypeRef_get_ConstFlags(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public ITcPropertyCollection Properties
        {
            get
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // A new TcPropertyCollection wrapper is built on each read, or null when the
                    // returned handle tests false.
                    int hr = Native.ITcTypeRef_get_Properties(GetHandle(), out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcPropertyCollection(ret.Ptr) : (ITcPropertyCollection)null;
                }
            }
        }

        public ITcProperty LookupProperty(string Name)
        {
            using (StringWrapper NameSW = new StringWrapper(Name))
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // If the name is not found, the result is decided natively: either a failure
                    // HRESULT to NativeException.Throw, or a handle that tests false and yields
                    // null.
                    int hr = Native.ITcTypeRef_LookupProperty(GetHandle(), NameSW.m_str, out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcPropertyImpl(ret.Ptr) : (ITcProperty)null;
                }
            }
        }

        public ITcType ResolveType(ITcTypeSystemEx pTypeSys, bool ResolveAlias = false, bool ResolvePtrRef = false)
        {
            using (SharedHandle ret = new SharedHandle())
            {
                // A null type system goes over as IntPtr.Zero. ResolveAlias and ResolvePtrRef both
                // default to false, so by default aliases and pointer/reference layers are passed
                // as not to be resolved.
                int hr = Native.ITcTypeRef_ResolveType(GetHandle(), pTypeSys != null ? HandleOwner.GetHandlePtr(pTypeSys) : IntPtr.Zero, ResolveAlias, ResolvePtrRef, out ret.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret ? new TcTypeImpl(ret.Ptr) : (ITcType)null;
            }
        }

        public long GetBitSize(ITcTypeSystemEx pTypeSys, TcTarget Target = TcTarget.TC_TARGET_32)
        {
            // The size depends on both the type system and Target, which defaults to TC_TARGET_32.
            // The factory likewise takes separate x86 and x64 bit sizes when it creates types.
            int hr = Native.ITcTypeRef_GetBitSize(GetHandle(), pTypeSys != null ? HandleOwner.GetHandlePtr(pTypeSys) : IntPtr.Zero, Target, out var ret);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
            return ret;
        }

        public bool IsConstPointer(int Lvl)
        {
            // Lvl is passed through unchecked; no comparison against PointerDepth is made in
            // managed code.
            int hr = Native.ITcTypeRef_IsConstPointer(GetHandle(), Lvl, out var ret);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
            return ret;
        }

        public bool IsPointerToConst(int Lvl)
        {
            // Asks about the pointed-to side at level Lvl, as opposed to IsConstPointer. Both take
            // the same unchecked level argument.
            int hr = Native.ITcTypeRef_IsPointerToConst(GetHandle(), Lvl, out var ret);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
            return ret;
        }
    }
}

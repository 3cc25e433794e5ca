/*
 * Wraps a native module class behind ITcModuleClass, forwarding each property, ToXmlString and
 * ExportTmc to a matching Native.ITcModuleClass_* call on the pointer from GetHandle(). The
 * HRESULT of each call is checked first and a failure goes to NativeException.Throw, so no output
 * of a failed call is read. IsLocked and Hash travel by value, and strings go through
 * StringWrapper. Related objects such as the vendor, GUID collections, licences, groups,
 * configurations, type system, module manager and library dependencies come back as SharedHandle
 * pointers that are wrapped in new managed objects, or null when the handle converts to false. The
 * two GUID collection setters send another wrapper's pointer, or IntPtr.Zero for null.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcModuleClassImpl : HandleOwner, ITcModuleClass
    {
        /// <summary>
        /// Stores the raw pointer through HandleOwner; every member reads it back with GetHandle().
        /// </summary>
        internal TcModuleClassImpl(IntPtr h)
            : base(h)
        {
        }

        public bool IsLocked
        {
            get
            {
                // The lock state is read fresh on each access, so a get after a set shows whatever
                // the native object kept.
                HRESULT hr = Native.ITcModuleClass_get_IsLocked(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                HRESULT hr = Native.ITcModuleClass_put_IsLocked(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public Guid Hash
        {
            get
            {
                // Hash is a Guid returned by value through the out argument, so no wrapper or
                // disposal is involved.
                HRESULT hr = Native.ITcModuleClass_get_Hash(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                HRESULT hr = Native.ITcModuleClass_put_Hash(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string GeneratedBy
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                // GeneratedBy, Comment, LibName and LibVersion all read through an empty
                // StringWrapper whose m_str the native getter fills, converted by ToString after
                // the success check.
                HRESULT hr = Native.ITcModuleClass_get_GeneratedBy(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                HRESULT hr = Native.ITcModuleClass_put_GeneratedBy(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public ITcVendor Vendor
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_Vendor(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // The TcVendorImpl receives handle.Ptr before the using scope ends, while the
                // SharedHandle still holds it; a handle that converts to false gives null.
                return (bool)handle ? new TcVendorImpl(handle.Ptr) : default;
            }
        }

        public ITcGuidCollection TypeGuids
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_TypeGuids(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // TypeGuids and ModuleGuids both come back as TcGuidCollection wrappers, and each
                // get builds a new wrapper around the pointer returned at that moment.
                return (bool)handle ? new TcGuidCollection(handle.Ptr) : default;
            }
            set
            {
                // Null becomes IntPtr.Zero; any other collection is reduced to the pointer from
                // HandleOwner.GetHandlePtr, the same path ModuleGuids uses below.
                HRESULT hr = Native.ITcModuleClass_put_TypeGuids(GetHandle(), value != null ? HandleOwner.GetHandlePtr(value) : IntPtr.Zero);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public ITcLicenceCollection Licences
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_Licences(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // Licences, Groups and Configurations have only getters here, so any change must
                // go through the returned collection objects.
                return (bool)handle ? new TcLicenceCollectionImpl(handle.Ptr) : default;
            }
        }

        public ITcGroupCollection Groups
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_Groups(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return (bool)handle ? new TcGroupCollectionImpl(handle.Ptr) : default;
            }
        }

        public ITcGuidCollection ModuleGuids
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_ModuleGuids(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return (bool)handle ? new TcGuidCollection(handle.Ptr) : default;
            }
            set
            {
                HRESULT hr = Native.ITcModuleClass_put_ModuleGuids(GetHandle(), value != null ? HandleOwner.GetHandlePtr(value) : IntPtr.Zero);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public ITcConfigurationCollection Configurations
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_Configurations(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return (bool)handle ? new TcConfigurationCollectionImpl(handle.Ptr) : default;
            }
        }

        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_TypeSystem(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // The type system comes back wrapped as TcTypeSystem and typed as ITcTypeSystemEx;
                // a handle that converts to false yields null.
                return (bool)handle ? new TcTypeSystem(handle.Ptr) : default;
            }
        }

        public ITcModuleClassManager ModuleManager
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_ModuleManager(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // The manager comes back as a TcModuleManager wrapper typed as
                // ITcModuleClassManager, or null for a false handle.
                return (bool)handle ? new TcModuleManager(handle.Ptr) : default;
            }
        }

        public string Comment
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcModuleClass_get_Comment(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                // A StringWrapper built from value supplies m_str to the native setter and is
                // disposed after the call, whether or not the HRESULT failed.
                HRESULT hr = Native.ITcModuleClass_put_Comment(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string ToXmlString()
        {
            using StringWrapper str = new StringWrapper();
            // The XML text is read from str.m_str only after the success check and converted by
            // ToString.
            HRESULT hr = Native.ITcModuleClass_ToXmlString(GetHandle(), out str.m_str);
            if (hr.Failed)
                NativeException.Throw(hr);
            return str.ToString();
        }

        public void ExportTmc(TcTmcExportFlags Flags, string FilePath)
        {
            using StringWrapper str = new StringWrapper(FilePath);
            // Flags are passed unchanged and the path as the wrapper's m_str; the only result is
            // the HRESULT, and a failed one goes to NativeException.Throw.
            HRESULT hr = Native.ITcModuleClass_ExportTmc(GetHandle(), Flags, str.m_str);
            if (hr.Failed)
                NativeException.Throw(hr);
        }

        public string LibName
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcModuleClass_get_LibName(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                // The library name is sent as a StringWrapper like the other string setters;
                // LibVersion below follows the same pattern.
                HRESULT hr = Native.ITcModuleClass_put_LibName(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string LibVersion
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcModuleClass_get_LibVersion(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                HRESULT hr = Native.ITcModuleClass_put_LibVersion(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        /// <summary>
        /// Library file dependencies come back as a TcFileEntryCollectionImpl around a new pointer
        /// on each read; only a getter is defined.
        /// </summary>
        public ITcFileEntryCollection LibFileDeps
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_LibFileDeps(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return (bool)handle ? new TcFileEntryCollectionImpl(handle.Ptr) : default;
            }
        }

        /// <summary>
        /// Class dependencies come back as a TcDependsOnCollectionImpl, or null when the handle
        /// converts to false; there is no setter.
        /// </summary>
        public ITcDependsOnCollection LibClassDeps
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcModuleClass_get_LibClassDeps(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return (bool)handle ? new TcDependsOnCollectionImpl(handle.Ptr) : default;
            }
        }
    }
}

/*
 * Wraps a native configuration object behind ITcConfiguration. Each property and ToXmlString
 * passes the pointer from GetHandle() to a matching Native.ITcConfiguration_* call and hands a
 * failed HRESULT to NativeException.Throw before any output is used. Strings travel through
 * StringWrapper and image bytes through ArrayWrapper or a plain array plus its length. Child
 * objects arrive as SharedHandle pointers that are wrapped in new managed objects. Nothing is
 * cached beyond the handle held by HandleOwner, so each read asks the native side again and builds
 * a fresh wrapper.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcConfigurationImpl : HandleOwner, ITcConfiguration
    {
        /// <summary>
        /// Passes the raw pointer straight to HandleOwner; GetHandle() returns it for every native
        /// call below.
        /// </summary>
        internal TcConfigurationImpl(IntPtr h)
            : base(h)
        {
        }

        public ITcLangTxt Name
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcConfiguration_get_Name(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // The TcLangTxtImpl is built inside the using scope, while the SharedHandle still
                // holds handle.Ptr; when the handle converts to false, the getter returns null
                // instead of a wrapper.
                return (bool)handle ? new TcLangTxtImpl(handle.Ptr) : default;
            }
            set
            {
                // A null value reaches the native side as IntPtr.Zero; any other value is reduced
                // to the pointer that HandleOwner.GetHandlePtr returns for it.
                HRESULT hr = Native.ITcConfiguration_put_Name(GetHandle(), value != null ? HandleOwner.GetHandlePtr(value) : IntPtr.Zero);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string Group
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                // The native getter fills str.m_str through the out argument, and ToString
                // converts it only after the success check.
                HRESULT hr = Native.ITcConfiguration_get_Group(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                // The StringWrapper built from value supplies m_str, and the using declaration
                // disposes it once the setter returns, on success or failure.
                HRESULT hr = Native.ITcConfiguration_put_Group(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public Guid Id
        {
            get
            {
                HRESULT hr = Native.ITcConfiguration_get_Id(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                HRESULT hr = Native.ITcConfiguration_put_Id(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public byte[] ImageData
        {
            get
            {
                using ArrayWrapper array = new ArrayWrapper();
                HRESULT hr = Native.ITcConfiguration_get_ImageData(GetHandle(), out array.m_psa);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // ArrayWrapper.ToArray turns the native array left in m_psa into a managed byte
                // array, reached only after the HRESULT check passed.
                array.ToArray(out byte[] data);
                return data;
            }
            set
            {
                // The length goes as its own argument: a 16-byte image sends 16, and a null value
                // sends null with length 0.
                HRESULT hr = Native.ITcConfiguration_put_ImageData(GetHandle(), value, value == null ? 0 : value.Length);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public ITcStringCollection ModuleConfigurations
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcConfiguration_get_ModuleConfigurations(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return (bool)handle ? new TcStringCollection(handle.Ptr) : default;
            }
        }

        public ITcPropertyCollection Properties
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcConfiguration_get_Properties(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return (bool)handle ? new TcPropertyCollection(handle.Ptr) : default;
            }
        }

        public string ToXmlString()
        {
            using StringWrapper str = new StringWrapper();
            HRESULT hr = Native.ITcConfiguration_ToXmlString(GetHandle(), out str.m_str);
            if (hr.Failed)
                NativeException.Throw(hr);
            return str.ToString();
        }
    }
}

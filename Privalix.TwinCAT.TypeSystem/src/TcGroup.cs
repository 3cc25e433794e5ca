/*
 * Wraps two native group objects. TcGroupInfoImpl only reads name, display name, default flag,
 * sort order, parent group, vendor info and image data. TcGroupImpl reads and writes the same
 * group fields and adds image upload and XML export. Every member passes the pointer from
 * GetHandle() to the matching Native call, and a failed HRESULT goes to NativeException.Throw
 * before any output is read. Strings pass through StringWrapper and image bytes through
 * ArrayWrapper when read and as a plain array with its length when written. No values are cached,
 * so each access queries the native object again.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Only getters and one method are defined, so this view can read a native group info but never
	/// change it.
	/// </summary>
	internal class TcGroupInfoImpl : HandleOwner, ITcGroupInfo
    {
        internal TcGroupInfoImpl(IntPtr h)
            : base(h)
        {
        }

        public string Name
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                // The empty StringWrapper receives the native string in m_str, and ToString
                // converts it after the success check; the same pattern serves DisplayName and
                // ParentGroup.
                HRESULT hr = Native.ITcGroupInfo_get_Name(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
        }

        public string DisplayName
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcGroupInfo_get_DisplayName(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
        }

        public bool IsDefault
        {
            get
            {
                // The flag comes back by value through the out argument, so there is no wrapper to
                // dispose; SortOrder below works the same way with a uint.
                HRESULT hr = Native.ITcGroupInfo_get_IsDefault(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        public uint SortOrder
        {
            get
            {
                HRESULT hr = Native.ITcGroupInfo_get_SortOrder(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        public string ParentGroup
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcGroupInfo_get_ParentGroup(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
        }

        public ITcVendorInfo VendorInfo
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcGroupInfo_get_VendorInfo(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // The TcVendorInfoImpl is created inside the using scope while handle.Ptr is still
                // held; a handle that converts to false yields null.
                return (bool)handle ? new TcVendorInfoImpl(handle.Ptr) : default;
            }
        }

        public byte[] GetImageData(bool x14)
        {
            using ArrayWrapper array = new ArrayWrapper();
            // x14 is forwarded unchanged; the native result in m_psa becomes a managed byte array
            // through ArrayWrapper.ToArray once the HRESULT check has passed.
            HRESULT hr = Native.ITcGroupInfo_GetImageData(GetHandle(), x14, out array.m_psa);
            if (hr.Failed)
                NativeException.Throw(hr);
            array.ToArray(out byte[] data);
            return data;
        }
    }

    /// <summary>
    /// Editable counterpart of TcGroupInfoImpl: each property has a setter that writes straight
    /// through to the native group, and it has no VendorInfo member but adds SetImageData and
    /// ToXmlString.
    /// </summary>
    internal class TcGroupImpl : HandleOwner, ITcGroup
    {
        internal TcGroupImpl(IntPtr h)
            : base(h)
        {
        }

        public string Name
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcGroup_get_Name(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                // The new name is copied into a StringWrapper whose m_str is what the native
                // setter receives; the using declaration disposes the wrapper after the call, even
                // when the failure path runs.
                HRESULT hr = Native.ITcGroup_put_Name(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string DisplayName
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcGroup_get_DisplayName(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                HRESULT hr = Native.ITcGroup_put_DisplayName(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public bool IsDefault
        {
            get
            {
                HRESULT hr = Native.ITcGroup_get_IsDefault(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                // Value types such as this bool and the uint sort order are passed directly, with
                // no wrapper involved.
                HRESULT hr = Native.ITcGroup_put_IsDefault(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public uint SortOrder
        {
            get
            {
                HRESULT hr = Native.ITcGroup_get_SortOrder(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                HRESULT hr = Native.ITcGroup_put_SortOrder(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string ParentGroup
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcGroup_get_ParentGroup(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                // Changing the parent only sends the new name to the native side; no check here
                // ties it to an existing group.
                HRESULT hr = Native.ITcGroup_put_ParentGroup(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public byte[] GetImageData(bool x14)
        {
            using ArrayWrapper array = new ArrayWrapper();
            HRESULT hr = Native.ITcGroup_GetImageData(GetHandle(), x14, out array.m_psa);
            if (hr.Failed)
                NativeException.Throw(hr);
            array.ToArray(out byte[] data);
            return data;
        }

        public void SetImageData(bool x14, byte[] pData)
        {
            // The count is derived here and sent apart from the array: a 32-byte image gives 32,
            // while null gives 0 and passes null as the data.
            var len = pData == null ? 0 : pData.Length;
            // x14 is forwarded unchanged together with the data and its count.
            HRESULT hr = Native.ITcGroup_SetImageData(GetHandle(), x14, pData, len);
            if (hr.Failed)
                NativeException.Throw(hr);
        }

        public string ToXmlString()
        {
            using StringWrapper str = new StringWrapper();
            // The XML text is whatever the native call writes into str.m_str, converted to a
            // managed string after the success check.
            HRESULT hr = Native.ITcGroup_ToXmlString(GetHandle(), out str.m_str);
            if (hr.Failed)
                NativeException.Throw(hr);
            return str.ToString();
        }
    }
}

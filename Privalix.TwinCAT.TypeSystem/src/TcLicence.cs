/*
 * Wraps three kinds of native licence objects in managed classes: a read-only licence info view,
 * an editable licence, and a read-only Tml licence. Each class keeps one native handle through
 * HandleOwner and fetches it with GetHandle on every call. No member caches a value, so every read
 * or write is a fresh native call that sees the native state at that moment. Each native call
 * returns an HRESULT, which is checked and, on failure, passed to NativeException.Throw before any
 * result is used. Strings, byte arrays and object pointers come back through StringWrapper,
 * ArrayWrapper and SharedHandle, which the using statements dispose when the member returns.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Read-only view of licence information; it has no setters, unlike TcLicenceImpl, which wraps
	/// the editable licence.
	/// </summary>
	internal class TcLicenceInfoImpl : HandleOwner, ITcLicenceInfo
    {
        /// <summary>
        /// The handle h goes unchanged to HandleOwner, and members read it back through GetHandle
        /// rather than keeping their own copy.
        /// </summary>
        internal TcLicenceInfoImpl(IntPtr h)
            : base(h)
        {
        }

        /// <summary>
        /// Read straight from the native object on every access, with no bounds checking in managed
        /// code.
        /// </summary>
        public uint NumInstances
        {
            get
            {
                // The native call fills result, and the getter returns it only after the HRESULT
                // check below.
                HRESULT hr = Native.ITcLicenceInfo_get_NumInstances(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        public Guid LicenceId
        {
            get
            {
                // Guid is a value type, so the caller receives its own copy of the id.
                HRESULT hr = Native.ITcLicenceInfo_get_LicenceId(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        public string OrderNo
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                // The native string arrives in m_str, and ToString copies it into a managed string
                // before the using block disposes the wrapper.
                HRESULT hr = Native.ITcLicenceInfo_get_OrderNo(GetHandle(), out str.m_str);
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
                HRESULT hr = Native.ITcLicenceInfo_get_DisplayName(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
        }

        public ITcLangTxt Comment
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                // handle.Ptr receives the native pointer, and the bool conversion of handle on the
                // return line decides whether a wrapper is built.
                HRESULT hr = Native.ITcLicenceInfo_get_Comment(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // When the conversion is true, a new TcLangTxtImpl is built on every read, so two
                // reads give two distinct wrapper objects; otherwise default, which is null for
                // this interface type, is returned.
                return (bool)handle ? new TcLangTxtImpl(handle.Ptr) : default;
            }
        }

        public byte[] ImageData
        {
            get
            {
                using ArrayWrapper array = new ArrayWrapper();
                // Each read makes the native call and allocates again, so code that reads
                // ImageData in a loop should keep the result in a local.
                HRESULT hr = Native.ITcLicenceInfo_get_ImageData(GetHandle(), out array.m_psa);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // The returned array is a managed copy, so changing it does not alter the native
                // image data.
                array.ToArray(out byte[] data);
                return data;
            }
        }

        public string SortOrder
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                // SortOrder comes back as text and is returned without any numeric parsing.
                HRESULT hr = Native.ITcLicenceInfo_get_SortOrder(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
        }

        public bool NoSelfGeneration
        {
            get
            {
                HRESULT hr = Native.ITcLicenceInfo_get_NoSelfGeneration(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        public uint Restriction
        {
            get
            {
                // Restriction is returned as the raw uint, and no mapping to named values is done
                // here.
                HRESULT hr = Native.ITcLicenceInfo_get_Restriction(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        /// <summary>
        /// Cat selects which category of licence information is counted; the count is whatever the
        /// native object reports for it.
        /// </summary>
        public uint GetNumLicenceInfos(TcLicenceCategory Cat)
        {
            // Cat is passed through as the enum value, and the count is not stored, so later
            // changes to the licence show up on the next call.
            HRESULT hr = Native.ITcLicenceInfo_GetNumLicenceInfos(GetHandle(), Cat, out var result);
            if (hr.Failed)
                NativeException.Throw(hr);
            return result;
        }
    }

    /// <summary>
    /// Editable licence; each setter writes through to the native object immediately, with no
    /// batching or rollback if a later setter fails.
    /// </summary>
    internal class TcLicenceImpl : HandleOwner, ITcLicence
    {
        /// <summary>
        /// As with the info class, h is handed to HandleOwner, and all reads and writes go through
        /// GetHandle.
        /// </summary>
        internal TcLicenceImpl(IntPtr h)
            : base(h)
        {
        }

        public uint NumInstances
        {
            get
            {
                HRESULT hr = Native.ITcLicence_get_NumInstances(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                // Any uint is passed as is; a range check, if there is one, is native and surfaces
                // as an exception.
                HRESULT hr = Native.ITcLicence_put_NumInstances(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public Guid LicenceId
        {
            get
            {
                HRESULT hr = Native.ITcLicence_get_LicenceId(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                // The new id goes straight to the native object, and no comparison with the old
                // value is made, so assigning the same id still makes a native call.
                HRESULT hr = Native.ITcLicence_put_LicenceId(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string OrderNo
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcLicence_get_OrderNo(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                // StringWrapper(value) builds the native string from the managed one, and the
                // using block disposes it after the call, whether the call succeeded or failed.
                HRESULT hr = Native.ITcLicence_put_OrderNo(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string DisplayName
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcLicence_get_DisplayName(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                HRESULT hr = Native.ITcLicence_put_DisplayName(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public ITcLangTxt Comment
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcLicence_get_Comment(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // Each read wraps the returned pointer in a new TcLangTxtImpl, so changes made
                // through one returned object are not tracked by this licence wrapper.
                return (bool)handle ? new TcLangTxtImpl(handle.Ptr) : default;
            }
            set
            {
                // A null comment is sent as IntPtr.Zero, following the same rule as the other
                // object setters.
                HRESULT hr = Native.ITcLicence_put_Comment(GetHandle(), value != null ? HandleOwner.GetHandlePtr(value) : IntPtr.Zero);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public byte[] ImageData
        {
            get
            {
                using ArrayWrapper array = new ArrayWrapper();
                // As in the info class, every read copies the image again, so reading twice gives
                // two separate arrays with equal contents.
                HRESULT hr = Native.ITcLicence_get_ImageData(GetHandle(), out array.m_psa);
                if (hr.Failed)
                    NativeException.Throw(hr);
                array.ToArray(out byte[] data);
                return data;
            }
            set
            {
                // A null image is sent with length 0; otherwise the length always equals the array
                // length.
                HRESULT hr = Native.ITcLicence_put_ImageData(GetHandle(), value, value == null ? 0 : value.Length);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public string SortOrder
        {
            get
            {
                using StringWrapper str = new StringWrapper();
                HRESULT hr = Native.ITcLicence_get_SortOrder(GetHandle(), out str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return str.ToString();
            }
            set
            {
                using StringWrapper str = new StringWrapper(value);
                // The sort order is stored as the given string, and no format check happens here.
                HRESULT hr = Native.ITcLicence_put_SortOrder(GetHandle(), str.m_str);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public bool NoSelfGeneration
        {
            get
            {
                HRESULT hr = Native.ITcLicence_get_NoSelfGeneration(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                // The flag goes to the native object as passed, with no managed check against the
                // other properties.
                HRESULT hr = Native.ITcLicence_put_NoSelfGeneration(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        public uint Restriction
        {
            get
            {
                HRESULT hr = Native.ITcLicence_get_Restriction(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
            set
            {
                // Any uint is passed through unchanged, and whether a value is accepted is decided
                // only by the native HRESULT.
                HRESULT hr = Native.ITcLicence_put_Restriction(GetHandle(), value);
                if (hr.Failed)
                    NativeException.Throw(hr);

            }
        }

        /// <summary>
        /// Use this count to bound the Index passed to RemoveLicenceInfo for the same category.
        /// </summary>
        public uint GetNumLicenceInfos(TcLicenceCategory Cat)
        {
            HRESULT hr = Native.ITcLicence_GetNumLicenceInfos(GetHandle(), Cat, out var result);
            if (hr.Failed)
                NativeException.Throw(hr);
            return result;
        }

        /// <summary>
        /// Index is zero-based within the category Cat; an out-of-range index is reported by the
        /// native call as a failure and thrown here.
        /// </summary>
        public void RemoveLicenceInfo(TcLicenceCategory Cat, uint Index)
        {
            // Example: if GetNumLicenceInfos(Cat) returns 3, Index can be 0, 1 or 2; nothing is
            // cached here, so read the count again after each removal before choosing the next
            // index.
            HRESULT hr = Native.ITcLicence_RemoveLicenceInfo(GetHandle(), Cat, Index);
            if (hr.Failed)
                NativeException.Throw(hr);
        }

        /// <summary>
        /// Removes every entry of category Cat only; entries of other categories stay.
        /// </summary>
        public void RemoveAllLicenceInfos(TcLicenceCategory Cat)
        {
            // This is one native call, however many entries the category holds, so it avoids a
            // loop of RemoveLicenceInfo calls.
            HRESULT hr = Native.ITcLicence_RemoveAllLicenceInfos(GetHandle(), Cat);
            if (hr.Failed)
                NativeException.Throw(hr);
        }

        public string ToXmlString()
        {
            using StringWrapper str = new StringWrapper();
            // The XML reflects every setter call already made, because each setter writes through
            // to the native object before returning.
            HRESULT hr = Native.ITcLicence_ToXmlString(GetHandle(), out str.m_str);
            if (hr.Failed)
                NativeException.Throw(hr);
            return str.ToString();
        }
    }

    /// <summary>
    /// Read-only wrapper for a licence object of the Tml kind; all members are getters plus XML
    /// export.
    /// </summary>
    internal class TcTmlLicenceImpl : HandleOwner, ITcTmlLicence
    {
        /// <summary>
        /// This wrapper has no setters, so the handle h is only ever used for reads and XML export.
        /// </summary>
        internal TcTmlLicenceImpl(IntPtr h)
            : base(h)
        {
        }

        public Guid LicenceId
        {
            get
            {
                // LicenceId and OemId are read by separate native calls, so they are two
                // independent Guid copies.
                HRESULT hr = Native.ITcTmlLicence_get_LicenceId(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        public Guid OemId
        {
            get
            {
                HRESULT hr = Native.ITcTmlLicence_get_OemId(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        public bool NoTrialLicense
        {
            get
            {
                // The flag is returned exactly as the native object reports it, with no managed
                // default when the call succeeds.
                HRESULT hr = Native.ITcTmlLicence_get_NoTrialLicense(GetHandle(), out var result);
                if (hr.Failed)
                    NativeException.Throw(hr);
                return result;
            }
        }

        /// <summary>
        /// Returns null when the native side reports no comment object.
        /// </summary>
        public ITcLangTxt Comment
        {
            get
            {
                using SharedHandle handle = new SharedHandle();
                HRESULT hr = Native.ITcTmlLicence_get_Comment(GetHandle(), out handle.Ptr);
                if (hr.Failed)
                    NativeException.Throw(hr);
                // A new TcLangTxtImpl is created on each read that returns a pointer, matching the
                // Comment getters of the other two classes.
                return (bool)handle ? new TcLangTxtImpl(handle.Ptr) : default;
            }
        }

        public string ToXmlString()
        {
            using StringWrapper str = new StringWrapper();
            // The XML comes from the native side at call time, so it matches the values that the
            // getters above return.
            HRESULT hr = Native.ITcTmlLicence_ToXmlString(GetHandle(), out str.m_str);
            if (hr.Failed)
                NativeException.Throw(hr);
            return str.ToString();
        }
    }
}

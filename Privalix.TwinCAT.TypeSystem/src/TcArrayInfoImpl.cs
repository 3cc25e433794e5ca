/*
 * Exposes one dimension entry of a native array description as read-only properties: lower and
 * upper bound, element count, pointer/reference flags, level, and an XML rendering. Each getter
 * makes its own call on the handle from GetHandle(), so nothing is cached. Any negative HRESULT
 * from that call is passed to NativeException.Throw before the out value is returned.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;

    internal class TcArrayInfoImpl : HandleOwner, ITcArrayInfo, IDynamicCastable, IDisposable
    {
        internal TcArrayInfoImpl(IntPtr h)
            : base(h)
        {
        }

        public int LowerBound
        {
            get
            {
                // `out var` takes its type from the Native declaration, so ret is an int here and
                // the property returns it unchanged.
                int hr = Native.ITcArrayInfo_get_LowerBound(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public uint Elements
        {
            get
            {
                // The element count comes from its own native call as a uint. It is not worked out
                // from LowerBound and UpperBound in managed code.
                int hr = Native.ITcArrayInfo_get_Elements(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public int UpperBound
        {
            get
            {
                int hr = Native.ITcArrayInfo_get_UpperBound(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public uint PtrToLevel
        {
            get
            {
                // PtrToLevel and Level are separate native reads. Neither is derived from the
                // other or from the boolean flags below.
                int hr = Native.ITcArrayInfo_get_PtrToLevel(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public bool IsPtrTo
        {
            get
            {
                // IsPtrTo, IsRefTo and IsPtrRefTo are three independent calls. Reading all of them
                // means three native round trips, not one combined snapshot.
                int hr = Native.ITcArrayInfo_get_IsPtrTo(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public bool IsRefTo
        {
            get
            {
                int hr = Native.ITcArrayInfo_get_IsRefTo(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public bool IsPtrRefTo
        {
            get
            {
                int hr = Native.ITcArrayInfo_get_IsPtrRefTo(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public uint Level
        {
            get
            {
                int hr = Native.ITcArrayInfo_get_Level(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public string ToXmlString()
        {
            // The native side writes its string into the wrapper's m_str. ToString converts it to
            // a managed string before the using block disposes the wrapper.
            using (StringWrapper String = new StringWrapper())
            {
                int hr = Native.ITcArrayInfo_ToXmlString(GetHandle(), out String.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return String.ToString();
            }
        }
    }
}

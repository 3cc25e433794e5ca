/*
 * Gives .NET property access to a native context object through a handle it is given but does not
 * create. Each property getter calls the matching Native get function with GetHandle() and an out
 * variable, and each setter calls the put function with the new value. A negative HRESULT from
 * either goes to NativeException.Throw. Nothing is cached, so every read and write is a native
 * call, and two reads may differ if the native object changes in between. Name, Xml and
 * ToXmlString move text through StringWrapper.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    /// <summary>
    /// Only the internal constructor exists, so instances come from code in this assembly that
    /// already holds a native context handle.
    /// </summary>
    internal class TcContextImpl : HandleOwner, ITcContext,  IDisposable
    {
        internal TcContextImpl(IntPtr h)
            : base(h)
        {
        }

        /// <summary>
        /// Numeric and enum properties marshal by value: the native getter fills the out variable,
        /// which is returned as is, with no range check here.
        /// </summary>
        public uint Id { 
            get {
                // x needs no initial value because the native call takes it as an out argument.
                uint x;
                int hr = Native.ITcContext_get_Id(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            // The value is sent unchanged, with no check in this wrapper.
            set {
                int hr = Native.ITcContext_put_Id(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string Name { 
            get {
                // The getter receives the string in the StringWrapper's m_str and converts it with
                // ToString inside the using block, before the wrapper is disposed.
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcContext_get_Name(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                // The setter builds a StringWrapper from value and passes its m_str. The wrapper
                // is disposed only after the native call returns, so it lives for the whole call.
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcContext_put_Name(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        /// <summary>
        /// AdsPort is a ushort, so values above 65535 cannot be passed.
        /// </summary>
        public ushort AdsPort { 
            get {
                ushort x;
                int hr = Native.ITcContext_get_AdsPort(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_AdsPort(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint CycleTime { 
            get {
                uint x;
                int hr = Native.ITcContext_get_CycleTime(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_CycleTime(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// Any TcContextFlags value, including one that names no enum member, is forwarded to and
        /// from native code as given.
        /// </summary>
        public TcContextFlags Flags { 
            get {
                TcContextFlags x;
                int hr = Native.ITcContext_get_Flags(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Flags(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public TcCtxManualConfig ManualConfig { 
            get {
                TcCtxManualConfig x;
                int hr = Native.ITcContext_get_ManualConfig(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_ManualConfig(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// Priority and SortOrder are separate uint values; this wrapper does not relate them.
        /// </summary>
        public uint Priority { 
            get {
                uint x;
                int hr = Native.ITcContext_get_Priority(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Priority(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint SortOrder { 
            get {
                uint x;
                int hr = Native.ITcContext_get_SortOrder(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_SortOrder(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint Index { 
            get {
                uint x;
                int hr = Native.ITcContext_get_Index(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Index(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// Xml has both a getter and a setter, while ToXmlString below only reads. They are
        /// separate native calls, and their outputs are not compared here.
        /// </summary>
        public string Xml { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcContext_get_Xml(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcContext_put_Xml(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        /// <summary>
        /// DependsOn holds a TcContextType value, not a reference to another context object.
        /// </summary>
        public TcContextType DependsOn { 
            get {
                TcContextType x;
                int hr = Native.ITcContext_get_DependsOn(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_DependsOn(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public uint Otcid { 
            get {
                uint x;
                int hr = Native.ITcContext_get_Otcid(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcContext_put_Otcid(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// IsLocked has no setter, so callers cannot change it through this class.
        /// </summary>
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcContext_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        /// <summary>
        /// This follows the same string path as the Name getter. A negative HRESULT is handed to
        /// NativeException.Throw before ToString is reached.
        /// </summary>
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                int hr = Native.ITcContext_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
    }
#pragma warning restore 1591
}

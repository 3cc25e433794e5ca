/*
 * Wraps a native context object, reached through the handle held by the HandleOwner base, as a set
 * of read-write properties, a read-only lock flag and an XML export. Every accessor makes a fresh
 * native call with GetHandle() and keeps no copy of the value, so two reads can differ if the
 * native object changed in between. Numbers and enums come back through out parameters, and
 * strings through a GetStringCallback that stores the delivered text in a captured local. A
 * non-zero result code is handed to Marshal.ThrowExceptionForHR, which turns failure codes into
 * exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcContext : HandleOwner, ITcContext
    {


        /// <summary>
        /// The handle is passed unchanged to the HandleOwner base; it is internal, so only library
        /// code that already holds a native handle builds these wrappers.
        /// </summary>
        internal TcContext(nint h) :

            base(h)

        {
        }


        public uint Id
        {
            get
            {

                // The out value is used only when the call succeeds, because a failure code throws
                // before it is returned.
                uint ctxId;
                int _res = Native.ITcContext_get_Id(GetHandle(), out ctxId);
                if (_res != 0)
                {
                    // ThrowExceptionForHR throws only for failure HRESULTs, which are negative. A
                    // positive non-zero code such as S_FALSE falls through, and the out value is
                    // returned as if the call had succeeded.
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ctxId;
            }

            set
            {

                // The new id is written straight to the native object with no range check on this
                // side. Any rejection by the native side shows up only as a failure code thrown
                // here.
                int _res = Native.ITcContext_put_Id(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string Name
        {
            get
            {

                // It starts empty so that, if the native call succeeds without invoking the
                // callback, the getter returns an empty string rather than null.
                string sPtr = "";
                // The lambda captures sPtr, so the context argument can be IntPtr.Zero. If the
                // callback fires more than once, the last string wins. The lambda returns 0 to the
                // native caller.
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                int _res = Native.ITcContext_get_Name(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                // Unlike TcFileEntry.SetSourceAndTarget, this setter does not map null to an empty
                // string; value is forwarded exactly as given.
                int _res = Native.ITcContext_put_Name(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public ushort AdsPort
        {
            get
            {

                ushort usPort;
                int _res = Native.ITcContext_get_AdsPort(GetHandle(), out usPort);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return usPort;
            }

            set
            {

                // The port is a ushort, so the type itself keeps every value within 0 to 65535
                // before it reaches native code.
                int _res = Native.ITcContext_put_AdsPort(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public uint CycleTime
        {
            get
            {

                uint ulCycleTimeInNanoSeconds;
                // The value is returned as a raw uint with no unit conversion, so callers must use
                // whatever unit the native side stores.
                int _res = Native.ITcContext_get_CycleTime(GetHandle(), out ulCycleTimeInNanoSeconds);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ulCycleTimeInNanoSeconds;
            }

            set
            {

                int _res = Native.ITcContext_put_CycleTime(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public TcContextFlags Flags
        {
            get
            {

                TcContextFlags eFlags;
                // An enum out parameter carries its underlying integer, so bits that
                // TcContextFlags does not name still come through unchanged.
                int _res = Native.ITcContext_get_Flags(GetHandle(), out eFlags);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return eFlags;
            }

            set
            {

                int _res = Native.ITcContext_put_Flags(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public TcCtxManualConfig ManualConfig
        {
            get
            {

                TcCtxManualConfig eManualConfig;
                // This is the same enum pattern as Flags: the raw TcCtxManualConfig value is
                // returned without validation against the declared members.
                int _res = Native.ITcContext_get_ManualConfig(GetHandle(), out eManualConfig);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return eManualConfig;
            }

            set
            {

                int _res = Native.ITcContext_put_ManualConfig(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public uint Priority
        {
            get
            {

                uint ulPriority;
                int _res = Native.ITcContext_get_Priority(GetHandle(), out ulPriority);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ulPriority;
            }

            set
            {

                int _res = Native.ITcContext_put_Priority(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public uint SortOrder
        {
            get
            {

                uint ulSortOrder;
                int _res = Native.ITcContext_get_SortOrder(GetHandle(), out ulSortOrder);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ulSortOrder;
            }

            set
            {

                int _res = Native.ITcContext_put_SortOrder(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public uint Index
        {
            get
            {

                uint ulIndex;
                int _res = Native.ITcContext_get_Index(GetHandle(), out ulIndex);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ulIndex;
            }

            set
            {

                int _res = Native.ITcContext_put_Index(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string Xml
        {
            get
            {

                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                // The Xml property is read through its own native getter. ToXmlString below calls
                // a separate native export using the same capture-callback pattern.
                int _res = Native.ITcContext_get_Xml(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcContext_put_Xml(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public TcContextType DependsOn
        {
            get
            {

                TcContextType eDependsOn;
                // DependsOn is typed TcContextType and comes back as a plain enum value, not as a
                // reference to another TcContext wrapper.
                int _res = Native.ITcContext_get_DependsOn(GetHandle(), out eDependsOn);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return eDependsOn;
            }

            set
            {

                int _res = Native.ITcContext_put_DependsOn(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public uint Otcid
        {
            get
            {

                uint ulOTCID;
                int _res = Native.ITcContext_get_Otcid(GetHandle(), out ulOTCID);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ulOTCID;
            }

            set
            {

                int _res = Native.ITcContext_put_Otcid(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        /// <summary>
        /// The property is read-only: there is no setter, so the lock state can be queried but not
        /// changed through this wrapper.
        /// </summary>
        public bool IsLocked
        {
            get
            {

                bool tcVtBool;
                int _res = Native.ITcContext_get_IsLocked(GetHandle(), out tcVtBool);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return tcVtBool;
            }


        }

        /// <summary>
        /// The XML text is produced by a dedicated native export and delivered through a capture
        /// callback. It is an empty string if the callback is never called.
        /// </summary>
        public string ToXmlString()
        {

            string bstrStr = "";
            Native.GetStringCallback _cb = (_c, _s) => { bstrStr = _s; return 0; };
            int _res = Native.ITcContext_ToXmlString(GetHandle(), _cb, IntPtr.Zero);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }

            return bstrStr;
        }

    }

}

/*
 * Wraps a native group record holding a name, a display name, a default flag, a sort order, a
 * parent-group name and image bytes, plus a read-only XML export. The parent group is exposed as a
 * plain string, not as a wrapper object. Image data is fetched in two native calls: the first
 * reports a size, and the second fills an unmanaged buffer that is copied into a managed array and
 * then freed. Every other member is a single native call whose non-zero result goes to
 * Marshal.ThrowExceptionForHR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcGroup : HandleOwner, ITcGroup
    {


        internal TcGroup(nint h) :

            base(h)

        {
        }


        public string Name
        {
            get
            {

                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                // Name and DisplayName are read by separate native getters, so changing one
                // through its setter does not touch the other on this side.
                int _res = Native.ITcGroup_get_Name(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcGroup_put_Name(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string DisplayName
        {
            get
            {

                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                int _res = Native.ITcGroup_get_DisplayName(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcGroup_put_DisplayName(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public bool IsDefault
        {
            get
            {

                bool tcVtBool;
                // The default flag is a plain bool read and written directly, and this wrapper
                // does not coordinate it with other groups.
                int _res = Native.ITcGroup_get_IsDefault(GetHandle(), out tcVtBool);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return tcVtBool;
            }

            set
            {

                int _res = Native.ITcGroup_put_IsDefault(GetHandle(), value);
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
                int _res = Native.ITcGroup_get_SortOrder(GetHandle(), out ulSortOrder);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ulSortOrder;
            }

            set
            {

                int _res = Native.ITcGroup_put_SortOrder(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string ParentGroup
        {
            get
            {

                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                // The parent is returned as a string, and it is empty when the native side
                // delivers none.
                int _res = Native.ITcGroup_get_ParentGroup(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcGroup_put_ParentGroup(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public byte[] GetImageData(bool bValue)
        {

            // nSize starts at 0 and pBytes at zero, so the first call passes no buffer. The code
            // then uses the nSize it gets back as the count to allocate.
            int nSize = 0;
            nint pBytes = IntPtr.Zero;

            try
            {
                int _res = Native.ITcGroup_GetImageData(GetHandle(), bValue, pBytes, ref nSize);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                // This allocates the unmanaged buffer that the second call fills. Marshal.Copy
                // below takes only nSize bytes from it.
                pBytes = Marshal.AllocHGlobal(nSize * Marshal.SizeOf<int>());
                // The second call can update nSize again, and the copy uses that latest value. For
                // example, if the second call reports 1200, a 1200-byte array is returned.
                _res = Native.ITcGroup_GetImageData(GetHandle(), bValue, pBytes, ref nSize);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                // When nSize is 0, the result is an empty array, not null.
                byte[] _pData = new byte[nSize];
                Marshal.Copy(pBytes, _pData, 0, nSize);
                return _pData;
            }
            finally
            {
                // FreeHGlobal runs on every path. If the first call throws, pBytes is still
                // IntPtr.Zero, which FreeHGlobal treats as a no-op.
                Marshal.FreeHGlobal(pBytes);
            }

        }

        public void SetImageData(bool bValue, byte[] pData)
        {



            // A null array is sent with length 0 instead of throwing on pData.Length; otherwise
            // the full array length goes along with the bytes.
            int length = pData == null ? 0 : pData.Length;
            int _res = Native.ITcGroup_SetImageData(GetHandle(), bValue, pData, length);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }
            return;

        }

        public string ToXmlString()
        {

            string bstrStr = "";
            Native.GetStringCallback _cb = (_c, _s) => { bstrStr = _s; return 0; };
            // The XML export returns an empty string if the native side never calls the callback.
            int _res = Native.ITcGroup_ToXmlString(GetHandle(), _cb, IntPtr.Zero);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }

            return bstrStr;
        }

    }

}

/*
 * Wraps a native relation map entry handle and reads four unsigned values: two bit offsets, a bit
 * size and a level. It also produces an XML rendering. Each getter makes one Native call on the
 * handle, using an out parameter or a string callback. A failure code becomes an exception through
 * Marshal.ThrowExceptionForHR before the value is returned.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcRelationMapEntry
        : HandleOwner
        , ITcRelationMapEntry
    {
        internal TcRelationMapEntry(IntPtr h) : base(h) { }

        public uint BitOffsOwn
        {
            get
            {
                uint __pBitOffsOwn__;
                var result = Native.ITcRelationMapEntry_get_BitOffsOwn(GetHandle(), out __pBitOffsOwn__);
                // A nonzero success code such as S_FALSE passes ThrowExceptionForHR without
                // throwing, leaving the out value as the native side set it.
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pBitOffsOwn__;
            }
        }

        public uint BitOffsType
        {
            get
            {
                uint __pBitOffsType__;
                var result = Native.ITcRelationMapEntry_get_BitOffsType(GetHandle(), out __pBitOffsType__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pBitOffsType__;
            }
        }

        public uint BitSize
        {
            get
            {
                uint __pBitSize__;
                var result = Native.ITcRelationMapEntry_get_BitSize(GetHandle(), out __pBitSize__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pBitSize__;
            }
        }

        public uint Level
        {
            get
            {
                uint __pLevel__;
                var result = Native.ITcRelationMapEntry_get_Level(GetHandle(), out __pLevel__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pLevel__;
            }
        }

        public string ToXmlString()
        {
            var __pStr__ = "";
            // Captures the last string reported, or returns "" if none arrives.
            var c = new Native.GetStringCallback((Ctx, Str) =>
            {
                __pStr__ = Str;
                return 0;
            });

            var result = Native.ITcRelationMapEntry_ToXmlString(GetHandle(), c, System.IntPtr.Zero);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pStr__;
        }
    }
}

/*
 * Extends the parameter wrapper with array shape: element and dimension counts, and reading,
 * replacing, appending and removing single dimensions given as TcDimData values. Each member is
 * one native call whose nonzero result goes to Marshal.ThrowExceptionForHR. Nothing is cached, so
 * after SetDim, AddDim, RemoveDim or ChangeElmCnt the counts must be read again to see the change.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcArrayParameter : TcParameter, ITcArrayParameter {
        internal TcArrayParameter(IntPtr h) : base(h) { }
        public Int32 ElmCount {
            get {
                Int32 ElmCount;
                Int32 res = Native.ITcArrayParameter_get_ElmCount(GetHandle(), out ElmCount);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return ElmCount;
            }
        }
        public Int32 DimCount {
            get {
                Int32 DimCount;
                Int32 res = Native.ITcArrayParameter_get_DimCount(GetHandle(), out DimCount);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return DimCount;
            }
        }
        /// <summary>
        /// Index is not checked here; how an out-of-range value is handled rests with the native
        /// call.
        /// </summary>
        public TcDimData GetDim(Int32 Index) {
            TcDimData DimData;
            Int32 res = Native.ITcArrayParameter_GetDim(GetHandle(), Index, out DimData);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return DimData;
        }
        public void SetDim(Int32 Index, TcDimData DimData) {
            Int32 res = Native.ITcArrayParameter_SetDim(GetHandle(), Index, DimData);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        public void AddDim(TcDimData DimData) {
            Int32 res = Native.ITcArrayParameter_AddDim(GetHandle(), DimData);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        public void RemoveDim(Int32 Index) {
            Int32 res = Native.ITcArrayParameter_RemoveDim(GetHandle(), Index);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        public void ChangeElmCnt(Int32 Index, Int32 Count) {
            Int32 res = Native.ITcArrayParameter_ChangeElmCnt(GetHandle(), Index, Count);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
    }
}

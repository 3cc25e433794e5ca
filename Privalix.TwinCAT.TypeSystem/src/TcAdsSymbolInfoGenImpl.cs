/*
 * Wraps a native symbol-information generator, reached through the handle held by HandleOwner.
 * Symbols can be added from loose values (name, type GUID, port, index group, index offset,
 * properties and comment) or as existing ITcSymbol objects. GenerateSymbolInfoOfPort then returns
 * the generated content for one port as a byte array. Each member passes GetHandle() to one Native
 * function, and any negative HRESULT goes to NativeException.Throw. The symbols gathered so far
 * live in the native object, so the order of Reset, the Add calls and generation is governed
 * there, not by any managed state.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;

    internal class TcAdsSymbolInfoGenImpl : HandleOwner, ITcAdsSymbolInfoGen, IDynamicCastable, IDisposable
    {
        internal TcAdsSymbolInfoGenImpl(IntPtr h)
            : base(h)
        {
        }

        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                // The native call writes straight into ret.Ptr. If that handle tests false, the
                // property yields null; otherwise it yields a TcTypeSystem built from the pointer.
                // The using block disposes ret only after that constructor has run.
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcAdsSymbolInfoGen_get_TypeSystem(GetHandle(), out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcTypeSystem(ret.Ptr) : (ITcTypeSystemEx)null;
                }
            }
        }

        public void AddNewSymbol(string Name, System.Guid TypeId, int Port, long IndexGroup, long IndexOffset, ITcPropertyCollection pProps, string Comment)
        {
            // Both strings are marshalled through StringWrapper, and their m_str fields are what
            // cross to native code. The nested using blocks keep both wrappers alive until the
            // native call has returned.
            using (StringWrapper ToNameSW = new StringWrapper(Name))
            {
                using (StringWrapper ToCommentSW = new StringWrapper(Comment))
                {
                    // Index group and offset go across as 64-bit values exactly as given. A null
                    // property collection is sent as IntPtr.Zero rather than rejected here.
                    int hr = Native.ITcAdsSymbolInfoGen_AddNewSymbol(GetHandle(), ToNameSW.m_str, TypeId, Port, IndexGroup, IndexOffset, pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, ToCommentSW.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return;
                }
            }
        }

        public void AddSymbol(ITcSymbol pSymbol)
        {
            // A null symbol is not checked here; it is sent to native code as IntPtr.Zero.
            int hr = Native.ITcAdsSymbolInfoGen_AddSymbol(GetHandle(), pSymbol != null ? HandleOwner.GetHandlePtr(pSymbol) : IntPtr.Zero);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void Reset()
        {
            int hr = Native.ITcAdsSymbolInfoGen_Reset(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public byte[] GenerateSymbolInfoOfPort(int Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content)
        {
            // The native call fills the wrapper's m_psa array. ToArray then copies it into a
            // managed byte[], and the wrapper is disposed only after that copy.
            using (ArrayWrapper SymbolFileBytesAW = new ArrayWrapper())
            {
                int hr = Native.ITcAdsSymbolInfoGen_GenerateSymbolInfoOfPort(GetHandle(), Port, Version, Content, out SymbolFileBytesAW.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                byte[] symbolFileBytes;
                SymbolFileBytesAW.ToArray(out symbolFileBytes);
                return symbolFileBytes;
            }
        }
    }
}

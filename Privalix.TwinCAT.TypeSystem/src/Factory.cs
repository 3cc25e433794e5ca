/*
 * Creates native type-system objects for the managed side: every method asks
 * Native.TcTypeSystemLib_CreateHandle for a new instance of the class named by one Native.CLSID_
 * constant, checks the returned code and wraps the handle in the managed class of the same name.
 * The methods share no state and need no calling order, and each call makes a separate native
 * object. A negative code goes to NativeException.Throw, the same failure rule HRESULT.Failed
 * keeps, so zero and positive codes both count as success and a code of 1 still yields a wrapper.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    public static class Factory
    {
        /// <summary>
        /// Builds a TcGuidCollection; the handle written to the out variable goes straight to the
        /// wrapper's constructor, and nothing in this method releases it.
        /// </summary>
        public static TcGuidCollection CreateTcGuidCollection()
        {
            IntPtr handle = IntPtr.Zero;
            // The CLSID picks the native class and must stay paired with the wrapper built below,
            // or that wrapper would sit on a handle of another class.
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcGuidCollection, out handle);
            if(result < 0)
            {
                // Only the sign of the code decides: a result of -1 comes here, while 0 and 1 both
                // fall through to the wrapper.
                NativeException.Throw(result);
            }  
            return new TcGuidCollection(handle);
        }

        /// <summary>
        /// Builds a TcStringCollection by the same create, sign-check and wrap steps as above.
        /// </summary>
        public static TcStringCollection CreateTcStringCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcStringCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcStringCollection(handle);
        }

        /// <summary>
        /// Builds a TcNvpCollection; this static class caches nothing, so two calls give two
        /// distinct native objects.
        /// </summary>
        public static TcNvpCollection CreateTcNvpCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcNvpCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcNvpCollection(handle);
        }

        /// <summary>
        /// Builds a TcArrayInfoCollection; a factory for another class needs its own CLSID constant
        /// in Native and a copy of this shape.
        /// </summary>
        public static TcArrayInfoCollection CreateTcArrayInfoCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcArrayInfoCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcArrayInfoCollection(handle);
        }

        /// <summary>
        /// Builds a TcEnumInfoCollection, handing the constructor the handle exactly as the native
        /// call wrote it.
        /// </summary>
        public static TcEnumInfoCollection CreateTcEnumInfoCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcEnumInfoCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcEnumInfoCollection(handle);
        }

        /// <summary>
        /// Builds a TcPropertyCollection; the method touches no fields, so concurrent calls share
        /// nothing in this class.
        /// </summary>
        public static TcPropertyCollection CreateTcPropertyCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcPropertyCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcPropertyCollection(handle);
        }

        /// <summary>
        /// Builds a TcNamedConstantCollection, passing any negative code unchanged to
        /// NativeException.Throw.
        /// </summary>
        public static TcNamedConstantCollection CreateTcNamedConstantCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcNamedConstantCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcNamedConstantCollection(handle);
        }

        /// <summary>
        /// Builds a TcValueCollection; any code that passes the result &lt; 0 test, 0 or positive,
        /// gets wrapped.
        /// </summary>
        public static TcValueCollection CreateTcValueCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcValueCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcValueCollection(handle);
        }

        /// <summary>
        /// Builds a TcSymbolCollection from its CLSID alone, with no arguments, so the native class
        /// sets its initial contents.
        /// </summary>
        public static TcSymbolCollection CreateTcSymbolCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcSymbolCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcSymbolCollection(handle);
        }

        /// <summary>
        /// Builds a TcMethodCollection; callers get the concrete wrapper type, not an interface.
        /// </summary>
        public static TcMethodCollection CreateTcMethodCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcMethodCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcMethodCollection(handle);
        }

        /// <summary>
        /// Builds a TcMethodParamCollection from its CLSID, wrapping the fresh handle.
        /// </summary>
        public static TcMethodParamCollection CreateTcMethodParamCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcMethodParamCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcMethodParamCollection(handle);
        }

        /// <summary>
        /// Builds a TcSubItemCollection; the initial IntPtr.Zero is replaced by whatever the native
        /// call writes out.
        /// </summary>
        public static TcSubItemCollection CreateTcSubItemCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcSubItemCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcSubItemCollection(handle);
        }

        /// <summary>
        /// Builds a TcPropertyItemCollection, a class separate from TcPropertyCollection with its
        /// own CLSID.
        /// </summary>
        public static TcPropertyItemCollection CreateTcPropertyItemCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcPropertyItemCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcPropertyItemCollection(handle);
        }

        /// <summary>
        /// Builds a TcRelationCollection; its wrapper is constructed only after the code check.
        /// </summary>
        public static TcRelationCollection CreateTcRelationCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcRelationCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcRelationCollection(handle);
        }

        /// <summary>
        /// Builds a TcRelationMapEntryCollection through the same native create call used by every
        /// method here.
        /// </summary>
        public static TcRelationMapEntryCollection CreateTcRelationMapEntryCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcRelationMapEntryCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcRelationMapEntryCollection(handle);
        }

        /// <summary>
        /// Builds a TcTypeCollection; each call is independent of any other object made by this
        /// class.
        /// </summary>
        public static TcTypeCollection CreateTcTypeCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeCollection(handle);
        }

        /// <summary>
        /// Builds a TcTypeRefCollection, a class separate from TcTypeCollection with its own CLSID.
        /// </summary>
        public static TcTypeRefCollection CreateTcTypeRefCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeRefCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeRefCollection(handle);
        }

        /// <summary>
        /// Builds a TcFormatCollection, checking the code before the handle is used.
        /// </summary>
        public static TcFormatCollection CreateTcFormatCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcFormatCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcFormatCollection(handle);
        }

        /// <summary>
        /// Builds a TcDefaultCollection; a negative code is handed on as is, without translation
        /// here.
        /// </summary>
        public static TcDefaultCollection CreateTcDefaultCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcDefaultCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcDefaultCollection(handle);
        }

        /// <summary>
        /// Builds a TcCauseRemedyCollection, the concrete class matching the cause-remedy
        /// forwarding interface elsewhere in this namespace.
        /// </summary>
        public static TcCauseRemedyCollection CreateTcCauseRemedyCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcCauseRemedyCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcCauseRemedyCollection(handle);
        }

        /// <summary>
        /// Builds a TcEventInfoCollection from its CLSID with the usual sign check.
        /// </summary>
        public static TcEventInfoCollection CreateTcEventInfoCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcEventInfoCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcEventInfoCollection(handle);
        }

        /// <summary>
        /// Builds a TcTypeSystemCollection; like the rest it returns a new native object on every
        /// call.
        /// </summary>
        public static TcTypeSystemCollection CreateTcTypeSystemCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeSystemCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeSystemCollection(handle);
        }

        /// <summary>
        /// Builds a TcTypeSystemProvider; though its name has no Collection suffix, it goes through
        /// the same native call and check.
        /// </summary>
        public static TcTypeSystemProvider CreateTcTypeSystemProvider()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeSystemProvider, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeSystemProvider(handle);
        }
    }
}

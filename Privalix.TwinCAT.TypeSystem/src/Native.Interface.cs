/*
 * Declares, in one part of the Native class, a set of class-identifier Guids and the delegate
 * signatures for callbacks raised from native code. Each delegate is marked for the cdecl calling
 * convention and returns an Int32 to its native caller. Each takes an opaque context pointer first
 * and the pointer of the raising object second, then any event-specific arguments. A delegate
 * instance handed to native code as a function pointer has to stay referenced on the managed side
 * for as long as native code may call it; otherwise the garbage collector can reclaim it.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    partial class Native
    {
        /// <summary>
        /// Each Guid is parsed from its string once, when the Native type is initialized, and is
        /// static readonly so the field cannot be reassigned afterwards; one identifier is kept per
        /// collection or provider name.
        /// </summary>
        internal static readonly Guid CLSID_TcGuidCollection = new ("0048C977-6EFD-5D57-9EFA-2D967DA6B929");
        internal static readonly Guid CLSID_TcStringCollection = new ("8A1957AE-834D-B551-F8AE-5A7C60A415C3");
        internal static readonly Guid CLSID_TcNvpCollection = new ("08028F1A-FAA3-5CC4-9082-1AACD299D9DE");
        internal static readonly Guid CLSID_TcArrayInfoCollection = new ("BD866AA9-A49F-2CCD-D68D-F0C8EB3EFC3F");
        internal static readonly Guid CLSID_TcEnumInfoCollection = new ("68E4B8C4-3766-0612-A87B-D60CB3FE7D3E");
        internal static readonly Guid CLSID_TcPropertyCollection = new ("50EE9941-9A87-17D1-B101-A621B3BC2A50");
        internal static readonly Guid CLSID_TcNamedConstantCollection = new ("1DB0AC1E-392E-367D-B692-EDBD08AC931E");
        internal static readonly Guid CLSID_TcValueCollection = new ("817A455C-6F2B-3A90-DDB9-A1F52D5762F2");
        internal static readonly Guid CLSID_TcSymbolCollection = new ("32A5213A-583B-DAD5-7B82-E885CBA21C0D");
        internal static readonly Guid CLSID_TcMethodCollection = new ("233A6D9B-3D70-9124-7087-F9991DA5B356");
        internal static readonly Guid CLSID_TcMethodParamCollection = new ("48BF2B69-D813-3D01-3CA3-1BDBBDAF4B18");
        internal static readonly Guid CLSID_TcSubItemCollection = new ("41D191D3-348B-A73B-11AA-3DC0EEAA4B81");
        internal static readonly Guid CLSID_TcPropertyItemCollection = new ("E161080B-0668-61FF-B44E-FC2FD12F3E92");
        internal static readonly Guid CLSID_TcRelationCollection = new ("3FE6737B-B8A1-F60E-C7FE-10F0A18A1856");
        internal static readonly Guid CLSID_TcRelationMapEntryCollection = new ("D4C3916C-9607-C84B-A9D0-FB62D7E1EFB3");
        internal static readonly Guid CLSID_TcTypeCollection = new ("63755922-5FEB-5236-5A74-7C7ED521B18F");
        internal static readonly Guid CLSID_TcTypeRefCollection = new ("1C0A92AC-0D58-DF3F-373C-9F6971DE8EB7");
        internal static readonly Guid CLSID_TcFormatCollection = new ("AAFD458A-1A48-D122-41FC-980A41DB194E");
        internal static readonly Guid CLSID_TcDefaultCollection = new ("C1E1AFCF-99FB-5E60-17A4-EE222C04EA9C");
        internal static readonly Guid CLSID_TcCauseRemedyCollection = new ("3AB1C03E-29FE-31C1-2BDE-4E1BF2BEB890");
        internal static readonly Guid CLSID_TcEventInfoCollection = new ("46D6FA9B-9C14-27F6-3553-A5996A7EED83");
        internal static readonly Guid CLSID_TcTypeSystemCollection = new ("29EF0166-E0E0-F228-D771-78E89ECD78D7");
        internal static readonly Guid CLSID_TcTypeSystemProvider = new ("E809C538-AC61-5E6B-75E4-E42434C04EDA");

        #region ITcModuleClassManagerEvents

        /// <summary>
        /// In the module class manager callbacks, the added events receive a native type pointer,
        /// while the removed events receive Id as a bare IntPtr that the handler has to interpret
        /// itself.
        /// </summary>
        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcModuleClassManagerEvents_OnModuleAdded (IntPtr Ctx, IntPtr pMgr, IntPtr pType);

        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcModuleClassManagerEvents_OnModuleInstanceAdded (IntPtr Ctx, IntPtr pMgr, IntPtr pType);

        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcModuleClassManagerEvents_OnModuleInstanceRemoved (IntPtr Ctx, IntPtr pMgr, IntPtr Id);

        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcModuleClassManagerEvents_OnModuleRemoved (IntPtr Ctx, IntPtr pMgr, IntPtr Id);

        /// <summary>
        /// MsgCtrlMask arrives as a raw UInt32 bit mask and Message as a native pointer, so the
        /// handler has to convert Message to a managed string itself.
        /// </summary>
        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcModuleClassManagerEvents_OnReportLog (IntPtr Ctx, IntPtr pMgr, UInt32 MsgCtrlMask, IntPtr Message);
        #endregion

        #region ITcSymbolEvents

        /// <summary>
        /// Unlike the other events, the buffer events carry Id as an Int32 value, and the buffer
        /// comes as a separate native pointer.
        /// </summary>
        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcSymbolEvents_OnBufferAttached (IntPtr Ctx, IntPtr pTypeSys, Int32 Id, IntPtr pBuffer);

        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcSymbolEvents_OnBufferDetached (IntPtr Ctx, IntPtr pTypeSys, Int32 Id, IntPtr pBuffer);

        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcSymbolEvents_OnReportLog (IntPtr Ctx, IntPtr pTypeSys, UInt32 MsgCtrlMask, IntPtr Message);
        #endregion

        #region ITcTypeSystemEvents
        /// <summary>
        /// Has the same parameter shape as the other two OnReportLog delegates, so one handler body
        /// can serve all three log sources when it only needs the mask and the message.
        /// </summary>
        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcTypeSystemEvents_OnReportLog (IntPtr Ctx, IntPtr pTypeSys, UInt32 MsgCtrlMask, IntPtr Message);

        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcTypeSystemEvents_OnTypeAdded (IntPtr Ctx, IntPtr pTypeSys, IntPtr pType);

        /// <summary>
        /// Like the module removal callbacks, removal reports only an Id pointer and not the type
        /// pointer given on add.
        /// </summary>
        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 ITcTypeSystemEvents_OnTypeRemoved (IntPtr Ctx, IntPtr pTypeSys, IntPtr Id);
        #endregion

        #region _ITcBufferEvents

        /// <summary>
        /// Carries nothing beyond the context and the sender pointer, so the changed value itself
        /// is not passed in the call.
        /// </summary>
        [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
        internal delegate Int32 _ITcBufferEvents_OnValueChanged (IntPtr Ctx, IntPtr sender);
        #endregion
    }
}

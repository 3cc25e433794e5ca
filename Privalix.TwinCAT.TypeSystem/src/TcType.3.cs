/*
 * Wraps a native type object behind an inherited handle and exposes it through properties and
 * methods that each forward to a matching function on the Native class. Every native call returns
 * an HRESULT, and that status is checked before any result is used. Object results come back as
 * raw pointers held in a SharedHandle and are wrapped in the matching managed class. String
 * results arrive through a GetStringCallback delegate. Byte-array results use a two-call protocol:
 * the first call reports the size, then unmanaged memory is allocated, filled by a second call and
 * copied out. The class declares no fields of its own; all state is read live through GetHandle.
 */
using System;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
 /// <summary>
 /// Every member reads through GetHandle, so results always reflect the native object at the moment
 /// of the call; nothing is cached between calls.
 /// </summary>
 public class TcType : HandleOwner, ITcType {
  /// <summary>
  /// The raw pointer is passed straight to HandleOwner; it is not checked here, so a zero pointer
  /// is only noticed when a later native call uses it.
  /// </summary>
  internal TcType(IntPtr ptr) : base(ptr) {  }

  public string Name {
   get {
    // Starts as an empty string rather than null, so if the native call succeeds without ever
    // invoking the callback, Name returns "" and never null.
    string __pName__ = "";
    // The lambda writes straight into the captured local, which is why the context argument is
    // ignored and IntPtr.Zero is passed as context on the next line.
    var callback = new Native.GetStringCallback((Ctx,Str) => { __pName__ = Str; return 0; });
    int hr = Native.ITcType_get_Name(GetHandle(), callback, IntPtr.Zero);
    // ThrowExceptionForHR throws only for failure HRESULTs, so a nonzero success status such as 1
    // passes this test, raises nothing, and the value is still returned; the same check follows
    // every native call in this class.
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __pName__;
   }
  }

  public System.Guid Guid {
   get {
    System.Guid pGuid;
    // The native side fills the GUID through the out parameter; the value is only meaningful once
    // the status check below has passed.
    int hr = Native.ITcType_get_Guid(GetHandle(), out pGuid);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return pGuid;
   }
  }

  public ITcLangTxt DisplayName {
   get {
    // The native call writes a pointer into this SharedHandle. The wrapper is built from that
    // pointer inside the using block, so it exists before the SharedHandle is disposed.
    using (var __pDisplayName__ = new SharedHandle()) {
     int hr = Native.ITcType_get_DisplayName(GetHandle(), out __pDisplayName__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     // The SharedHandle's truth test decides between a new wrapper and null, so callers must
     // expect null even when the native call reported success; every object-returning member below
     // follows this same pattern.
     return __pDisplayName__ ? new TcLangTxt(__pDisplayName__.Ptr) : null;
    }
   }
  }

  public ITcLangTxt Comment {
   get {
    using (var __pComment__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Comment(GetHandle(), out __pComment__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __pComment__ ? new TcLangTxt(__pComment__.Ptr) : null;
    }
   }
  }

  public ITcTypeRef BaseTypeRef {
   get {
    using (var __ppBaseType__ = new SharedHandle()) {
     // Returns a type reference wrapper, not a TcType; callers go through TcTypeRef to reach the
     // referenced type.
     int hr = Native.ITcType_get_BaseTypeRef(GetHandle(), out __ppBaseType__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppBaseType__ ? new TcTypeRef(__ppBaseType__.Ptr) : null;
    }
   }
  }

  public ITcArrayInfoCollection ArrayInfos {
   get {
    using (var __ppInfos__ = new SharedHandle()) {
     // A new TcArrayInfoCollection is built on every read, so two reads yield two distinct wrapper
     // objects.
     int hr = Native.ITcType_get_ArrayInfos(GetHandle(), out __ppInfos__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppInfos__ ? new TcArrayInfoCollection(__ppInfos__.Ptr) : null;
    }
   }
  }

  public ITcEnumInfoCollection EnumInfos {
   get {
    using (var __ppInfos__ = new SharedHandle()) {
     int hr = Native.ITcType_get_EnumInfos(GetHandle(), out __ppInfos__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppInfos__ ? new TcEnumInfoCollection(__ppInfos__.Ptr) : null;
    }
   }
  }

  public ITcLangTxt Unit {
   get {
    using (var __ppUnit__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Unit(GetHandle(), out __ppUnit__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppUnit__ ? new TcLangTxt(__ppUnit__.Ptr) : null;
    }
   }
  }

  public ITcPropertyItemCollection PropertyItems {
   get {
    using (var __ppItems__ = new SharedHandle()) {
     int hr = Native.ITcType_get_PropertyItems(GetHandle(), out __ppItems__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppItems__ ? new TcPropertyItemCollection(__ppItems__.Ptr) : null;
    }
   }
  }

  public ITcSubItemCollection SubItems {
   get {
    using (var __ppItems__ = new SharedHandle()) {
     // Each read asks the native side again, so repeated calls in a loop repeat the native call
     // rather than reusing one collection.
     int hr = Native.ITcType_get_SubItems(GetHandle(), out __ppItems__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppItems__ ? new TcSubItemCollection(__ppItems__.Ptr) : null;
    }
   }
  }

  public ITcMethodCollection Methods {
   get {
    using (var __ppItems__ = new SharedHandle()) {
     // Contrast with AllMethods further down, which calls a separate native function; the two are
     // not derived from each other here.
     int hr = Native.ITcType_get_Methods(GetHandle(), out __ppItems__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppItems__ ? new TcMethodCollection(__ppItems__.Ptr) : null;
    }
   }
  }

  public ITcDefault Default {
   get {
    using (var __ppDefault__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Default(GetHandle(), out __ppDefault__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppDefault__ ? new TcDefault(__ppDefault__.Ptr) : null;
    }
   }
  }

  public ITcTypeRefCollection Implements {
   get {
    using (var __ppTypes__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Implements(GetHandle(), out __ppTypes__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppTypes__ ? new TcTypeRefCollection(__ppTypes__.Ptr) : null;
    }
   }
  }

  public ITcTypeRef ExtendsType {
   get {
    using (var __ppType__ = new SharedHandle()) {
     int hr = Native.ITcType_get_ExtendsType(GetHandle(), out __ppType__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppType__ ? new TcTypeRef(__ppType__.Ptr) : null;
    }
   }
  }

  public string[] Actions {
   get {
    // Declared outside the try so the finally block can reach it and release it after the native
    // call.
    var gch = new System.Runtime.InteropServices.GCHandle();
    try {
     var pActions__ = new List<string>();
     // A normal GCHandle keeps the list reachable and turns it into an IntPtr that can travel
     // through native code as the callback context.
     gch = System.Runtime.InteropServices.GCHandle.Alloc(pActions__);
     // The callback may run once per action. Each run recovers the list from the context pointer
     // and appends one string, so three callbacks with "A", "B", "C" give ["A", "B", "C"] in the
     // order the native side reported them.
     var pActionsFc__ = new Native.GetStringCallback((Ctx,Str) => {
				    var ls = (List<string>)System.Runtime.InteropServices.GCHandle.FromIntPtr(Ctx).Target;
				    ls.Add(Str); return 0; }
				   );
				   // The context pointer handed over here is the one the callback later resolves
				   // back to pActions__.
				   int hr = Native.ITcType_get_Actions(GetHandle(), pActionsFc__, System.Runtime.InteropServices.GCHandle.ToIntPtr(gch));
				   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
				   // If the callback never ran, this returns an empty array, not null.
				   return pActions__.ToArray();
    } finally {
     // Runs on both success and failure, so the GCHandle is released even when ThrowExceptionForHR
     // throws.
     gch.Free();
    }
   }
  }

  public ITcFormatCollection Formats {
   get {
    using (var __ppFmts__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Formats(GetHandle(), out __ppFmts__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppFmts__ ? new TcFormatCollection(__ppFmts__.Ptr) : null;
    }
   }
  }

  public ITcPropertyCollection Properties {
   get {
    using (var __ppProps__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Properties(GetHandle(), out __ppProps__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppProps__ ? new TcPropertyCollection(__ppProps__.Ptr) : null;
    }
   }
  }

  public ITcGuidCollection Hides {
   get {
    using (var __ppHides__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Hides(GetHandle(), out __ppHides__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppHides__ ? new TcGuidCollection(__ppHides__.Ptr) : null;
    }
   }
  }

  public ITcRelationCollection Relations {
   get {
    using (var __ppRelations__ = new SharedHandle()) {
     int hr = Native.ITcType_get_Relations(GetHandle(), out __ppRelations__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppRelations__ ? new TcRelationCollection(__ppRelations__.Ptr) : null;
    }
   }
  }

  public string Xml {
   get {
    string __pXml__ = "";
    // Uses the same single-string callback as Name; the last string delivered wins, because each
    // invocation overwrites __pXml__.
    var callback = new Native.GetStringCallback((Ctx,Str) => { __pXml__ = Str; return 0; });
    int hr = Native.ITcType_get_Xml(GetHandle(), callback, IntPtr.Zero);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __pXml__;
   }
  }

  public ITcMethod FunctionPtr {
   get {
    using (var __ppMethod__ = new SharedHandle()) {
     int hr = Native.ITcType_get_FunctionPtr(GetHandle(), out __ppMethod__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppMethod__ ? new TcMethod(__ppMethod__.Ptr) : null;
    }
   }
  }

  public ITcEventInfoCollection EventIds {
   get {
    using (var __ppInfos__ = new SharedHandle()) {
     int hr = Native.ITcType_get_EventIds(GetHandle(), out __ppInfos__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppInfos__ ? new TcEventInfoCollection(__ppInfos__.Ptr) : null;
    }
   }
  }

  public ITcNamedConstantCollection NamedConstants {
   get {
    using (var __ppConstants__ = new SharedHandle()) {
     int hr = Native.ITcType_get_NamedConstants(GetHandle(), out __ppConstants__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppConstants__ ? new TcNamedConstantCollection(__ppConstants__.Ptr) : null;
    }
   }
  }

  public string NameSpace {
   get {
    string __pNameSpace__ = "";
    var callback = new Native.GetStringCallback((Ctx,Str) => { __pNameSpace__ = Str; return 0; });
    // Returns "" when the native call succeeds without delivering a string, so an empty namespace
    // and an undelivered one look the same.
    int hr = Native.ITcType_get_NameSpace(GetHandle(), callback, IntPtr.Zero);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __pNameSpace__;
   }
  }

  public bool IsRegistered {
   get {
    bool pbIsRegistered;
    // The native side writes the flag through the out bool; the marshalling of that bool is
    // defined on the Native declaration.
    int hr = Native.ITcType_get_IsRegistered(GetHandle(), out pbIsRegistered);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return pbIsRegistered;
   }
  }

  public byte[] GetAdsSymbolInfo(TcSymbolHdrVer Version)
  {
   // Stays IntPtr.Zero until after the first call, so the first call receives a zero buffer
   // pointer.
   var pbData__ = IntPtr.Zero;
   try{
    int cbSize__ = 0;
    // First call with a zero pointer and size 0; cbSize__ is passed by ref so the native side can
    // write back the number of bytes it needs.
    int hr = Native.ITcType_GetAdsSymbolInfo(GetHandle(), Version, pbData__, ref cbSize__);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    // The block is sized from the count the first call wrote back and is at least cbSize__ bytes,
    // enough for the copy below.
    pbData__ = System.Runtime.InteropServices.Marshal.AllocHGlobal(cbSize__ * System.Runtime.InteropServices.Marshal.SizeOf<int>());
    // The second call fills the block and may update cbSize__ again, and the copy uses the value
    // it leaves. For example, if this call reports 48, exactly 48 bytes are copied into a 48-byte
    // array.
    hr = Native.ITcType_GetAdsSymbolInfo(GetHandle(), Version, pbData__, ref cbSize__);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    byte[] ret__ = new byte[cbSize__];
    System.Runtime.InteropServices.Marshal.Copy(pbData__, ret__, 0, cbSize__);
    return ret__;
   } finally {
    // Runs whether or not a call threw; if the first call fails, pbData__ is still IntPtr.Zero
    // because nothing has been allocated yet.
    System.Runtime.InteropServices.Marshal.FreeHGlobal(pbData__);
   }
  }

  public ITcValue DefaultValue {
   get {
    using (var __ppValue__ = new SharedHandle()) {
     // A new TcValue is built on each read; changes to one returned value are not tracked by this
     // getter.
     int hr = Native.ITcType_get_DefaultValue(GetHandle(), out __ppValue__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppValue__ ? new TcValue(__ppValue__.Ptr) : null;
    }
   }
  }

  public string ShortName {
   get {
    string __pName__ = "";
    var callback = new Native.GetStringCallback((Ctx,Str) => { __pName__ = Str; return 0; });
    int hr = Native.ITcType_get_ShortName(GetHandle(), callback, IntPtr.Zero);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __pName__;
   }
  }

  public ITcGuidCollection HiddenTypes {
   get {
    using (var __ppGuids__ = new SharedHandle()) {
     int hr = Native.ITcType_get_HiddenTypes(GetHandle(), out __ppGuids__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppGuids__ ? new TcGuidCollection(__ppGuids__.Ptr) : null;
    }
   }
  }

  public ITcGuidCollection HiddenBy {
   get {
    using (var __ppGuids__ = new SharedHandle()) {
     int hr = Native.ITcType_get_HiddenBy(GetHandle(), out __ppGuids__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppGuids__ ? new TcGuidCollection(__ppGuids__.Ptr) : null;
    }
   }
  }

  public TcTypeCategory TypeCategory {
   get {
    TcTypeCategory pCat;
    // The category is returned as the enum value the native side wrote, with no range check on the
    // managed side.
    int hr = Native.ITcType_get_TypeCategory(GetHandle(), out pCat);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return pCat;
   }
  }

  public uint RefCount {
   get {
    uint pCount;
    int hr = Native.ITcType_get_RefCount(GetHandle(), out pCount);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return pCount;
   }
  }

  public TcTypeFlags TypeFlags {
   get {
    TcTypeFlags pFlags;
    // TcTypeFlags is returned as written by the native side; any combination of bits it reports is
    // passed through unchanged.
    int hr = Native.ITcType_get_TypeFlags(GetHandle(), out pFlags);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return pFlags;
   }
  }

  public ITcTypeSystemEx TypeSystem {
   get {
    using (var __ppTypeSystem__ = new SharedHandle()) {
     // Wraps whatever type system the native object reports, as a TcTypeSystemEx, or returns null
     // if the handle tests false.
     int hr = Native.ITcType_get_TypeSystem(GetHandle(), out __ppTypeSystem__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppTypeSystem__ ? new TcTypeSystemEx(__ppTypeSystem__.Ptr) : null;
    }
   }
  }

  public ITcTypeDesc TypeDesc {
   get {
    using (var __ppTypeDesc__ = new SharedHandle()) {
     int hr = Native.ITcType_get_TypeDesc(GetHandle(), out __ppTypeDesc__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppTypeDesc__ ? new TcTypeDesc(__ppTypeDesc__.Ptr) : null;
    }
   }
  }

  public string IecFolder {
   get {
    string __pFolder__ = "";
    var callback = new Native.GetStringCallback((Ctx,Str) => { __pFolder__ = Str; return 0; });
    int hr = Native.ITcType_get_IecFolder(GetHandle(), callback, IntPtr.Zero);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __pFolder__;
   }
  }

  public string ToXmlString()
  {
   string __pXmlString__ = "";
   var callback = new Native.GetStringCallback((Ctx,Str) => { __pXmlString__ = Str; return 0; });
   // Same callback pattern as the Xml property, but it calls a separate native function; this
   // class does not relate the two results.
   int hr = Native.ITcType_ToXmlString(GetHandle(), callback, IntPtr.Zero);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return __pXmlString__;
  }

  public ITcProperty LookupTmpProperty(string Name)
  {
   using (var __ppProperty__ = new SharedHandle()) {
    // A null name is sent as "", so the native side never receives a null string; the result is
    // null when no property handle comes back.
    int hr = Native.ITcType_LookupTmpProperty(GetHandle(), Name ?? "", out __ppProperty__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppProperty__ ? new TcProperty(__ppProperty__.Ptr) : null;
   }
  }

  public void AddTmpProperty(string Name, string Value, string Description)
  {
   // Each null argument is replaced by "" before the call, so passing null for Value or
   // Description sends an empty string.
   int hr = Native.ITcType_AddTmpProperty(GetHandle(), Name ?? "", Value ?? "", Description ?? "");
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
  }

  public void RemoveTmpProperty(string Name)
  {
   // Same null-to-empty substitution as AddTmpProperty, so RemoveTmpProperty(null) asks the native
   // side to remove a property named "".
   int hr = Native.ITcType_RemoveTmpProperty(GetHandle(), Name ?? "");
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
  }

  /// <summary>
  /// Callers that omit Target get the size for TC_TARGET_32; results for other targets come only
  /// from passing the target explicitly.
  /// </summary>
  public long GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32)
  {
   long pSize;
   int hr = Native.ITcType_GetBitSize(GetHandle(), Target, out pSize);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return pSize;
  }

  /// <summary>
  /// Uses the same default target as GetBitSize, so the two defaults describe the same target.
  /// </summary>
  public long GetByteSize(TcTarget Target = TcTarget.TC_TARGET_32)
  {
   long pSize;
   int hr = Native.ITcType_GetByteSize(GetHandle(), Target, out pSize);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return pSize;
  }

  public uint GetAlignmentReq(TcTarget Target = TcTarget.TC_TARGET_32)
  {
   uint pAlignmentReq;
   int hr = Native.ITcType_GetAlignmentReq(GetHandle(), Target, out pAlignmentReq);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return pAlignmentReq;
  }

  public string GetCName(TcTarget Target = TcTarget.TC_TARGET_32)
  {
   string __pCName__ = "";
   var callback = new Native.GetStringCallback((Ctx,Str) => { __pCName__ = Str; return 0; });
   // Target is passed before the callback, unlike the property getters, which take only the
   // callback and context.
   int hr = Native.ITcType_GetCName(GetHandle(), Target, callback, IntPtr.Zero);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return __pCName__;
  }

  public string GetIecDeclaration(TcTarget Target = TcTarget.TC_TARGET_32)
  {
   string __pIecDecl__ = "";
   var callback = new Native.GetStringCallback((Ctx,Str) => { __pIecDecl__ = Str; return 0; });
   int hr = Native.ITcType_GetIecDeclaration(GetHandle(), Target, callback, IntPtr.Zero);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return __pIecDecl__;
  }

  public ITcGuidCollection ReferencedTypes(bool Recursive = true)
  {
   using (var __ppGuids__ = new SharedHandle()) {
    // Recursive defaults to true, so a call without arguments asks for the full set rather than
    // only direct references.
    int hr = Native.ITcType_ReferencedTypes(GetHandle(), Recursive, out __ppGuids__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppGuids__ ? new TcGuidCollection(__ppGuids__.Ptr) : null;
   }
  }

  public ITcGuidCollection ReferencedBy(bool Recursive = true)
  {
   using (var __ppGuids__ = new SharedHandle()) {
    // Same default as ReferencedTypes: without an argument, Recursive is true.
    int hr = Native.ITcType_ReferencedBy(GetHandle(), Recursive, out __ppGuids__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppGuids__ ? new TcGuidCollection(__ppGuids__.Ptr) : null;
   }
  }

  public ITcTypeRef CreateTypeRef(bool IsReference = false, int PtrDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null)
  {
   using (var __ppTypeRef__ = new SharedHandle()) {
    // A non-null pProps must be a HandleOwner, or the cast throws InvalidCastException before the
    // native call; null is sent as IntPtr.Zero.
    int hr = Native.ITcType_CreateTypeRef(GetHandle(), IsReference, PtrDepth, Flags, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, out __ppTypeRef__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppTypeRef__ ? new TcTypeRef(__ppTypeRef__.Ptr) : null;
   }
  }

  public ITcValue CreateValue(TcTarget Target, byte[] Data)
  {
   // A null Data array is sent together with a size of 0, so the native side sees a null buffer
   // paired with a zero length.
   int cbSize__ = Data == null ? 0 : Data.Length;
   using (var __ppValue__ = new SharedHandle()) {
    int hr = Native.ITcType_CreateValue(GetHandle(), Target, Data, cbSize__, out __ppValue__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppValue__ ? new TcValue(__ppValue__.Ptr) : null;
   }
  }

  public ITcValue CreateValueWithBuffer(TcTarget Target, long BitOffset, ITcBuffer pBuffer)
  {
   using (var __ppValue__ = new SharedHandle()) {
    // BitOffset is passed as given, and a null pBuffer becomes IntPtr.Zero; neither is checked
    // here.
    int hr = Native.ITcType_CreateValueWithBuffer(GetHandle(), Target, BitOffset, pBuffer != null ? ((HandleOwner)pBuffer).GetHandle() : IntPtr.Zero, out __ppValue__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppValue__ ? new TcValue(__ppValue__.Ptr) : null;
   }
  }

  public ITcValueSet CreateValueSet(long[] plBound, long[] puBound, TcTarget Target, byte[] Data)
  {
   // Lower and upper bounds each carry their own count. For example, plBound {0,0} with puBound
   // {3,4} sends 2 and 2. Unequal lengths are forwarded as they are, because no check compares
   // them here.
   int cDims__ = plBound == null ? 0 : plBound.Length;
   int cDims___ = puBound == null ? 0 : puBound.Length;
   // The data length is independent of the bounds; nothing here checks that Data matches the
   // element count the bounds describe.
   int cbData__ = Data == null ? 0 : Data.Length;
   using (var __ppValueSet__ = new SharedHandle()) {
    int hr = Native.ITcType_CreateValueSet(GetHandle(), plBound, cDims__, puBound, cDims___, Target, Data, cbData__, out __ppValueSet__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppValueSet__ ? new TcValueSet(__ppValueSet__.Ptr) : null;
   }
  }

  public ITcValueSet Create1dValueSet(long Elements, TcTarget Target, byte[] Data)
  {
   int cbSize__ = Data == null ? 0 : Data.Length;
   using (var __ppValueSet__ = new SharedHandle()) {
    // Elements and the byte length of Data are sent separately, so the managed side enforces no
    // relation between them.
    int hr = Native.ITcType_Create1dValueSet(GetHandle(), Elements, Target, Data, cbSize__, out __ppValueSet__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppValueSet__ ? new TcValueSet(__ppValueSet__.Ptr) : null;
   }
  }

  public ITcValueSet Create1dValueSetWithBuffer(long Elements, TcTarget Target, long BitOffset, ITcBuffer pBuffer)
  {
   using (var __ppValueSet__ = new SharedHandle()) {
    // Combines the element count with a bit offset into the caller's buffer; both pass through
    // unchanged.
    int hr = Native.ITcType_Create1dValueSetWithBuffer(GetHandle(), Elements, Target, BitOffset, pBuffer != null ? ((HandleOwner)pBuffer).GetHandle() : IntPtr.Zero, out __ppValueSet__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppValueSet__ ? new TcValueSet(__ppValueSet__.Ptr) : null;
   }
  }

  public ITcValueSet CreateValueSetWithBuffer(ITcIndexRange pRange, TcTarget Target, long BitOffset, ITcBuffer pBuffer)
  {
   using (var __ppValueSet__ = new SharedHandle()) {
    // Both pRange and pBuffer must be HandleOwner instances when not null, or the cast throws
    // before any native call.
    int hr = Native.ITcType_CreateValueSetWithBuffer(GetHandle(), pRange != null ? ((HandleOwner)pRange).GetHandle() : IntPtr.Zero, Target, BitOffset, pBuffer != null ? ((HandleOwner)pBuffer).GetHandle() : IntPtr.Zero, out __ppValueSet__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppValueSet__ ? new TcValueSet(__ppValueSet__.Ptr) : null;
   }
  }

  public ITcSymbol CreateSymbol(string Name, TcTarget Target = TcTarget.TC_TARGET_32, ITcLangTxt pComment = null, ITcPropertyCollection pProps = null)
  {
   using (var __ppSymbol__ = new SharedHandle()) {
    // A null name becomes ""; the comment and property collection are optional and sent as
    // IntPtr.Zero when null.
    int hr = Native.ITcType_CreateSymbol(GetHandle(), Name ?? "", Target, pComment != null ? ((HandleOwner)pComment).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, out __ppSymbol__.Ptr);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __ppSymbol__ ? new TcSymbol(__ppSymbol__.Ptr) : null;
   }
  }

  public string StringToByteArrayStr(string valueStr)
  {
   string __Data__ = "";
   var callback = new Native.GetStringCallback((Ctx,Str) => { __Data__ = Str; return 0; });
   // Returns the converted data as a string through the callback; a null valueStr is converted as
   // "".
   int hr = Native.ITcType_StringToByteArrayStr(GetHandle(), valueStr ?? "", callback, IntPtr.Zero);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return __Data__;
  }

  public Primitive StringToByteArray(string valueStr)
  {
   Primitive ppData;
   // Unlike StringToByteArrayStr, the result comes back through an out parameter of type
   // Primitive, not through a callback.
   int hr = Native.ITcType_StringToByteArray(GetHandle(), valueStr ?? "", out ppData);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return ppData;
  }

  public void Register()
  {
   // Takes no arguments besides the handle; success is signalled only by the absence of an
   // exception.
   int hr = Native.ITcType_Register(GetHandle());
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
  }

  public byte[] MapData(TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, TcTarget DstPlatform)
  {
   int cbSrcSize__ = pSrcData == null ? 0 : pSrcData.Length;
   var pbDstData__ = IntPtr.Zero;
   try{
    int cbDstSize__ = 0;
    // Same two-call protocol as GetAdsSymbolInfo. The source bytes and their length are sent
    // unchanged on both calls, and only the destination pointer and size change between them.
    int hr = Native.ITcType_MapData(GetHandle(), SrcPlatform, pSrcData, cbSrcSize__, pDstType != null ? ((HandleOwner)pDstType).GetHandle() : IntPtr.Zero, DstPlatform, pbDstData__, ref cbDstSize__);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    // Sized from the destination length reported by the first call; a null pDstType is still sent
    // as IntPtr.Zero on both calls.
    pbDstData__ = System.Runtime.InteropServices.Marshal.AllocHGlobal(cbDstSize__ * System.Runtime.InteropServices.Marshal.SizeOf<int>());
    hr = Native.ITcType_MapData(GetHandle(), SrcPlatform, pSrcData, cbSrcSize__, pDstType != null ? ((HandleOwner)pDstType).GetHandle() : IntPtr.Zero, DstPlatform, pbDstData__, ref cbDstSize__);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    byte[] ret__ = new byte[cbDstSize__];
    // The copy length is the size left by the second call, so the array matches what the native
    // side reports it wrote.
    System.Runtime.InteropServices.Marshal.Copy(pbDstData__, ret__, 0, cbDstSize__);
    return ret__;
   } finally {
    // Frees the destination block on every path; on an early failure the pointer is still zero.
    System.Runtime.InteropServices.Marshal.FreeHGlobal(pbDstData__);
   }
  }

  public void MapDataToBuffer(TcTarget SrcPlatform, byte[] pSrcData, ITcType pDstType, TcTarget DstPlatform, ITcBuffer pBuffer)
  {
   int cbSrcSize__ = pSrcData == null ? 0 : pSrcData.Length;
   // The result is written into the caller's buffer rather than returned, so no allocation or copy
   // happens on the managed side.
   int hr = Native.ITcType_MapDataToBuffer(GetHandle(), SrcPlatform, pSrcData, cbSrcSize__, pDstType != null ? ((HandleOwner)pDstType).GetHandle() : IntPtr.Zero, DstPlatform, pBuffer != null ? ((HandleOwner)pBuffer).GetHandle() : IntPtr.Zero);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
  }

  public byte[] MapDataFromBuffer(TcTarget SrcPlatform, ITcBuffer pSrcBuffer, ITcType pDstType, TcTarget DstPlatform)
  {
   var pbDstData__ = IntPtr.Zero;
   try{
    int cbDstSize__ = 0;
    // The source comes from a buffer handle instead of a byte array, but the size probe and fill
    // follow the same two-call order as MapData.
    int hr = Native.ITcType_MapDataFromBuffer(GetHandle(), SrcPlatform, pSrcBuffer != null ? ((HandleOwner)pSrcBuffer).GetHandle() : IntPtr.Zero, pDstType != null ? ((HandleOwner)pDstType).GetHandle() : IntPtr.Zero, DstPlatform, pbDstData__, ref cbDstSize__);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    pbDstData__ = System.Runtime.InteropServices.Marshal.AllocHGlobal(cbDstSize__ * System.Runtime.InteropServices.Marshal.SizeOf<int>());
    hr = Native.ITcType_MapDataFromBuffer(GetHandle(), SrcPlatform, pSrcBuffer != null ? ((HandleOwner)pSrcBuffer).GetHandle() : IntPtr.Zero, pDstType != null ? ((HandleOwner)pDstType).GetHandle() : IntPtr.Zero, DstPlatform, pbDstData__, ref cbDstSize__);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    byte[] ret__ = new byte[cbDstSize__];
    // Only cbDstSize__ bytes are copied, even though the allocated block is at least that large.
    System.Runtime.InteropServices.Marshal.Copy(pbDstData__, ret__, 0, cbDstSize__);
    return ret__;
   } finally {
    System.Runtime.InteropServices.Marshal.FreeHGlobal(pbDstData__);
   }
  }

  public string CreateCName(TcTarget Target = TcTarget.TC_TARGET_32)
  {
   string __pCName__ = "";
   var callback = new Native.GetStringCallback((Ctx,Str) => { __pCName__ = Str; return 0; });
   // Same target default and callback pattern as GetCName, but it calls a separate native
   // function; this class does not relate the two results.
   int hr = Native.ITcType_CreateCName(GetHandle(), Target, callback, IntPtr.Zero);
   if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
   return __pCName__;
  }

  public ITcMethodCollection AllMethods {
   get {
    using (var __ppItems__ = new SharedHandle()) {
     // Calls a different native function from Methods, though it is wrapped in the same
     // TcMethodCollection type.
     int hr = Native.ITcType_get_AllMethods(GetHandle(), out __ppItems__.Ptr);
     if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
     return __ppItems__ ? new TcMethodCollection(__ppItems__.Ptr) : null;
    }
   }
  }

  public string RemovableEnumPrefix {
   get {
    string __pStr__ = "";
    var callback = new Native.GetStringCallback((Ctx,Str) => { __pStr__ = Str; return 0; });
    // Returns "" when no string is delivered, so callers cannot tell an empty prefix from one that
    // was never reported.
    int hr = Native.ITcType_get_RemovableEnumPrefix(GetHandle(), callback, IntPtr.Zero);
    if (hr != 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
    return __pStr__;
   }
  }


 }
}

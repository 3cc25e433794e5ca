/*
 * Wraps native type-description and index objects in managed classes that hold a native handle and
 * forward every property and method to a matching Native entry point. Each call passes GetHandle()
 * first and hands the returned status to Marshal.ThrowExceptionForHR when it is nonzero.
 * Object-valued results come back through a SharedHandle slot and are wrapped in a new managed
 * class only when the slot tests true, otherwise null; object-valued setters unwrap the argument's
 * handle and send IntPtr.Zero for null. Strings come back through a callback that receives the
 * text, and arrays come back either through a callback that appends to a list reached through a
 * GCHandle or through a two-call size-then-fill buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem;

/// <summary>
/// Managed view of one native type description. The handle given to the internal constructor goes
/// to the HandleOwner base and is read back through GetHandle() on every member access. No value is
/// cached on the managed side, so each read goes to the native object again and two reads may
/// differ if the native object changed in between.
/// </summary>
public class TcTypeDesc : HandleOwner, ITcTypeDesc
{
    internal TcTypeDesc(IntPtr h) : base(h) { }

    public Guid Guid {
        get {
            // The native call writes the GUID into res. ThrowExceptionForHR raises only for
            // failure codes, so a positive nonzero status falls through and res is returned as
            // written.
            var Result = Native.ITcTypeDesc_get_Guid( GetHandle(), out var res );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return res;
        }
    }

    public string Name {
        get {
            string __pName__ = "";
            // The callback overwrites the captured local each time it runs and returns 0. The
            // getter returns the last string it received, or the empty initial value if the native
            // call never invokes it. The lambda closes over the local directly, so no context is
            // needed and IntPtr.Zero is passed as ctx.
            var cb = new Native.GetStringCallback((ctx, str) => { __pName__ = str; return 0; });
            var Result = Native.ITcTypeDesc_get_Name( GetHandle(), cb, IntPtr.Zero );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return __pName__;
        }
        set{
            // value is passed as is. Unlike ImportFromXmlString, SetCName and SetIecDeclaration, a
            // null here is not replaced by an empty string.
            var Result = Native.ITcTypeDesc_put_Name( GetHandle(), value );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public string NameSpace {
        get {
            string __pNameSpace__ = "";
            var cb = new Native.GetStringCallback((ctx, str) => { __pNameSpace__ = str; return 0; });
            var Result = Native.ITcTypeDesc_get_NameSpace( GetHandle(), cb, IntPtr.Zero );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return __pNameSpace__;
        }
        set{
            var Result = Native.ITcTypeDesc_put_NameSpace( GetHandle(), value );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcLangTxt DisplayName {
        get {
            // The native call writes its pointer into slot.Ptr, and TcLangTxt is built from that
            // pointer before the using block disposes the slot. The conditional uses the slot's
            // own truth test to choose between a new wrapper and null.
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_DisplayName( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcLangTxt(slot.Ptr) : null;
            }
        }
        set{
            // A non-null value must derive from HandleOwner, or the cast throws
            // InvalidCastException before any native call is made. Null is sent as IntPtr.Zero.
            // The same rule holds for every object-valued setter below.
            var Result = Native.ITcTypeDesc_put_DisplayName( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcLangTxt Comment {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Comment( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcLangTxt(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Comment( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// Reads and writes through its own Native entry points, separate from ExtendsType, even though
    /// both wrap the result as a TcTypeRef.
    /// </summary>
    public ITcTypeRef BaseTypeRef {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_BaseTypeRef( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcTypeRef(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_BaseTypeRef( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// Each read returns a new TcArrayInfoCollection wrapper around the pointer the native call
    /// just produced, so two reads give two wrapper objects.
    /// </summary>
    public ITcArrayInfoCollection ArrayInfos {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_ArrayInfos( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcArrayInfoCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_ArrayInfos( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcEnumInfoCollection EnumInfos {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_EnumInfos( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcEnumInfoCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_EnumInfos( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcLangTxt Unit {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Unit( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcLangTxt(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Unit( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcPropertyItemCollection PropertyItems {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_PropertyItems( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcPropertyItemCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_PropertyItems( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// Follows the same slot pattern as the other collections, returning a TcSubItemCollection or
    /// null depending on the slot's truth test.
    /// </summary>
    public ITcSubItemCollection SubItems {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_SubItems( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcSubItemCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_SubItems( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// Returns the native Methods collection and has a setter. AllMethods, further down, reads a
    /// separate native entry point and is read-only.
    /// </summary>
    public ITcMethodCollection Methods {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Methods( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcMethodCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Methods( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcDefault Default {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Default( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcDefault(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Default( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcTypeRefCollection Implements {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Implements( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcTypeRefCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Implements( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcTypeRef ExtendsType {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_ExtendsType( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcTypeRef(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_ExtendsType( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public string[] Actions {
        get {
            // gchNative starts as a default handle so the finally block has a variable to free.
            // Alloc then gives the list a handle whose IntPtr form travels to native code as the
            // callback context.
            var gchNative = new GCHandle();
            try {
                var coll = new System.Collections.Generic.List<string>();
                gchNative = GCHandle.Alloc(coll);
                // This lambda captures nothing. It recovers the list from ctx through
                // GCHandle.FromIntPtr and appends each string it receives. The array therefore
                // keeps the order in which the native side reports strings; for example, three
                // calls with a, b and c give [a, b, c].
                var cb = new Native.GetStringCallback((ctx, str) => {
                    var gch = GCHandle.FromIntPtr(ctx);
                    var coll = gch.Target as System.Collections.Generic.List<string>;
                    coll.Add(str);
                    return 0;
                });
                 var Result = Native.ITcTypeDesc_get_Actions( GetHandle(), cb, GCHandle.ToIntPtr(gchNative) );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);
                // ToArray copies the list before the finally block frees the GCHandle, so the
                // returned array does not depend on that handle.
                return coll.ToArray();
            }
            finally {
                // Releases the handle on both the success path and the exception path. The list
                // itself is left to the garbage collector.
                gchNative.Free();
            }
        }
        set{
            // The array and its length are passed together. A null value throws
            // NullReferenceException on value.Length before the native call is made.
            var Result = Native.ITcTypeDesc_put_Actions( GetHandle(), value, value.Length );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcFormatCollection Formats {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Formats( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcFormatCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Formats( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcPropertyCollection Properties {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Properties( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcPropertyCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Properties( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcGuidCollection Hides {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Hides( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcGuidCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Hides( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcRelationCollection Relations {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_Relations( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcRelationCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_Relations( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// Whole-object XML text, read through the same last-callback-wins string pattern and written
    /// back with the value passed unchanged.
    /// </summary>
    public string Xml {
        get {
            string __XmlStr__ = "";
            var cb = new Native.GetStringCallback((ctx, str) => { __XmlStr__ = str; return 0; });
            var Result = Native.ITcTypeDesc_get_Xml( GetHandle(), cb, IntPtr.Zero );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return __XmlStr__;
        }
        set{
            var Result = Native.ITcTypeDesc_put_Xml( GetHandle(), value );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcMethod FunctionPtr {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_FunctionPtr( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcMethod(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_FunctionPtr( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// The enum value crosses to native code and back directly through out and by-value parameters,
    /// with no conversion here.
    /// </summary>
    public TcTypeFlags TypeFlags {
        get {
            var Result = Native.ITcTypeDesc_get_TypeFlags( GetHandle(), out var res );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return res;
        }
        set{
            var Result = Native.ITcTypeDesc_put_TypeFlags( GetHandle(), value );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcEventInfoCollection EventIds {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_EventIds( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcEventInfoCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_EventIds( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// Read-only. There is no setter, so the owning type system can be read from the description
    /// but not reassigned through it.
    /// </summary>
    public ITcTypeSystemEx TypeSystem {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_TypeSystem( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcTypeSystemEx(slot.Ptr) : null;
            }
        }
    }

    public ITcNamedConstantCollection NamedConstants {
        get {
            using (var slot = new SharedHandle()) {
                var Result = Native.ITcTypeDesc_get_NamedConstants( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcNamedConstantCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTypeDesc_put_NamedConstants( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    /// <summary>
    /// Read-only, like TypeSystem. The category arrives as a TcTypeCategory through the out
    /// parameter.
    /// </summary>
    public TcTypeCategory TypeCategory {
        get {
            var Result = Native.ITcTypeDesc_get_TypeCategory( GetHandle(), out var res );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return res;
        }
    }

    // Methods
    public void ImportFromXmlString(string String) {
        // A null String is replaced by an empty string before the call, so the native side always
        // receives a string reference.
        var Result = Native.ITcTypeDesc_ImportFromXmlString( GetHandle(), String ?? "" );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public void ImportFromBinaryBuffer(byte[] pBuffer) {
        // A null buffer gives BufferSize 0, and the null array is still passed alongside it.
        // Otherwise the array length is sent as the size; a 64-byte buffer sends 64.
        int BufferSize = pBuffer?.Length ?? 0;
        var Result = Native.ITcTypeDesc_ImportFromBinaryBuffer( GetHandle(), pBuffer, BufferSize );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    /// <summary>
    /// Bytes defaults to 8 when omitted and is forwarded unchanged; any range rule on it is left to
    /// the native side.
    /// </summary>
    public void Pack(System.UInt32 Bytes = 8) {
        var Result = Native.ITcTypeDesc_Pack( GetHandle(), Bytes );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public void Align() {
        // Takes no arguments beyond the handle and returns nothing. Only a status code comes back.
        var Result = Native.ITcTypeDesc_Align( GetHandle() );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    /// <summary>
    /// Wraps the pointer written by the native call in a new TcType. It returns null when the slot
    /// tests false after a non-failing status.
    /// </summary>
    public ITcType CreateType() {
        using (var slot = new SharedHandle()) {
            var Result = Native.ITcTypeDesc_CreateType( GetHandle(), out slot.Ptr );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return slot ? new TcType(slot.Ptr) : null;
        }
    }

    public string ToXmlString() {
        string __pStr__ = "";
        var cb = new Native.GetStringCallback((ctx, str) => { __pStr__ = str; return 0; });
        var Result = Native.ITcTypeDesc_ToXmlString( GetHandle(), cb, IntPtr.Zero );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);

        return __pStr__;
    }

    /// <summary>
    /// Target defaults to TC_TARGET_32 when omitted. The bit count arrives through the out
    /// parameter and is returned as a long.
    /// </summary>
    public long GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32) {
        var Result = Native.ITcTypeDesc_GetBitSize( GetHandle(), Target, out var pBits );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);

        return pBits;
    }

    /// <summary>
    /// Unlike GetBitSize, Target has no default here, so the caller must name the target whose size
    /// is being set.
    /// </summary>
    public void SetBitSize(TcTarget Target, long BitSize) {
        var Result = Native.ITcTypeDesc_SetBitSize( GetHandle(), Target, BitSize );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public string GetCName(TcTarget Target = TcTarget.TC_TARGET_32) {
        string __pCName__ = "";
        var cb = new Native.GetStringCallback((ctx, str) => { __pCName__ = str; return 0; });
        // Uses the same callback pattern as Name, but also forwards Target, which defaults to
        // TC_TARGET_32.
        var Result = Native.ITcTypeDesc_GetCName( GetHandle(), Target, cb, IntPtr.Zero );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);

        return __pCName__;
    }

    public void SetCName(TcTarget Target, string CName) {
        // A null CName is turned into an empty string before the call. It is sent together with
        // the chosen target.
        var Result = Native.ITcTypeDesc_SetCName( GetHandle(), Target, CName ?? "" );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public string GetIecDeclaration(TcTarget Target = TcTarget.TC_TARGET_32) {
        string __pIecDecl__ = "";
        var cb = new Native.GetStringCallback((ctx, str) => { __pIecDecl__ = str; return 0; });
        // The declaration text is read per target with the same callback pattern; Target defaults
        // to TC_TARGET_32.
        var Result = Native.ITcTypeDesc_GetIecDeclaration( GetHandle(), Target, cb, IntPtr.Zero );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);

        return __pIecDecl__;
    }

    public void SetIecDeclaration(TcTarget Target, string IecDecl) {
        // A null IecDecl becomes an empty string, as in SetCName.
        var Result = Native.ITcTypeDesc_SetIecDeclaration( GetHandle(), Target, IecDecl ?? "" );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public void Hide(ITcType pType) {
        // The argument is unwrapped like an object-valued setter: null becomes IntPtr.Zero, and a
        // non-HandleOwner implementation throws InvalidCastException.
        var Result = Native.ITcTypeDesc_Hide( GetHandle(), pType == null ? IntPtr.Zero : ((HandleOwner)pType).GetHandle() );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public void ForceGuid(Guid Id) {
        // The Guid is passed by value to the native call. The Guid property reads the current
        // value back.
        var Result = Native.ITcTypeDesc_ForceGuid( GetHandle(), Id );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public void SetGuidFromHash() {
        // Takes no input beyond the handle and returns only a status. Read Guid afterwards to see
        // the value the native call chose.
        var Result = Native.ITcTypeDesc_SetGuidFromHash( GetHandle() );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    /// <summary>
    /// Read-only counterpart to Methods. It reads its own native entry point and wraps the result
    /// as a TcMethodCollection.
    /// </summary>
    public ITcMethodCollection AllMethods { get {
        using (var slot = new SharedHandle()) {
            var Result = Native.ITcTypeDesc_get_AllMethods( GetHandle(), out slot.Ptr );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return slot ? new TcMethodCollection(slot.Ptr) : null;
        }
    } }

    public string RemovableEnumPrefix {
        get {
            string __pStr__ = "";
            var cb = new Native.GetStringCallback((ctx, str) => { __pStr__ = str; return 0; });
            // Same single-string callback pattern as Name. The setter below passes its value
            // unchanged, including null.
            var Result = Native.ITcTypeDesc_get_RemovableEnumPrefix( GetHandle(), cb, IntPtr.Zero );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return __pStr__;
        }
        set{
            var Result = Native.ITcTypeDesc_put_RemovableEnumPrefix( GetHandle(), value );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public uint GetAlignmentReq(TcTarget Target = TcTarget.TC_TARGET_32) {
        // Target defaults to TC_TARGET_32. The requirement comes back as an unsigned 32-bit value
        // through the out parameter.
        var Result = Native.ITcTypeDesc_GetAlignmentReq( GetHandle(), Target, out var pValue );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);

        return pValue;
    }

}

/// <summary>
/// Extends TcTypeDesc with two members that call ITcTmlTypeDesc entry points on the same handle, so
/// every inherited TcTypeDesc member also works on an instance of this class.
/// </summary>
public class TcTmlTypeDesc : TcTypeDesc, ITcTmlTypeDesc
{
    internal TcTmlTypeDesc(IntPtr h) : base(h) { }

    public string LibraryFolder {
        get {
            string __pStr__ = "";
            var cb = new Native.GetStringCallback((ctx, str) => { __pStr__ = str; return 0; });
            // Uses the same callback pattern as the base class string getters, returning the empty
            // initial value if the callback is never invoked.
            var Result = Native.ITcTmlTypeDesc_get_LibraryFolder( GetHandle(), cb, IntPtr.Zero );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return __pStr__;
        }
        set{
            var Result = Native.ITcTmlTypeDesc_put_LibraryFolder( GetHandle(), value );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    public ITcTmlLicenceCollection Licenses {
        get {
            using (var slot = new SharedHandle()) {
                // Wraps the native result as a TcTmlLicenceCollection, or returns null when the
                // slot tests false.
                var Result = Native.ITcTmlTypeDesc_get_Licenses( GetHandle(), out slot.Ptr );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);

                return slot ? new TcTmlLicenceCollection(slot.Ptr) : null;
            }
        }
        set{
            var Result = Native.ITcTmlTypeDesc_put_Licenses( GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle() );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }
}

/// <summary>
/// Managed view of a native index: a dimension count plus one long per dimension. The index can be
/// read or written as a whole array or one dimension at a time.
/// </summary>
public class TcIndex : HandleOwner, ITcIndex
{
    internal TcIndex(IntPtr h) : base(h) { }

    public int Dimension {
        get {
            // The count arrives as an int through the out parameter. Indices and the per-dimension
            // methods do not check against it on the managed side.
            var Result = Native.ITcIndex_get_Dimension( GetHandle(), out var pDim );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return pDim;
        }
    }

    public long[] Indices {
        get {
            IntPtr value = IntPtr.Zero;
            try {
                // The first call passes a zero pointer and a count of 0, so the native side can
                // report how many indices exist through the ref argument without writing any data.
                int CountFrom1Call = 0;
                var Result = Native.ITcIndex_get_Indices( GetHandle(), value, ref CountFrom1Call );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);
                // Allocates eight bytes per index; a count of 3 allocates 24 bytes.
                value = Marshal.AllocHGlobal( CountFrom1Call * Marshal.SizeOf<System.Int64>() );
                // The second call fills the buffer and may rewrite the count. The result array is
                // sized from the count as it stands after this call.
                Result = Native.ITcIndex_get_Indices( GetHandle(), value, ref CountFrom1Call );
                if (Result != 0)
                    Marshal.ThrowExceptionForHR(Result);
                var result_array = new System.Int64[CountFrom1Call];
                // Count is in bytes, not elements; for 3 indices it is 24. Marshal.Copy moves the
                // unmanaged bytes into a managed byte array, then Buffer.BlockCopy reinterprets
                // those bytes as the longs of result_array.
                int Count = CountFrom1Call * Marshal.SizeOf<System.Int64>();
                var helperArray = new byte[Count];
                Marshal.Copy(value, helperArray, 0, Count);
                Buffer.BlockCopy( helperArray, 0, result_array, 0, Count );
                return result_array;
            }
            finally {
                // Runs whether or not a call throws. If the first call fails, value is still
                // IntPtr.Zero when it reaches FreeHGlobal.
                Marshal.FreeHGlobal( value );
            }
        }
        set{
            // The array and its length go to native code in one call. A null value throws
            // NullReferenceException on value.Length first.
            var Result = Native.ITcIndex_put_Indices( GetHandle(), value, value.Length );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);
        }
    }

    // Methods
    public long GetIndexAt(int Dim) {
        // Dim is forwarded unchanged, with no managed range check against Dimension. A failing
        // status becomes an exception instead of a returned value.
        var Result = Native.ITcIndex_GetIndexAt( GetHandle(), Dim, out var pIdx );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);

        return pIdx;
    }

    public void SetIndexAt(int Dim, long Idx) {
        // Writes one dimension's index. Like GetIndexAt, it leaves any range checking of Dim to
        // the native call.
        var Result = Native.ITcIndex_SetIndexAt( GetHandle(), Dim, Idx );
        if (Result != 0)
            Marshal.ThrowExceptionForHR(Result);
    }

    public ITcIndex Clone() {
        using (var slot = new SharedHandle()) {
            // Wraps the pointer written by the native Clone call in a new TcIndex, not the handle
            // of this instance. It returns null when the slot tests false.
            var Result = Native.ITcIndex_Clone( GetHandle(), out slot.Ptr );
            if (Result != 0)
                Marshal.ThrowExceptionForHR(Result);

            return slot ? new TcIndex(slot.Ptr) : null;
        }
    }
}

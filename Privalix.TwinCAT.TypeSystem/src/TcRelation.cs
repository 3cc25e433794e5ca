/*
 * Wraps a native relation handle and reads the related type id and name, priority, flags, two
 * string lists, a relation map and an XML rendering. Scalar members pass an out parameter to the
 * matching Native function, and single strings are captured by a callback into a local. Names and
 * MappedNames use a callback that appends to a List reached through a GCHandle given as the
 * context pointer. RelationMap returns a collection wrapper over the returned native pointer, or
 * null. A failure code from any call is raised as an exception before a value is returned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcRelation
        : HandleOwner
        , ITcRelation
    {
        internal TcRelation(IntPtr h) : base(h) { }

        public Guid RelatedTypeId
        {
            get
            {
                // Guid is a struct filled by the out parameter, so this getter never returns null.
                Guid __pId__;
                var result = Native.ITcRelation_get_RelatedTypeId(GetHandle(), out __pId__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pId__;
            }
        }

        public string RelatedTypeName
        {
            get
            {
                var __pName__ = "";
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                var result = Native.ITcRelation_get_RelatedTypeName(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pName__;
            }
        }

        public uint Priority
        {
            get
            {
                uint __pPriority__;
                var result = Native.ITcRelation_get_Priority(GetHandle(), out __pPriority__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pPriority__;
            }
        }

        public TcRelationFlags Flags
        {
            get
            {
                TcRelationFlags __pFlags__;
                // The flags arrive already typed as TcRelationFlags; nothing here checks that the
                // bits match defined enum members.
                var result = Native.ITcRelation_get_Flags(GetHandle(), out __pFlags__);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pFlags__;
            }
        }

        public string[] Names
        {
            get
            {
                GCHandle __pNames__ = default;
                try
                {
                    var list = new List<string>();
                    // GCHandle.Alloc with the default type keeps the list alive without pinning
                    // it, and yields an IntPtr that the native side returns as Ctx on each
                    // callback.
                    __pNames__ = GCHandle.Alloc(list);
                    // The callback finds the list through Ctx rather than capturing it, so strings
                    // reported as "A" then "B" yield ["A","B"].
                    var c = new Native.GetStringCallback((Ctx, Str) =>
                    {
                        ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
                        return 0;
                    });

                    var result = Native.ITcRelation_get_Names(GetHandle(), c, GCHandle.ToIntPtr(__pNames__));
                    if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                    // An empty array, not null, results when the callback is never invoked.
                    return list.ToArray();
                }
                finally
                {
                    // Released in finally so the GCHandle does not outlive the call, whether it
                    // succeeded or threw.
                    __pNames__.Free();
                }
            }
        }

        public string[] MappedNames
        {
            get
            {
                GCHandle __pMappedNames__ = default;
                try
                {
                    var list = new List<string>();
                    // Uses the same pattern as Names, with its own list and GCHandle so the two
                    // results never mix.
                    __pMappedNames__ = GCHandle.Alloc(list);
                    var c = new Native.GetStringCallback((Ctx, Str) =>
                    {
                        ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
                        return 0;
                    });

                    var result = Native.ITcRelation_get_MappedNames(GetHandle(), c, GCHandle.ToIntPtr(__pMappedNames__));
                    if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                    return list.ToArray();
                }
                finally
                {
                    __pMappedNames__.Free();
                }
            }
        }

        public ITcRelationMapEntryCollection RelationMap
        {
            get
            {
                var __pRelationMap__ = new SharedHandle();
                // The guard disposes the SharedHandle on return or exception, after any
                // TcRelationMapEntryCollection has been constructed from its Ptr.
                using (var __pRelationMap__Guard = __pRelationMap__)
                {
                    var result = Native.ITcRelation_get_RelationMap(GetHandle(), out __pRelationMap__.Ptr);
                    if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                    // Null when the SharedHandle tests false; otherwise each read builds a new
                    // collection wrapper.
                    return __pRelationMap__ ? new TcRelationMapEntryCollection(__pRelationMap__.Ptr) : null;
                }
            }
        }

        public string ToXmlString()
        {
            var __pStr__ = "";
            var c = new Native.GetStringCallback((Ctx, Str) =>
            {
                __pStr__ = Str;
                return 0;
            });

            var result = Native.ITcRelation_ToXmlString(GetHandle(), c, System.IntPtr.Zero);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pStr__;
        }
    }
}

/*
 * Declares a reference to a type by Guid, name and namespace. It carries reference, pointer-depth
 * and const qualifiers, and resolves or sizes itself against an ITcTypeSystemEx that the caller
 * supplies.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("b37129d6-c763-dc0e-3b49-3f32f6edfbb0")]
    public interface ITcTypeRef : IDynamicCastable, IDisposable
    {

        Guid TypeGuid { get; }

        string TypeName { get; }

        string TypeNameSpace { get; }

        bool IsReference { get; }

        bool IsPointer { get; }

        bool IsConst { get; }

        bool IsReferenceToConst { get; }

        int PointerDepth { get; }

        TcConstFlags ConstFlags { get; }

        ITcPropertyCollection Properties { get; }

        ITcProperty LookupProperty(string Name);

        /// <summary>
        /// This interface exposes no type system, so each call takes one. Both resolve flags
        /// default to false, and GetBitSize defaults to TC_TARGET_32.
        /// </summary>
        ITcType ResolveType(ITcTypeSystemEx pTypeSys, bool ResolveAlias = false, bool ResolvePtrRef = false);

        long GetBitSize(ITcTypeSystemEx pTypeSys, TcTarget Target = TcTarget.TC_TARGET_32);

        bool IsConstPointer(int Lvl);

        bool IsPointerToConst(int Lvl);
    }
}

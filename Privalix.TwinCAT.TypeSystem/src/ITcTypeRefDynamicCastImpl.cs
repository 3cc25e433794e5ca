/*
 * Supplies the ITcTypeRef members for an object that is cast to that interface at run time. Each
 * member casts the object to HandleOwner, takes an ITcTypeRef from GetQueryInterface, and forwards
 * the call unchanged. A type reference names its type by guid and name; turning it into a type or
 * a size needs a type system, which the caller passes in.
 */
#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute lets the runtime use these default bodies for an object cast dynamically to
    /// ITcTypeRef; each body throws InvalidCastException if the object is not a HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTypeRefDynamicCastImpl : ITcTypeRef, IDynamicCastable, IDisposable
    {
        Guid ITcTypeRef.TypeGuid
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().TypeGuid; }
        }

        string ITcTypeRef.TypeName
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().TypeName; }
        }

        string ITcTypeRef.TypeNameSpace
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().TypeNameSpace; }
        }

        bool ITcTypeRef.IsReference
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().IsReference; }
        }

        bool ITcTypeRef.IsPointer
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().IsPointer; }
        }

        bool ITcTypeRef.IsConst
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().IsConst; }
        }

        bool ITcTypeRef.IsReferenceToConst
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().IsReferenceToConst; }
        }

        int ITcTypeRef.PointerDepth
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().PointerDepth; }
        }

        TcConstFlags ITcTypeRef.ConstFlags
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().ConstFlags; }
        }

        ITcPropertyCollection ITcTypeRef.Properties
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().Properties; }
        }

        /// <summary>
        /// Returns null when the target reports no property of that name, as the nullable return
        /// allows.
        /// </summary>
        ITcProperty? ITcTypeRef.LookupProperty(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().LookupProperty(Name);
        }

        /// <summary>
        /// The type system is supplied by the caller rather than held here, so the same reference
        /// can be resolved against any ITcTypeSystemEx passed in.
        /// </summary>
        ITcType ITcTypeRef.ResolveType(ITcTypeSystemEx pTypeSys, bool ResolveAlias, bool ResolvePtrRef)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().ResolveType(pTypeSys, ResolveAlias, ResolvePtrRef);
        }

        /// <summary>
        /// Unlike ITcType.GetBitSize, this needs a type system as well, since the reference must
        /// first reach its type.
        /// </summary>
        long ITcTypeRef.GetBitSize(ITcTypeSystemEx pTypeSys, TcTarget Target)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().GetBitSize(pTypeSys, Target);
        }

        /// <summary>
        /// Lvl picks the pointer level to test; it is forwarded without a check against
        /// PointerDepth.
        /// </summary>
        bool ITcTypeRef.IsConstPointer(int Lvl)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().IsConstPointer(Lvl);
        }

        bool ITcTypeRef.IsPointerToConst(int Lvl)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcTypeRef>().IsPointerToConst(Lvl);
        }
    }
}

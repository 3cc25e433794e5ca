/*
 * Backs ITcIndexRange for a dynamic interface cast by forwarding every bound, extent, check and
 * conversion member to the ITcIndexRange that the object's HandleOwner returns from
 * GetQueryInterface. Every member here is a getter or a plain call with no setter, and none of
 * them computes anything itself.
 */
#pragma warning disable CS8019
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
	#pragma warning disable CS8019 // unnecessary using directive, the usings are necessary for interfaces inheriting from COM interfaces

	/// <summary>
	/// The (HandleOwner)this cast runs only when a member is called, so an object that is not a
	/// HandleOwner fails there with InvalidCastException.
	/// </summary>
	[DynamicInterfaceCastableImplementation]
	internal interface ITcIndexRangeDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcIndexRange, IDynamicCastable, System.IDisposable
	{
		int Privalix.TwinCAT.TypeSystem.ITcIndexRange.Dimension => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().Dimension;

		Int64[] Privalix.TwinCAT.TypeSystem.ITcIndexRange.lBound => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().lBound;

		Int64[] Privalix.TwinCAT.TypeSystem.ITcIndexRange.uBound => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().uBound;

		Int64[] Privalix.TwinCAT.TypeSystem.ITcIndexRange.Extent => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().Extent;

		Int64 Privalix.TwinCAT.TypeSystem.ITcIndexRange.ElementCount => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().ElementCount;

		/// <summary>
		/// pIndex is passed on as given, and both the check and its result come entirely from the
		/// target.
		/// </summary>
		bool Privalix.TwinCAT.TypeSystem.ITcIndexRange.CheckBoundsIndex(Privalix.TwinCAT.TypeSystem.ITcIndex pIndex) => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().CheckBoundsIndex(pIndex);

		bool Privalix.TwinCAT.TypeSystem.ITcIndexRange.CheckBoundsRange(Privalix.TwinCAT.TypeSystem.ITcIndexRange pRange) => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().CheckBoundsRange(pRange);

		Privalix.TwinCAT.TypeSystem.ITcIndexRange Privalix.TwinCAT.TypeSystem.ITcIndexRange.Clone() => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().Clone();

		Privalix.TwinCAT.TypeSystem.ITcIndex Privalix.TwinCAT.TypeSystem.ITcIndexRange.GetIndex(Int64 FlatIdx) => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().GetIndex(FlatIdx);

		Int64 Privalix.TwinCAT.TypeSystem.ITcIndexRange.ToFlatIndex(Privalix.TwinCAT.TypeSystem.ITcIndex pIndex) => ((HandleOwner)this).GetQueryInterface<ITcIndexRange>().ToFlatIndex(pIndex);
	}
}

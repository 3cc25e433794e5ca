/*
 * Supplies the ITcIndex members for a dynamic interface cast. Each member casts the object to
 * HandleOwner, asks it for an ITcIndex through GetQueryInterface and forwards the call with its
 * arguments unchanged. Nothing is cached, so every get, set or call repeats that lookup.
 */
#pragma warning disable CS8019
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
	#pragma warning disable CS8019 // unnecessary using directive, the usings are necessary for interfaces inheriting from COM interfaces

	[DynamicInterfaceCastableImplementation]
	internal interface ITcIndexDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcIndex, IDynamicCastable, System.IDisposable
	{
		int Privalix.TwinCAT.TypeSystem.ITcIndex.Dimension => ((HandleOwner)this).GetQueryInterface<ITcIndex>().Dimension;

		/// <summary>
		/// The getter and the setter each do their own lookup, so the array read back is whatever
		/// the target returns at that moment.
		/// </summary>
		Int64[] Privalix.TwinCAT.TypeSystem.ITcIndex.Indices { get => ((HandleOwner)this).GetQueryInterface<ITcIndex>().Indices; set => ((HandleOwner)this).GetQueryInterface<ITcIndex>().Indices = value; }

		Int64 Privalix.TwinCAT.TypeSystem.ITcIndex.GetIndexAt(int Dim) => ((HandleOwner)this).GetQueryInterface<ITcIndex>().GetIndexAt(Dim);

		void Privalix.TwinCAT.TypeSystem.ITcIndex.SetIndexAt(int Dim, Int64 Idx) => ((HandleOwner)this).GetQueryInterface<ITcIndex>().SetIndexAt(Dim, Idx);

		Privalix.TwinCAT.TypeSystem.ITcIndex Privalix.TwinCAT.TypeSystem.ITcIndex.Clone() => ((HandleOwner)this).GetQueryInterface<ITcIndex>().Clone();
	}
}

/*
 * Lets an object that is not statically an ITcBufferEvents be used as one: this attribute-marked
 * interface is the implementation a dynamic interface cast dispatches to, and ValueChanged
 * forwards the sender unchanged to the ITcBufferEvents obtained from the object's HandleOwner.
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
	internal interface ITcBufferEventsDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcBufferEvents, IDynamicCastable, System.IDisposable
	{
		void Privalix.TwinCAT.TypeSystem.ITcBufferEvents.ValueChanged(Privalix.TwinCAT.TypeSystem.ITcBuffer sender) => ((HandleOwner)this).GetQueryInterface<ITcBufferEvents>().ValueChanged(sender);
	}
}

/*
 * Implements ITcInterface for a dynamic interface cast by forwarding each property and call to the
 * ITcInterface returned from GetQueryInterface on the object's HandleOwner. Settable properties
 * forward in both directions, and Iid and IsLocked have only a getter here.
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
	internal interface ITcInterfaceDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcInterface, IDynamicCastable, System.IDisposable
	{
		System.Guid Privalix.TwinCAT.TypeSystem.ITcInterface.Iid => ((HandleOwner)this).GetQueryInterface<ITcInterface>().Iid;

		/// <summary>
		/// The getter and the setter each call GetQueryInterface separately, and the assigned value
		/// goes to the target as given, with no check here.
		/// </summary>
		Privalix.TwinCAT.TypeSystem.ITcTypeRef Privalix.TwinCAT.TypeSystem.ITcInterface.TypeRef { get => ((HandleOwner)this).GetQueryInterface<ITcInterface>().TypeRef; set => ((HandleOwner)this).GetQueryInterface<ITcInterface>().TypeRef = value; }

		System.UInt32[] Privalix.TwinCAT.TypeSystem.ITcInterface.ContextIds { get => ((HandleOwner)this).GetQueryInterface<ITcInterface>().ContextIds; set => ((HandleOwner)this).GetQueryInterface<ITcInterface>().ContextIds = value; }

		string Privalix.TwinCAT.TypeSystem.ITcInterface.Xml { get => ((HandleOwner)this).GetQueryInterface<ITcInterface>().Xml; set => ((HandleOwner)this).GetQueryInterface<ITcInterface>().Xml = value; }

		System.Boolean Privalix.TwinCAT.TypeSystem.ITcInterface.DisableCodeGen { get => ((HandleOwner)this).GetQueryInterface<ITcInterface>().DisableCodeGen; set => ((HandleOwner)this).GetQueryInterface<ITcInterface>().DisableCodeGen = value; }

		System.Boolean Privalix.TwinCAT.TypeSystem.ITcInterface.IsLocked => ((HandleOwner)this).GetQueryInterface<ITcInterface>().IsLocked;

		/// <summary>
		/// The Iid parameter is only forwarded as the argument, while the Iid property above is
		/// read separately through its own lookup.
		/// </summary>
		bool Privalix.TwinCAT.TypeSystem.ITcInterface.DerivesFromInterface(System.Guid Iid) => ((HandleOwner)this).GetQueryInterface<ITcInterface>().DerivesFromInterface(Iid);

		string Privalix.TwinCAT.TypeSystem.ITcInterface.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcInterface>().ToXmlString();
	}
}

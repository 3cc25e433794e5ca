/*
 * Backs ITcVendor for a dynamic interface cast, forwarding Name, the image data calls and
 * ToXmlString to the ITcVendor obtained from the object's HandleOwner through GetQueryInterface;
 * each access repeats that lookup.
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
	internal interface ITcVendorDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcVendor, IDynamicCastable, System.IDisposable
	{
		string Privalix.TwinCAT.TypeSystem.ITcVendor.Name { get => ((HandleOwner)this).GetQueryInterface<ITcVendor>().Name; set => ((HandleOwner)this).GetQueryInterface<ITcVendor>().Name = value; }

		byte[] Privalix.TwinCAT.TypeSystem.ITcVendor.GetImageData(System.Boolean x14) => ((HandleOwner)this).GetQueryInterface<ITcVendor>().GetImageData(x14);

		/// <summary>
		/// SetImageData passes the x14 flag and the byte array as given, and nothing here validates
		/// or copies pData.
		/// </summary>
		void Privalix.TwinCAT.TypeSystem.ITcVendor.SetImageData(System.Boolean x14, System.Byte[] pData) => ((HandleOwner)this).GetQueryInterface<ITcVendor>().SetImageData(x14, pData);

		string Privalix.TwinCAT.TypeSystem.ITcVendor.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcVendor>().ToXmlString();
	}
}

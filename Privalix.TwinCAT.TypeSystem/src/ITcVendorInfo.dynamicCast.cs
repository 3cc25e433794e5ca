/*
 * Exposes ITcVendorInfo's Name and GetImageData on a dynamically cast object by forwarding each
 * one to the ITcVendorInfo that the object's HandleOwner returns from GetQueryInterface, with no
 * setters and no stored state.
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
	internal interface ITcVendorInfoDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcVendorInfo, IDynamicCastable, System.IDisposable
	{
		string Privalix.TwinCAT.TypeSystem.ITcVendorInfo.Name => ((HandleOwner)this).GetQueryInterface<ITcVendorInfo>().Name;

		byte[] Privalix.TwinCAT.TypeSystem.ITcVendorInfo.GetImageData(System.Boolean x14) => ((HandleOwner)this).GetQueryInterface<ITcVendorInfo>().GetImageData(x14);
	}
}

/*
 * Forwards every ITcModuleInfo member to the ITcModuleInfo obtained from the object's HandleOwner
 * via GetQueryInterface, so the dynamically cast object reports whatever that target reports. All
 * members are read-only properties except the GetImageData call. No values are stored, and each
 * access performs its own lookup and call.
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
	/// The attribute makes this interface usable as the implementation for a dynamic interface
	/// cast, so this inside each body is the object being cast, which is why it can be cast to
	/// HandleOwner.
	/// </summary>
	[DynamicInterfaceCastableImplementation]
	internal interface ITcModuleInfoDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcModuleInfo, IDynamicCastable, System.IDisposable
	{
		string Privalix.TwinCAT.TypeSystem.ITcModuleInfo.Name => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().Name;

		Privalix.TwinCAT.TypeSystem.ITcLangTxt Privalix.TwinCAT.TypeSystem.ITcModuleInfo.DisplayName => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().DisplayName;

		System.Guid Privalix.TwinCAT.TypeSystem.ITcModuleInfo.Guid => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().Guid;

		System.Guid Privalix.TwinCAT.TypeSystem.ITcModuleInfo.Clsid => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().Clsid;

		System.Guid Privalix.TwinCAT.TypeSystem.ITcModuleInfo.ConfigId => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().ConfigId;

		Privalix.TwinCAT.TypeSystem.ITcGroupInfo Privalix.TwinCAT.TypeSystem.ITcModuleInfo.GroupInfo => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().GroupInfo;

		/// <summary>
		/// The x14 flag is forwarded unchanged, and the returned bytes come only from the target.
		/// </summary>
		byte[] Privalix.TwinCAT.TypeSystem.ITcModuleInfo.GetImageData(System.Boolean x14) => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().GetImageData(x14);

		string Privalix.TwinCAT.TypeSystem.ITcModuleInfo.Path => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().Path;

		Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Privalix.TwinCAT.TypeSystem.ITcModuleInfo.Properties => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().Properties;

		bool Privalix.TwinCAT.TypeSystem.ITcModuleInfo.IsHidden => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().IsHidden;

		string Privalix.TwinCAT.TypeSystem.ITcModuleInfo.TcSmClass => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().TcSmClass;

		string Privalix.TwinCAT.TypeSystem.ITcModuleInfo.ClassFactory => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().ClassFactory;

		string Privalix.TwinCAT.TypeSystem.ITcModuleInfo.ClassFactoryVersion => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().ClassFactoryVersion;

		/// <summary>
		/// Reading several of these properties in a row makes one lookup per property, so the
		/// values come from separate calls on the target.
		/// </summary>
		string[] Privalix.TwinCAT.TypeSystem.ITcModuleInfo.OtherClassFactoryVersions => ((HandleOwner)this).GetQueryInterface<ITcModuleInfo>().OtherClassFactoryVersions;
	}
}

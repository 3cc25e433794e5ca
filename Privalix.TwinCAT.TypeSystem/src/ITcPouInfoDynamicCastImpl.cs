/*
 * Relays the ITcPouInfo members of a dynamically cast object to the target from
 * GetQueryInterface<ITcPouInfo>(), fetching that target again on every get or set.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcPouInfo the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPouInfoDynamicCastImpl : ITcPouInfo, IDynamicCastable, IDisposable
    {
        string ITcPouInfo.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Name = value;
        }
        string ITcPouInfo.Folder
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Folder;
            set => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Folder = value;
        }
        ITcTypeRef ITcPouInfo.TypeRef
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().TypeRef;
            set => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().TypeRef = value;
        }
        /// <summary>
        /// Properties and IsLocked have only getters here, while Name, Folder and TypeRef above can
        /// also be set, each setter resolving its own target.
        /// </summary>
        ITcPropertyCollection ITcPouInfo.Properties => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Properties;
        bool ITcPouInfo.IsLocked => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().IsLocked;
    }
}

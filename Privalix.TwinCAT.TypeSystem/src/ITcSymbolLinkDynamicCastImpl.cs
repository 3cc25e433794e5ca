/*
 * Relays ITcSymbolLink on a dynamically cast object to the target from
 * GetQueryInterface<ITcSymbolLink>(), resolving it again on each get and set.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcSymbolLink the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcSymbolLinkDynamicCastImpl : ITcSymbolLink, IDynamicCastable, IDisposable
    {
        string ITcSymbolLink.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Name = value;
        }
        string ITcSymbolLink.LinkName
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().LinkName;
            set => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().LinkName = value;
        }
        TcSymbolLinkData ITcSymbolLink.Data
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Data;
            set => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Data = value;
        }
        /// <summary>
        /// IsLocked is only readable here. The Name, LinkName and Data setters above do not check
        /// it before forwarding.
        /// </summary>
        bool ITcSymbolLink.IsLocked => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().IsLocked;
    }
}

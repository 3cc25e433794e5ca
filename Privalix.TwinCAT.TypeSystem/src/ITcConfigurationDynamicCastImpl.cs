using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcConfiguration the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcConfigurationDynamicCastImpl : ITcConfiguration, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// Every getter and setter calls GetQueryInterface again, and nothing is kept in this type
        /// between calls. The HandleOwner cast throws InvalidCastException if the object is not a
        /// HandleOwner.
        /// </summary>
        ITcLangTxt ITcConfiguration.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Name = value;
        }
        string ITcConfiguration.Group
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Group;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Group = value;
        }
        Guid ITcConfiguration.Id
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Id;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Id = value;
        }
        byte[] ITcConfiguration.ImageData
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ImageData;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ImageData = value;
        }
        /// <summary>
        /// ModuleConfigurations and Properties have no setter here. Only the collection reference
        /// comes back.
        /// </summary>
        ITcStringCollection ITcConfiguration.ModuleConfigurations => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ModuleConfigurations;
        ITcPropertyCollection ITcConfiguration.Properties => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Properties;
        string ITcConfiguration.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ToXmlString();
    }
}

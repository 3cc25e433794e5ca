using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Dynamic-cast implementation of ITcContext. Every property is looked up again on each access
    /// through the HandleOwner cast, so no value is cached here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcContextDynamicCastImpl : ITcContext, IDynamicCastable, System.IDisposable
    {
        uint ITcContext.Id
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Id;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Id=value;
        }
        string ITcContext.Name
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Name;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Name=value;
        }
        /// <summary>
        /// The port is a ushort, so values above 65535 cannot be passed through this property.
        /// </summary>
        ushort ITcContext.AdsPort
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().AdsPort;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().AdsPort=value;
        }
        uint ITcContext.CycleTime
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().CycleTime;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().CycleTime=value;
        }
        TwinCAT.TypeSystem.TcContextFlags ITcContext.Flags
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Flags;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Flags=value;
        }
        TwinCAT.TypeSystem.TcCtxManualConfig ITcContext.ManualConfig
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().ManualConfig;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().ManualConfig=value;
        }
        uint ITcContext.Priority
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Priority;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Priority=value;
        }
        uint ITcContext.SortOrder
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().SortOrder;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().SortOrder=value;
        }
        uint ITcContext.Index
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Index;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Index=value;
        }
        /// <summary>
        /// The XML text is forwarded in both directions without parsing or validation.
        /// </summary>
        string ITcContext.Xml
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Xml;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Xml=value;
        }
        TwinCAT.TypeSystem.TcContextType ITcContext.DependsOn
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().DependsOn;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().DependsOn=value;
        }
        uint ITcContext.Otcid
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Otcid;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().Otcid=value;
        }
        /// <summary>
        /// IsLocked is the only read-only member of this type. All other properties can be set
        /// through it.
        /// </summary>
        bool ITcContext.IsLocked
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().IsLocked;
        }
        string ITcContext.ToXmlString() => ((HandleOwner)(object)this).GetQueryInterface<ITcContext>().ToXmlString();
    }
}

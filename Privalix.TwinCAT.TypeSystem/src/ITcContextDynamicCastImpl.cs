/*
 * Lets an object that does not itself implement ITcContext still be cast to it: on such a cast the
 * runtime uses the default interface bodies below as the implementation. Every member casts the
 * receiving object to HandleOwner, asks it for an ITcContext through
 * GetQueryInterface<ITcContext>(), and forwards the get, set or call to that result unchanged. An
 * interface holds no instance fields, so nothing is kept here. Each access makes a fresh
 * GetQueryInterface call, and all values live behind the object it returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// The attribute marks this interface as a source of member bodies for dynamic casts. The
    /// runtime accepts such an interface only if it derives from the interface it supplies, which
    /// is why ITcContext is in the base list.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcContextDynamicCastImpl : ITcContext, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Reads and writes both go to the queried object. A value written through Id is not kept
        /// here, so reading it back returns whatever the queried object then reports.
        /// </summary>
        uint ITcContext.Id
        {
            // The explicit cast throws InvalidCastException when the object being cast is not a
            // HandleOwner, so these bodies work only for HandleOwner instances.
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Id;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Id=value;
        }
        string ITcContext.Name
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Name;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Name=value;
        }
        ushort ITcContext.AdsPort
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().AdsPort;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().AdsPort=value;
        }
        uint ITcContext.CycleTime
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().CycleTime;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().CycleTime=value;
        }
        TwinCAT.TypeSystem.TcContextFlags ITcContext.Flags
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Flags;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Flags=value;
        }
        TwinCAT.TypeSystem.TcCtxManualConfig ITcContext.ManualConfig
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().ManualConfig;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().ManualConfig=value;
        }
        uint ITcContext.Priority
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Priority;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Priority=value;
        }
        uint ITcContext.SortOrder
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().SortOrder;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().SortOrder=value;
        }
        uint ITcContext.Index
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Index;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Index=value;
        }
        string ITcContext.Xml
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Xml;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Xml=value;
        }
        TwinCAT.TypeSystem.TcContextType ITcContext.DependsOn
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().DependsOn;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().DependsOn=value;
        }
        uint ITcContext.Otcid
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Otcid;
            set=> ((HandleOwner)this).GetQueryInterface<ITcContext>().Otcid=value;
        }
        /// <summary>
        /// IsLocked has only a getter, so the member is read-only and no write can pass through
        /// this wrapper.
        /// </summary>
        bool ITcContext.IsLocked
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcContext>().IsLocked;
        }
        /// <summary>
        /// ToXmlString does no formatting of its own; the string comes entirely from the queried
        /// object's ToXmlString.
        /// </summary>
        string ITcContext.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcContext>().ToXmlString();
    }
}

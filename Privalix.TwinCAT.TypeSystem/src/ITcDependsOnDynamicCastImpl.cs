/*
 * Gives objects that do not implement ITcDependsOn a dynamic-cast path to it. Each member casts
 * the receiver to HandleOwner, gets an ITcDependsOn from GetQueryInterface, and forwards the
 * access. Every property value is therefore read from and written to the queried object, never
 * stored in this interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcDependsOnDynamicCastImpl : ITcDependsOn, IDynamicCastable, System.IDisposable
    {
        System.Guid ITcDependsOn.Clsid
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().Clsid;
            set=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().Clsid=value;
        }
        string ITcDependsOn.ClassFactory
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().ClassFactory;
            set=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().ClassFactory=value;
        }
        string ITcDependsOn.LibId
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().LibId;
            set=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().LibId=value;
        }
        bool ITcDependsOn.IsRealTimeInstantiable
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().IsRealTimeInstantiable;
            set=> ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().IsRealTimeInstantiable=value;
        }
        string ITcDependsOn.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().ToXmlString();
        /// <summary>
        /// Only a getter is forwarded, so the lock state can be observed but not changed through
        /// this interface.
        /// </summary>
        bool ITcDependsOn.IsLocked
		{
			get => ((HandleOwner)this).GetQueryInterface<ITcDependsOn>().IsLocked;
		}
    }
}

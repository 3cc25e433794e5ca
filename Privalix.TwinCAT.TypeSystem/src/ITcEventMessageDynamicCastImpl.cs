/*
 * Supplies the dynamic-cast implementation of ITcEventMessage. Each member casts the receiver to
 * HandleOwner and forwards to the ITcEventMessage that GetQueryInterface returns, with no state of
 * its own.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcEventMessageDynamicCastImpl : ITcEventMessage, IDynamicCastable, System.IDisposable
    {
        uint ITcEventMessage.Id
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().Id;
            set=> ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().Id=value;
        }
        Privalix.TwinCAT.TypeSystem.ITcLangTxt ITcEventMessage.Message
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().Message;
            set=> ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().Message=value;
        }
        /// <summary>
        /// ParaFormats passes as a string array reference in both directions. This wrapper checks
        /// neither its length nor null and leaves both to the queried ITcEventMessage.
        /// </summary>
        string[] ITcEventMessage.ParaFormats
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().ParaFormats;
            set=> ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().ParaFormats=value;
        }
        bool ITcEventMessage.IsLocked
		{
			get => ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().IsLocked;
		}
        /// <summary>
        /// The XML text is produced entirely by the queried object.
        /// </summary>
        string ITcEventMessage.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcEventMessage>().ToXmlString();
    }
}

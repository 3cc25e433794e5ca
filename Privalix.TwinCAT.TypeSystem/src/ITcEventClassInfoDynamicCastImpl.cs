/*
 * Supplies the dynamic-cast implementation of ITcEventClassInfo. Each member casts the receiver to
 * HandleOwner and forwards to the ITcEventClassInfo that GetQueryInterface returns, so reads,
 * writes and XML output all come from that queried object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcEventClassInfoDynamicCastImpl : ITcEventClassInfo, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Comment travels as an ITcLangTxt reference, and the setter passes the caller's reference
        /// straight on to the queried object.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcLangTxt ITcEventClassInfo.Comment
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().Comment;
            set=> ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().Comment=value;
        }
        Privalix.TwinCAT.TypeSystem.ITcTypeRef ITcEventClassInfo.TypeRef
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().TypeRef;
            set=> ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().TypeRef=value;
        }
        string ITcEventClassInfo.Xml
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().Xml;
            set=> ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().Xml=value;
        }
        /// <summary>
        /// Getter only, so the lock state is read-only through this wrapper.
        /// </summary>
        bool ITcEventClassInfo.IsLocked
		{
			get => ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().IsLocked;
		}
        string ITcEventClassInfo.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcEventClassInfo>().ToXmlString();
    }
}

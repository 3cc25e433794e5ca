/*
 * Supplies the dynamic-cast implementation of ITcFileEntry. Every property access and method call
 * casts the receiver to HandleOwner, fetches an ITcFileEntry through GetQueryInterface, and
 * forwards arguments and results unchanged. Source and target paths are exchanged as a pair
 * through two methods rather than as properties.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcFileEntryDynamicCastImpl : ITcFileEntry, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Plain string pass-through; the value is neither validated nor stored here.
        /// </summary>
        string ITcFileEntry.TargetPlatform
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().TargetPlatform;
            set=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().TargetPlatform=value;
        }
        bool ITcFileEntry.RenameDestination
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().RenameDestination;
            set=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().RenameDestination=value;
        }
        TwinCAT.TypeSystem.TcFileEntryEventFlags ITcFileEntry.EventFlags
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().EventFlags;
            set=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().EventFlags=value;
        }
        TwinCAT.TypeSystem.TcFileEntryType ITcFileEntry.EntryType
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().EntryType;
            set=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().EntryType=value;
        }
        /// <summary>
        /// The out parameter is passed through directly, so the queried object's GetSourceAndTarget
        /// assigns pSource, and the return value of that same call becomes this method's result.
        /// </summary>
        string ITcFileEntry.GetSourceAndTarget(out string pSource) => ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().GetSourceAndTarget(out pSource);
        /// <summary>
        /// Source and Target are handed over together in one call, matching the paired getter
        /// above.
        /// </summary>
        void ITcFileEntry.SetSourceAndTarget(string Source, string Target)=>((HandleOwner)this).GetQueryInterface<ITcFileEntry>().SetSourceAndTarget(Source,Target);
        string ITcFileEntry.Execute
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().Execute;
            set=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().Execute=value;
        }
        string ITcFileEntry.Project
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().Project;
            set=> ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().Project=value;
        }
        /// <summary>
        /// No setter, so the lock state is read-only here.
        /// </summary>
        bool ITcFileEntry.IsLocked
		{
			get => ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().IsLocked;
		}
        string ITcFileEntry.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcFileEntry>().ToXmlString();
    }
}

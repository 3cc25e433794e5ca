using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Dynamic-cast implementation of ITcFileEntry. All members forward through the HandleOwner
    /// cast.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcFileEntryDynamicCastImpl : ITcFileEntry, IDynamicCastable, System.IDisposable
    {
        string ITcFileEntry.TargetPlatform
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().TargetPlatform;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().TargetPlatform=value;
        }
        bool ITcFileEntry.RenameDestination
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().RenameDestination;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().RenameDestination=value;
        }
        TwinCAT.TypeSystem.TcFileEntryEventFlags ITcFileEntry.EventFlags
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().EventFlags;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().EventFlags=value;
        }
        TwinCAT.TypeSystem.TcFileEntryType ITcFileEntry.EntryType
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().EntryType;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().EntryType=value;
        }
        /// <summary>
        /// The target path is the return value and the source path is the out parameter. This is
        /// the reverse of the argument order that SetSourceAndTarget takes.
        /// </summary>
        string ITcFileEntry.GetSourceAndTarget(out string pSource) => ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().GetSourceAndTarget(out pSource);
        /// <summary>
        /// The source comes first and the target second, the opposite of the output order of
        /// GetSourceAndTarget.
        /// </summary>
        void ITcFileEntry.SetSourceAndTarget(string Source, string Target)=>((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().SetSourceAndTarget(Source,Target);
        string ITcFileEntry.Execute
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().Execute;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().Execute=value;
        }
        string ITcFileEntry.Project
        {
            get=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().Project;
            set=> ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().Project=value;
        }
        bool ITcFileEntry.IsLocked
		{
			get => ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().IsLocked;
		}
        string ITcFileEntry.ToXmlString() => ((HandleOwner)(object)this).GetQueryInterface<ITcFileEntry>().ToXmlString();
    }
}

using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcModuleClass the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleClassDynamicCastImpl : ITcModuleClass, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// IsLocked has a setter here, unlike ITcDependsOn and ITcEventClassInfo, where it is
        /// get-only.
        /// </summary>
        bool ITcModuleClass.IsLocked
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().IsLocked;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().IsLocked = value;
        }
        /// <summary>
        /// Hash is typed as a Guid. Values go through the property without conversion.
        /// </summary>
        System.Guid ITcModuleClass.Hash
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Hash;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Hash = value;
        }
        string ITcModuleClass.GeneratedBy
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().GeneratedBy;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().GeneratedBy = value;
        }
        /// <summary>
        /// Vendor, Licences and Groups have no setter. Only the returned object reference is
        /// exposed.
        /// </summary>
        ITcVendor ITcModuleClass.Vendor => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Vendor;
        /// <summary>
        /// The setter passes a whole collection reference, not individual GUIDs. ModuleGuids below
        /// works the same way.
        /// </summary>
        ITcGuidCollection ITcModuleClass.TypeGuids
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().TypeGuids;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().TypeGuids = value;
        }
        ITcLicenceCollection ITcModuleClass.Licences => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Licences;
        ITcGroupCollection ITcModuleClass.Groups => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Groups;
        ITcGuidCollection ITcModuleClass.ModuleGuids
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ModuleGuids;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ModuleGuids = value;
        }
        ITcConfigurationCollection ITcModuleClass.Configurations => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Configurations;
        /// <summary>
        /// TypeSystem and ModuleManager are read-only here. They come from each fresh query, not
        /// from a stored field.
        /// </summary>
        ITcTypeSystemEx ITcModuleClass.TypeSystem => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().TypeSystem;
        ITcModuleClassManager ITcModuleClass.ModuleManager => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ModuleManager;
        string ITcModuleClass.Comment
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Comment;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Comment = value;
        }
        System.String ITcModuleClass.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ToXmlString();
        /// <summary>
        /// Flags and FilePath are passed through unchanged. No path check happens on the managed
        /// side.
        /// </summary>
        void ITcModuleClass.ExportTmc(TcTmcExportFlags Flags, System.String FilePath) => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ExportTmc(Flags, FilePath);
        string ITcModuleClass.LibName
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibName;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibName = value;
        }
        /// <summary>
        /// LibVersion is a plain string, so no version parsing or comparison happens here.
        /// </summary>
        string ITcModuleClass.LibVersion
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibVersion;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibVersion = value;
        }
        ITcFileEntryCollection ITcModuleClass.LibFileDeps => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibFileDeps;
        ITcDependsOnCollection ITcModuleClass.LibClassDeps => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibClassDeps;
    }
}

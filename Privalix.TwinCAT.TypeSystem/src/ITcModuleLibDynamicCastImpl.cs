/*
 * Gives a dynamically cast object the whole ITcModuleLib surface by relaying each property and
 * method to the object that GetQueryInterface<ITcModuleLib>() returns on the HandleOwner behind
 * this. Getters and setters each look the target up again per access, so nothing is cached between
 * a read and a write. Arrays, collections and GUIDs pass through exactly as the target hands them
 * over.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcModuleLib the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleLibDynamicCastImpl : ITcModuleLib, IDynamicCastable, IDisposable
    {
        ITcGroupInfo ITcModuleLib.GroupInfo => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().GroupInfo;
        /// <summary>
        /// Name, Released, DefaultNameSpace, Placeholder and Version each pair a getter and a
        /// setter that resolve the target separately, and a setter does not read back the value it
        /// wrote.
        /// </summary>
        string ITcModuleLib.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Name = value;
        }
        bool ITcModuleLib.Released
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Released;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Released = value;
        }
        string ITcModuleLib.DefaultNameSpace
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DefaultNameSpace;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DefaultNameSpace = value;
        }
        string ITcModuleLib.Placeholder
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Placeholder;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Placeholder = value;
        }
        string ITcModuleLib.Version
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Version;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Version = value;
        }
        /// <summary>
        /// The array reference goes both ways unchanged at this layer, so whether later edits to it
        /// reach the library depends on the target, not on this wrapper.
        /// </summary>
        byte[] ITcModuleLib.ImageData
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().ImageData;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().ImageData = value;
        }
        ITcLangTxt ITcModuleLib.Description
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Description;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Description = value;
        }
        /// <summary>
        /// POUs, DUTs and GVLs are read-only here, and each returns the collection object the
        /// target gives with no extra wrapping.
        /// </summary>
        ITcTypeCollection ITcModuleLib.POUs => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().POUs;
        ITcTypeCollection ITcModuleLib.DUTs => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DUTs;
        ITcTypeCollection ITcModuleLib.GVLs => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().GVLs;
        ITcPropertyCollection ITcModuleLib.Properties
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Properties;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Properties = value;
        }
        string[] ITcModuleLib.DependsOnLibIds
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DependsOnLibIds;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DependsOnLibIds = value;
        }
        string ITcModuleLib.IecDeclaration => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().IecDeclaration;
        System.Guid ITcModuleLib.LibraryId => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().LibraryId;
        /// <summary>
        /// LibraryPouId and OriginalPouId pass their GUID argument straight through and return the
        /// target's GUID as is.
        /// </summary>
        System.Guid ITcModuleLib.LibraryPouId(System.Guid OrgPouId) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().LibraryPouId(OrgPouId);
        System.Guid ITcModuleLib.OriginalPouId(System.Guid LibPouId) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().OriginalPouId(LibPouId);
        /// <summary>
        /// The target call fills the out parameter itself, so ppIds holds exactly what the target
        /// assigned by the time the returned array comes back.
        /// </summary>
        string[] ITcModuleLib.GetGroupInfos(out ITcGuidCollection ppIds) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().GetGroupInfos(out ppIds);
        /// <summary>
        /// The ids and names go to the target together in one call, and any check that they match
        /// in length is the target's.
        /// </summary>
        void ITcModuleLib.SetGroupInfos(ITcGuidCollection pIds, string[] pNames) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().SetGroupInfos(pIds, pNames);
        ITcTypeSystemEx ITcModuleLib.TypeSystem => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().TypeSystem;
        /// <summary>
        /// IsLocked is settable on this wrapper, unlike the ITcPouInfo and ITcSymbolLink wrappers,
        /// which expose only a getter.
        /// </summary>
        bool ITcModuleLib.IsLocked
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().IsLocked;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().IsLocked = value;
        }
        /// <summary>
        /// Lookup and Remove take a type GUID, and a missing id yields whatever the target returns
        /// or throws, because nothing here checks the result.
        /// </summary>
        ITcTmlType ITcModuleLib.Lookup(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Lookup(Id);
        void ITcModuleLib.Remove(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Remove(Id);
        /// <summary>
        /// CreateGvl, CreatePou and CreateDut forward the type description and IEC folder, and only
        /// CreatePou also passes a licence collection.
        /// </summary>
        ITcTmlType ITcModuleLib.CreateGvl(ITcTypeDesc pDesc, string IecFolder) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().CreateGvl(pDesc, IecFolder);
        ITcTmlType ITcModuleLib.CreatePou(ITcTypeDesc pDesc, string IecFolder, ITcTmlLicenceCollection pLics) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().CreatePou(pDesc, IecFolder, pLics);
        ITcTmlType ITcModuleLib.CreateDut(ITcTypeDesc pDesc, string IecFolder) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().CreateDut(pDesc, IecFolder);
    }
}

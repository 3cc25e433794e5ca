/*
 * Turns native interface types into the managed types behind them, using two parallel switch
 * tables and a plug-in fallback. GetImplementationType returns the class that implements an
 * interface. GetDynamicInterfaceCastableImplementation returns the cast shim interface for the
 * same interface. GetHandlePtr pulls a native handle out of an object that belongs to an add-on
 * library. All three read DependentLibraryConnect.ImplDelegates, whose entries may each supply a
 * handle getter, an implementation-type delegate and a shim-type delegate, and any of these can be
 * null. The static constructor fills that registry through Announce before any of the methods
 * runs. Each table answers before the registry, so add-on delegates are asked only about
 * interfaces the table being searched does not list.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// The class holds no fields of its own. For a given interface the table branches always return
    /// the same fixed type, so results can vary between calls only through the add-on registry and
    /// the delegates stored in it. Nothing is cached, so every call repeats the full switch and, on
    /// a miss, the full registry scan.
    /// </summary>
    internal static class ImplementationFactory
    {
        /// <summary>
        /// Running Announce in the static constructor means add-on libraries are registered before
        /// the first lookup of either kind. The default branches read ImplDelegates, so moving this
        /// call later would let early lookups for add-on interfaces return null.
        /// </summary>
        static ImplementationFactory()
        {
            // The runtime runs this at most once, just before the first access to any static
            // member of the class. If Announce throws, the failure surfaces as a
            // TypeInitializationException, and each later use of the class throws again. A failing
            // add-on registration therefore disables the built-in table lookups as well, not only
            // the add-on fallbacks.
            DependentLibraryConnect.Announce();
        }

        /// <summary>
        /// The native handle of an object of an add-on library, from the first library that knows
        /// it; zero when none does.
        /// </summary>
        internal static IntPtr GetHandlePtr(object o)
        {
            // Entries are visited in the enumeration order of the Values collection, and the first
            // non-zero handle ends the loop, so later libraries are not asked once one has
            // answered. The object is passed on exactly as given, including null; how a null or
            // foreign object is treated is left to each GetHandle delegate.
            foreach (var delegateEntry in DependentLibraryConnect.ImplDelegates.Values)
            {
                // An entry that has no GetHandle delegate counts as a zero answer instead of being
                // invoked, so the loop moves on to the next entry. Example: with entry A
                // (GetHandle null) and entry B (returns 0x1234 for o), A yields IntPtr.Zero here,
                // the check below lets the loop continue, and B's 0x1234 is returned.
                var h = delegateEntry.GetHandle != null ? delegateEntry.GetHandle(o) : IntPtr.Zero;
                // Zero is the "not mine" signal, so a delegate that returns a zero handle is
                // treated the same as one that does not know the object, and the scan goes on to
                // the next entry. An exception thrown by a delegate is not caught here; it ends
                // the scan and leaves this method.
                if (h != IntPtr.Zero) return h;
            }
            // Reached in three cases: the registry is empty, no entry has a GetHandle delegate, or
            // every delegate returned zero. Callers get the same IntPtr.Zero in each case and
            // cannot tell them apart.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Maps a native interface type to the managed class that implements it. The match is by
        /// exact type equality, so a derived or related interface does not pick up the entry of its
        /// base; each interface needs its own case. Known interfaces are checked first, so an
        /// add-on library cannot override any mapping listed here. The method returns null when
        /// neither this table nor any add-on knows the interface.
        /// </summary>
        internal static Type? GetImplementationType(Type interfaceType)
        {
            // Cases are tested in order, but since every guard is an exact equality test on a
            // distinct type, their order does not change the result. Keep this list in step with
            // the shim table in GetDynamicInterfaceCastableImplementation, so that every interface
            // that has an implementation class also has a cast shim.
            switch (interfaceType)
            {   
                // A null interfaceType matches none of these cases, because a type pattern never
                // matches null. It therefore reaches the default branch and is handed unchanged to
                // each add-on ImplType delegate.
                case Type type when type == typeof(ITcArrayParameter):
                {
                    // Example: GetImplementationType(typeof(ITcArrayParameter)) returns
                    // typeof(TcArrayParameterImpl) without touching the add-on registry. The same
                    // request to GetDynamicInterfaceCastableImplementation returns
                    // ITcArrayParameterDynamicCastImpl from the second table.
                    return typeof(TcArrayParameterImpl);
                }
                // Type equality here compares runtime Type objects. A constructed generic type, or
                // an interface of the same name loaded from a different assembly context, is a
                // different Type and will not match any case.
                case Type type when type == typeof(ITcArrayDataPointer):
                {
                    // typeof(ITcArrayDataPointer) resolves here and typeof(ITcDataPointer)
                    // resolves at its own case further down. If either case were removed, that
                    // interface would not borrow the other's class; it would drop to the add-on
                    // fallback.
                    return typeof(TcArrayDataPointerImpl);
                }
                // Several entries map to classes without the Impl suffix, such as TcValue and
                // TcTypeSystem. The returned type is exactly the one named, so renaming must
                // follow the class as it stands.
                case Type type when type == typeof(ITcValue):
                {
                    return typeof(TcValue);
                }
                case Type type when type == typeof(ITcValueSet):
                {
                    return typeof(TcValueSet);
                }
                case Type type when type == typeof(ITcParameter):
                {
                    // Removing a case does not make the lookup fail at once. The interface falls
                    // to the default branch and yields null unless some registered library claims
                    // it, so a missing entry may only show up later, where the caller handles the
                    // null.
                    return typeof(TcParameterImpl);
                }
                case Type type when type == typeof(ITcDataAreaSymbol):
                {
                    // Three symbol interfaces resolve separately: ITcDataAreaSymbol to
                    // TcDataAreaSymbolImpl here, ITcAdsSymbol to TcAdsSymbolImpl and ITcSymbol to
                    // plain TcSymbol further down. Each needs its own case in both tables.
                    return typeof(TcDataAreaSymbolImpl);
                }
                case Type type when type == typeof(ITcDataArea):
                {
                    return typeof(TcDataAreaImpl);
                }
                case Type type when type == typeof(ITcInterfacePointer):
                {
                    // The names mix two spellings: this interface uses Pointer, while
                    // ITcInterfacePtrValue and ITcInterfacePtrCollection use Ptr, as do
                    // ITcDataPtrValue and ITcDataPtrCollection. A text search for one form misses
                    // the other.
                    return typeof(TcInterfacePointerImpl);
                }
                case Type type when type == typeof(ITcDataPointer):
                {
                    return typeof(TcDataPointerImpl);
                }
                case Type type when type == typeof(ITcDataPtrValue):
                {
                    return typeof(TcDataPtrValueImpl);
                }
                case Type type when type == typeof(ITcInterfacePtrValue):
                {
                    return typeof(TcInterfacePtrValueImpl);
                }
                case Type type when type == typeof(ITcParameterValue):
                {
                    return typeof(TcParameterValueImpl);
                }
                case Type type when type == typeof(ITcModuleInstCpp):
                {
                    // ITcModuleInstCpp is tested well before ITcModuleInst. With exact equality
                    // that order is harmless. If the guards were turned into assignability tests,
                    // case order would start to decide results, and earlier entries such as this
                    // one could capture requests aimed at later ones.
                    return typeof(TcModuleInstCppImpl);
                }
                case Type type when type == typeof(ITcTypedBuffer):
                {
                    // TcTypedBuffer is one of the suffix-less classes. ITcBuffer maps separately
                    // to TcBuffer, and ITcBufferEvents to TcBufferEventsImpl, so the three
                    // buffer-related interfaces each resolve to a different class.
                    return typeof(TcTypedBuffer);
                }
                case Type type when type == typeof(ITcTmlType):
                {
                    // ITcTmlType and ITcType are distinct cases, returning TcTmlTypeImpl here and
                    // TcTypeImpl later. The same split holds for ITcTmlTypeDesc and ITcTypeDesc,
                    // and for ITcTmlLicence and ITcLicence.
                    return typeof(TcTmlTypeImpl);
                }
                case Type type when type == typeof(ITcTmlTypeDesc):
                {
                    return typeof(TcTmlTypeDescImpl);
                }
                case Type type when type == typeof(ITcAdsSymbol):
                {
                    return typeof(TcAdsSymbolImpl);
                }
                case Type type when type == typeof(ITcModuleInst):
                {
                    return typeof(TcModuleInstImpl);
                }
                case Type type when type == typeof(ITcGuidCollection):
                {
                    // From ITcGuidCollection through ITcTypeSystemProvider, every class returned
                    // lacks the Impl suffix, TcModuleManager included. The later collections, from
                    // ITcModuleCollection onward, keep the suffix, so the two collection groups
                    // follow different naming patterns.
                    return typeof(TcGuidCollection);
                }
                case Type type when type == typeof(ITcStringCollection):
                {
                    return typeof(TcStringCollection);
                }
                // The extended interface ITcTypeSystemEx maps to TcTypeSystem. No case for a plain
                // system interface appears in this table.
                case Type type when type == typeof(ITcTypeSystemEx):
                {
                    return typeof(TcTypeSystem);
                }
                case Type type when type == typeof(ITcSymbol):
                {
                    // Example: typeof(ITcSymbol) returns typeof(TcSymbol). A request for
                    // typeof(TcSymbol) itself, a class rather than an interface, matches no case
                    // and reaches the add-on fallback.
                    return typeof(TcSymbol);
                }
                case Type type when type == typeof(ITcBuffer):
                {
                    return typeof(TcBuffer);
                }
                // ITcModuleClassManager maps to TcModuleManager. The two names differ, so
                // searching by name alone will not find this pair.
                case Type type when type == typeof(ITcModuleClassManager):
                {
                    return typeof(TcModuleManager);
                }
                // Collection interfaces are looked up apart from their element interfaces.
                // ITcNvpCollection returns TcNvpCollection here, while ITcNvp returns TcNvpImpl
                // much further down. Adding an element interface does not make its collection
                // resolvable, and adding a collection does not make its element resolvable.
                case Type type when type == typeof(ITcNvpCollection):
                {
                    return typeof(TcNvpCollection);
                }
                case Type type when type == typeof(ITcArrayInfoCollection):
                {
                    return typeof(TcArrayInfoCollection);
                }
                case Type type when type == typeof(ITcEnumInfoCollection):
                {
                    return typeof(TcEnumInfoCollection);
                }
                case Type type when type == typeof(ITcPropertyCollection):
                {
                    return typeof(TcPropertyCollection);
                }
                case Type type when type == typeof(ITcNamedConstantCollection):
                {
                    return typeof(TcNamedConstantCollection);
                }
                case Type type when type == typeof(ITcValueCollection):
                {
                    return typeof(TcValueCollection);
                }
                case Type type when type == typeof(ITcSymbolCollection):
                {
                    return typeof(TcSymbolCollection);
                }
                case Type type when type == typeof(ITcMethodCollection):
                {
                    return typeof(TcMethodCollection);
                }
                case Type type when type == typeof(ITcMethodParamCollection):
                {
                    return typeof(TcMethodParamCollection);
                }
                case Type type when type == typeof(ITcSubItemCollection):
                {
                    return typeof(TcSubItemCollection);
                }
                case Type type when type == typeof(ITcPropertyItemCollection):
                {
                    return typeof(TcPropertyItemCollection);
                }
                case Type type when type == typeof(ITcRelationCollection):
                {
                    return typeof(TcRelationCollection);
                }
                case Type type when type == typeof(ITcRelationMapEntryCollection):
                {
                    return typeof(TcRelationMapEntryCollection);
                }
                case Type type when type == typeof(ITcTypeCollection):
                {
                    // ITcTypeCollection, ITcTypeRefCollection and ITcTypeSystemCollection are
                    // three separate cases with three separate classes; none of them stands in for
                    // another.
                    return typeof(TcTypeCollection);
                }
                case Type type when type == typeof(ITcTypeRefCollection):
                {
                    return typeof(TcTypeRefCollection);
                }
                case Type type when type == typeof(ITcFormatCollection):
                {
                    return typeof(TcFormatCollection);
                }
                case Type type when type == typeof(ITcDefaultCollection):
                {
                    return typeof(TcDefaultCollection);
                }
                case Type type when type == typeof(ITcCauseRemedyCollection):
                {
                    return typeof(TcCauseRemedyCollection);
                }
                case Type type when type == typeof(ITcEventInfoCollection):
                {
                    return typeof(TcEventInfoCollection);
                }
                case Type type when type == typeof(ITcTypeSystemCollection):
                {
                    return typeof(TcTypeSystemCollection);
                }
                case Type type when type == typeof(ITcTypeSystemProvider):
                {
                    // ITcTypeSystemProvider is the last entry of the suffix-less run that began at
                    // ITcGuidCollection.
                    return typeof(TcTypeSystemProvider);
                }
                case Type type when type == typeof(ITcReportLogListener):
                {
                    // From here to the end of the table each class carries the Impl suffix, with
                    // one exception: ITcEnumInfoValue maps to plain TcEnumInfoValue.
                    return typeof(TcReportLogListenerImpl);
                }
                case Type type when type == typeof(ITcReportLog):
                {
                    return typeof(TcReportLogImpl);
                }
                case Type type when type == typeof(ITcPropertyProvider):
                {
                    return typeof(TcPropertyProviderImpl);
                }
                case Type type when type == typeof(ITcNvp):
                {
                    return typeof(TcNvpImpl);
                }
                case Type type when type == typeof(ITcType):
                {
                    // Example: typeof(ITcType) returns typeof(TcTypeImpl), while
                    // typeof(ITcTypeSuppl) and typeof(ITcTypeRef), tested next, return
                    // TcTypeSupplImpl and TcTypeRefImpl.
                    return typeof(TcTypeImpl);
                }
                case Type type when type == typeof(ITcTypeSuppl):
                {
                    return typeof(TcTypeSupplImpl);
                }
                case Type type when type == typeof(ITcAdsSymbolInfoGen):
                {
                    return typeof(TcAdsSymbolInfoGenImpl);
                }
                case Type type when type == typeof(ITcTypeFactory):
                {
                    return typeof(TcTypeFactoryImpl);
                }
                case Type type when type == typeof(ITcTypeRef):
                {
                    return typeof(TcTypeRefImpl);
                }
                case Type type when type == typeof(ITcLangTxt):
                {
                    return typeof(TcLangTxtImpl);
                }
                case Type type when type == typeof(ITcArrayInfo):
                {
                    return typeof(TcArrayInfoImpl);
                }
                case Type type when type == typeof(ITcEnumInfo):
                {
                    // ITcEnumInfo, ITcEnumInfoValue and ITcEnumInfoCollection are three separate
                    // cases, and only ITcEnumInfoValue returns a class without the Impl suffix.
                    return typeof(TcEnumInfoImpl);
                }
                case Type type when type == typeof(ITcCauseRemedy):
                {
                    return typeof(TcCauseRemedyImpl);
                }
                case Type type when type == typeof(ITcEventInfo):
                {
                    return typeof(TcEventInfoImpl);
                }
                case Type type when type == typeof(ITcEnumInfoValue):
                {
                    // Unlike its neighbours, ITcEnumInfoValue has no case in
                    // GetDynamicInterfaceCastableImplementation. Here it returns TcEnumInfoValue,
                    // but a shim request for it goes to that method's add-on fallback.
                    return typeof(TcEnumInfoValue);
                }
                case Type type when type == typeof(ITcSubItem):
                {
                    return typeof(TcSubItemImpl);
                }
                case Type type when type == typeof(ITcPropertyItem):
                {
                    return typeof(TcPropertyItemImpl);
                }
                case Type type when type == typeof(ITcMethod):
                {
                    return typeof(TcMethodImpl);
                }
                case Type type when type == typeof(ITcMethodParam):
                {
                    return typeof(TcMethodParamImpl);
                }
                case Type type when type == typeof(ITcDefault):
                {
                    // If the ITcDefaultIec case below were dropped, a request for it would not
                    // fall back to TcDefaultImpl. It would reach the default branch and return
                    // null unless an add-on answers.
                    return typeof(TcDefaultImpl);
                }
                case Type type when type == typeof(ITcDefaultIec):
                {
                    return typeof(TcDefaultIecImpl);
                }
                case Type type when type == typeof(ITcFormat):
                {
                    return typeof(TcFormatImpl);
                }
                case Type type when type == typeof(ITcProperty):
                {
                    return typeof(TcPropertyImpl);
                }
                case Type type when type == typeof(ITcModuleProperty):
                {
                    return typeof(TcModulePropertyImpl);
                }
                case Type type when type == typeof(ITcRelation):
                {
                    return typeof(TcRelationImpl);
                }
                case Type type when type == typeof(ITcRelationMapEntry):
                {
                    return typeof(TcRelationMapEntryImpl);
                }
                case Type type when type == typeof(ITcNamedConstant):
                {
                    return typeof(TcNamedConstantImpl);
                }
                case Type type when type == typeof(ITcTypeDesc):
                {
                    return typeof(TcTypeDescImpl);
                }
                case Type type when type == typeof(ITcIndex):
                {
                    // ITcIndex and ITcIndexRange are matched separately, so a request for
                    // ITcIndexRange returns TcIndexRangeImpl and never TcIndexImpl.
                    return typeof(TcIndexImpl);
                }
                case Type type when type == typeof(ITcIndexRange):
                {
                    return typeof(TcIndexRangeImpl);
                }
                case Type type when type == typeof(ITcBufferEvents):
                {
                    return typeof(TcBufferEventsImpl);
                }
                case Type type when type == typeof(ITcInterface):
                {
                    return typeof(TcInterfaceImpl);
                }
                case Type type when type == typeof(ITcVendorInfo):
                {
                    return typeof(TcVendorInfoImpl);
                }
                case Type type when type == typeof(ITcVendor):
                {
                    return typeof(TcVendorImpl);
                }
                case Type type when type == typeof(ITcModuleInfo):
                {
                    return typeof(TcModuleInfoImpl);
                }
                case Type type when type == typeof(ITcModule):
                {
                    // The module family has one case for each interface: ITcModule, ITcModuleInfo,
                    // ITcModuleInst, ITcModuleInstCpp, ITcModuleClass, ITcModuleLib,
                    // ITcModuleProperty, ITcModuleClassManager and the module collections. Each
                    // resolves only by its own exact type.
                    return typeof(TcModuleImpl);
                }
                case Type type when type == typeof(ITcSymbolLink):
                {
                    return typeof(TcSymbolLinkImpl);
                }
                case Type type when type == typeof(ITcPouInfo):
                {
                    return typeof(TcPouInfoImpl);
                }
                case Type type when type == typeof(ITcModuleLib):
                {
                    return typeof(TcModuleLibImpl);
                }
                case Type type when type == typeof(ITcTmlDesc):
                {
                    return typeof(TcTmlDescImpl);
                }
                case Type type when type == typeof(ITcModuleClass):
                {
                    return typeof(TcModuleClassImpl);
                }
                case Type type when type == typeof(ITcConfiguration):
                {
                    return typeof(TcConfigurationImpl);
                }
                case Type type when type == typeof(ITcLicenceInfo):
                {
                    // Licence is spelled with a c in the interface and class names alike, across
                    // ITcLicenceInfo, ITcLicence, ITcTmlLicence and their collections. A search
                    // using the other spelling finds none of them.
                    return typeof(TcLicenceInfoImpl);
                }
                case Type type when type == typeof(ITcLicence):
                {
                    return typeof(TcLicenceImpl);
                }
                case Type type when type == typeof(ITcTmlLicence):
                {
                    return typeof(TcTmlLicenceImpl);
                }
                case Type type when type == typeof(ITcGroupInfo):
                {
                    return typeof(TcGroupInfoImpl);
                }
                case Type type when type == typeof(ITcGroup):
                {
                    return typeof(TcGroupImpl);
                }
                case Type type when type == typeof(ITcContext):
                {
                    return typeof(TcContextImpl);
                }
                case Type type when type == typeof(ITcDependsOn):
                {
                    return typeof(TcDependsOnImpl);
                }
                case Type type when type == typeof(ITcFileEntry):
                {
                    return typeof(TcFileEntryImpl);
                }
                case Type type when type == typeof(ITcEventMessage):
                {
                    return typeof(TcEventMessageImpl);
                }
                case Type type when type == typeof(ITcEventClassInfo):
                {
                    return typeof(TcEventClassInfoImpl);
                }
                case Type type when type == typeof(ITcModuleCollection):
                {
                    // This is the first case of the second collection run, whose classes keep the
                    // Impl suffix. Pairs such as ITcModuleCollection and ITcModule are still
                    // matched separately.
                    return typeof(TcModuleCollectionImpl);
                }
                case Type type when type == typeof(ITcModuleInfoCollection):
                {
                    return typeof(TcModuleInfoCollectionImpl);
                }
                case Type type when type == typeof(ITcLicenceInfoCollection):
                {
                    return typeof(TcLicenceInfoCollectionImpl);
                }
                case Type type when type == typeof(ITcLicenceCollection):
                {
                    return typeof(TcLicenceCollectionImpl);
                }
                case Type type when type == typeof(ITcTmlLicenceCollection):
                {
                    return typeof(TcTmlLicenceCollectionImpl);
                }
                case Type type when type == typeof(ITcModulePropertyCollection):
                {
                    return typeof(TcModulePropertyCollectionImpl);
                }
                case Type type when type == typeof(ITcInterfacePtrCollection):
                {
                    // ITcInterfacePtrCollection returns TcInterfacePtrCollectionImpl, and
                    // ITcInterfaceCollection, a few cases later, returns
                    // TcInterfaceCollectionImpl. The names differ only by Ptr, so take care when
                    // editing either line.
                    return typeof(TcInterfacePtrCollectionImpl);
                }
                case Type type when type == typeof(ITcDataPtrCollection):
                {
                    return typeof(TcDataPtrCollectionImpl);
                }
                case Type type when type == typeof(ITcInterfaceCollection):
                {
                    return typeof(TcInterfaceCollectionImpl);
                }
                case Type type when type == typeof(ITcParameterCollection):
                {
                    return typeof(TcParameterCollectionImpl);
                }
                case Type type when type == typeof(ITcDataAreaCollection):
                {
                    return typeof(TcDataAreaCollectionImpl);
                }
                case Type type when type == typeof(ITcDataAreaSymbolCollection):
                {
                    return typeof(TcDataAreaSymbolCollectionImpl);
                }
                case Type type when type == typeof(ITcContextCollection):
                {
                    return typeof(TcContextCollectionImpl);
                }
                case Type type when type == typeof(ITcEventMessageCollection):
                {
                    return typeof(TcEventMessageCollectionImpl);
                }
                case Type type when type == typeof(ITcEventClassInfoCollection):
                {
                    return typeof(TcEventClassInfoCollectionImpl);
                }
                case Type type when type == typeof(ITcFileEntryCollection):
                {
                    return typeof(TcFileEntryCollectionImpl);
                }
                case Type type when type == typeof(ITcDependsOnCollection):
                {
                    return typeof(TcDependsOnCollectionImpl);
                }
                case Type type when type == typeof(ITcConfigurationCollection):
                {
                    return typeof(TcConfigurationCollectionImpl);
                }
                case Type type when type == typeof(ITcGroupInfoCollection):
                {
                    return typeof(TcGroupInfoCollectionImpl);
                }
                case Type type when type == typeof(ITcGroupCollection):
                {
                    return typeof(TcGroupCollectionImpl);
                }
                case Type type when type == typeof(ITcVendorInfoCollection):
                {
                    return typeof(TcVendorInfoCollectionImpl);
                }
                case Type type when type == typeof(ITcVendorCollection):
                {
                    return typeof(TcVendorCollectionImpl);
                }
                case Type type when type == typeof(ITcPouInfoCollection):
                {
                    return typeof(TcPouInfoCollectionImpl);
                }
                case Type type when type == typeof(ITcSymbolLinkCollection):
                {
                    return typeof(TcSymbolLinkCollectionImpl);
                }
                case Type type when type == typeof(ITcModuleLibCollection):
                {
                    // ITcModuleLibCollection is the last interface in the project's own family.
                    // Only the two COM base interfaces follow before the fallback.
                    return typeof(TcModuleLibCollectionImpl);
                }
                // The base COM interfaces IUnknown and IDispatch are mapped as well, so a request
                // for either one never falls through to the add-on libraries.
                case Type type when type == typeof(IUnknown):
                {
                    return typeof(UnknownImpl);
                }
                case Type type when type == typeof(IDispatch):
                {
                    // Example: typeof(IDispatch) returns typeof(DispatchImpl) here, and
                    // typeof(IDispatchDynamicCastImpl) in the shim table. Neither request reaches
                    // the registry.
                    return typeof(DispatchImpl);
                }
                // An unlisted interface is compared against every case above before this branch
                // runs, so each miss costs a full pass through the guards plus a full registry
                // scan.
                default:
                {
                    // Add-on libraries are asked in the enumeration order of ImplDelegates.Values,
                    // and the first non-null answer wins. If two libraries claim the same
                    // interface, which one is used depends on that order.
                    foreach (var delegateEntry in DependentLibraryConnect.ImplDelegates.Values)
                    {
                        // A library may register only one of the two delegates. An entry whose
                        // ImplType is null is skipped rather than invoked.
                        if (delegateEntry.ImplType != null)
                        {
                            // The delegate receives the original interfaceType, which may be null.
                            // An exception thrown by a library delegate is not caught; it leaves
                            // this method and ends the scan, so later libraries are not asked.
                            var implType = delegateEntry.ImplType(interfaceType);
                            // Example: with entries A (ImplType null), B (returns null) and C
                            // (returns type T), in that order, A is skipped, B declines, and T is
                            // returned. A fourth entry after C would not be called.
                            if (implType != null) return implType;
                        }
                    }
                    // Reached when there is no table match and every add-on declined, or when no
                    // add-on is registered. Callers must handle a null result.
                    return null;
                }
            }
        }

        /// <summary>
        /// Maps a native interface type to the interface that carries
        /// DynamicInterfaceCastableImplementation, for use when a HandleOwner is cast to that
        /// interface at run time. The type returned must be an interface marked with that attribute
        /// that derives from the requested one, as ITcArrayParameterDynamicCastImpl does for
        /// ITcArrayParameter. Lookup uses exact type equality, the same as in
        /// GetImplementationType.
        /// </summary>
        internal static Type? GetDynamicInterfaceCastableImplementation(Type interfaceType)
        {
            // As in the first table, a null interfaceType matches no case and reaches the default
            // branch, where it is passed to each DynImplType delegate unchanged.
            switch (interfaceType)
            {   
                // Each shim forwards its calls to the object that GetQueryInterface returns, as
                // the ITcArrayParameter shim above does.
                case Type type when type == typeof(ITcArrayParameter):
                {
                    // Example: a request for typeof(ITcArrayParameter) yields
                    // typeof(ITcArrayParameterDynamicCastImpl). Every shim in this table is named
                    // as the requested interface plus DynamicCastImpl, even where the
                    // implementation class has another name.
                    return typeof(ITcArrayParameterDynamicCastImpl);
                }
                case Type type when type == typeof(ITcArrayDataPointer):
                {
                    return typeof(ITcArrayDataPointerDynamicCastImpl);
                }
                case Type type when type == typeof(ITcValue):
                {
                    // ITcValue maps here to ITcValueDynamicCastImpl, while its class in the first
                    // table is plain TcValue. To pair entries across the two tables, go by the
                    // interface name, not the class name.
                    return typeof(ITcValueDynamicCastImpl);
                }
                case Type type when type == typeof(ITcValueSet):
                {
                    return typeof(ITcValueSetDynamicCastImpl);
                }
                case Type type when type == typeof(ITcParameter):
                {
                    return typeof(ITcParameterDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDataAreaSymbol):
                {
                    // The three symbol interfaces keep separate shims here as well:
                    // ITcDataAreaSymbol here, then ITcAdsSymbol and ITcSymbol further down.
                    return typeof(ITcDataAreaSymbolDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDataArea):
                {
                    return typeof(ITcDataAreaDynamicCastImpl);
                }
                case Type type when type == typeof(ITcInterfacePointer):
                {
                    return typeof(ITcInterfacePointerDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDataPointer):
                {
                    return typeof(ITcDataPointerDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDataPtrValue):
                {
                    return typeof(ITcDataPtrValueDynamicCastImpl);
                }
                case Type type when type == typeof(ITcInterfacePtrValue):
                {
                    return typeof(ITcInterfacePtrValueDynamicCastImpl);
                }
                case Type type when type == typeof(ITcParameterValue):
                {
                    return typeof(ITcParameterValueDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleInstCpp):
                {
                    // ITcModuleInstCpp has its own shim, apart from ITcModuleInst's. With exact
                    // equality, neither shim is returned for the other interface.
                    return typeof(ITcModuleInstCppDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypedBuffer):
                {
                    return typeof(ITcTypedBufferDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTmlType):
                {
                    return typeof(ITcTmlTypeDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTmlTypeDesc):
                {
                    return typeof(ITcTmlTypeDescDynamicCastImpl);
                }
                case Type type when type == typeof(ITcAdsSymbol):
                {
                    return typeof(ITcAdsSymbolDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleInst):
                {
                    return typeof(ITcModuleInstDynamicCastImpl);
                }
                case Type type when type == typeof(ITcGuidCollection):
                {
                    return typeof(ITcGuidCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcStringCollection):
                {
                    return typeof(ITcStringCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeSystemEx):
                {
                    // Example: typeof(ITcTypeSystemEx) yields
                    // typeof(ITcTypeSystemExDynamicCastImpl), while its implementation class in
                    // the first table is TcTypeSystem.
                    return typeof(ITcTypeSystemExDynamicCastImpl);
                }
                case Type type when type == typeof(ITcSymbol):
                {
                    return typeof(ITcSymbolDynamicCastImpl);
                }
                case Type type when type == typeof(ITcBuffer):
                {
                    return typeof(ITcBufferDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleClassManager):
                {
                    // The shim keeps the interface's name, ITcModuleClassManagerDynamicCastImpl,
                    // even though the implementation class is TcModuleManager. Searching for the
                    // class name will not find this line.
                    return typeof(ITcModuleClassManagerDynamicCastImpl);
                }
                case Type type when type == typeof(ITcNvpCollection):
                {
                    // Collection shims are looked up apart from element shims, just as collection
                    // classes are in the first table. ITcNvpCollection and ITcNvp each need their
                    // own case here.
                    return typeof(ITcNvpCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcArrayInfoCollection):
                {
                    return typeof(ITcArrayInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEnumInfoCollection):
                {
                    return typeof(ITcEnumInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcPropertyCollection):
                {
                    return typeof(ITcPropertyCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcNamedConstantCollection):
                {
                    return typeof(ITcNamedConstantCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcValueCollection):
                {
                    return typeof(ITcValueCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcSymbolCollection):
                {
                    return typeof(ITcSymbolCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcMethodCollection):
                {
                    return typeof(ITcMethodCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcMethodParamCollection):
                {
                    return typeof(ITcMethodParamCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcSubItemCollection):
                {
                    return typeof(ITcSubItemCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcPropertyItemCollection):
                {
                    return typeof(ITcPropertyItemCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcRelationCollection):
                {
                    return typeof(ITcRelationCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcRelationMapEntryCollection):
                {
                    return typeof(ITcRelationMapEntryCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeCollection):
                {
                    return typeof(ITcTypeCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeRefCollection):
                {
                    return typeof(ITcTypeRefCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcFormatCollection):
                {
                    return typeof(ITcFormatCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDefaultCollection):
                {
                    return typeof(ITcDefaultCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcCauseRemedyCollection):
                {
                    return typeof(ITcCauseRemedyCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEventInfoCollection):
                {
                    return typeof(ITcEventInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeSystemCollection):
                {
                    return typeof(ITcTypeSystemCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeSystemProvider):
                {
                    // ITcTypeSystemProvider's shim follows the same naming as the rest, although
                    // its class in the first table belongs to the suffix-less group.
                    return typeof(ITcTypeSystemProviderDynamicCastImpl);
                }
                case Type type when type == typeof(ITcReportLogListener):
                {
                    return typeof(ITcReportLogListenerDynamicCastImpl);
                }
                case Type type when type == typeof(ITcReportLog):
                {
                    return typeof(ITcReportLogDynamicCastImpl);
                }
                case Type type when type == typeof(ITcPropertyProvider):
                {
                    return typeof(ITcPropertyProviderDynamicCastImpl);
                }
                case Type type when type == typeof(ITcNvp):
                {
                    return typeof(ITcNvpDynamicCastImpl);
                }
                case Type type when type == typeof(ITcType):
                {
                    return typeof(ITcTypeDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeSuppl):
                {
                    return typeof(ITcTypeSupplDynamicCastImpl);
                }
                case Type type when type == typeof(ITcAdsSymbolInfoGen):
                {
                    return typeof(ITcAdsSymbolInfoGenDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeFactory):
                {
                    return typeof(ITcTypeFactoryDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeRef):
                {
                    return typeof(ITcTypeRefDynamicCastImpl);
                }
                case Type type when type == typeof(ITcLangTxt):
                {
                    return typeof(ITcLangTxtDynamicCastImpl);
                }
                case Type type when type == typeof(ITcArrayInfo):
                {
                    return typeof(ITcArrayInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEnumInfo):
                {
                    return typeof(ITcEnumInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcCauseRemedy):
                {
                    return typeof(ITcCauseRemedyDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEventInfo):
                {
                    return typeof(ITcEventInfoDynamicCastImpl);
                }
                // This table goes straight from ITcEventInfo to ITcSubItem. ITcEnumInfoValue,
                // which has a class in the first table, has no case here, so a shim request for it
                // ends in the registry loop below and returns null unless an add-on supplies one.
                case Type type when type == typeof(ITcSubItem):
                {
                    return typeof(ITcSubItemDynamicCastImpl);
                }
                case Type type when type == typeof(ITcPropertyItem):
                {
                    return typeof(ITcPropertyItemDynamicCastImpl);
                }
                case Type type when type == typeof(ITcMethod):
                {
                    return typeof(ITcMethodDynamicCastImpl);
                }
                case Type type when type == typeof(ITcMethodParam):
                {
                    return typeof(ITcMethodParamDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDefault):
                {
                    return typeof(ITcDefaultDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDefaultIec):
                {
                    // ITcDefaultIec and ITcDefault each have their own shim. Dropping this case
                    // would send ITcDefaultIec to the fallback rather than to
                    // ITcDefaultDynamicCastImpl.
                    return typeof(ITcDefaultIecDynamicCastImpl);
                }
                case Type type when type == typeof(ITcFormat):
                {
                    return typeof(ITcFormatDynamicCastImpl);
                }
                case Type type when type == typeof(ITcProperty):
                {
                    return typeof(ITcPropertyDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleProperty):
                {
                    return typeof(ITcModulePropertyDynamicCastImpl);
                }
                case Type type when type == typeof(ITcRelation):
                {
                    return typeof(ITcRelationDynamicCastImpl);
                }
                case Type type when type == typeof(ITcRelationMapEntry):
                {
                    return typeof(ITcRelationMapEntryDynamicCastImpl);
                }
                case Type type when type == typeof(ITcNamedConstant):
                {
                    return typeof(ITcNamedConstantDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTypeDesc):
                {
                    return typeof(ITcTypeDescDynamicCastImpl);
                }
                case Type type when type == typeof(ITcIndex):
                {
                    return typeof(ITcIndexDynamicCastImpl);
                }
                case Type type when type == typeof(ITcIndexRange):
                {
                    return typeof(ITcIndexRangeDynamicCastImpl);
                }
                case Type type when type == typeof(ITcBufferEvents):
                {
                    return typeof(ITcBufferEventsDynamicCastImpl);
                }
                case Type type when type == typeof(ITcInterface):
                {
                    return typeof(ITcInterfaceDynamicCastImpl);
                }
                case Type type when type == typeof(ITcVendorInfo):
                {
                    return typeof(ITcVendorInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcVendor):
                {
                    return typeof(ITcVendorDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleInfo):
                {
                    return typeof(ITcModuleInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModule):
                {
                    return typeof(ITcModuleDynamicCastImpl);
                }
                case Type type when type == typeof(ITcSymbolLink):
                {
                    return typeof(ITcSymbolLinkDynamicCastImpl);
                }
                case Type type when type == typeof(ITcPouInfo):
                {
                    return typeof(ITcPouInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleLib):
                {
                    return typeof(ITcModuleLibDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTmlDesc):
                {
                    return typeof(ITcTmlDescDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleClass):
                {
                    return typeof(ITcModuleClassDynamicCastImpl);
                }
                case Type type when type == typeof(ITcConfiguration):
                {
                    return typeof(ITcConfigurationDynamicCastImpl);
                }
                case Type type when type == typeof(ITcLicenceInfo):
                {
                    return typeof(ITcLicenceInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcLicence):
                {
                    // The licence shims keep the c spelling used by their interfaces, so the two
                    // tables match when searched with the same word.
                    return typeof(ITcLicenceDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTmlLicence):
                {
                    return typeof(ITcTmlLicenceDynamicCastImpl);
                }
                case Type type when type == typeof(ITcGroupInfo):
                {
                    return typeof(ITcGroupInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcGroup):
                {
                    return typeof(ITcGroupDynamicCastImpl);
                }
                case Type type when type == typeof(ITcContext):
                {
                    return typeof(ITcContextDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDependsOn):
                {
                    return typeof(ITcDependsOnDynamicCastImpl);
                }
                case Type type when type == typeof(ITcFileEntry):
                {
                    return typeof(ITcFileEntryDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEventMessage):
                {
                    return typeof(ITcEventMessageDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEventClassInfo):
                {
                    return typeof(ITcEventClassInfoDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleCollection):
                {
                    // The second run of collection shims begins here and follows the first table's
                    // order case for case.
                    return typeof(ITcModuleCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleInfoCollection):
                {
                    return typeof(ITcModuleInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcLicenceInfoCollection):
                {
                    return typeof(ITcLicenceInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcLicenceCollection):
                {
                    return typeof(ITcLicenceCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcTmlLicenceCollection):
                {
                    return typeof(ITcTmlLicenceCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModulePropertyCollection):
                {
                    return typeof(ITcModulePropertyCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcInterfacePtrCollection):
                {
                    return typeof(ITcInterfacePtrCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDataPtrCollection):
                {
                    return typeof(ITcDataPtrCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcInterfaceCollection):
                {
                    return typeof(ITcInterfaceCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcParameterCollection):
                {
                    return typeof(ITcParameterCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDataAreaCollection):
                {
                    return typeof(ITcDataAreaCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDataAreaSymbolCollection):
                {
                    return typeof(ITcDataAreaSymbolCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcContextCollection):
                {
                    return typeof(ITcContextCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEventMessageCollection):
                {
                    return typeof(ITcEventMessageCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcEventClassInfoCollection):
                {
                    return typeof(ITcEventClassInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcFileEntryCollection):
                {
                    return typeof(ITcFileEntryCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcDependsOnCollection):
                {
                    return typeof(ITcDependsOnCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcConfigurationCollection):
                {
                    return typeof(ITcConfigurationCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcGroupInfoCollection):
                {
                    return typeof(ITcGroupInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcGroupCollection):
                {
                    return typeof(ITcGroupCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcVendorInfoCollection):
                {
                    return typeof(ITcVendorInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcVendorCollection):
                {
                    return typeof(ITcVendorCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcPouInfoCollection):
                {
                    return typeof(ITcPouInfoCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcSymbolLinkCollection):
                {
                    return typeof(ITcSymbolLinkCollectionDynamicCastImpl);
                }
                case Type type when type == typeof(ITcModuleLibCollection):
                {
                    // ITcModuleLibCollection closes the project's own interfaces in this table,
                    // just as it does in the first.
                    return typeof(ITcModuleLibCollectionDynamicCastImpl);
                }
                // The COM base interfaces get their own shims here, matching their entries in the
                // implementation table.
                case Type type when type == typeof(IUnknown):
                {
                    // Example: typeof(IUnknown) yields IUnknownDynamicCastImpl here and
                    // UnknownImpl in the first table, so neither base interface is ever offered to
                    // an add-on library.
                    return typeof(IUnknownDynamicCastImpl);
                }
                case Type type when type == typeof(IDispatch):
                {
                    return typeof(IDispatchDynamicCastImpl);
                }
                // As in the first table, an unmatched interface is tested against every guard
                // before this branch, and nothing is cached between calls.
                default:
                {
                    // This fallback mirrors the one in GetImplementationType but reads DynImplType
                    // instead. A library can therefore supply an implementation class without a
                    // shim, or a shim without a class, and each lookup will only see the part it
                    // asks for.
                    foreach (var delegateEntry in DependentLibraryConnect.ImplDelegates.Values)
                    {
                        // An entry with no DynImplType delegate is skipped even if its ImplType
                        // delegate is set. The scan follows the same Values enumeration order as
                        // the other two loops.
                        if (delegateEntry.DynImplType != null)
                        {
                            // The delegate receives the original interface type. Its result is
                            // passed on without any check of its attributes or of how it relates
                            // to interfaceType, and an exception it throws ends the scan.
                            var implType = delegateEntry.DynImplType(interfaceType);
                            // Example: with entry A providing only ImplType and entry B whose
                            // DynImplType returns shim S, A is skipped here and S is returned,
                            // even if A also claims the same interface in GetImplementationType.
                            if (implType != null) return implType;
                        }
                    }
                    // A null result here means no shim is known for the interface. In that case
                    // the dynamic cast cannot be satisfied from this table.
                    return null;
                }
            }
        }
    }
}

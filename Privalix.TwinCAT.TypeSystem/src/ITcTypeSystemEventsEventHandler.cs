/*
 * Connects the native type-system event source to managed handlers for three events: log reports,
 * added types and removed types. The constructor builds the three native callbacks once and keeps
 * them in fields. SubscribeEvents passes them to ITcTypeSystemEvents_Advise when the base class
 * sees the first handler. Each callback takes the shared Lock, walks its handler list, wraps the
 * borrowed native pointers in new managed objects and calls each handler in turn.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    class ITcTypeSystemEventsEventHandler : EventHandlerBase
    {
        private readonly System.Collections.Generic.List<ITcTypeSystemEvents_OnReportLogEventHandler> OnReportLogHandlerList = new System.Collections.Generic.List<ITcTypeSystemEvents_OnReportLogEventHandler>();
        private readonly System.Collections.Generic.List<ITcTypeSystemEvents_OnTypeAddedEventHandler> OnTypeAddedHandlerList = new System.Collections.Generic.List<ITcTypeSystemEvents_OnTypeAddedEventHandler>();
        private readonly System.Collections.Generic.List<ITcTypeSystemEvents_OnTypeRemovedEventHandler> OnTypeRemovedHandlerList = new System.Collections.Generic.List<ITcTypeSystemEvents_OnTypeRemovedEventHandler>();

        /// <summary>
        /// The callbacks are kept in readonly fields so that the delegates given to native code
        /// stay reachable to the garbage collector while the subscription exists.
        /// </summary>
        private readonly Native.ITcTypeSystemEvents_OnReportLog _cbOnReportLog;
        private readonly Native.ITcTypeSystemEvents_OnTypeAdded _cbOnTypeAdded;
        private readonly Native.ITcTypeSystemEvents_OnTypeRemoved _cbOnTypeRemoved;

        internal ITcTypeSystemEventsEventHandler(System.IntPtr hParent) : base(hParent)
        {
            _cbOnReportLog = (Ctx, pTypeSys, MsgCtrlMask, Message) =>
            {
                lock (Lock)
                {
                    foreach (var x in OnReportLogHandlerList)
                    {
                        using (var cbTypeSys = new SharedHandle())
                        {
                            // The pointer is borrowed into a SharedHandle that is disposed after
                            // each handler call, so each handler gets its own TcTypeSystem
                            // wrapper. A null pointer becomes a null argument, and a null handler
                            // entry is skipped without ending the loop.
                            cbTypeSys.Ptr = SharedHandle.Borrow(pTypeSys);
                            if (x == null) continue;
                            x((bool)cbTypeSys ? new TcTypeSystem(cbTypeSys.Ptr) : null, MsgCtrlMask, Privalix.TwinCAT.TypeSystem.StringWrapper.ToString(Message));
                        }
                    }
                    // S_OK is returned to the native caller once every handler has run, whatever the
                    // handlers did.
                    return HRESULT.S_OK;
                }
            };
            _cbOnTypeAdded = (Ctx, pTypeSys, pType) =>
            {
                lock (Lock)
                {
                    foreach (var x in OnTypeAddedHandlerList)
                    {
                        using (var cbTypeSys = new SharedHandle())
                        {
                            cbTypeSys.Ptr = SharedHandle.Borrow(pTypeSys);
                            using (var cbType = new SharedHandle())
                            {
                                cbType.Ptr = SharedHandle.Borrow(pType);
                                if (x == null) continue;
                                // The two pointers are wrapped independently, so either argument
                                // can be null while the other is set.
                                x((bool)cbTypeSys ? new TcTypeSystem(cbTypeSys.Ptr) : null, (bool)cbType ? new TcTypeImpl(cbType.Ptr) : null);
                            }
                        }
                    }
                    return HRESULT.S_OK;
                }
            };
            _cbOnTypeRemoved = (Ctx, pTypeSys, Id) =>
            {
                lock (Lock)
                {
                    foreach (var x in OnTypeRemovedHandlerList)
                    {
                        using (var cbTypeSys = new SharedHandle())
                        {
                            cbTypeSys.Ptr = SharedHandle.Borrow(pTypeSys);
                            if (x == null) continue;
                            // The removed type is reported only by its identifier, converted from
                            // the native string.
                            x((bool)cbTypeSys ? new TcTypeSystem(cbTypeSys.Ptr) : null, Privalix.TwinCAT.TypeSystem.StringWrapper.ToString(Id));
                        }
                    }
                    return HRESULT.S_OK;
                }
            };
        }

        protected override void SubscribeEvents()
        {
            // No context pointer is passed, and the registration value that comes back is stored
            // in Handle.
            Native.ITcTypeSystemEvents_Advise(ParentHandle, System.IntPtr.Zero,
                _cbOnReportLog, _cbOnTypeAdded, _cbOnTypeRemoved, out Handle);
        }

        internal void Add(ITcTypeSystemEvents_OnReportLogEventHandler value)
        {
            Add(OnReportLogHandlerList, value);
        }

        internal void Remove(ITcTypeSystemEvents_OnReportLogEventHandler value)
        {
            Remove(OnReportLogHandlerList, value);
        }

        internal void Add(ITcTypeSystemEvents_OnTypeAddedEventHandler value)
        {
            Add(OnTypeAddedHandlerList, value);
        }

        internal void Remove(ITcTypeSystemEvents_OnTypeAddedEventHandler value)
        {
            Remove(OnTypeAddedHandlerList, value);
        }

        internal void Add(ITcTypeSystemEvents_OnTypeRemovedEventHandler value)
        {
            Add(OnTypeRemovedHandlerList, value);
        }

        internal void Remove(ITcTypeSystemEvents_OnTypeRemovedEventHandler value)
        {
            Remove(OnTypeRemovedHandlerList, value);
        }
    }
}

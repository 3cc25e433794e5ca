/*
 * Bridges native TwinCAT event callbacks to managed handler lists for three event sources: symbol
 * events, buffer value-change events and module class manager events. Each class builds one native
 * callback delegate per event in its constructor. SubscribeEvents passes all of them to the
 * matching Native Advise call and stores the returned subscription in Handle. When native code
 * fires an event, the callback takes Lock from EventHandlerBase and walks that event's handler
 * list. For each handler it wraps every native pointer argument in a fresh managed object, then
 * returns S_OK. Add and Remove overloads pick the list by the delegate's type and defer to the
 * base class helpers of the same name.
 */
using System;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Dispatches a symbol's report-log, buffer-attached and buffer-detached events to managed
    /// handlers; hParent goes to the base, and SubscribeEvents advises on ParentHandle.
    /// </summary>
    internal class ITcSymbolEventsEventHandler : EventHandlerBase
    {
        /// <summary>
        /// Each event has its own handler list paired with the native delegate that feeds it; the
        /// delegate fields keep the callbacks referenced for as long as this object exists, after
        /// native code has been handed them.
        /// </summary>
        private readonly List<ITcSymbolEvents_OnReportLogEventHandler> OnReportLogHandlerList = new List<ITcSymbolEvents_OnReportLogEventHandler>();
        private readonly Native.ITcSymbolEvents_OnReportLog _cbOnReportLog;
        private readonly List<ITcSymbolEvents_OnBufferAttachedEventHandler> OnBufferAttachedHandlerList = new List<ITcSymbolEvents_OnBufferAttachedEventHandler>();
        private readonly Native.ITcSymbolEvents_OnBufferAttached _cbOnBufferAttached;
        private readonly List<ITcSymbolEvents_OnBufferDetachedEventHandler> OnBufferDetachedHandlerList = new List<ITcSymbolEvents_OnBufferDetachedEventHandler>();
        private readonly Native.ITcSymbolEvents_OnBufferDetached _cbOnBufferDetached;
        internal ITcSymbolEventsEventHandler(IntPtr hParent) : base(hParent)
        {
            // Each handler gets its own borrowed handle and its own TcSymbol, and Message is
            // converted from its native pointer once per handler; the handle is disposed right
            // after that handler returns. When the borrowed handle tests false, the handler
            // receives null in place of a symbol.
            _cbOnReportLog = (nint Ctx, nint pTypeSys, uint MsgCtrlMask, nint Message) =>
            {
                // Lock is held for the whole loop, so handlers run one at a time and a slow
                // handler delays any other callback on this object that needs Lock.
                lock (Lock)
                {
                    foreach (ITcSymbolEvents_OnReportLogEventHandler handler in OnReportLogHandlerList)
                    {
                        using (var symbolHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pTypeSys) })
                        {
                            handler?.Invoke(symbolHandle ? new TcSymbol(symbolHandle.Ptr) : null, MsgCtrlMask, StringWrapper.ToString(Message));
                        }
                    }
                }
                // S_OK goes back to the native caller once every handler has run; an exception
                // thrown by a handler leaves the callback before this line.
                return HRESULT.S_OK;
            };
            // Same pattern with two pointers: the symbol and the buffer are borrowed and tested
            // separately, so either can reach the handler as null while the other is wrapped; Id
            // is passed through unchanged.
            _cbOnBufferAttached = (Ctx, pTypeSys, Id, pBuffer) =>
            {
                lock (Lock)
                {
                    foreach (ITcSymbolEvents_OnBufferAttachedEventHandler handler in OnBufferAttachedHandlerList)
                    {
                        using (var symbolHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pTypeSys) })
                        using (var bufferHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pBuffer) })
                        {
                            handler?.Invoke(symbolHandle ? new TcSymbol(symbolHandle.Ptr) : null, Id, bufferHandle ? new TcTypedBuffer(bufferHandle.Ptr) : null);
                        }
                    }
                }
                return HRESULT.S_OK;
            };
            // Mirror of the attach callback; the detached buffer is likewise wrapped as a
            // TcTypedBuffer.
            _cbOnBufferDetached = (Ctx, pTypeSys, Id, pBuffer) =>
            {
                lock (Lock)
                {
                    foreach (ITcSymbolEvents_OnBufferDetachedEventHandler handler in OnBufferDetachedHandlerList)
                    {
                        using (var symbolHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pTypeSys) })
                        using (var bufferHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pBuffer) })
                        {
                            handler?.Invoke(symbolHandle ? new TcSymbol(symbolHandle.Ptr) : null, Id, bufferHandle ? new TcTypedBuffer(bufferHandle.Ptr) : null);
                        }
                    }
                }
                return HRESULT.S_OK;
            };
        }
        /// <summary>
        /// Registers the three callbacks in one Advise call with a zero context pointer, which the
        /// callbacks never read; the native side writes the subscription into Handle.
        /// </summary>
        protected override void SubscribeEvents()
        {
            Native.ITcSymbolEvents_Advise(ParentHandle, IntPtr.Zero, _cbOnReportLog, _cbOnBufferAttached, _cbOnBufferDetached,
                    out Handle);
        }

    /// <summary>
    /// Each Add/Remove overload selects the list by the handler's delegate type, so a handler is
    /// attached only to the one event its type belongs to.
    /// </summary>
    internal void Add(ITcSymbolEvents_OnReportLogEventHandler value)
    {
        Add(OnReportLogHandlerList, value);
    }
    internal void Remove(ITcSymbolEvents_OnReportLogEventHandler value)
    {
        Remove(OnReportLogHandlerList, value);
    }
    internal void Add(ITcSymbolEvents_OnBufferAttachedEventHandler value)
    {
        Add(OnBufferAttachedHandlerList, value);
    }
    internal void Remove(ITcSymbolEvents_OnBufferAttachedEventHandler value)
    {
        Remove(OnBufferAttachedHandlerList, value);
    }
    internal void Add(ITcSymbolEvents_OnBufferDetachedEventHandler value)
    {
        Add(OnBufferDetachedHandlerList, value);
    }
    internal void Remove(ITcSymbolEvents_OnBufferDetachedEventHandler value)
    {
        Remove(OnBufferDetachedHandlerList, value);
    }
    }

    /// <summary>
    /// Dispatches a buffer's value-changed event; besides the ignored context, the native sender is
    /// the only argument.
    /// </summary>
    internal class _ITcBufferEventsEventHandler : EventHandlerBase
    {
        private readonly List<_ITcBufferEvents_OnValueChangedEventHandler> OnValueChangedHandlerList = new List<_ITcBufferEvents_OnValueChangedEventHandler>();
        private readonly Native._ITcBufferEvents_OnValueChanged _cbOnValueChanged;
        internal _ITcBufferEventsEventHandler(IntPtr hParent) : base(hParent)
        {
            // For each handler the sender is borrowed, wrapped and disposed once that handler
            // returns; a handle that tests false reaches the handler as null.
            _cbOnValueChanged = (nint Ctx, nint sender) =>
            {
                lock (Lock)
                {
                    foreach (_ITcBufferEvents_OnValueChangedEventHandler handler in OnValueChangedHandlerList)
                    {
                        using (var bufferHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(sender) })
                        {
                            // The sender is wrapped as a TcBuffer, unlike the symbol events,
                            // which wrap their buffer argument as a TcTypedBuffer.
                            handler?.Invoke(bufferHandle ? new TcBuffer(bufferHandle.Ptr) : null);
                        }
                    }
                }
                return HRESULT.S_OK;
            };
        }
        /// <summary>
        /// Advises the single value-changed callback on ParentHandle and stores the subscription in
        /// Handle.
        /// </summary>
        protected override void SubscribeEvents()
        {
            Native._ITcBufferEvents_Advise(ParentHandle, IntPtr.Zero, _cbOnValueChanged,
                    out Handle);
        }

    internal void Add(_ITcBufferEvents_OnValueChangedEventHandler value)
    {
        Add(OnValueChangedHandlerList, value);
    }
    internal void Remove(_ITcBufferEvents_OnValueChangedEventHandler value)
    {
        Remove(OnValueChangedHandlerList, value);
    }
    }

    /// <summary>
    /// Dispatches five module class manager events: report log, module added, module instance
    /// added, module removed and module instance removed.
    /// </summary>
    internal class ITcModuleClassManagerEventsEventHandler : EventHandlerBase
    {
        private readonly List<ITcModuleClassManagerEvents_OnReportLogEventHandler> OnReportLogHandlerList = new List<ITcModuleClassManagerEvents_OnReportLogEventHandler>();
        private readonly Native.ITcModuleClassManagerEvents_OnReportLog _cbOnReportLog;
        private readonly List<ITcModuleClassManagerEvents_OnModuleAddedEventHandler> OnModuleAddedHandlerList = new List<ITcModuleClassManagerEvents_OnModuleAddedEventHandler>();
        private readonly Native.ITcModuleClassManagerEvents_OnModuleAdded _cbOnModuleAdded;
        private readonly List<ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler> OnModuleInstanceAddedHandlerList = new List<ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler>();
        private readonly Native.ITcModuleClassManagerEvents_OnModuleInstanceAdded _cbOnModuleInstanceAdded;
        private readonly List<ITcModuleClassManagerEvents_OnModuleRemovedEventHandler> OnModuleRemovedHandlerList = new List<ITcModuleClassManagerEvents_OnModuleRemovedEventHandler>();
        private readonly Native.ITcModuleClassManagerEvents_OnModuleRemoved _cbOnModuleRemoved;
        private readonly List<ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler> OnModuleInstanceRemovedHandlerList = new List<ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler>();
        private readonly Native.ITcModuleClassManagerEvents_OnModuleInstanceRemoved _cbOnModuleInstanceRemoved;
        internal ITcModuleClassManagerEventsEventHandler(IntPtr hParent) : base(hParent)
        {
            // Each handler receives a new TcModuleManager built over its own borrowed pMgr handle,
            // plus the message converted from its native pointer.
            _cbOnReportLog = (nint Ctx, nint pMgr, uint MsgCtrlMask, nint Message) =>
            {
                lock (Lock)
                {
                    foreach (ITcModuleClassManagerEvents_OnReportLogEventHandler handler in OnReportLogHandlerList)
                    {
                        using (var moduleManagerHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pMgr) })
                        {
                            handler?.Invoke(moduleManagerHandle ? new TcModuleManager(moduleManagerHandle.Ptr) : null, MsgCtrlMask, StringWrapper.ToString(Message));
                        }
                    }
                }
                return HRESULT.S_OK;
            };
            // The added type is wrapped as TcModuleImpl; in the instance-added callback below, the
            // same kind of pointer becomes a TcModuleInstImpl.
            _cbOnModuleAdded = (Ctx, pMgr, pType) =>
            {
                lock (Lock)
                {
                    foreach (ITcModuleClassManagerEvents_OnModuleAddedEventHandler handler in OnModuleAddedHandlerList)
                    {
                        using (var moduleManagerHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pMgr) })
                        using (var moduleHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pType) })
                        {
                            handler?.Invoke(moduleManagerHandle ? new TcModuleManager(moduleManagerHandle.Ptr) : null, moduleHandle ? new TcModuleImpl(moduleHandle.Ptr) : null);
                        }
                    }
                }
                return HRESULT.S_OK;
            };
            _cbOnModuleInstanceAdded = (Ctx, pMgr, pType) =>
            {
                lock (Lock)
                {
                    foreach (ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler handler in OnModuleInstanceAddedHandlerList)
                    {
                        using (var moduleManagerHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pMgr) })
                        using (var moduleInstanceHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pType) })
                        {
                            handler?.Invoke(moduleManagerHandle ? new TcModuleManager(moduleManagerHandle.Ptr) : null, moduleInstanceHandle ? new TcModuleInstImpl(moduleInstanceHandle.Ptr) : null);
                        }
                    }
                }
                return HRESULT.S_OK;
            };
            // Removal events carry no object for the removed item: Id is read as a native string
            // and converted with StringWrapper.ToString for each handler.
            _cbOnModuleRemoved = (nint Ctx, nint pMgr, nint Id) =>
            {
                lock (Lock)
                {
                    foreach (ITcModuleClassManagerEvents_OnModuleRemovedEventHandler handler in OnModuleRemovedHandlerList)
                    {
                        using (var moduleManagerHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pMgr) })
                        {
                            handler?.Invoke(moduleManagerHandle ? new TcModuleManager(moduleManagerHandle.Ptr) : null, StringWrapper.ToString(Id));
                        }
                    }
                }
                return HRESULT.S_OK;
            };
            // Same shape as the module-removed callback, feeding the instance-removed list
            // instead.
            _cbOnModuleInstanceRemoved = (nint Ctx, nint pMgr, nint Id) =>
            {
                lock (Lock)
                {
                    foreach (ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler handler in OnModuleInstanceRemovedHandlerList)
                    {
                        using (var moduleManagerHandle = new SharedHandle() { Ptr = SharedHandle.Borrow(pMgr) })
                        {
                            handler?.Invoke(moduleManagerHandle ? new TcModuleManager(moduleManagerHandle.Ptr) : null, StringWrapper.ToString(Id));
                        }
                    }
                }
                return HRESULT.S_OK;
            };
        }
        /// <summary>
        /// Registers all five callbacks in a single Advise call with a zero context; the
        /// subscription lands in Handle.
        /// </summary>
        protected override void SubscribeEvents()
        {
            Native.ITcModuleClassManagerEvents_Advise(ParentHandle, IntPtr.Zero, _cbOnReportLog, _cbOnModuleAdded, _cbOnModuleInstanceAdded,
                    _cbOnModuleRemoved,
                    _cbOnModuleInstanceRemoved,
                    out Handle);
        }

    /// <summary>
    /// These overloads route each delegate type to its own list, exactly as in the symbol events
    /// handler.
    /// </summary>
    internal void Add(ITcModuleClassManagerEvents_OnReportLogEventHandler value)
    {
        Add(OnReportLogHandlerList, value);
    }
    internal void Remove(ITcModuleClassManagerEvents_OnReportLogEventHandler value)
    {
        Remove(OnReportLogHandlerList, value);
    }
    internal void Add(ITcModuleClassManagerEvents_OnModuleAddedEventHandler value)
    {
        Add(OnModuleAddedHandlerList, value);
    }
    internal void Remove(ITcModuleClassManagerEvents_OnModuleAddedEventHandler value)
    {
        Remove(OnModuleAddedHandlerList, value);
    }
    internal void Add(ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler value)
    {
        Add(OnModuleInstanceAddedHandlerList, value);
    }
    internal void Remove(ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler value)
    {
        Remove(OnModuleInstanceAddedHandlerList, value);
    }
    internal void Add(ITcModuleClassManagerEvents_OnModuleRemovedEventHandler value)
    {
        Add(OnModuleRemovedHandlerList, value);
    }
    internal void Remove(ITcModuleClassManagerEvents_OnModuleRemovedEventHandler value)
    {
        Remove(OnModuleRemovedHandlerList, value);
    }
    internal void Add(ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler value)
    {
        Add(OnModuleInstanceRemovedHandlerList, value);
    }
    internal void Remove(ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler value)
    {
        Remove(OnModuleInstanceRemovedHandlerList, value);
    }
    }
}

/*
 * Counts event handlers across all of a derived class's handler lists, so the native subscription
 * exists only while at least one handler is registered. The first Add calls SubscribeEvents, and
 * the Remove that brings the count back to zero calls UnsubscribeEvents. Dispose and the finalizer
 * both unsubscribe and clear ParentHandle.
 */
using System;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    internal abstract partial class EventHandlerBase : IDisposable
    {
        private int _handlerCount = 0;
        /// <summary>
        /// The lock is static, so every instance and every derived class shares it, including the
        /// native callbacks that take it.
        /// </summary>
        protected static readonly object Lock = new object();
        protected IntPtr Handle = IntPtr.Zero;
        protected IntPtr ParentHandle;
        protected abstract void SubscribeEvents();

        internal EventHandlerBase(IntPtr hParent)
        {
            ParentHandle = hParent;
        }

        ~EventHandlerBase()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            UnsubscribeEvents();
            ParentHandle = IntPtr.Zero;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Add<T>(IList<T> handlers, T value)
        {
            lock (Lock)
            {
                if (_handlerCount == 0)
                    SubscribeEvents();
                _handlerCount++;
                handlers.Add(value);
            }
        }

        protected void Remove<T>(IList<T> handlers, T value)
        {
            lock (Lock)
            {
                // The count drops only when the value was actually in the list. Removing an
                // unknown handler leaves the subscription alone, and a handler added twice needs
                // two removals.
                if (handlers.Remove(value))
                {
                    _handlerCount--;
                    if (_handlerCount == 0)
                        UnsubscribeEvents();
                }
            }
        }
    }
}

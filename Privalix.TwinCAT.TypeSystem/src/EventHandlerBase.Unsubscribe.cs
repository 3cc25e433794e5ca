namespace Privalix.TwinCAT.TypeSystem
{
    internal abstract partial class EventHandlerBase
    {
        /// <summary>
        /// Releasing the connection made by SubscribeEvents ends the native subscription.
        /// </summary>
        protected void UnsubscribeEvents()
        {
            if (Handle != System.IntPtr.Zero)
            {
                Native.TcTypeSystemLib_ReleaseHandle(Handle);
                Handle = System.IntPtr.Zero;
            }
        }
    }
}

// Stand-in for the host's plug-in base (TwinCAT.PlugInFramework.SingletonPlugIn) and its lifecycle types.
using System;
using TwinCAT.Core;

namespace TwinCAT.PlugInFramework
{
    /// <summary>The host's service container handed to a plug-in on connection.</summary>
    public interface IServiceContainer { }

    public enum ConnectReason { Startup }

    /// <summary>Plug-in base: the lifecycle calls the host makes; each completes the progress it is given.</summary>
    public abstract class SingletonPlugIn<T> where T : SingletonPlugIn<T>
    {
        /// <summary>Whether the plug-in registers itself with the host; false leaves registration to the host.</summary>
        protected bool selfRegistering = true;

        protected SingletonPlugIn(string name, Guid guid, Version version) { }

        public virtual void OnConnection(IServiceContainer container, ConnectReason reason, IProgressProvider progress) => Done(progress);
        public virtual void OnDisconnection(IProgressProvider progress) => Done(progress);
        public virtual void OnStartupComplete(IProgressProvider progress) => Done(progress);
        public virtual void OnStartupCompleted(IProgressProvider progress) => Done(progress);

        private static void Done(IProgressProvider progress)
        {
            if (progress != null) progress.ProgressPercentage = 100;
        }
    }
}

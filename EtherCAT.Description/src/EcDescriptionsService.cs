/*
 * Shares one set of loaded device descriptions across the host and loads it in the background once
 * startup completes. OnStartupComplete reads the folder from the ETHERCAT_ESI_FOLDER environment
 * variable and, if it is set, starts a LoadEcDescriptionsCommand on the thread pool without
 * awaiting it. command_ProcessingFinished then publishes the result and clears the running
 * command. Both steps lock on the service instance, and the _loading flag stops a second load from
 * starting while one is in progress. Descriptions stays null until a load succeeds, and
 * OnDisconnection disposes whatever set was published.
 */
using System;
using TwinCAT.Core;
using System.ComponentModel.Composition;
using TwinCAT.PlugInFramework;

using TwinCAT.Utilities;
using System.Threading;
using System.Threading.Tasks;

// Für LoadEcDescriptionsCommand
using EtherCAT.Description.Commands;


namespace EtherCAT.Description
{
    [Export(typeof(EcDescriptionsService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EcDescriptionsService : SingletonPlugIn<EcDescriptionsService>
    {
        public const string ServiceName = "TwinCAT.EtherCAT.DeviceDescriptionsService";
        public const string DescriptionsFolderVariable = "ETHERCAT_ESI_FOLDER";
        /// <summary>
        /// True from the start of a load until its finish handler runs, and read and written only
        /// under the lock on this.
        /// </summary>
        bool _loading;
        private LoadEcDescriptionsCommand _runningLoadCommand;
        private EcDescriptions _descriptions;

        public EcDescriptionsService()
            : base(EcDescriptionsService.ServiceName, new Guid("{31A510CC-1D6D-4ae1-85B1-822176B74B9C}"), new Version(1, 0, 0, 0))
        {
            base.selfRegistering = false;

        }

        public override void OnConnection(IServiceContainer componentContainer, ConnectReason connectReason, IProgressProvider progress)
        {
            base.OnConnection(componentContainer, connectReason, progress);
        }

        public override void OnDisconnection(IProgressProvider progress)
        {
            // Cleanup
            if (_descriptions != null)
            {
                _descriptions.Dispose();
            }

            base.OnDisconnection(progress);
        }

        public override void OnStartupComplete(IProgressProvider progress)
        {
            // The base startup gets a sub-progress sized 10. The finally block below reports 100
            // as soon as the load has been started, not when it ends.
            base.OnStartupComplete(progress.GetSubProgress(10));
            try
            {
                lock (this)
                {

                    if (_loading)
                    {
                        throw new ErrorException("Already loading");
                    }

                    // The host's ESI folder setting.
                    string folder = Environment.GetEnvironmentVariable(DescriptionsFolderVariable);
                    // An unset or empty variable starts no load and leaves Descriptions as it was.
                    if (!String.IsNullOrEmpty(folder))
                    {
                        _runningLoadCommand = new LoadEcDescriptionsCommand(folder, new CommandContext());
                        _runningLoadCommand.ProcessingFinished += command_ProcessingFinished;
                        _loading = true;
                        Task.Run(async () =>
                        {
                            return await _runningLoadCommand.ExecuteAsync(CancellationToken.None).ConfigureAwait(false);
                        });
                    }
                }

            }
            finally
            {
                progress.ProgressPercentage = 100;
            }



        }


        /// <summary>
        /// A failed load is reported and leaves the previously published descriptions in place. In
        /// every case the command is unhooked, disposed and _loading is reset, so a later startup
        /// can load again.
        /// </summary>
        void command_ProcessingFinished(object sender, ProcessingFinishedEventArgs e)
        {
            lock (this)
            {
                try
                {
                    // only update the new Description if everything went fine
                    if (e.Result == CommandResult.Succeeded)
                        _descriptions = _runningLoadCommand.Descriptions;
                    else
                        Report.ReportError(e.Command.Exception);                    
                }
                finally
                {
                    _runningLoadCommand.ProcessingFinished -= command_ProcessingFinished;
                    _runningLoadCommand.Dispose();
                    _runningLoadCommand = null;
                    _loading = false;
                }
            }
        }

        public override void OnStartupCompleted(IProgressProvider provider)
        {
            base.OnStartupCompleted(provider);
        }

        public EcDescriptions Descriptions
        {
            get
            {
                return _descriptions;
            }
        }

    }
}

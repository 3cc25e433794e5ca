/*
 * Loads device descriptions from one folder as a command and keeps the result for callers. Both
 * execute paths build a fresh EcDescriptions, point it at the folder given to the constructor and
 * load it, and they mark the command succeeded only after loading returns. Callers then read the
 * loaded set through Descriptions, which refuses access while the command is running or after it
 * ended without success.
 */
using System;
using System.Threading.Tasks;

using System.Threading;

using TwinCAT.Core;
using TwinCAT.Ads;


namespace EtherCAT.Description.Commands
{
    public class LoadEcDescriptionsCommand : AsyncCommand
    {
        /// <summary>
        /// contains the folder of the descriptions
        /// </summary>
        private string _descriptionsFolder;
        /// <summary>
        /// contains the descriptions, that were loaded 
        /// </summary>
        private EcDescriptions _descriptions;
        

        public LoadEcDescriptionsCommand(string directory, CommandContext context) : base("LoadEcDescriptions", context)
        {
            _descriptionsFolder = directory;

        }

        public string DescriptionsFolder
        {
            get
            {
                return _descriptionsFolder;
            }
        }

        /// <summary>
        /// Unlike the async path, this path does not catch exceptions from loading, and it passes a
        /// null progress on unchanged.
        /// </summary>
        protected override bool OnExecute(IProgressProvider progress)
        {
            var descriptions = new EcDescriptions();
            descriptions.DescriptionsFolder = _descriptionsFolder;
            descriptions.loadDescriptions(progress);

            this.SetSucceeded(true);
            _descriptions = descriptions;

            return this.IsSucceeded;
        }

        /// <summary>
        /// Loading runs synchronously on the calling thread. Any exception is recorded with
        /// SetError, and the already completed task carries the IsSucceeded value.
        /// </summary>
        protected override Task<bool> OnExecuteAsync(IProgressProvider progress, CancellationToken cancel)
        {
            if (progress == null)
                progress = new NullProgress();
            try
            {
                var descriptions = new EcDescriptions();
                descriptions.DescriptionsFolder = _descriptionsFolder;
                descriptions.loadDescriptions(progress);

                this.SetSucceeded(true);
                _descriptions = descriptions;
            }
            catch (Exception e)
            {
                this.SetError(e);
            }
            return Task.FromResult(this.IsSucceeded);
        }

        public EcDescriptions Descriptions
        {
            get
            {
                if (this.IsRunning)
                    throw new CommandRunningException(this);
                if (this.ProcessingResult != CommandResult.Succeeded)
                    throw new NoProcessingResultException(this);
                return _descriptions;
            }
        }
    }

}

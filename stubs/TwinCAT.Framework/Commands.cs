// Stand-in for the host framework's command model (TwinCAT.Core.AsyncCommand and companions).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TwinCAT.Core
{
    public class CommandContext { }

    public enum CommandResult { None, Succeeded, Failed }

    public class ProcessingFinishedEventArgs : EventArgs
    {
        public ProcessingFinishedEventArgs(AsyncCommand command, CommandResult result) { Command = command; Result = result; }
        public AsyncCommand Command { get; }
        public CommandResult Result { get; }
    }

    public class CommandRunningException : ErrorException
    {
        public CommandRunningException(AsyncCommand command) : base($"Command '{command.Name}' is running") { }
    }

    public class NoProcessingResultException : ErrorException
    {
        public NoProcessingResultException(AsyncCommand command)
            : base($"Command '{command.Name}' has no result (ended with {command.ProcessingResult})") { }
    }

    /// <summary>
    /// Runs OnExecute (Execute) or OnExecuteAsync (ExecuteAsync). While running, IsRunning is true; afterwards
    /// ProcessingResult is what the command set (SetSucceeded/SetError) or else follows its return value.
    /// An escaping exception is kept in Exception with result Failed. ProcessingFinished is raised after IsRunning is cleared.
    /// </summary>
    public abstract class AsyncCommand : IDisposable
    {
        private readonly object _sync = new object();
        private bool _disposed;

        protected AsyncCommand(string name, CommandContext context) { Name = name; }

        public string Name { get; }
        public bool IsRunning { get; private set; }
        public CommandResult ProcessingResult { get; private set; }
        public bool IsSucceeded => ProcessingResult == CommandResult.Succeeded;
        public Exception Exception { get; private set; }

        public event EventHandler<ProcessingFinishedEventArgs> ProcessingFinished;

        protected void SetSucceeded(bool succeeded) => ProcessingResult = succeeded ? CommandResult.Succeeded : CommandResult.Failed;

        protected void SetError(Exception error)
        {
            Exception = error;
            ProcessingResult = CommandResult.Failed;
        }

        protected virtual bool OnExecute(IProgressProvider progress) =>
            throw new NotSupportedException($"Command '{Name}' cannot run synchronously");

        protected virtual Task<bool> OnExecuteAsync(IProgressProvider progress, CancellationToken cancel) =>
            Task.FromResult(OnExecute(progress));

        public bool Execute(IProgressProvider progress)
        {
            Begin();
            bool ok;
            try { ok = OnExecute(progress); }
            catch (Exception e) { SetError(e); ok = false; }
            return Finish(ok);
        }

        public async Task<bool> ExecuteAsync(CancellationToken cancel)
        {
            Begin();
            bool ok;
            try { ok = await OnExecuteAsync(null, cancel).ConfigureAwait(false); }
            catch (Exception e) { SetError(e); ok = false; }
            return Finish(ok);
        }

        private void Begin()
        {
            lock (_sync)
            {
                ObjectDisposedException.ThrowIf(_disposed, this);
                if (IsRunning) throw new CommandRunningException(this);
                IsRunning = true;
                ProcessingResult = CommandResult.None;
                Exception = null;
            }
        }

        private bool Finish(bool ok)
        {
            lock (_sync)
            {
                if (ProcessingResult == CommandResult.None)
                    SetSucceeded(ok);
                IsRunning = false;
            }
            ProcessingFinished?.Invoke(this, new ProcessingFinishedEventArgs(this, ProcessingResult));
            return IsSucceeded;
        }

        public void Dispose()
        {
            _disposed = true;
            ProcessingFinished = null;
        }
    }
}

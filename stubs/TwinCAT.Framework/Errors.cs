// Stand-in for the host framework's error exceptions (TwinCAT.Core.ErrorException, TcErrorException).
using System;

namespace TwinCAT.Core
{
    public class ErrorException : Exception
    {
        public ErrorException(string message) : base(message) { }
    }

    public class TcErrorException : Exception
    {
        public TcErrorException(string message) : base(message) { }
    }
}

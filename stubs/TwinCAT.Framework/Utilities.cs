// Stand-in for the host framework's user error reporting (TwinCAT.Utilities.Report) and its TwinCAT.Utilities.Interfaces namespace.
using System;

namespace TwinCAT.Utilities
{
    /// <summary>Shows errors to the user: here, on standard error.</summary>
    public static class Report
    {
        public static void ReportError(string message) => Console.Error.WriteLine("Error: " + message);

        public static void ReportError(Exception ex) =>
            ReportError(ex == null ? "unknown error" : ex.GetType().Name + ": " + ex.Message);
    }
}

namespace TwinCAT.Utilities.Interfaces
{
    /// <summary>001 imports this namespace but uses none of its types; this keeps the using valid.</summary>
    public static class NamespaceAnchor { }
}

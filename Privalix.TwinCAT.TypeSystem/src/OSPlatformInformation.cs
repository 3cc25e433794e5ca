using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    internal static class OSPlatformInformation
    {
        /// <summary>
        /// On Windows string handles hold UTF-16, elsewhere UTF-8.
        /// </summary>
        internal static bool IsWindows() => RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
    }
}

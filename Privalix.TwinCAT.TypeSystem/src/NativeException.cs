/*
 * Turns a failing HRESULT into an exception, using the library's own message when one is
 * available.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Represents an error that crosses the managed/native code boundary
    /// </summary>
    public class NativeException : System.Exception
    {
        internal NativeException(int err, string message) : base(message)
        {
            HResult = err;
        }

        /// <summary>
        /// Throws NativeException with HResult set to err when the library returns a non-empty
        /// message other than "Unspecified error". Otherwise Marshal.ThrowExceptionForHR decides,
        /// and it throws nothing for a non-negative err, so callers pass only failure codes.
        /// </summary>
        internal static void Throw(int err)
        {
            using (var sErr = new StringWrapper())
            {
                if (Native.TcTypeSystemLib_ErrorMessage(err, out sErr.m_str) == (int)HRESULT.S_OK)
                {
                    string s = sErr.ToString();
                    if (!string.IsNullOrEmpty(s) && s != "Unspecified error")
                        throw new NativeException(err, s);
                }
                Marshal.ThrowExceptionForHR(err);
            }
        }
    }
}

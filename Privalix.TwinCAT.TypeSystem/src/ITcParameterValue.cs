namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a parameter value.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("3af5537e-7889-5402-7328-e4c25ee8fdec")]
    public interface ITcParameterValue : ITcTypedBuffer, ITcBuffer, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Name is read-only; the value's buffer members come from ITcTypedBuffer and ITcBuffer.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Parameter gives the parameter description this value belongs to.
        /// </summary>
        ITcParameter Parameter { get; }
    }
}

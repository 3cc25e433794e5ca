namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a name-value-pair item.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("00c6f174-d31e-d89e-c5f1-c4d4f362a644")]
    public interface ITcNvp : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Name is read-only while Value has a setter, so a pair keeps its name but can change its
        /// value.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Value is typed as object, so callers must check its actual type before casting.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Clone returns a separate pair.
        /// </summary>
        ITcNvp Clone();
    }
}

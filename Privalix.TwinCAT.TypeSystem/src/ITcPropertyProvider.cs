namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface of an object that provides name-value-pair properties.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("7534a950-39ba-5f45-6c2f-ba7e74f33bb2")]
    public interface ITcPropertyProvider : IDynamicCastable, System.IDisposable
    {
        // <summary>
        // Externalized publisher 'queries'.
        // The method will lookup the nvp with the given name from the implementing object. 
        // </summary>
        /// <param name="Key">The name of the nvp.</param>
        ITcNvp LookupProperty(string Key);
    }
}

namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a property description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("06f91b9d-6f98-0577-cbac-bb7575259fcb")]
    public interface ITcProperty : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Name, Value and Description have getters only, so a property is fixed once it has been
        /// created.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Value is stored as a string; the Get methods convert it and can throw for values that
        /// are not numeric.
        /// </summary>
        string Value { get; }

        ITcLangTxt Description { get; }

        // <summary>
        // Gets the value as long
        // It may rais an exception if the value is not of a numeric type or a boolean type
        // </summary>
        System.Int32 GetLongValue();

        // <summary>
        // Gets the value as longlong
        // It may rais an exception if the value is not of a numeric type or a boolean type
        // </summary>
        System.Int64 GetLongLongValue();

        // <summary>
        // Gets the value as double
        // It may rais an exception if the value is not of a numeric type
        // </summary>
        System.Double GetDoubleValue();

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();
    }
}

namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a named constant description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("c264ebef-a775-a8db-1a01-e81034378165")]
    public interface ITcNamedConstant : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Name, Value and IsReplaceView have getters only; all three are fixed when the constant
        /// is created through CreateItem.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Value is a string; GetLongValue, GetLongLongValue and GetDoubleValue convert it and can
        /// throw for values that are not numeric.
        /// </summary>
        string Value { get; }

        /// <summary>
        /// IsReplaceView comes from the CreateItem argument of the same name and is false by
        /// default.
        /// </summary>
        bool IsReplaceView { get; }

        // <summary>
        // Gets the value as long.
        // It may rais an exception if the value is not of a numeric type or a boolean type.
        // </summary>
        System.Int32 GetLongValue();

        // <summary>
        // Gets the value as longlong.
        // It may rais an exception if the value is not of a numeric type or a boolean type.
        // </summary>
        System.Int64 GetLongLongValue();

        // <summary>
        // Gets the value as double.
        // It may rais an exception if the value is not of a numeric type.
        // </summary>
        System.Double GetDoubleValue();

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();
    }
}

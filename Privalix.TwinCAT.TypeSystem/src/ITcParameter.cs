namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a parameter description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("aad78acc-6e46-4f74-0950-9f59e9ff0c76")]
    public interface ITcParameter : ITcAdsSymbol, ITcSymbol, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Group, Flags, Ptcid, ContextId and Url have setters, while name, display name and
        /// comment are changed only through the Set methods.
        /// </summary>
        string Group { get; set; }

        TcParamFlags Flags { get; set; }

        /// <summary>
        /// Ptcid is the parameter's TCID used for tagging, as passed to
        /// ITcParameterCollection.CreateItem.
        /// </summary>
        System.UInt32 Ptcid { get; set; }

        /// <summary>
        /// ContextId should be the same as the context of the module instance the parameter belongs
        /// to.
        /// </summary>
        System.UInt32 ContextId { get; set; }

        ITcLangTxt Url { get; set; }

        /// <summary>
        /// IsLocked is read-only on the parameter.
        /// </summary>
        bool IsLocked { get; }

        /// <summary>
        /// SetShortName, SetDisplayName and SetComment are separate setter methods, used because
        /// these values have no property setters here.
        /// </summary>
        void SetShortName(string Name);

        void SetDisplayName(ITcLangTxt pDisplay);

        void SetComment(ITcLangTxt pComment);

        // <summary>
        // Sets the parameter's type.
        // </summary>
        ITcTypeRef TypeRef { set; }

        // <summary>
        // Gets the parameter's properties
        // </summary>
        ITcModulePropertyCollection ParameterProperties { get; }

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Gets the parameter's default value item.
        // </summary>
        ITcDefault ParameterDefault { get; }
    }
}

namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a module instance description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("ebff41fc-1f52-7b48-498f-e439c39259ed")]
    public interface ITcModuleInst : ITcModule, IDynamicCastable, System.IDisposable
    {
        // <summary>
        // Represents the instance name (symbol name)
        // </summary>
        string InstanceName { get; set; }

        // <summary>
        // Represents the instance OTCID
        // </summary>
        System.UInt32 Otcid { get; set; }

        // <summary>
        // Represents the parent instance OTCID - 0 for instances without a parent
        // </summary>
        System.UInt32 ParentOtcid { get; set; }

        // <summary>
        // Represents the linked data area symbols
        // </summary>
        ITcSymbolLinkCollection DataAreaSymbolLinks { get; }

        // <summary>
        // Represents the library POUs accessible from the context of the instance
        // </summary>
        ITcPouInfoCollection PlcLibraryPous { get; }

        // <summary>
        // Represents the library folders accessible from the context of the instance
        // </summary>
        string[] PlcLibraryFolders { get; set; }

        // <summary>
        // Loads the description from a file.
        // </summary>
        // <param name="Path">The target description (*.tmi) file path.</param>
        void ImportTmi(string Path);

        // <summary>
        // Creates a target description (*.tmi) file from the item.
        // </summary>
        // <param name="Flags">The TCTMCEXPORT_FLAGS flags.</param>
        // <param name="Path">The target description (*.tmi) file path.</param>
        // <param name="VendorName">The calling vendor's name.</param>
        // <param name="VendorImage">The calling vendor's image data.</param>
        void ExportTmi(TcTmcExportFlags Flags, string Path, string VendorName, System.Byte[] VendorImage);

        // <summary>
        // Gets data related to a PID.
        // </summary>
        // <param name="Pid">The process image id (PID).</param>
        System.Byte[] GetParameterData(System.UInt32 Pid);

        // <summary>
        // Sets data to a PID.
        // </summary>
        // <param name="Pid">The process image id (PID).</param>
        // <param name="pData">The new value's byte stream.</param>
        void SetParameterData(System.UInt32 Pid, System.Byte[] pData);

        // <summary>
        // Gets a dword value from a PID.
        // Should be used for UINT parameters only.
        // </summary>
        // <param name="Pid">The process image id (PID).</param>
        System.UInt32 GetParameterDWORD(System.UInt32 Pid);

        // <summary>
        // Sets a dword value to the PID.
        // Should be used for UINT parameters only.
        // </summary>
        // <param name="Pid">The process image id (PID).</param>
        // <param name="Data">The new value.</param>
        void SetParameterDWORD(System.UInt32 Pid, System.UInt32 Data);

        // <summary>
        // Gets the parameter's type.
        // </summary>
        // <param name="Pid">The process image id (PID).</param>
        ITcType GetTypeOfParameter(uint Pid);

        // <summary>
        // Sets the port number related to a context
        // </summary>
        // <param name="CtxId">The context ID</param>
        // <param name="Port">The port number</param>
        void PutPort(System.UInt32 CtxId, System.UInt16 Port);

        // <summary>
        // Gets the port number related to a context
        // </summary>
        // <param name="CtxId">The context id which value we are interessted in</param>
        System.UInt16 GetPort(System.UInt32 CtxId);

        // <summary>
        // Gets the list of referenced type guids for a given port number
        // </summary>
        // <param name="Port">The port number.</param>
        ITcGuidCollection ReferencedTypesOfPort(System.UInt16 Port);

        // <summary>
        // Gets the symbol info for a specific cport number.
        // </summary>
        // <param name="Port">The port number.</param>
        // <param name="Version">The symbol info version, a value of the TCSYMBOLHDR_VERSION enum type</param>
        // <param name="Content">The symbol info content, a value of the TCSYMBOLINFO_CONTENT enum type</param>
        System.Byte[] SymbolInfoOfPort(System.UInt16 Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content);

        // <summary>
        // Gets the value of a datapointer.
        // </summary>
        // <param name="Pid">The parameter's index.</param>
        System.Byte[] GetDataPtrData(System.UInt32 Pid);

        // <summary>
        // Sets the value of a datapointer.
        // </summary>
        // <param name="Pid">The parameter's index.</param>
        // <param name="pData">The new value's byte stream</param>
        void SetDataPtrData(System.UInt32 Pid, System.Byte[] pData);

        // <summary>
        // Gets the value of an interface pointer.
        // </summary>
        // <param name="Pid">The parameter's index.</param>
        System.UInt32 GetItfPtrData(System.UInt32 Pid);

        // <summary>
        // Sets the value of an interface pointer.
        // </summary>
        // <param name="Pid">The parameter's index.</param>
        // <param name="Otcid">The new value.</param>
        void SetItfPtrData(System.UInt32 Pid, System.UInt32 Otcid);

        // <summary>
        // Loads an instance from a target description xml strings.
        // </summary>
        /// <param name="sModule">The xml string for the module node</param>
        /// <param name="sDTs">The xml string for the local data type node</param>
        /// <param name="sTTs">The xml string for the local table type node</param>
        void ImportTmiStr(string sModule, string sDTs, string sTTs);

        // <summary>
        // Exports the target description of an instance to xml strings.
        // </summary>
        /// <param name="Flags">The TCTMCEXPORT_FLAGS flags</param>
        /// <param name="psModule">with the returned module node string</param>
        /// <param name="psDTs">with the returned data type node string</param>
        /// <param name="psTTs">with the returned table type node string</param>
        void ExportTmiStr(TcTmcExportFlags Flags, ref string psModule, ref string psDTs, ref string psTTs);

        // <summary>
        // Gets the byte stream to initialize the instance to its default values.
        // </summary>
        System.Byte[] CreateInitStream();
    }
}

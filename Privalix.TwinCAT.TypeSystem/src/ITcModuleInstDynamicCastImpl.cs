using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// The runtime uses this interface for a cast to ITcModuleInst that the object's class does not
    /// declare. Each member is an explicit default implementation, so `this` is the object being
    /// cast. The `(HandleOwner)this` cast means the object must derive from HandleOwner, or every
    /// member throws InvalidCastException.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleInstDynamicCastImpl : ITcModuleInst, ITcModule, IDynamicCastable, IDisposable
    {
        string ITcModuleInst.InstanceName
        {
            // The interface is fetched again on every access and never cached, so each get and set
            // goes to the handle's current object.
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().InstanceName;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().InstanceName = value;
        }

        uint ITcModuleInst.Otcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().Otcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().Otcid = value;
        }

        uint ITcModuleInst.ParentOtcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().ParentOtcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().ParentOtcid = value;
        }

        ITcSymbolLinkCollection ITcModuleInst.DataAreaSymbolLinks => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().DataAreaSymbolLinks;

        ITcPouInfoCollection ITcModuleInst.PlcLibraryPous => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().PlcLibraryPous;

        string[] ITcModuleInst.PlcLibraryFolders
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().PlcLibraryFolders;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().PlcLibraryFolders = value;
        }

        /// <summary>
        /// The path is forwarded as given, with no checks here. Null or missing paths are handled
        /// by the callee.
        /// </summary>
        void ITcModuleInst.ImportTmi(string Path)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ImportTmi(Path);
        }

        void ITcModuleInst.ExportTmi(TcTmcExportFlags Flags, string Path, string VendorName, byte[] VendorImage)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ExportTmi(Flags, Path, VendorName, VendorImage);
        }

        /// <summary>
        /// The returned array is whatever the callee returns. No copy or length check happens here.
        /// </summary>
        byte[] ITcModuleInst.GetParameterData(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetParameterData(Pid);
        }

        /// <summary>
        /// The data array is forwarded as given. Its size is not checked against the parameter's
        /// type on this side.
        /// </summary>
        void ITcModuleInst.SetParameterData(uint Pid, byte[] pData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetParameterData(Pid, pData);
        }

        uint ITcModuleInst.GetParameterDWORD(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetParameterDWORD(Pid);
        }

        void ITcModuleInst.SetParameterDWORD(uint Pid, uint Data)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetParameterDWORD(Pid, Data);
        }

        ITcType ITcModuleInst.GetTypeOfParameter(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetTypeOfParameter(Pid);
        }

        /// <summary>
        /// Port and context id are forwarded in the order the callee expects: CtxId first, then
        /// Port.
        /// </summary>
        void ITcModuleInst.PutPort(uint CtxId, ushort Port)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().PutPort(CtxId, Port);
        }

        ushort ITcModuleInst.GetPort(uint CtxId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetPort(CtxId);
        }

        ITcGuidCollection ITcModuleInst.ReferencedTypesOfPort(ushort Port)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ReferencedTypesOfPort(Port);
        }

        byte[] ITcModuleInst.SymbolInfoOfPort(ushort Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SymbolInfoOfPort(Port, Version, Content);
        }

        byte[] ITcModuleInst.GetDataPtrData(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetDataPtrData(Pid);
        }

        void ITcModuleInst.SetDataPtrData(uint Pid, byte[] pData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetDataPtrData(Pid, pData);
        }

        uint ITcModuleInst.GetItfPtrData(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetItfPtrData(Pid);
        }

        void ITcModuleInst.SetItfPtrData(uint Pid, uint Otcid)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetItfPtrData(Pid, Otcid);
        }

        void ITcModuleInst.ImportTmiStr(string sModule, string sDTs, string sTTs)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ImportTmiStr(sModule, sDTs, sTTs);
        }

        /// <summary>
        /// The three strings are passed by ref straight through, so values the callee writes reach
        /// the caller's variables unchanged.
        /// </summary>
        void ITcModuleInst.ExportTmiStr(TcTmcExportFlags Flags, ref string psModule, ref string psDTs, ref string psTTs)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ExportTmiStr(Flags, ref psModule, ref psDTs, ref psTTs);
        }

        /// <summary>
        /// The stream is built by the callee. This member only forwards the result.
        /// </summary>
        byte[] ITcModuleInst.CreateInitStream()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().CreateInitStream();
        }
    }
}

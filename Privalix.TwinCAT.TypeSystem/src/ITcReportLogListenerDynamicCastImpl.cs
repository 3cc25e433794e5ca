/*
 * Forwards OnReportLog from a dynamically cast object to the ITcReportLogListener that its
 * HandleOwner yields through GetQueryInterface. The sender, the uint mask and the message text
 * pass through unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Privalix.TwinCAT.TypeSystem;
namespace Privalix.TwinCAT.TypeSystem
{

[System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
internal interface ITcReportLogListenerDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcReportLogListener, IDynamicCastable, IDisposable
{
void ITcReportLogListener.OnReportLog(IUnknown sender, uint MsgCtrlMask, string Message) { ((HandleOwner)this).GetQueryInterface<ITcReportLogListener>().OnReportLog(sender, MsgCtrlMask, Message); }
}
}

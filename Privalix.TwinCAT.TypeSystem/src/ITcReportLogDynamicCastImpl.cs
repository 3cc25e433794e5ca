/*
 * Lets a dynamically cast object act as ITcReportLog by passing listener registration and removal
 * to the target from GetQueryInterface<ITcReportLog>(). No list of listeners is kept here, so
 * unregistering relies wholly on the target matching the listener object it receives.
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
internal interface ITcReportLogDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcReportLog, IDynamicCastable, IDisposable
{
void ITcReportLog.RegisterLogListener(Privalix.TwinCAT.TypeSystem.ITcReportLogListener log) { ((HandleOwner)this).GetQueryInterface<ITcReportLog>().RegisterLogListener(log); }
void ITcReportLog.UnregisterLogListener(Privalix.TwinCAT.TypeSystem.ITcReportLogListener log) { ((HandleOwner)this).GetQueryInterface<ITcReportLog>().UnregisterLogListener(log); }
}
}

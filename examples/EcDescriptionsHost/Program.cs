// Example host: composes the EtherCAT.Description plug-in with MEF, starts it the way the host tool
// does and lists what it loaded from the folder named by ETHERCAT_ESI_FOLDER.
using System;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Threading;
using EtherCAT.Description;
using TwinCAT.Core;
using TwinCAT.PlugInFramework;

static class Program
{
    static int Main()
    {
        using var container = new CompositionContainer(new AssemblyCatalog(typeof(EcDescriptionsService).Assembly));
        EcDescriptionsService service = container.GetExportedValue<EcDescriptionsService>();
        var progress = new NullProgress();
        service.OnConnection(null, ConnectReason.Startup, progress);
        service.OnStartupComplete(progress);

        // The plug-in loads in the background; Descriptions stays null until the load has succeeded.
        var watch = Stopwatch.StartNew();
        while (service.Descriptions == null)
        {
            if (watch.Elapsed > TimeSpan.FromSeconds(20))
            {
                Console.Error.WriteLine("No descriptions loaded within 20 s (is " + EcDescriptionsService.DescriptionsFolderVariable + " set to an existing folder?)");
                return 1;
            }
            Thread.Sleep(100);
        }

        EcDescriptions d = service.Descriptions;
        foreach (EcVendor v in d.Vendors)
            Console.WriteLine($"Vendor #x{v.ID:X8} {v.Name}");
        foreach (EcGroup g in d.Groups)
            Console.WriteLine($"Group  {g.Type}: {g.Name} (vendor #x{g.Vendor?.ID:X8})");
        foreach (EcSlaveDevice s in d.Devices)
            Console.WriteLine($"Device {s.Name}: product #x{s.ProductCode:X8}, revision #x{s.ProductRevisionNumber:X8}, {s.RxPdos.Count + s.TxPdos.Count} PDOs, group {s.Group?.Type}");
        foreach (EcModule m in d.Modules)
            Console.WriteLine($"Module {m.Name}: ident #x{m.Type?.ModuleIdent:X8}, {m.RxPdo.Count + m.TxPdo.Count} PDOs");
        service.OnDisconnection(progress);
        return 0;
    }
}

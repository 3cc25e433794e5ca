/*
 * Tests that drive loading through three entries: EcDescriptionsService through its plug-in
 * lifecycle (composed by MEF or created directly), LoadEcDescriptionsCommand on its sync and async
 * paths, and EcDescriptions over a TempFolder. They check device, vendor, group and module counts,
 * progress, exception types and the errors written to standard error. WithFolder sets the folder
 * environment variable only around a call. WaitUntil polls for results the service produces in the
 * background. CaptureError swaps Console.Error for a StringWriter. Both the variable and the
 * console writer are process-wide, so the tests share the Host collection.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EtherCAT.Description.Commands;
using TwinCAT.Core;
using TwinCAT.PlugInFramework;
using Xunit;

namespace EtherCAT.Description.Tests;

/// <summary>The service start, the command and EcDescriptions over a folder, with their rules and error paths.
/// One collection: these tests set the folder variable and read standard error.</summary>
[Collection("Host")]
public class LoadTests
{
    /// <summary>
    /// Vendor, product code and revision of the device that the last test finds in either
    /// ExampleAutomation.xml or Duplicate.xml.
    /// </summary>
    const int Vendor = 0xE51, Code = 0x03F03052, Rev = 0x00100000;
    /// <summary>
    /// A unique path that no test ever creates.
    /// </summary>
    static readonly string Missing = Path.Combine(Path.GetTempPath(), "esi-missing-" + Guid.NewGuid().ToString("N"));

    static void WithFolder(string folder, Action run)
    {
        Environment.SetEnvironmentVariable(EcDescriptionsService.DescriptionsFolderVariable, folder);
        try { run(); }
        finally { Environment.SetEnvironmentVariable(EcDescriptionsService.DescriptionsFolderVariable, null); }
    }

    static void WaitUntil(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        // Polls every 20 ms and gives up silently after 20 seconds, leaving the caller's asserts
        // to fail.
        while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20))
            Thread.Sleep(20);
    }

    static EcDescriptions WaitFor(EcDescriptionsService service)
    {
        // Descriptions stays null until a background load completes. After a timeout, this returns
        // null.
        WaitUntil(() => service.Descriptions != null);
        return service.Descriptions;
    }

    /// <summary>Runs <paramref name="run"/> and returns what reached standard error once it holds <paramref name="until"/>.</summary>
    static string CaptureError(Action run, string until)
    {
        var writer = new StringWriter();
        TextWriter old = Console.Error;
        Console.SetError(writer);
        // The writer set by SetError synchronizes its writes on itself, so locking it stops a read
        // from overlapping a write from the loading thread.
        string Text() { lock (Console.Error) return writer.ToString(); }
        // Returns all the text once until appears, or whatever was written after the wait times
        // out. The old writer is restored in either case.
        try { run(); WaitUntil(() => Text().Contains(until)); return Text(); }
        finally { Console.SetError(old); }
    }

    [Fact]
    public void ServiceComposedByMefLoadsTheFolderOnStartup()
    {
        using var dir = new TempFolder("ExampleAutomation.xml", "SecondVendor.xml");
        using var container = new CompositionContainer(new AssemblyCatalog(typeof(EcDescriptionsService).Assembly));
        var service = container.GetExportedValue<EcDescriptionsService>();
        var progress = new RecordingProgress();
        WithFolder(dir.Path, () =>
        {
            service.OnConnection(null, ConnectReason.Startup, progress);
            service.OnStartupComplete(progress);
        });
        var d = WaitFor(service);
        // Two files give 3 devices and 2 vendors, and the progress passed to the start calls ends
        // at 100.
        Assert.Equal((3, 2, 100.0), (d.Devices.Count, d.Vendors.Count, progress.ProgressPercentage));
        service.OnDisconnection(progress);
        // Disconnecting disposes the loaded descriptions, so they can no longer be used.
        Assert.Throws<ObjectDisposedException>(() => d.Devices);
    }

    [Fact]
    public void StartWhileLoadingIsRefused_FailedLoadIsReportedAndAllowsANewStart()
    {
        using var dir = new TempFolder("SecondVendor.xml");
        var service = new EcDescriptionsService();
        lock (service) // holds back the completion handler, so the load is still running
        {
            WithFolder(dir.Path, () => service.OnStartupComplete(new NullProgress()));
            // A second start while the first load is running is refused with this exact message.
            Assert.Equal("Already loading", Assert.Throws<ErrorException>(() => service.OnStartupComplete(new NullProgress())).Message);
        }
        Assert.Single(WaitFor(service).Devices);

        var failing = new EcDescriptionsService();
        // A missing folder is reported on standard error with the exception type name, and
        // Descriptions stays null.
        CaptureError(() => WithFolder(Missing, () => failing.OnStartupComplete(new NullProgress())), nameof(DirectoryNotFoundException));
        Assert.Null(failing.Descriptions);
        // The variable is cleared as soon as the call returns, yet the load still finds the
        // folder, so the folder is read during the call. A failed start does not block a new one.
        WithFolder(dir.Path, () => failing.OnStartupComplete(new NullProgress()));
        Assert.Single(WaitFor(failing).Devices);
    }

    [Fact]
    public async Task CommandLoadsTheFolderSyncAndAsync()
    {
        using var dir = new TempFolder("ExampleAutomation.xml");
        using var sync = new LoadEcDescriptionsCommand(dir.Path, new CommandContext());
        Assert.True(sync.Execute(new NullProgress()));
        Assert.Equal(2, sync.Descriptions.Devices.Count);
        // A new command is used for the async path rather than running the first one again.
        using var cmd = new LoadEcDescriptionsCommand(dir.Path, new CommandContext());
        var seen = CommandResult.None;
        cmd.ProcessingFinished += (_, e) => seen = e.Result;
        Assert.True(await cmd.ExecuteAsync(CancellationToken.None));
        Assert.Equal((CommandResult.Succeeded, 2), (seen, cmd.Descriptions.Devices.Count));
    }

    [Fact]
    public async Task MissingFolderFailsBothCommandPaths()
    {
        // The folder setter checks existence right away.
        Assert.Throws<DirectoryNotFoundException>(() => new EcDescriptions().DescriptionsFolder = Missing);
        using var sync = new LoadEcDescriptionsCommand(Missing, new CommandContext());
        // Neither command path throws. Both return false and keep the exception, and asking for
        // Descriptions then throws NoProcessingResultException.
        Assert.False(sync.Execute(new NullProgress()));
        Assert.IsType<DirectoryNotFoundException>(sync.Exception);
        using var cmd = new LoadEcDescriptionsCommand(Missing, new CommandContext());
        Assert.False(await cmd.ExecuteAsync(CancellationToken.None));
        Assert.IsType<DirectoryNotFoundException>(cmd.Exception);
        Assert.Throws<NoProcessingResultException>(() => cmd.Descriptions);
    }

    [Fact]
    public void LoadsEveryTopLevelEsiFileAndMergesThem()
    {
        using var dir = new TempFolder("ExampleAutomation.xml", "SecondVendor.xml");
        dir.Write("Privalix EtherCAT Terminals.xml", Esi.Tiny(0xABC, 0x99));
        dir.Write("sub/Extra.xml", Esi.Tiny(0xABD, 0x98));
        var progress = new RecordingProgress();
        var d = Esi.Load(dir.Path, progress);
        // Sorting with the ordinal comparer makes the expected order independent of file
        // enumeration. The Tiny devices in "Privalix EtherCAT Terminals.xml" and in sub/Extra.xml
        // add no device or vendor, so only the two data files count.
        Assert.Equal(new[] { "EX1008", "EX1008", "SD100" }, d.Devices.Select(x => x.Type.Name).OrderBy(x => x, StringComparer.Ordinal));
        Assert.Equal(new[] { Vendor, 0xF0F }, d.Vendors.Select(v => v.ID).OrderBy(i => i));
        Assert.Equal(new[] { "ExDigIn", "ExIO", "SdDrive" }, d.Groups.Select(g => g.Type).OrderBy(t => t, StringComparer.Ordinal));
        Assert.Equal(3, d.Modules.Count);
        Assert.Contains(progress.Statuses, s => s.Contains("SecondVendor.xml"));
        Assert.Equal(100, progress.ProgressPercentage);
    }

    [Fact]
    public void NotLoadedBeforeAndAlreadyLoadedAfter()
    {
        var fresh = new EcDescriptions();
        Assert.Throws<DescriptionsNotLoadedException>(() => fresh.Devices);
        Assert.Throws<DescriptionsNotLoadedException>(() => fresh.Vendors);
        Assert.Throws<DescriptionsNotLoadedException>(() => fresh.Groups);
        Assert.Throws<DescriptionsNotLoadedException>(() => fresh.Modules);
        Assert.Throws<DescriptionsNotLoadedException>(() => fresh.GetDeviceDescription(Code, Rev, 0, Vendor));
        using var dir = new TempFolder("SecondVendor.xml");
        var d = Esi.Load(dir.Path);
        // Loading again fails with this message, even with a null progress.
        Assert.Equal("Already Loaded", Assert.Throws<ErrorException>(() => d.loadDescriptions(null)).Message);
    }

    [Fact]
    public void FirstFileWinsAndABrokenFileLeavesTheRestLoaded()
    {
        using var dir = new TempFolder("ExampleAutomation.xml", "Duplicate.xml", "Broken.xml", "SecondVendor.xml");
        EcDescriptions d = null;
        string error = CaptureError(() => d = Esi.Load(dir.Path), "Broken.xml");
        // The expected owner is whichever of the two duplicate files GetFiles lists first. The
        // device and module 0x1001 must come from that file.
        string first = new DirectoryInfo(dir.Path).GetFiles("*.xml").Select(f => f.Name).First(n => n is "ExampleAutomation.xml" or "Duplicate.xml");
        // Broken.xml is reported, while the other files still give 3 devices.
        Assert.Equal(3, d.Devices.Count);
        Assert.EndsWith(first, d.Devices.Lookup(Code, Rev, 0, Vendor).Document.FileName);
        Assert.EndsWith(first, d.Modules.Lookup(0x1001).Document.FileName);
        Assert.Contains("Broken.xml", error);
        Assert.DoesNotContain(d.Vendors, v => v.ID == 0xABC);
    }
}

/*
 * Test helpers that run ESI parsing and folder loading the way the plug-in does. Documents are
 * read from the Data folder beside the test assembly or from a string, and each is parsed into an
 * EcDescription on a worker thread that must finish within 20 seconds. Whole folders load through
 * EcDescriptions, using TempFolder copies and small documents built by Tiny. RecordingProgress
 * keeps the status texts and the percentage it is given. LogCapture becomes the shared logger
 * factory when the module loads, and it collects every entry in one static queue that is never
 * cleared.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using EtherCAT.Description;
using Microsoft.Extensions.Logging;
using TwinCAT.Core;
using TwinCAT.Utilities.DataTypes;
using Xunit;

namespace EtherCAT.Description.Tests;

/// <summary>Reads the test ESI documents the way the plug-in does, with a time limit against hanging parsers.</summary>
static class Esi
{
    /// <summary>
    /// Resolves against AppContext.BaseDirectory, so data files must be copied into a Data folder
    /// in the test output.
    /// </summary>
    public static string DataFile(string name) => Path.Combine(AppContext.BaseDirectory, "Data", name);

    /// <summary>A namespace manager set up as EcDescriptions sets it up for a load.</summary>
    public static NamespaceManager Manager() => new EcDescriptions().Project;

    /// <summary>
    /// Without a manager, each call builds a new EcDescriptions and uses its Project. Pass one
    /// manager to several reads so they all work through the same namespace manager.
    /// </summary>
    public static EcDescription Read(string file, NamespaceManager manager = null) =>
        Parse(() => XmlReader.Create(DataFile(file)), manager ?? Manager());

    public static EcDescription ReadXml(string xml, NamespaceManager manager = null) =>
        Parse(() => XmlReader.Create(new StringReader(xml)), manager ?? Manager());

    /// <summary>
    /// The reader is opened and disposed inside the task, so it lives on the worker thread.
    /// MoveToContent skips the declaration and whitespace, so EcDescription starts on the root
    /// element.
    /// </summary>
    static EcDescription Parse(Func<XmlReader> open, NamespaceManager manager)
    {
        var task = Task.Run(() =>
        {
            using XmlReader reader = open();
            reader.MoveToContent();
            return new EcDescription(manager, reader);
        });
        // A hung parser fails this assert after 20 seconds. The task cannot be cancelled and keeps
        // running.
        Assert.True(((IAsyncResult)task).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(20)), "the parser does not come back");
        // GetAwaiter().GetResult() rethrows the parser's own exception rather than an
        // AggregateException, so tests can assert its type.
        return task.GetAwaiter().GetResult();
    }

    /// <summary>A one-device document of vendor <paramref name="vendor"/>; <paramref name="inner"/> goes into the device.</summary>
    public static string Tiny(int vendor, int code, string inner = "") =>
        $"<EtherCATInfo Version='1.2'><Vendor><Id>#x{vendor:X8}</Id><Name>Tiny {vendor}</Name></Vendor><Descriptions><Devices><Device>" +
        $"<Type ProductCode='#x{code:X8}' RevisionNo='#x00000001'>T{code}</Type><Name>Tiny device</Name>{inner}</Device></Devices></Descriptions></EtherCATInfo>";

    /// <summary>
    /// Setting the folder first means a missing folder throws DirectoryNotFoundException from the
    /// initializer, before any load starts.
    /// </summary>
    public static EcDescriptions Load(string folder, IProgressProvider progress = null)
    {
        var descriptions = new EcDescriptions { DescriptionsFolder = folder };
        descriptions.loadDescriptions(progress ?? new NullProgress());
        return descriptions;
    }
}

/// <summary>A temporary descriptions folder holding copies of data files.</summary>
sealed class TempFolder : IDisposable
{
    /// <summary>
    /// The GUID gives each instance its own folder under the temp path, and Dispose deletes that
    /// folder with its contents.
    /// </summary>
    public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "esi-" + Guid.NewGuid().ToString("N"));

    public TempFolder(params string[] dataFiles)
    {
        Directory.CreateDirectory(Path);
        foreach (string f in dataFiles)
            File.Copy(Esi.DataFile(f), System.IO.Path.Combine(Path, f));
    }

    public void Write(string name, string text)
    {
        string file = System.IO.Path.Combine(Path, name);
        // Creates any subfolder in the name first; for example, "sub/Extra.xml" creates sub.
        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    public void Dispose() => Directory.Delete(Path, true);
}

/// <summary>Progress that keeps what it is told.</summary>
sealed class RecordingProgress : IProgressProvider
{
    public readonly List<string> Statuses = new();
    public double ProgressPercentage { get; set; }
    /// <summary>
    /// Every set is appended, null included, and the getter gives the last one set.
    /// </summary>
    public string Status { get => Statuses.Count > 0 ? Statuses[^1] : null; set => Statuses.Add(value); }
    /// <summary>
    /// Sub-progress writes back through SubProgress, so child progress shows up in
    /// ProgressPercentage here.
    /// </summary>
    public IProgressProvider GetSubProgress(int share) => new SubProgress(this, share);
}

/// <summary>Keeps every log entry written through CoreModule.LoggerFactory, which is set before any trace source exists.</summary>
sealed class LogCapture : ILoggerProvider, ILogger
{
    /// <summary>
    /// Concurrent because loads log from background threads. The queue is static and shared by all
    /// tests.
    /// </summary>
    public static readonly ConcurrentQueue<(string Category, LogLevel Level, string Text)> Entries = new();
    string _category;

    /// <summary>
    /// Runs when the test assembly loads, before any test creates a trace source. A source asks the
    /// factory for its logger when it is constructed.
    /// </summary>
    [ModuleInitializer]
    internal static void Install() => CoreModule.LoggerFactory = new LoggerFactory(new[] { new LogCapture() });

    /// <summary>
    /// Each logger is a new instance that carries its category. The provider instance itself has
    /// none.
    /// </summary>
    public ILogger CreateLogger(string category) => new LogCapture { _category = category };
    public IDisposable BeginScope<TState>(TState state) => null;
    /// <summary>
    /// Always true, so the trace source's own level is the only filter.
    /// </summary>
    public bool IsEnabled(LogLevel level) => true;
    public void Log<TState>(LogLevel level, EventId id, TState state, Exception ex, Func<TState, Exception, string> format) =>
        Entries.Enqueue((_category, level, format(state, ex)));
    public void Dispose() { }
}

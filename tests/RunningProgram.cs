/*
 * Launches the dongle stub and APProtect.exe under mono in a fresh temporary folder, joined
 * through environment variables and preloaded stub libraries, and queues the program's stderr
 * reports for tests to take in order; Dispose kills every launched process tree and deletes the
 * folder.
 */
using System.Collections.Concurrent;
using System.Diagnostics;

namespace APProtect.Tests;

/// <summary>The program started as the README starts it, in a folder of its own, with the stand-ins' reports read off its standard error.</summary>
sealed class RunningProgram : IDisposable
{
    static readonly string Root = FindRoot(AppContext.BaseDirectory);
    static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

    readonly string folder = Directory.CreateTempSubdirectory("approtect").FullName;
    readonly List<Process> processes = new();
    /// <summary>
    /// Filled on the stderr event thread and drained by Expect, in the order the lines were
    /// written.
    /// </summary>
    readonly BlockingCollection<string> reports = new();
    Process? dongle;

    string Registry => Path.Combine(folder, "registry");
    string Key => Path.Combine(folder, "key");

    public void PlugInDongle(params string[] valueName)
    {
        processes.Add(dongle = Launch(Path.Combine(Root, "stubs", "dongle"), ["COM7", .. valueName]));
        var deadline = DateTime.Now + Timeout;
        // Polls every 50 ms, up to Timeout, for a COM7 file in the working folder before
        // returning.
        while (!File.Exists(Path.Combine(folder, "COM7")))
        {
            Assert.True(DateTime.Now < deadline, "the dongle was not plugged in");
            Thread.Sleep(50);
        }
    }

    public void Start()
    {
        var program = Launch("mono", Path.Combine(Root, "src", "bin", "Debug", "net48", "APProtect.exe"));
        program.ErrorDataReceived += (_, e) => { if (e.Data is "input blocked" or "input released") reports.Add(e.Data); };
        // Called after the handler is attached so that no line is read without it.
        program.BeginErrorReadLine();
        processes.Add(program);
    }

    public void Unplug() => dongle!.Kill();

    /// <summary>
    /// The tests treat an existing file at the DONGLE_CTS path as the key being in.
    /// </summary>
    public void KeyIn() => File.WriteAllText(Key, "");

    public void KeyOut() => File.Delete(Key);

    public void Expect(string report)
    {
        Assert.True(reports.TryTake(out var got, Timeout), $"no report; expected \"{report}\"");
        Assert.Equal(report, got);
    }

    public void ExpectNoReportFor(TimeSpan time)
    {
        Assert.False(reports.TryTake(out var got, time), $"unexpected \"{got}\"");
    }

    Process Launch(string file, params string[] arguments)
    {
        var start = new ProcessStartInfo(file, arguments) { WorkingDirectory = folder, RedirectStandardError = true };
        start.Environment["MONO_REGISTRY_PATH"] = Registry;
        start.Environment["DONGLE_CTS"] = Key;
        start.Environment["LD_LIBRARY_PATH"] = Path.Combine(Root, "stubs");
        start.Environment["LD_PRELOAD"] = Path.Combine(Root, "stubs", "libmodemlines.so");
        return Process.Start(start)!;
    }

    /// <summary>
    /// Trims a trailing slash first, so /a/b/ becomes /a/b and its parent is /a rather than /a/b.
    /// </summary>
    static string FindRoot(string dir) =>
        Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/'))!);

    public void Dispose()
    {
        foreach (var process in processes)
        {
            // Waits for each tree to exit so the folder is no longer in use when it is deleted.
            process.Kill(true);
            process.WaitForExit();
        }
        Directory.Delete(folder, true);
    }
}

/*
 * Runs the query component's jobs from the host and checks the lines they report, plus two direct
 * calls into SerializeElements. Query takes a device file and a flag that, when set, cancels the
 * run. Each completed step adds one line starting with "output: ", so counting those lines shows
 * how far a run got. Three label and picture pairs are marked, and their bitmap tells success from
 * failure.
 */
extern alias Part1;
// 001_part, the generic boot-device query component: the host's jobs g1-g5 through its job code, and
// the rules they rest on.
using System;
using System.IO;
using System.Linq;
using Xunit;
using M = Part1::Module1;

public unsafe class GenericQueryTests
{
    /// <summary>
    /// A fresh Stub.Init runs before every test, since xUnit creates one instance per test.
    /// </summary>
    public GenericQueryTests() => Stub.Init();

    private static string Data(string name) => HostData.Path("001_part", name);

    [Fact]
    public void AttachHandsOutTheComponentAndTheContextsMyIF()
    {
        Assert.Equal(new[]
        {
            "attach: app object constructed, context constructed",
            "component interface: S_OK",
            "component AddRef: 1, Release: 0",
            "Initialize: 0, the context keeps the frame's interfaces: yes",
            "ReportError: 0",
            "MyIF interface: S_OK, the context's own: yes",
            "MyIF AddRef: 1, Release: 0",
            "other interface: E_NOINTERFACE, nothing handed out",
            "detach: app object gone, context gone, component gone",
        }, GenericQueryJobs.Attach());
    }

    [Fact]
    public void QueryRunsEveryStepAndHandsItsDataToTheHost()
    {
        var lines = GenericQueryJobs.Query(Data("device.txt"), false);
        var output = lines.Where(l => l.StartsWith("output: ")).ToList();
        // A full run gives 12 output lines, with the device code first and the programming size
        // last.
        Assert.Equal(12, output.Count);
        Assert.Equal("output: Device code: 01 06 34 30 31 30 31 31", output[0]);
        Assert.Equal("output: Programming size: 00 80", output[11]);
        // On success each of the three pairs ends bold with bitmap 3001; the failure theory
        // expects bitmap 3002 instead.
        Assert.Contains("label 3107: bold, picture 3101: bitmap 3001", lines);
        Assert.Contains("label 3109: bold, picture 3103: bitmap 3001", lines);
        Assert.Contains("label 3111: bold, picture 3105: bitmap 3001", lines);
        // The worker must have cleared its busy flag by the end of the run.
        Assert.Contains("worker busy: 0", lines);
    }

    /// <summary>
    /// stepsDone counts the output lines that appear before the missing inquiry stops the run: 0
    /// for DeviceCode, 1 for ClockMode and 9 for EraseBlock.
    /// </summary>
    [Theory]
    [InlineData("DeviceCode", 0, "label 3107: bold, picture 3101: bitmap 3002")]
    [InlineData("ClockMode", 1, "label 3109: bold, picture 3103: bitmap 3002")]
    [InlineData("EraseBlock", 9, "label 3111: bold, picture 3105: bitmap 3002")]
    public void AStepTheDeviceFailsEndsTheRunThereWithTheFailureBitmap(string inquiry, int stepsDone, string failed)
    {
        string device = Path.GetTempFileName();
        try
        {
            // Drops every line that starts with the inquiry name and a space, so the device no
            // longer answers that inquiry.
            File.WriteAllLines(device, File.ReadAllLines(Data("device.txt")).Where(l => !l.StartsWith(inquiry + " ")));
            var lines = GenericQueryJobs.Query(device, false);
            Assert.Equal(stepsDone, lines.Count(l => l.StartsWith("output: ")));
            Assert.Contains(failed, lines);
        }
        finally
        {
            // The temporary copy is deleted whether or not the asserts pass.
            File.Delete(device);
        }
    }

    [Fact]
    public void CancelStopsTheWorkerAndTheTimerEndsTheDialogOnlyOnceItIsIdle()
    {
        var lines = GenericQueryJobs.Query(Data("device.txt"), true);
        // With cancel set, exactly one output line appears.
        Assert.Single(lines, l => l.StartsWith("output: "));
        Assert.Contains("Cancel: cancel requested 1, timer 1 every 250 ms, wait cursor on", lines);
        // The first tick finds the worker still busy and leaves the dialog open. Only a tick after
        // the busy flag is cleared ends the dialog with IDCANCEL, kills the timer and restores the
        // cursor.
        Assert.Contains("timer 1 while the worker is busy (m_bThreadBusy 1): dialog still open", lines);
        Assert.Contains("timer 1 once the worker has cleared m_bThreadBusy (0): dialog ended with IDCANCEL, timer 1 killed, wait cursor off", lines);
        // The second pair, the one a ClockMode failure marks, is left unmarked.
        Assert.Contains("label 3109: normal, picture 3103: none", lines);
    }

    [Fact]
    public void TheOptionDialogListsTheHostsOptionsAndReturnsTheChosenOne()
    {
        // The combo is filled from options.txt in file order, and the chosen entry comes back with
        // IDOK.
        Assert.Equal(new[]
        {
            "combo 3115 bound to m_cbOption: yes",
            "listed: 8 MHz",
            "listed: 10 MHz",
            "listed: 12.5 MHz",
            "chosen: 10 MHz, dialog ended with IDOK",
        }, GenericQueryJobs.Choose(Data("options.txt")));
    }

    [Fact]
    public void AreasAndItemsComeBackAndAFileEndingEarlyRaisesEndOfFile()
    {
        // Stores three areas and two items and reads them back in order, then reloads a copy of
        // the file that is one byte short.
        var lines = GenericQueryJobs.StoreAndLoad(Data("areas.txt"));
        Assert.Equal("stored: 3 memory areas, 2 selection items, 36 bytes", lines[0]);
        Assert.Equal(new[] { "loaded area: 00000000-0003FFFF", "loaded area: 00FF8000-00FFBFFF", "loaded area: 00100000-00107FFF", "loaded item: 8 MHz", "loaded item: 10 MHz" },
            lines.Skip(1).Take(5));
        Assert.Equal("loading the file cut short by one byte:", lines[6]);
        // The truncated load ends with a CArchiveException whose cause is 3, reported as end of
        // file.
        Assert.Equal("CArchiveException cause 3 (end of file)", lines.Last());
    }

    [Fact]
    public void SerializeElementsRefusesAMissingArrayWithACount()
    {
        // The archive is a bare allocation of CArchive's size and is never constructed. Both
        // overloads must throw CInvalidArgException for a null array with count 1.
        var ar = (CArchive*)Stub.New((uint)sizeof(CArchive));
        Assert.Throws<CInvalidArgException>(() => M.SerializeElements(ar, (Part1::MEM_AREA*)null, 1));
        Assert.Throws<CInvalidArgException>(() => M.SerializeElements(ar, (Part1::CSelectionItem**)null, 1));
    }
}

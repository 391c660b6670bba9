// 003_part, the setup component: jobs S8-S11 (device area tree and sheet, device information, ID code
// file) through the host's job code, and the rules they rest on. The tree job counts arena blocks, so
// these tests run apart from the others.
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// DisableParallelization keeps this collection from running alongside any other, so the tree job's
/// block counts see no other test's allocations.
/// </summary>
[CollectionDefinition("SetupTree", DisableParallelization = true)]
public class SetupTreeCollection { }

[Collection("SetupTree")]
public class SetupTreeTests
{
    /// <summary>
    /// Stub.Init resets the stubbed host before each test.
    /// </summary>
    public SetupTreeTests() => Stub.Init();

    /// <summary>
    /// Inputs live in the tree subfolder of the setup data folder.
    /// </summary>
    private static string Data(string name) => SetupTests.Data("tree/" + name);

    [Fact]
    public void TicksReachSubtreesAndParentsAndTheListsAndFreeingFollow()
    {
        // Skip(7) leaves the job's first seven lines unchecked. In the item data line, the 9
        // blocks freed with the subtree and the 10 freed by DestroyTree add up to the 19
        // allocated.
        var lines = SetupTreeJobs.Tree(Data("device.txt"));
        Assert.Equal(new[]
        {
            "states: 1 1 1 0 1 1 1",
            "tick Code flash: 3 2 2 0 1 1 1",
            "tick Data flash: 2 2 2 0 2 2 2",
            "untick 00100800-00100FFF: 3 2 2 0 3 2 1",
            "checked with memory areas: Code flash 00000000-00007FFF, 00000000-00003FFF, 00100000-001007FF",
            "checked without memory areas: 00000000-00003FFF, 00100000-001007FF",
            "locking list: Code flash 00000000-00007FFF, 00000000-00003FFF, 00100000-001007FF",
            "OTP list: Code flash 00000000-00007FFF, 00000000-00003FFF, 00100000-001007FF",
            "tick all: 2 2 2 0 2 2 2",
            "reset: 1 1 1 0 1 1 1",
            "visible: device, Code flash, 00000000-00003FFF, 00004000-00007FFF, Data flash",
            "check 3117: shows 1, cleared by the user gives 0",
            "item data: 19 blocks; the first area's subtree freed 9, DestroyTree freed 10 (returned 1); all freed once: yes",
            "tree window: destroyed",
        }, lines.Skip(7));
    }

    [Fact]
    public void SwitchingCommitsAndMarksThePageSetsTheFlagAndEndsTheSheetWith3071()
    {
        // Leaving the address page sets flag 328 to 1, and leaving the tree page sets it to 0.
        // Either switch marks only the page that was left as changed, enables Apply and ends the
        // sheet with 3071.
        Assert.Equal(new[]
        {
            "pages: address (template 171), tree (template 172)",
            "switch from the address page: flag 328 = 1, changed: address 1 tree 0, Apply enabled 1, sheet ended with 3071",
            "switch from the tree page: flag 328 = 0, changed: address 0 tree 1, Apply enabled 1, sheet ended with 3071",
            "kick idle: 0",
        }, SetupTreeJobs.Sheet());
    }

    [Fact]
    public void BlocksTakeTheirAreasTypeAndFunctionsFollowTheDeviceKind()
    {
        // The three devices are of kinds 3, 2 and 5. The first device's blocks are indexed 0 to 4,
        // so index 1 answers while -1 and 5 both give none.
        var lines = SetupTreeJobs.DeviceInformation(new[] { Data("device.txt"), Data("kind2.txt"), Data("other.txt") });
        Assert.Contains("device.txt (kind 3): block 2 00100000-001007FF type 2", lines);
        Assert.Contains("device.txt (kind 3): block 4 00200000-002000FF type 0", lines);
        Assert.Contains("device.txt (kind 3): block at 1: 00004000", lines);
        Assert.Contains("device.txt (kind 3): block at -1: none", lines);
        Assert.Contains("device.txt (kind 3): block at 5: none", lines);
        // Support and enabling follow the kind: kind 5 supports none of the three functions yet
        // reports each one enabled.
        Assert.Equal(new[]
        {
            "device.txt (kind 3): function 1 supported 1 enabled 1",
            "device.txt (kind 3): function 2 supported 1 enabled 0",
            "device.txt (kind 3): function 3 supported 0 enabled 0",
            "kind2.txt (kind 2): function 1 supported 1 enabled 0",
            "kind2.txt (kind 2): function 2 supported 0 enabled 1",
            "kind2.txt (kind 2): function 3 supported 0 enabled 1",
            "other.txt (kind 5): function 1 supported 0 enabled 1",
            "other.txt (kind 5): function 2 supported 0 enabled 1",
            "other.txt (kind 5): function 3 supported 0 enabled 1",
        }, lines.Where(l => l.Contains("function")));
    }

    [Fact]
    public void TheSaveDialogOpensInTheContextsFolderAndReportsTheChoiceOrCancel()
    {
        // The dialog is opened twice, once answered with idcode.txt and once cancelled. Both times
        // it starts in the context's folder with flags 0x1002.
        Assert.Equal(new[]
        {
            "save dialog: in the context's folder yes, flags 0x1002, answers refused 1: chose idcode.txt in that folder",
            "save dialog: in the context's folder yes, flags 0x1002, answers refused 0: cancelled",
            "file name: id.txt",
            "ID code: 45 31 32 33 34 35 36 37 38 39 41 42 43 44 45 46",
        }, SetupTreeJobs.IDCode(Data("idcode.txt")));
    }

    // The first area that holds a block whole gives its type: an exact fit, the first of two areas
    // that both hold it, the only one that does; a block reaching past either end of every area gets 0.
    [Fact]
    public void ClassifyEraseBlock_TakesTheFirstAreaHoldingTheBlockWhole()
    {
        string device = Path.GetTempFileName();
        try
        {
            // Area A (type 3) covers 1000-1FFF and area B (type 1) covers 1800-27FF. Block
            // 1000-1FFF fits A exactly and gets 3. Block 1800-1FFF lies in both, so the first area
            // wins with 3. Block 2000-27FF lies only in B and gets 1. Block F00-10FF starts before
            // A and block 2700-28FF ends past B, so both get 0.
            File.WriteAllText(device, "kind 3\narea 3 1000 1000 A\narea 1 1800 1000 B\n"
                + "block 1000 1000 1\nblock 1800 800 1\nblock 2000 800 1\nblock F00 200 1\nblock 2700 200 1\n");
            // Keeps only block lines that carry a type, and takes the last word of each, which is
            // the type.
            var types = SetupTreeJobs.DeviceInformation(new[] { device }).Where(l => l.Contains(": block ") && l.Contains(" type "))
                .Select(l => l.Substring(l.LastIndexOf(' ') + 1));
            Assert.Equal(new[] { "3", "3", "1", "0", "0" }, types);
        }
        finally
        {
            // Removes the temporary device file even when an assertion fails.
            File.Delete(device);
        }
    }
}

/*
 * Checks the setup component in two ways: through its host jobs, which return report lines, and
 * through direct Module1 calls on hand-built memory. That memory includes a 32-bit CList, 16-byte
 * variants and a 552-byte settings block whose fields are reached by fixed offsets. The Collection
 * attribute keeps these tests from running in parallel with one another. Data is internal so the
 * tree and wizard tests can reach their subfolders of 003_part through it.
 */
extern alias Part3;
// 003_part, the setup component: jobs S1, S2, S12 and S13 through the host's job code, and the rules
// they rest on.
using System;
using System.IO;
using System.Linq;
using Xunit;
using M = Part3::Module1;

[Collection("Setup")]
public unsafe class SetupTests
{
    public SetupTests() => Stub.Init();

    internal static string Data(string name) => HostData.Path("003_part", name);

    [Fact]
    public void AttachHandsTheFrameTheCallbacksAndTheExitDestroysTheContext()
    {
        // The first six lines are compared in full; the detach line is checked only by its start.
        var lines = SetupJobs.Attach();
        Assert.Equal(new[]
        {
            "attach: context constructed, exit list 1 entry",
            "component interface: S_OK, the component",
            "other interface: E_NOINTERFACE, nothing handed out",
            "available: 1, options: 0",
            "AttachMainFrame: 0, the context keeps the frame's interfaces: yes",
            "callbacks handed to the frame: 14 (Program, AllErase, CompareFile, Disconnect, BasicSetInfo, Connect, BlankCheck, Erase, "
                + "CheckSum, Upload, GetFlashOption, SetOptionBytes, SetSecurity, SetOFS)",
        }, lines.Take(6));
        Assert.StartsWith("detach and exit: context destroyed, exit list 0 entries", lines[6]);
    }

    [Fact]
    public void EachCallbackReachesItsOperationOnlyWithADeviceContext()
    {
        // A temporary file receives the Upload operation's image and is removed in finally.
        string upload = Path.GetTempFileName();
        try
        {
            var lines = SetupJobs.Operations(Data("device.txt"), Data("data.txt"), upload);
            // With no device context, all 14 callbacks run but none reaches the device.
            Assert.Equal("no device context: 14 callbacks, 0 operations reached the device", lines[0]);
            // Skip(2) starts at Connect, so the job's second line is not checked.
            Assert.Equal(new[]
            {
                "Connect: TARGET-01 connected",
                "BasicSetInfo: TARGET-01, areas 00000-00FFF, 10000-103FF",
                "GetFlashOption: option bytes 01 02 03 04",
                "AllErase: 5120 bytes erased",
                "BlankCheck: area 0 blank",
                "Program: 12 bytes written",
                "CompareFile: 12 bytes match",
                "CheckSum: 0013E3B4",
                "Upload: 5120 bytes written to the upload file",
                "Erase: area 0, 4096 bytes erased",
                "SetOptionBytes: option 05 06 07 08",
                "SetSecurity: security 00",
                "SetOFS: ofs FF FF FF F8",
                "Disconnect: TARGET-01 disconnected",
            }, lines.Skip(2));
            // The two areas are 0x1000 and 0x400 bytes, 5120 in all, which is the size Upload and
            // AllErase report. Offset 0x1000 is the first byte after the first area's 4096.
            byte[] image = File.ReadAllBytes(upload);
            Assert.Equal(new byte[] { 0x11, 0x22, 0xA0, 0x01 }, new[] { image[0], image[1], image[0x100], image[0x1000] });
        }
        finally
        {
            File.Delete(upload);
        }
    }

    [Fact]
    public void PropertiesAndVariantsThroughTheirChanges()
    {
        // A BSTR "42" converts to I4 and to BOOL, while a BSTR "abc" fails with _com_error and
        // keeps its value. The last line checks that the page took the frame's device context.
        Assert.Equal(new[]
        {
            "property Device: BSTR \"TARGET-01\", description \"The target device\", editable: no",
            "property Clock: BSTR \"20\", description \"Main clock (MHz)\", editable: yes",
            "variant: BSTR \"42\"; to a number: I4 42; to a bool: BOOL True; copied: BOOL True; assigned 0: BOOL False; cleared: empty",
            "variant: BSTR \"abc\"; _com_error 80020005, left BSTR \"abc\"",
            "basic-info page refreshed: the context holds the frame's device context: yes",
        }, SetupJobs.PropertyGrid(Data("properties.txt")));
    }

    [Fact]
    public void OperationsAndRangesComeBackAndAShortFileRaisesEndOfFile()
    {
        var lines = SetupJobs.StoreAndLoad(Data("operations.txt"));
        // Three operations and two ranges make 44 stored bytes, and the loads come back in stored
        // order.
        Assert.Equal("stored: 3 operations, 2 ranges, 44 bytes", lines[0]);
        Assert.Equal(new[] { "loaded operation 1 option 0", "loaded operation 3 option 1", "loaded operation 5 option 2",
            "loaded range 00000-00FFF", "loaded range 10000-103FF" }, lines.Skip(1).Take(5));
        Assert.Equal("CArchiveException cause 3 (end of file)", lines.Last());
    }

    [Fact]
    public void TheOperationListsHeadItemIsItsFirstOperation()
    {
        // A list of two operations in 32-bit CList layout: head at 4, tail at 8, count at 12; a node
        // is next, prev and the operation at 8.
        var list = (Part3::OperationList*)Stub.New(28);
        // Each node is 16 bytes, enough for next, prev and the operation at 8. Links are written
        // as 32-bit values to match that layout.
        byte* first = (byte*)Stub.New(16), second = (byte*)Stub.New(16);
        *(uint*)first = (uint)second;
        *(uint*)(second + 4) = (uint)first;
        *(int*)(first + 8) = 1;
        *(int*)(second + 8) = 3;
        *(uint*)((byte*)list + 4) = (uint)first;
        *(uint*)((byte*)list + 8) = (uint)second;
        *(int*)((byte*)list + 12) = 2;
        // The head node holds 1 and the tail holds 3, so a result of 1 shows the head item is
        // returned.
        Assert.Equal(1, M.GetOperationListHeadItem(list)->nOperation);
    }

    // AssignVariant(int): I4 and ERROR keep their type, BOOL becomes VARIANT_TRUE for a nonzero value
    // (FALSE for 0 is S12's), any other type is cleared (a BSTR freed) and becomes I4.
    [Theory]
    [InlineData(3, 7, 3, 7)]
    [InlineData(10, 7, 10, 7)]
    [InlineData(11, 7, 11, -1)]
    [InlineData(8, 7, 3, 7)]
    public void AssignVariantIntKeepsOrChangesTheTypeByItsTag(int type, int value, int typeAfter, int valueAfter)
    {
        // A 16-byte variant: the type tag is the ushort at 0 and the value starts at 8.
        var v = (_variant_t*)Stub.New(16);
        // Type 8 needs a real BSTR so that AssignVariant has text to free; other types only get
        // their tag. For example, a BSTR assigned 7 becomes I4 7.
        if (type == 8) fixed (char* text = "x") M.ConstructVariant(v, text);
        else *(ushort*)v = (ushort)type;
        M.AssignVariant(v, value);
        Assert.Equal(typeAfter, *(ushort*)v);
        // BOOL holds a 16-bit value, so its -1 is read as a short; the other types are read as
        // int.
        Assert.Equal(valueAfter, type == 11 ? *(short*)((byte*)v + 8) : *(int*)((byte*)v + 8));
    }

    [Fact]
    public void ANullTextGivesANullBstrWithoutError()
    {
        var v = (_variant_t*)Stub.New(16);
        // Null text still yields type 8 with a zero BSTR pointer, and no exception is thrown.
        M.ConstructVariant(v, (char*)null);
        Assert.Equal(8, *(ushort*)v);
        Assert.Equal(0, *(int*)((byte*)v + 8));
    }

    [Fact]
    public void SerializingElementsFromNoArrayThrowsUnlessThereAreNone()
    {
        var ar = (CArchive*)Stub.New((uint)sizeof(CArchive));
        // A null array with count 0 passes, while count 1 throws, for operations and ranges alike.
        M.SerializeOperations(ar, null, 0);
        Assert.Throws<CInvalidArgException>(() => M.SerializeOperations(ar, null, 1));
        Assert.Throws<CInvalidArgException>(() => M.SerializeRanges(ar, null, 1));
    }

    [Fact]
    public void ReleasingSettingsDestroysTheirStringsAndResetsTheFieldAt548()
    {
        // With 552 bytes, offset 548 is the last int; six CStrings sit at 0, 32, 48, 60, 116 and
        // 168.
        var settings = (byte*)Stub.New(552);
        foreach (int offset in new[] { 0, 32, 48, 60, 112 + 4, 112 + 56 })
        {
            // Each string is constructed and then given text, so the release has a buffer to
            // destroy.
            fixed (char* text = "text") M.CopyString(M.ConstructString((ATL.CString*)(settings + offset)), text);
        }
        *(int*)(settings + 548) = 5;
        // The block's address is passed as an int, which can hold it only in the 32-bit layout
        // these tests use.
        M.ReleaseSettings((int)settings, 0);
        Assert.Equal(0, *(int*)(settings + 548));
        // Each released CString's first word is left zero.
        foreach (int offset in new[] { 0, 32, 48, 60, 112 + 4, 112 + 56 }) Assert.Equal(0U, *(uint*)(settings + offset));
    }
}

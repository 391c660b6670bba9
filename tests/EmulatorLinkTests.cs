/*
 * Drives the link component through the host's job helpers, which return the lines each job
 * reports, and compares those lines with expected text. A few tests reach into the component
 * directly instead, through raw pointers, fixed byte offsets and vtable slots read as 32-bit
 * values. emulators.txt is expected to list the two device names below, and none.txt lists no
 * emulator. The direct Open test runs its calls between a DllMain attach and a detach.
 */
extern alias Part2;
// 002_part, the E1/E20 emulator link component: jobs e1-e5 through the host's job code, and the
// rules and error paths they rest on.
using System;
using System.IO;
using Xunit;
using M = Part2::ModuleFunctions;
using MyIF = Part2::CRFP_E1E20_MyIF;
using FwIf = Part2::CE1E20_FwIf;

public unsafe class EmulatorLinkTests
{
    /// <summary>
    /// xUnit builds a fresh instance for every test, so Stub.Init resets the stubbed host before
    /// each one.
    /// </summary>
    public EmulatorLinkTests() => Stub.Init();

    /// <summary>
    /// Resolves a job input file in the 002_part data folder through HostData.Path, which throws
    /// FileNotFoundException when no enclosing folder holds it.
    /// </summary>
    private static string Data(string name) => HostData.Path("002_part", name);

    /// <summary>
    /// First has 25 characters. The configuration test therefore expects a 26-character buffer to
    /// receive it and a 25-character buffer to be refused with empty text.
    /// </summary>
    private const string First = @"\\?\usb#emulator#0A123456";
    private const string Second = @"\\?\usb#emulator#0B654321";

    [Fact]
    public void AttachHandsOutTheComponentAndTheMyIFTheContextOwnsAndDestroys()
    {
        // The whole attach job is pinned line by line, ending with a detach that must also destroy
        // the context's MyIF.
        Assert.Equal(new[]
        {
            "component interface: S_OK, version 1.0",
            "Initialize: S_OK, the context keeps the frame's interfaces: yes",
            "GetErrorMessage: 0",
            "MyIF interface: S_OK, the context's own: yes, version 1.0",
            "other interface: E_NOINTERFACE, nothing handed out",
            "detach: context gone, its MyIF destroyed (configuration text released): yes",
        }, EmulatorLinkJobs.Attach());
    }

    [Fact]
    public void ConfigurationTextIsCopiedOutOrRefusedAndDroppedOnEvents0To2()
    {
        // GetRange(3, 7) skips the job's first three lines and checks the seven that follow, from
        // Open through the three dropping events.
        var lines = EmulatorLinkJobs.ConfigInfo(Data("emulators.txt"));
        Assert.Equal(new[]
        {
            "Open: S_OK",
            "GetConfigInfo, 26 characters: S_OK '" + First + "'",
            "GetConfigInfo, 25 characters: E_FAIL ''",
            "event 3: configuration text kept '" + First + "'",
            "event 0: configuration text dropped",
            "event 1: configuration text dropped",
            "event 2: configuration text dropped",
        }, lines.GetRange(3, 7));
    }

    [Fact]
    public void OpenReportsTheEmulatorAndCloseUnloadsBothLibrariesEvenTwice()
    {
        var lines = EmulatorLinkJobs.OpenAndClose(Data("emulators.txt"));
        Assert.Equal("Open: S_OK", lines[3]);
        Assert.Equal("firmware: info 1 (kind): 1, info 2 (version): 0x0210, status: 0", lines[4]);
        // StartsWith and EndsWith leave the middle of the open-state line unchecked.
        Assert.StartsWith("open: firmware exports set: 2 of 45, link slots set: 4, link handle: 0x4", lines[5]);
        Assert.EndsWith("open flag: 1", lines[5]);
        // After Close, both counts, the handle and the flag are back to zero, and a second Close
        // leaves them there.
        Assert.Equal("closed: firmware exports set: 0 of 45, link slots set: 0, link handle: 0x0, open flag: 0", lines[6]);
        Assert.Equal("closed again: firmware exports set: 0 of 45, link slots set: 0, link handle: 0x0, open flag: 0", lines[7]);
    }

    [Fact]
    public void ASecondCloseDoesNotFreeTheLinkLibraryAgain()
    {
        // Another user of the link library holds it while the emulator is opened and closed twice.
        HINSTANCE__* held;
        // fixed pins the literal and hands LoadLibraryW a pointer to its characters; this load
        // gives the test its own reference to the link library for the whole job.
        fixed (char* name = "CommuniLink.dll") held = M.LoadLibraryW(name);
        EmulatorLinkJobs.OpenAndClose(Data("emulators.txt"));
        // CloseLink still resolves through the held handle, so the job's two closes released only
        // their own references.
        Assert.True(M.GetProcAddress(held, "CloseLink") != null);
        M.FreeLibrary(held);
    }

    [Fact]
    public void AnEmulatorThatIsNotConnectedDoesNotOpen()
    {
        // Sets up the host job state from none.txt, which lists no emulator.
        EmulatorLinkJobs.Connect(Data("none.txt"));
        // Reason 1 is process attach in the Win32 DllMain convention; the next line reads the
        // global context it leaves behind.
        M.DllMain(null, 1u, null);
        // The context's MyIF pointer sits at offset 16.
        var myIf = *(MyIF**)((byte*)M.g_pContext + 16);
        // The first word of the MyIF object is its vtable pointer, read as 32 bits to match the
        // 32-bit layout.
        var vtbl = (Part2::CRFP_E1E20_MyIFVtbl*)*(uint*)myIf;
        // Open, called through its vtable slot, must return a negative (failing) HRESULT when no
        // emulator is connected.
        fixed (char* emulator = First) Assert.Equal(-2147467259, ((delegate*<MyIF*, char*, int>)vtbl->Open)(myIf, emulator));
        // The int at offset 572 of the MyIF stays 0 after the failed Open.
        Assert.Equal(0, *(int*)((byte*)myIf + 572));
        ((delegate*<MyIF*, void>)vtbl->Close)(myIf);
        M.DllMain(null, 0u, null);
    }

    [Fact]
    public void AFailedFreeLibraryKeepsTheFirmwareLibraryLoaded()
    {
        // Allocates a 24-byte FwIf; its first pointer-sized field receives the firmware library
        // handle.
        var fwIf = (FwIf*)Stub.New(24u);
        Assert.Equal(Part2::E_E1E20_FWIF.FWIF_OK, M.FwIf_LoadLibrary(fwIf));
        // Freeing the handle outside the interface makes the FreeLibrary inside FwIf_UnloadLibrary
        // report failure.
        M.FreeLibrary(*(HINSTANCE__**)fwIf);
        Assert.Equal(Part2::E_E1E20_FWIF.FWIF_ERR_FREELIBRARY, M.FwIf_UnloadLibrary(fwIf));
        // On that failure, both the handle and the FFWE20Cmd_GetEINF export pointer are left set.
        Assert.True(*(HINSTANCE__**)fwIf != null && M.FFWE20Cmd_GetEINF != null);
        *(HINSTANCE__**)fwIf = null;
    }

    [Fact]
    public void OkIsEnabledOnlyWithAnEmulatorAndReturnsTheEntryCancelReturnsNothing()
    {
        // The files are applied in order. none.txt gives one USB device and a disabled OK;
        // emulators.txt gives two devices and enables OK with both names listed.
        Assert.Equal(new[]
        {
            "dialog: timer 1 every 500 ms",
            "USB devices connected: 1",
            "timer 1: OK disabled; list: No emulator is connected",
            "USB devices connected: 2",
            "timer 1: OK enabled and focused; list: " + First + " | " + Second,
            "OK on the first entry: returns '" + First + "', timer stopped, dialog result 1",
            "timer 1: OK enabled and focused; list: " + First + " | " + Second,
            "Cancel: returns '', timer stopped, dialog result 2",
        }, EmulatorLinkJobs.ChooseEmulator(new[] { Data("none.txt"), Data("emulators.txt") }));
        // With the files swapped, OK on the first entry still ends the dialog with result 1 but
        // returns an empty name.
        var lines = EmulatorLinkJobs.ChooseEmulator(new[] { Data("emulators.txt"), Data("none.txt") });
        Assert.Equal("OK on the first entry: returns '', timer stopped, dialog result 1", lines[5]);
    }

    [Fact]
    public void TheLoadedSettingsFileHandsOutFpgaSettingsAndModes0And1()
    {
        var lines = EmulatorLinkJobs.Settings(Data("env.ini"));
        Assert.Equal("before loading: FPGA settings 0; mode 0 0; mode 1 0; mode 2 0", lines[0]);
        Assert.Equal("Load: 1", lines[1]);
        Assert.StartsWith("loaded: FPGA settings 1 [0x00010203 0x04050607 ", lines[2]);
        // Mode 2 is never handed out; it reads 0 both before and after Load.
        Assert.EndsWith("; mode 0 1 [0x00000001 0x0000FF00]; mode 1 1 [0x00000002 0x00FF0000]; mode 2 0", lines[2]);
    }
}

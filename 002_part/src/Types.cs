using System.Runtime.InteropServices;

// The part's own objects. ModuleFunctions reads them through raw offsets; each size covers the
// offsets its functions read. Where the code reads an 8-byte pointer (the C++ had a 4-byte slot), the
// 4 bytes after it belong to that pointer and stay zero (arena objects lie below 2 GiB), except in
// CCommuniLink.

/// <summary>The component the host obtains through the start: its table of methods (Component_*) at 0.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
internal struct CRFP_E1E20_Component { }

/// <summary>
/// The component's table of methods. Each entry is a void* holding the function pointer (Mono cannot
/// lay out a struct with function pointer fields).
/// </summary>
internal unsafe struct CRFP_E1E20_ComponentVtbl
{
    public void* GetMajorVersion;  // delegate*<CRFP_E1E20_Component*, uint>
    public void* GetMinorVersion;  // delegate*<CRFP_E1E20_Component*, uint>
    public void* Initialize;       // delegate*<CRFP_E1E20_Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>
    public void* GetErrorMessage;  // delegate*<CRFP_E1E20_Component*, int, sbyte*, uint, int>
}

/// <summary>The link interface's table of methods (MyIF_*), as the component's.</summary>
internal unsafe struct CRFP_E1E20_MyIFVtbl
{
    public void* GetMajorVersion;  // delegate*<CRFP_E1E20_MyIF*, uint>
    public void* GetMinorVersion;  // delegate*<CRFP_E1E20_MyIF*, uint>
    public void* GetConfigInfo;    // delegate*<CRFP_E1E20_MyIF*, char*, uint, int>
    public void* OnNotify;         // delegate*<CRFP_E1E20_MyIF*, uint, int>
    public void* Close;            // delegate*<CRFP_E1E20_MyIF*, void>
    public void* Open;             // delegate*<CRFP_E1E20_MyIF*, char*, int>
}

/// <summary>
/// The link interface (MyIF_*): its table of methods at 0, the firmware library interface at 4, the
/// link at 16, the configuration text at 28 and the open flag at 572.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 620)]
internal struct CRFP_E1E20_MyIF { }

/// <summary>
/// The firmware library interface: module handle at 0, emulator information (kind and firmware
/// version, FwIf_GetInfo1/2) at 8 and 12, the emulator's status at 16, a field cleared on unload at 20.
/// The library's exports are the FFW* fields of ModuleFunctions.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct CE1E20_FwIf { }

/// <summary>
/// The link library: module handle at 16, link handle at 20, the library's exports from 24 on
/// (OpenLink at 24, CloseLink at 32, 8 bytes each; CommuniLink_Unload clears 24 to 71). The module
/// handle is read as 8 bytes, taking in the link handle; the module loader cuts handles to 32 bits.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 72)]
internal struct CCommuniLink { }

/// <summary>The emulator settings file: loaded flag at 0, FPGA settings at 8, mode entries 0 and 1 at 56 and 64.</summary>
[StructLayout(LayoutKind.Explicit, Size = 72)]
internal struct CE1E20_EnvFile { }

/// <summary>
/// The emulator selection dialog: text 1004 at 148, list 1006 at 152 (its window at 184), the result
/// at 276, the timer at 560 and the text that marks an entry as no emulator at 564.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 568)]
internal struct CE1E20_Dialog_SelectEmulator { }

/// <summary>The global context: the frame's add-in and output interfaces at 0 and 4, the MyIF at 16.</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct CDLLContext { }

[StructLayout(LayoutKind.Explicit, Size = 200)]
internal struct CRFP_E1E20App { }

internal enum E_E1E20_FWIF
{
    FWIF_OK,
    FWIF_WARNING,
    FWIF_ERR_LOADLIBRARY,
    FWIF_ERR_FREELIBRARY,
    FWIF_ERR_NOTLOADED
}

internal enum MODE_ENTRY_TYPE { }

internal enum FFWENM_CALLBACKFUNC_FWRITE_STATUS { }

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _emu_fpga_info { public fixed uint dwValue[12]; }

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _mode_entry { public fixed uint dwValue[2]; }

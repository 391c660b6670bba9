/*
 * Loads two native libraries and binds their exports. FwIf_LoadLibrary loads the firmware library,
 * keeps its module handle at offset 0 of the firmware interface object and fills the class-wide
 * export pointers below. FwIf_Refresh and FwIf_CheckFirmware call GetEINF through those pointers,
 * so they depend on a successful load first. CommuniLink_Load loads the link library, keeps
 * OpenLink and CloseLink in the link object and opens the link, and CommuniLink_Close uses the
 * link handle it stored. MyIF_Open runs them in this order: link, firmware library, INIT with the
 * link handle, then Refresh.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class ModuleFunctions
{
    /// <summary>
    /// The export name is marshalled as an ANSI string, which is the form GetProcAddress takes. The
    /// call returns null for a name the library does not export, which is how a missing export
    /// stays null.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GetProcAddress", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetProcAddress(HINSTANCE__* p0, [MarshalAs(UnmanagedType.LPStr)] string p1);

    // The firmware library's exports, filled by FwIf_LoadLibrary and cleared by FwIf_UnloadLibrary.
    // INIT binds the library to the emulator on a link; GetEINF answers the emulator's status and
    // puts its kind and firmware version in the two words it is given.
    internal static unsafe delegate* unmanaged[Cdecl]<int, int> FFWE20Cmd_INIT;
    /// <summary>
    /// Apart from INIT and GetEINF, the exports are kept as plain addresses with no signature.
    /// Calling one means first casting it to its unmanaged Cdecl signature, as the two typed fields
    /// do.
    /// </summary>
    internal static unsafe void* FFWE20Cmd_TRANS_FDT;
    internal static unsafe void* FFWE20Cmd_TRANS_LV0;
    internal static unsafe void* FFWCmd_GetUSBTS;
    internal static unsafe void* FFWCmd_SetUSBTS;
    internal static unsafe delegate* unmanaged[Cdecl]<uint*, int> FFWE20Cmd_GetEINF;
    internal static unsafe void* FFWE20Cmd_MONP_OPEN;
    internal static unsafe void* FFWE20Cmd_MONP_SEND;
    internal static unsafe void* FFWE20Cmd_MONP_CLOSE;
    internal static unsafe void* FFWE20Cmd_DCNF_OPEN;
    internal static unsafe void* FFWE20Cmd_DCNF_SEND;
    internal static unsafe void* FFWE20Cmd_DCNF_CLOSE;
    internal static unsafe void* FFWE20Cmd_EXTPWR;
    internal static unsafe void* FFWFDTCmd_SetSCICTRL;
    internal static unsafe void* FFWFDTCmd_GetSCICTRL;
    internal static unsafe void* FFWFDTCmd_TGTMCUINF;
    internal static unsafe void* FFWE20Cmd_TGTMCUON;
    internal static unsafe void* FFWE20Cmd_SetEXPORTDIR;
    internal static unsafe void* FFWE20Cmd_SetEXPORTLVL;
    internal static unsafe void* FFWE20Cmd_GetEXPORTLVL;
    internal static unsafe void* FFWE20Cmd_SetEXDATAOUT;
    internal static unsafe void* FFWE20Cmd_GetEXDATAIN;
    internal static unsafe void* FFWFDTCmd_EXDATAOUTIN;
    internal static unsafe void* FFWCmd_SetTMOUT;
    internal static unsafe void* FFWCmd_GetTMOUT;
    internal static unsafe void* FFWFDTCmd_SetMTMOUT;
    internal static unsafe void* FFWFDTCmd_GetMTMOUT;
    internal static unsafe void* FFWE20Cmd_SetSCIBR;
    internal static unsafe void* FFWE20Cmd_GetSCIBR;
    internal static unsafe void* FFWMCUCmd_SREST;
    internal static unsafe void* FFWMCUCmd_REST;
    internal static unsafe void* FFWE20Cmd_CPUW;
    internal static unsafe void* FFWE20Cmd_CPUR;
    internal static unsafe void* FFWE20Cmd_SetSELID;
    internal static unsafe void* FFWE20Cmd_GetSELID;
    internal static unsafe void* FFWE20Cmd_MONPALL_OPEN;
    internal static unsafe void* FFWE20Cmd_MONPALL_SEND;
    internal static unsafe void* FFWE20Cmd_MONPALL_CLOSE;
    internal static unsafe void* FFWE20Cmd_MONPFDT_OPEN;
    internal static unsafe void* FFWE20Cmd_MONPFDT_SEND;
    internal static unsafe void* FFWE20Cmd_MONPFDT_CLOSE;
    internal static unsafe void* FFWE20Cmd_SUMCHECK;
    internal static unsafe void* FFWE20Cmd_SetEXCONFIG;
    internal static unsafe void* FFWE20Cmd_SetFRMINTERVAL;
    internal static unsafe void* FFWE20Cmd_SetPKTINTERVAL;

    /// <summary>
    /// Loads the firmware library and takes every export FwIf_UnloadLibrary clears. An export the
    /// library lacks stays null.
    /// </summary>
    internal static unsafe E_E1E20_FWIF FwIf_LoadLibrary(CE1E20_FwIf* t)
    {
        HINSTANCE__* library;
        // The name is pinned because LoadLibraryW takes a raw UTF-16 pointer, which must stay in
        // place for the call.
        fixed (char* name = "EmulatorFw.dll")
        {
            library = LoadLibraryW(name);
        }
        // On a failed load the method returns before writing anything. The object's handle at
        // offset 0 and every export field therefore keep whatever values they held before.
        if (library == null)
        {
            return E_E1E20_FWIF.FWIF_ERR_LOADLIBRARY;
        }
        *(HINSTANCE__**)t = library;
        // The export pointers are static fields of the class, not members of the object. Loading
        // through a second firmware interface object overwrites them for every object, while only
        // that object's offset 0 records the new handle.
        FFWE20Cmd_INIT = (delegate* unmanaged[Cdecl]<int, int>)GetProcAddress(library, "FFWE20Cmd_INIT");
        FFWE20Cmd_TRANS_FDT = GetProcAddress(library, "FFWE20Cmd_TRANS_FDT");
        FFWE20Cmd_TRANS_LV0 = GetProcAddress(library, "FFWE20Cmd_TRANS_LV0");
        FFWCmd_GetUSBTS = GetProcAddress(library, "FFWCmd_GetUSBTS");
        FFWCmd_SetUSBTS = GetProcAddress(library, "FFWCmd_SetUSBTS");
        FFWE20Cmd_GetEINF = (delegate* unmanaged[Cdecl]<uint*, int>)GetProcAddress(library, "FFWE20Cmd_GetEINF");
        FFWE20Cmd_MONP_OPEN = GetProcAddress(library, "FFWE20Cmd_MONP_OPEN");
        FFWE20Cmd_MONP_SEND = GetProcAddress(library, "FFWE20Cmd_MONP_SEND");
        FFWE20Cmd_MONP_CLOSE = GetProcAddress(library, "FFWE20Cmd_MONP_CLOSE");
        FFWE20Cmd_DCNF_OPEN = GetProcAddress(library, "FFWE20Cmd_DCNF_OPEN");
        FFWE20Cmd_DCNF_SEND = GetProcAddress(library, "FFWE20Cmd_DCNF_SEND");
        FFWE20Cmd_DCNF_CLOSE = GetProcAddress(library, "FFWE20Cmd_DCNF_CLOSE");
        FFWE20Cmd_EXTPWR = GetProcAddress(library, "FFWE20Cmd_EXTPWR");
        FFWFDTCmd_SetSCICTRL = GetProcAddress(library, "FFWFDTCmd_SetSCICTRL");
        FFWFDTCmd_GetSCICTRL = GetProcAddress(library, "FFWFDTCmd_GetSCICTRL");
        FFWFDTCmd_TGTMCUINF = GetProcAddress(library, "FFWFDTCmd_TGTMCUINF");
        FFWE20Cmd_TGTMCUON = GetProcAddress(library, "FFWE20Cmd_TGTMCUON");
        FFWE20Cmd_SetEXPORTDIR = GetProcAddress(library, "FFWE20Cmd_SetEXPORTDIR");
        FFWE20Cmd_SetEXPORTLVL = GetProcAddress(library, "FFWE20Cmd_SetEXPORTLVL");
        FFWE20Cmd_GetEXPORTLVL = GetProcAddress(library, "FFWE20Cmd_GetEXPORTLVL");
        FFWE20Cmd_SetEXDATAOUT = GetProcAddress(library, "FFWE20Cmd_SetEXDATAOUT");
        FFWE20Cmd_GetEXDATAIN = GetProcAddress(library, "FFWE20Cmd_GetEXDATAIN");
        FFWFDTCmd_EXDATAOUTIN = GetProcAddress(library, "FFWFDTCmd_EXDATAOUTIN");
        FFWCmd_SetTMOUT = GetProcAddress(library, "FFWCmd_SetTMOUT");
        FFWCmd_GetTMOUT = GetProcAddress(library, "FFWCmd_GetTMOUT");
        FFWFDTCmd_SetMTMOUT = GetProcAddress(library, "FFWFDTCmd_SetMTMOUT");
        FFWFDTCmd_GetMTMOUT = GetProcAddress(library, "FFWFDTCmd_GetMTMOUT");
        FFWE20Cmd_SetSCIBR = GetProcAddress(library, "FFWE20Cmd_SetSCIBR");
        FFWE20Cmd_GetSCIBR = GetProcAddress(library, "FFWE20Cmd_GetSCIBR");
        FFWMCUCmd_SREST = GetProcAddress(library, "FFWMCUCmd_SREST");
        FFWMCUCmd_REST = GetProcAddress(library, "FFWMCUCmd_REST");
        FFWE20Cmd_CPUW = GetProcAddress(library, "FFWE20Cmd_CPUW");
        FFWE20Cmd_CPUR = GetProcAddress(library, "FFWE20Cmd_CPUR");
        FFWE20Cmd_SetSELID = GetProcAddress(library, "FFWE20Cmd_SetSELID");
        FFWE20Cmd_GetSELID = GetProcAddress(library, "FFWE20Cmd_GetSELID");
        FFWE20Cmd_MONPALL_OPEN = GetProcAddress(library, "FFWE20Cmd_MONPALL_OPEN");
        FFWE20Cmd_MONPALL_SEND = GetProcAddress(library, "FFWE20Cmd_MONPALL_SEND");
        FFWE20Cmd_MONPALL_CLOSE = GetProcAddress(library, "FFWE20Cmd_MONPALL_CLOSE");
        FFWE20Cmd_MONPFDT_OPEN = GetProcAddress(library, "FFWE20Cmd_MONPFDT_OPEN");
        FFWE20Cmd_MONPFDT_SEND = GetProcAddress(library, "FFWE20Cmd_MONPFDT_SEND");
        FFWE20Cmd_MONPFDT_CLOSE = GetProcAddress(library, "FFWE20Cmd_MONPFDT_CLOSE");
        FFWE20Cmd_SUMCHECK = GetProcAddress(library, "FFWE20Cmd_SUMCHECK");
        FFWE20Cmd_SetEXCONFIG = GetProcAddress(library, "FFWE20Cmd_SetEXCONFIG");
        FFWE20Cmd_SetFRMINTERVAL = GetProcAddress(library, "FFWE20Cmd_SetFRMINTERVAL");
        FFWE20Cmd_SetPKTINTERVAL = GetProcAddress(library, "FFWE20Cmd_SetPKTINTERVAL");
        // OK only means the library itself loaded. Exports it lacks are left null, so any caller
        // relying on one should test it for null first.
        return E_E1E20_FWIF.FWIF_OK;
    }

    /// <summary>
    /// Asks the emulator for its information: kind at 8, firmware version at 12 and its answer, the
    /// status, at 16. Fails when the library is not loaded.
    /// </summary>
    internal static unsafe E_E1E20_FWIF FwIf_Refresh(CE1E20_FwIf* t)
    {
        // Only the module handle at offset 0 is checked. A non-null handle is what
        // FwIf_LoadLibrary leaves after a successful load.
        if (*(HINSTANCE__**)t == null)
        {
            return E_E1E20_FWIF.FWIF_ERR_NOTLOADED;
        }
        // GetEINF fills two 32-bit words: the first is copied to offset 8 and the second to offset
        // 12. Its return value is stored as the status at offset 16.
        uint* info = (uint*)@new(8u);
        *(int*)((byte*)t + 16) = FFWE20Cmd_GetEINF(info);
        *(uint*)((byte*)t + 8) = info[0];
        *(uint*)((byte*)t + 12) = info[1];
        // The scratch buffer is freed only after both words are copied into the object.
        delete(info);
        return E_E1E20_FWIF.FWIF_OK;
    }

    /// <summary>
    /// Checks the firmware: OK when the emulator answers without fault, WARNING when it reports a
    /// status, FwIf_Refresh's error when the library is not loaded.
    /// </summary>
    internal static unsafe E_E1E20_FWIF FwIf_CheckFirmware(CE1E20_FwIf* t)
    {
        // Refreshing first means the status compared below is the one just read, not a stale value
        // from an earlier call.
        E_E1E20_FWIF result = FwIf_Refresh(t);
        if (result != E_E1E20_FWIF.FWIF_OK)
        {
            return result;
        }
        // A status of 0 gives OK and any other value gives WARNING. For example, a status of 3 is
        // reported as WARNING, while the value itself stays readable at offset 16.
        return *(int*)((byte*)t + 16) == 0 ? E_E1E20_FWIF.FWIF_OK : E_E1E20_FWIF.FWIF_WARNING;
    }

    /// <summary>
    /// Loads the link library and opens the link to the emulator: module handle at 16, the exports
    /// from 24, the link handle at 20. Returns the link handle, 0 when the link is not open.
    /// </summary>
    internal static unsafe int CommuniLink_Load(CCommuniLink* t, char* _lpstrEmulator)
    {
        // The handle is stored before it is tested, so a failed load leaves null at offset 16
        // rather than an older handle.
        fixed (char* name = "CommuniLink.dll")
        {
            *(HINSTANCE__**)((byte*)t + 16) = LoadLibraryW(name);
        }
        HINSTANCE__* library = *(HINSTANCE__**)((byte*)t + 16);
        if (library == null)
        {
            // A missing link library returns the same 0 as a link that did not open, so the caller
            // cannot tell the two cases apart. MyIF_Open treats either as failure.
            return 0;
        }
        *(void**)((byte*)t + 24) = GetProcAddress(library, "OpenLink");
        *(void**)((byte*)t + 32) = GetProcAddress(library, "CloseLink");
        *(int*)((byte*)t + 20) = ((delegate* unmanaged[Cdecl]<char*, int>)*(void**)((byte*)t + 24))(_lpstrEmulator);
        // OpenLink's result is both stored at offset 20 and returned. CommuniLink_Close reads
        // offset 20 to decide whether there is a link to close.
        return *(int*)((byte*)t + 20);
    }

    /// <summary>Closes the link if it is open and forgets its handle, so a second call does nothing.</summary>
    internal static unsafe void CommuniLink_Close(CCommuniLink* t)
    {
        // A handle of 0 covers three cases: OpenLink returned 0, the link was never opened, or it
        // was already closed. In each case CloseLink is not called.
        int link = *(int*)((byte*)t + 20);
        if (link != 0)
        {
            ((delegate* unmanaged[Cdecl]<int, int>)*(void**)((byte*)t + 32))(link);
            *(int*)((byte*)t + 20) = 0;
        }
    }
}

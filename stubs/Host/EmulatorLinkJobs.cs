extern alias Part2;
// The host's side of the 002_part jobs (the E1/E20 emulator link component), as the main frame, the
// dialog framework and the user would do them:
//   e1                 attach the component, take its interfaces, initialise it, detach
//   e2 EMULATORS       open the first emulator of the selection, read the configuration text with a
//                      buffer that fits and one a character short, then notify events 3, 0, 1 and 2
//   e3 EMULATORS       open the first emulator of the selection, report on it, close it twice
//   e4 EMULATORS...    the selection dialog, its timer fired once per file with the emulators that
//                      file lists connected; OK on the first entry; then a second dialog cancelled
//   e5 SETTINGS        the emulator settings file before and after loading it
// EMULATORS lists the connected emulators (see stubs/native/part002_emulator.cpp).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using M = Part2::ModuleFunctions;
using Component = Part2::CRFP_E1E20_Component;
using ComponentVtbl = Part2::CRFP_E1E20_ComponentVtbl;
using MyIF = Part2::CRFP_E1E20_MyIF;
using MyIFVtbl = Part2::CRFP_E1E20_MyIFVtbl;
using FwIf = Part2::CE1E20_FwIf;
using Link = Part2::CCommuniLink;
using SelectDialog = Part2::CE1E20_Dialog_SelectEmulator;
using EnvFile = Part2::CE1E20_EnvFile;

public static unsafe class EmulatorLinkJobs
{
    [DllImport("winstub")] private static extern int Emulators_Connect(char* path);

    internal static int Run(string job, string[] inputs)
    {
        List<string> lines;
        switch (job)
        {
            case "e1": lines = Attach(); break;
            case "e2": lines = ConfigInfo(inputs[0]); break;
            case "e3": lines = OpenAndClose(inputs[0]); break;
            case "e4": lines = ChooseEmulator(inputs); break;
            case "e5": lines = Settings(inputs[0]); break;
            default: Console.WriteLine("unknown job " + job); return 2;
        }
        foreach (string line in lines) Console.WriteLine(line);
        return 0;
    }

    private static string Hr(int hr) => hr == 0 ? "S_OK" : hr == -2147467259 ? "E_FAIL" : hr == -2147467262 ? "E_NOINTERFACE" : hr.ToString("X8");

    private static void* Interface(Guid iid, out int hr)
    {
        void* pv;
        hr = M.GetComponentInterface((_GUID*)&iid, &pv);
        return pv;
    }

    // The component's and the MyIF's methods, called through their tables (the slot at 0) as the frame does.
    private static ComponentVtbl* Vtbl(Component* component) => (ComponentVtbl*)*(uint*)component;
    private static MyIFVtbl* Vtbl(MyIF* myIf) => (MyIFVtbl*)*(uint*)myIf;

    private static int Initialize(Component* component, IF_MainFrameAddin* addin, IF_MainFrameOutput* output) =>
        ((delegate*<Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>)Vtbl(component)->Initialize)(component, addin, output);

    public static List<string> Attach()
    {
        var lines = new List<string>();
        M.DllMain(null, 1u, null);
        var component = (Component*)Interface(M.IID_Component, out int hr);
        ComponentVtbl* vtbl = Vtbl(component);
        lines.Add("component interface: " + Hr(hr) + ", version " + ((delegate*<Component*, uint>)vtbl->GetMajorVersion)(component) + "." + ((delegate*<Component*, uint>)vtbl->GetMinorVersion)(component));
        IF_MainFrameAddin* addin = Program.NewAddin();
        IF_MainFrameOutput* output = Program.NewOutput();
        int result = Initialize(component, addin, output);
        bool kept = *(int*)M.g_pContext == (int)addin && *(int*)((byte*)M.g_pContext + 4) == (int)output;
        lines.Add("Initialize: " + Hr(result) + ", the context keeps the frame's interfaces: " + (kept ? "yes" : "no"));
        lines.Add("GetErrorMessage: " + ((delegate*<Component*, int, sbyte*, uint, int>)vtbl->GetErrorMessage)(component, 0, null, 0u));
        var myIf = (MyIF*)Interface(M.IID_MyIF, out hr);
        bool own = myIf != null && myIf == *(MyIF**)((byte*)M.g_pContext + 16);
        lines.Add("MyIF interface: " + Hr(hr) + ", the context's own: " + (own ? "yes" : "no") + ", version " + ((delegate*<MyIF*, uint>)Vtbl(myIf)->GetMajorVersion)(myIf) + "." + ((delegate*<MyIF*, uint>)Vtbl(myIf)->GetMinorVersion)(myIf));
        void* other = Interface(Guid.Empty, out hr);
        lines.Add("other interface: " + Hr(hr) + (other == null ? ", nothing handed out" : ""));
        M.DllMain(null, 0u, null);
        lines.Add("detach: context " + (M.g_pContext == null ? "gone" : "kept") + ", its MyIF destroyed (configuration text released): " + (*(int*)((byte*)myIf + 28) == 0 ? "yes" : "no"));
        return lines;
    }

    public static string Connect(string file)
    {
        fixed (char* path = file) return "USB devices connected: " + Emulators_Connect(path);
    }

    // The selection dialog as the framework runs it: constructed by the component, its window created,
    // its controls bound (UpdateData(FALSE)), initialised.
    private static SelectDialog* NewDialog()
    {
        var dialog = M.SelectEmulatorDialog_Construct((SelectDialog*)Stub.New(568u), null);
        M.Dialog_Create((CDialog*)dialog, M.IDD_SELECT_EMULATOR, null);
        var dx = (CDataExchange*)Stub.New((uint)sizeof(CDataExchange));
        dx->m_pDlgWnd = (CWnd*)dialog;
        M.SelectEmulatorDialog_DoDataExchange(dialog, dx);
        M.SelectEmulatorDialog_OnInitDialog(dialog);
        return dialog;
    }

    private static void* Window(SelectDialog* dialog) => ((CWnd*)dialog)->m_hWnd;
    private static void* List(SelectDialog* dialog) => Stub.GetDlgItem(Window(dialog), 1006);
    private static void* OkButton(SelectDialog* dialog) => Stub.GetDlgItem(Window(dialog), 1);
    private static bool TimerRunning(SelectDialog* dialog) => Stub.Stub_TimerElapse(Window(dialog), 1u) != 0;
    private static string Result(SelectDialog* dialog) => Stub.Text((ATL.CString*)((byte*)dialog + 276));

    /// <summary>Fires timer 1 if it runs and tells what the dialog shows then.</summary>
    private static string Tick(SelectDialog* dialog)
    {
        if (TimerRunning(dialog)) M.SelectEmulatorDialog_OnTimer(dialog, 1u);
        void* ok = OkButton(dialog);
        void* list = List(dialog);
        var entries = new List<string>();
        char* text = (char*)Stub.New(1024u);
        // 393 is LB_GETTEXT.
        for (int i = 0; i < M.ListBox_GetCount((CListBox*)((byte*)dialog + 152)); i++)
        {
            Stub.SendMessageW(list, 393u, (uint)i, (int)text);
            entries.Add(new string(text));
        }
        return "timer 1: OK " + (Stub.IsWindowEnabled(ok) != 0 ? "enabled" : "disabled") + (Stub.GetFocus() == ok ? " and focused" : "") + "; list: " + string.Join(" | ", entries);
    }

    /// <summary>The user picks entry index (LB_SETCURSEL) and presses OK; what the dialog returns.</summary>
    private static string PressOK(SelectDialog* dialog, int index)
    {
        Stub.SendMessageW(List(dialog), 390u, (uint)index, 0);
        M.SelectEmulatorDialog_OnOK(dialog);
        return Result(dialog);
    }

    /// <summary>
    /// Connects the emulators the file lists; attaches the component, initialises it and takes its
    /// MyIF, as the main frame does; opens the emulator the user chooses, the selection dialog's first.
    /// </summary>
    private static MyIF* OpenFirst(string emulators, List<string> lines, out string emulator)
    {
        lines.Add(Connect(emulators));
        M.DllMain(null, 1u, null);
        Initialize((Component*)Interface(M.IID_Component, out _), Program.NewAddin(), Program.NewOutput());
        var myIf = (MyIF*)Interface(M.IID_MyIF, out _);
        SelectDialog* dialog = NewDialog();
        lines.Add(Tick(dialog));
        emulator = PressOK(dialog, 0);
        lines.Add("chosen: '" + emulator + "'");
        lines.Add("Open: " + Hr(Open(myIf, emulator)));
        return myIf;
    }

    private static int Open(MyIF* myIf, string emulator)
    {
        fixed (char* text = emulator) return ((delegate*<MyIF*, char*, int>)Vtbl(myIf)->Open)(myIf, text);
    }

    private static void Close(MyIF* myIf) => ((delegate*<MyIF*, void>)Vtbl(myIf)->Close)(myIf);

    private static string ConfigInfo(MyIF* myIf, uint size, out int hr)
    {
        char* buffer = (char*)Stub.New(2u * size + 2u);
        hr = ((delegate*<MyIF*, char*, uint, int>)Vtbl(myIf)->GetConfigInfo)(myIf, buffer, size);
        return new string(buffer);
    }

    public static List<string> ConfigInfo(string emulators)
    {
        var lines = new List<string>();
        MyIF* myIf = OpenFirst(emulators, lines, out string emulator);
        uint length = (uint)emulator.Length;
        string text = ConfigInfo(myIf, length + 1u, out int hr);
        lines.Add("GetConfigInfo, " + (length + 1u) + " characters: " + Hr(hr) + " '" + text + "'");
        text = ConfigInfo(myIf, length, out hr);
        lines.Add("GetConfigInfo, " + length + " characters: " + Hr(hr) + " '" + text + "'");
        foreach (uint nIDEvent in new uint[] { 3u, 0u, 1u, 2u })
        {
            if (nIDEvent != 3u)
            {
                Close(myIf);
                Open(myIf, emulator);
            }
            ((delegate*<MyIF*, uint, int>)Vtbl(myIf)->OnNotify)(myIf, nIDEvent);
            text = ConfigInfo(myIf, 512u, out hr);
            lines.Add("event " + nIDEvent + ": configuration text " + (text.Length != 0 ? "kept '" + text + "'" : "dropped"));
        }
        Close(myIf);
        M.DllMain(null, 0u, null);
        return lines;
    }

    /// <summary>How many of the firmware library's 45 export slots hold an export.</summary>
    private static int FirmwareExports()
    {
        // The two called exports are function pointers (which reflection cannot read); the others void*.
        int set = (M.FFWE20Cmd_INIT != null ? 1 : 0) + (M.FFWE20Cmd_GetEINF != null ? 1 : 0);
        foreach (FieldInfo field in typeof(M).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            if (field.Name.StartsWith("FFW") && field.FieldType == typeof(void*) && Pointer.Unbox(field.GetValue(null)) != null) set++;
        }
        return set;
    }

    /// <summary>How many of the link library's slots 24 to 68 are not zero.</summary>
    private static int LinkSlots(Link* link)
    {
        int set = 0;
        for (int offset = 24; offset <= 68; offset += 4) if (*(int*)((byte*)link + offset) != 0) set++;
        return set;
    }

    private static string State(MyIF* myIf)
    {
        var link = *(Link**)((byte*)myIf + 16);
        return "firmware exports set: " + FirmwareExports() + " of 45, link slots set: " + LinkSlots(link) + ", link handle: 0x" + M.CommuniLink_GetLinkHandle(link).ToString("X") + ", open flag: " + *(int*)((byte*)myIf + 572);
    }

    public static List<string> OpenAndClose(string emulators)
    {
        var lines = new List<string>();
        MyIF* myIf = OpenFirst(emulators, lines, out _);
        var fwIf = *(FwIf**)((byte*)myIf + 4);
        lines.Add("firmware: info 1 (kind): " + M.FwIf_GetInfo1(fwIf) + ", info 2 (version): 0x" + M.FwIf_GetInfo2(fwIf).ToString("X4") + ", status: " + M.FwIf_RefreshAndGetStatus(fwIf));
        lines.Add("open: " + State(myIf));
        Close(myIf);
        lines.Add("closed: " + State(myIf));
        Close(myIf);
        lines.Add("closed again: " + State(myIf));
        M.DllMain(null, 0u, null);
        return lines;
    }

    public static List<string> ChooseEmulator(string[] emulators)
    {
        var lines = new List<string>();
        SelectDialog* dialog = NewDialog();
        lines.Add("dialog: timer 1 every " + Stub.Stub_TimerElapse(Window(dialog), 1u) + " ms");
        foreach (string file in emulators)
        {
            lines.Add(Connect(file));
            lines.Add(Tick(dialog));
        }
        string chosen = PressOK(dialog, 0);
        lines.Add("OK on the first entry: returns '" + chosen + "', timer " + (TimerRunning(dialog) ? "running" : "stopped") + ", dialog result " + Stub.Stub_DialogResult(Window(dialog)));
        dialog = NewDialog();
        lines.Add(Tick(dialog));
        Stub.SendMessageW(List(dialog), 390u, 0u, 0);
        M.SelectEmulatorDialog_OnCancel(dialog);
        lines.Add("Cancel: returns '" + Result(dialog) + "', timer " + (TimerRunning(dialog) ? "running" : "stopped") + ", dialog result " + Stub.Stub_DialogResult(Window(dialog)));
        return lines;
    }

    public static List<string> Settings(string file)
    {
        var lines = new List<string>();
        var env = (EnvFile*)Stub.New(72u);
        lines.Add("before loading: " + Parts(env));
        fixed (char* path = file) lines.Add("Load: " + M.EnvFile_Load(env, path));
        lines.Add("loaded: " + Parts(env));
        return lines;
    }

    private static string Parts(EnvFile* env)
    {
        Part2::_emu_fpga_info* fpga = null;
        int found = M.EnvFile_GetFpgaSettings(env, &fpga);
        string text = "FPGA settings " + found + (found != 0 ? " [" + Words((uint*)fpga, 12) + "]" : "");
        for (int mode = 0; mode < 3; mode++)
        {
            Part2::_mode_entry* entry = null;
            found = M.EnvFile_GetModeEntry(env, (Part2::MODE_ENTRY_TYPE)mode, &entry);
            text += "; mode " + mode + " " + found + (found != 0 ? " [" + Words((uint*)entry, 2) + "]" : "");
        }
        return text;
    }

    private static string Words(uint* words, int n)
    {
        var text = new string[n];
        for (int i = 0; i < n; i++) text[i] = "0x" + words[i].ToString("X8");
        return string.Join(" ", text);
    }
}

extern alias Part1;
// The host's side of the 001_part jobs (the generic boot-device query component), as the main frame,
// the dialog framework and the user would do them:
//   g1                 attach the component, take its interfaces, initialise it, detach
//   g2 DEVICE          run the query dialog against the boot-mode device described by DEVICE
//   g3 DEVICE          the same, pressing Cancel once the first step's data has come
//   g4 OPTIONS         the option dialog: "option TEXT" lines are listed, "choose TEXT" is picked
//   g5 AREAS           store "area START END" (hex) and "item TEXT" lines through a CArchive on a
//                      file, load them back, then load the file cut short by one byte
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using M = Part1::Module1;
using Component = Part1::CGenericQuery_Component;
using QueryDialog = Part1::CQueryGenericDeviceDialog;
using SelectDialog = Part1::CSelectGenericOptionDialog;
using SelectionItem = Part1::CSelectionItem;
using MemArea = Part1::MEM_AREA;

public static unsafe class GenericQueryJobs
{
    [DllImport("winstub")] private static extern int BootDevice_Attach(char* path);
    [DllImport("winstub")] private static extern void* CreateFileW(char* name, uint access, uint share, void* sa, uint disposition, uint flags, void* template);

    private static readonly List<string> s_lines = new List<string>();
    private static Action s_onOutput;

    public static int Run(string job, string[] inputs)
    {
        List<string> lines;
        switch (job)
        {
            case "g1": lines = Attach(); break;
            case "g2": lines = Query(inputs[0], false); break;
            case "g3": lines = Query(inputs[0], true); break;
            case "g4": lines = Choose(inputs[0]); break;
            case "g5": lines = StoreAndLoad(inputs[0]); break;
            default: Console.WriteLine("unknown job " + job); return 2;
        }
        foreach (string line in lines) Console.WriteLine(line);
        return 0;
    }

    private static void Add(string line) { lock (s_lines) s_lines.Add(line); }

    private static List<string> Take()
    {
        lock (s_lines) { var lines = new List<string>(s_lines); s_lines.Clear(); return lines; }
    }

    private static void OutputText(IF_MainFrameOutput* self, char* text)
    {
        Add("output: " + new string(text));
        s_onOutput?.Invoke();
    }

    private static string Hr(int hr) => hr == M.S_OK ? "S_OK" : hr == M.E_NOINTERFACE ? "E_NOINTERFACE" : hr.ToString("X8");

    /// <summary>Loads the component as the main frame does: attach, take the component, initialise it.</summary>
    private static Component* Load()
    {
        M.DllMain(null, 1U, null);
        Guid iid = M.IID_IF_GenericQueryComponent;
        void* pv;
        M.GetComponentInterface((_GUID*)&iid, &pv);
        var component = (Component*)pv;
        var output = (IF_MainFrameOutput*)Stub.New((uint)sizeof(IF_MainFrameOutput));
        output->pfnOutputText = (delegate*<IF_MainFrameOutput*, char*, void>)&OutputText;
        Initialize(component, Program.NewAddin(), output);
        return component;
    }

    private static int Initialize(Component* component, IF_MainFrameAddin* addin, IF_MainFrameOutput* output) =>
        ((delegate*<Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>)component->vptr->Initialize)(component, addin, output);

    public static List<string> Attach()
    {
        M.DllMain(null, 1U, null);
        Add("attach: app object " + (M.theApp != null ? "constructed" : "missing") + ", context " + (M.g_pContext != null ? "constructed" : "missing"));
        Guid iid = M.IID_IF_GenericQueryComponent;
        void* pv;
        Add("component interface: " + Hr(M.GetComponentInterface((_GUID*)&iid, &pv)));
        var component = (Component*)pv;
        Add("component AddRef: " + ((delegate*<Component*, uint>)component->vptr->AddRef)(component) + ", Release: " + ((delegate*<Component*, uint>)component->vptr->Release)(component));
        var addin = (IF_MainFrameAddin*)Stub.New((uint)sizeof(IF_MainFrameAddin));
        var output = (IF_MainFrameOutput*)Stub.New((uint)sizeof(IF_MainFrameOutput));
        int result = Initialize(component, addin, output);
        bool kept = M.g_pContext->m_pMainFrameAddin == addin && M.g_pContext->m_pMainFrameOutput == output;
        Add("Initialize: " + result + ", the context keeps the frame's interfaces: " + (kept ? "yes" : "no"));
        Add("ReportError: " + ((delegate*<Component*, int, sbyte*, uint, int>)component->vptr->ReportError)(component, 0, null, 0U));
        iid = M.IID_IF_GenericQueryMyIF;
        int hr = M.GetComponentInterface((_GUID*)&iid, &pv);
        var myIF = (Part1::CGenericQuery_MyIF*)pv;
        Add("MyIF interface: " + Hr(hr) + ", the context's own: " + (myIF != null && myIF == M.g_pContext->m_pMyIF ? "yes" : "no"));
        Add("MyIF AddRef: " + ((delegate*<Part1::CGenericQuery_MyIF*, uint>)myIF->vptr->AddRef)(myIF) + ", Release: " + ((delegate*<Part1::CGenericQuery_MyIF*, uint>)myIF->vptr->Release)(myIF));
        iid = Guid.Empty;
        hr = M.GetComponentInterface((_GUID*)&iid, &pv);
        Add("other interface: " + Hr(hr) + (pv == null ? ", nothing handed out" : ""));
        M.DllMain(null, 0U, null);
        Add("detach: app object " + (M.theApp == null ? "gone" : "kept") + ", context " + (M.g_pContext == null ? "gone" : "kept") + ", component " + (M.theComponent == null ? "gone" : "kept"));
        return Take();
    }

    private static readonly int[,] s_steps = { { 3107, 3101 }, { 3109, 3103 }, { 3111, 3105 } };

    /// <summary>
    /// The query dialog against the device DEVICE describes: created, initialised (which starts its
    /// worker), and with cancel, Cancel pressed once the first step's data has come while the worker
    /// waits, then timer 1 fired until the dialog ends.
    /// </summary>
    public static List<string> Query(string deviceFile, bool cancel)
    {
        fixed (char* path = deviceFile) Add("device: " + BootDevice_Attach(path) + " inquiries answered");
        Load();
        var dialog = (QueryDialog*)Stub.New((uint)sizeof(QueryDialog));
        // The main frame opens the port the device sits on and hands it to the query dialog.
        void* port = CreateFileW(Stub.Wide("COM1"), 0xC0000000U, 0U, null, 3U, 0U, null);
        M.ConstructQueryDialog(dialog, port, null);
        M.Create((CDialog*)dialog, M.IDD_QUERY_GENERIC_DEVICE, null);
        void* hDlg = ((CWnd*)dialog)->m_hWnd;
        // The dialog's window takes its messages through the class's message map.
        Stub.Stub_SetMessageMap(hDlg, M.QueryDialogGetMessageMap(dialog));
        var shown = new ManualResetEventSlim();
        var pressed = new ManualResetEventSlim();
        if (cancel) s_onOutput = () => { s_onOutput = null; shown.Set(); pressed.Wait(); };
        M.QueryDialogOnInitDialog(dialog);
        if (cancel)
        {
            shown.Wait();
            M.QueryDialogOnCancel(dialog);
            uint elapse = Stub.Stub_TimerElapse(hDlg, 1U);
            Add("Cancel: cancel requested " + dialog->m_bCancelRequested + ", timer 1 every " + elapse + " ms, wait cursor " + (Stub.Stub_WaitCursor() > 0 ? "on" : "off"));
            FireTimer1(hDlg);
            Add("timer 1 while the worker is busy (m_bThreadBusy " + dialog->m_bThreadBusy + "): dialog " + (Stub.Stub_DialogResult(hDlg) == 0 ? "still open" : "ended"));
            pressed.Set();
            int ticks = 1;
            while (Stub.Stub_DialogResult(hDlg) == 0 && ticks < 40)
            {
                Thread.Sleep((int)elapse);
                FireTimer1(hDlg);
                ticks++;
            }
            int result = Stub.Stub_DialogResult(hDlg);
            Add("timer 1 once the worker has cleared m_bThreadBusy (" + dialog->m_bThreadBusy + "): dialog ended with " + (result == 2 ? "IDCANCEL" : result.ToString()) +
                ", timer 1 " + (Stub.Stub_TimerElapse(hDlg, 1U) == 0 ? "killed" : "still set") + ", wait cursor " + (Stub.Stub_WaitCursor() > 0 ? "on" : "off"));
        }
        Afx.JoinThreads();
        for (int i = 0; i < s_steps.GetLength(0); i++)
        {
            void* label = Stub.GetDlgItem(hDlg, s_steps[i, 0]), picture = Stub.GetDlgItem(hDlg, s_steps[i, 1]);
            string bitmap = picture == null || Stub.IsWindowVisible(picture) == 0 ? "none" : "bitmap " + Stub.ImageResource(picture);
            Add("label " + s_steps[i, 0] + ": " + (label != null && Stub.FontWeight(label) >= 700 ? "bold" : "normal") + ", picture " + s_steps[i, 1] + ": " + bitmap);
        }
        Add("worker busy: " + dialog->m_bThreadBusy);
        M.DllMain(null, 0U, null);
        return Take();
    }

    /// <summary>Timer 1 elapses: WM_TIMER with its id goes to the window.</summary>
    private static void FireTimer1(void* hDlg) => Stub.SendMessageW(hDlg, M.WM_TIMER, 1U, 0);

    /// <summary>The option dialog with the options of OPTIONS: listed, the user picks one, OK.</summary>
    public static List<string> Choose(string optionsFile)
    {
        var options = new List<string>();
        string choice = null;
        foreach (string line in File.ReadAllLines(optionsFile))
        {
            if (line.StartsWith("option ")) options.Add(line.Substring(7));
            else if (line.StartsWith("choose ")) choice = line.Substring(7);
        }
        var items = NewItems(options);
        var dialog = (SelectDialog*)Stub.New((uint)sizeof(SelectDialog));
        M.ConstructSelectDialog(dialog, items, options.Count, null);
        M.Create((CDialog*)dialog, M.IDD_SELECT_GENERIC_OPTION, null);
        void* hDlg = ((CWnd*)dialog)->m_hWnd;
        // The framework's UpdateData(FALSE) before the dialog initialises.
        var dx = (CDataExchange*)Stub.New((uint)sizeof(CDataExchange));
        dx->m_pDlgWnd = (CWnd*)dialog;
        M.SelectDialogDoDataExchange(dialog, dx);
        M.SelectDialogOnInitDialog(dialog);
        void* combo = dialog->m_cbOption.wnd.m_hWnd;
        Add("combo 3115 bound to m_cbOption: " + (combo != null && combo == Stub.GetDlgItem(hDlg, 3115) ? "yes" : "no"));
        var text = (char*)Stub.New(1024);
        int count = Stub.SendMessageW(combo, 0x0146, 0, 0);
        for (int i = 0; i < count; i++)
        {
            Stub.SendMessageW(combo, 0x0148, (uint)i, (int)text);
            Add("listed: " + new string(text));
        }
        // The user picks the entry with the chosen text (CB_FINDSTRINGEXACT, CB_SETCURSEL) and presses OK.
        int index = Stub.SendMessageW(combo, 0x0158, unchecked((uint)-1), (int)Stub.Wide(choice ?? ""));
        Stub.SendMessageW(combo, 0x014E, (uint)index, 0);
        M.SelectDialogOnOK(dialog);
        SelectionItem* chosen = dialog->m_pSelected;
        Add("chosen: " + (chosen == null ? "none" : Stub.Text((ATL.CString*)&chosen->m_strName)) + ", dialog ended with " + (Stub.Stub_DialogResult(hDlg) == 1 ? "IDOK" : "?"));
        return Take();
    }

    /// <summary>Selection items for TEXTS, as an array of 4-byte slots.</summary>
    private static SelectionItem** NewItems(List<string> texts)
    {
        var slots = (uint*)Stub.New((uint)(4 * texts.Count));
        for (int i = 0; i < texts.Count; i++)
        {
            var item = (SelectionItem*)Stub.New((uint)sizeof(SelectionItem));
            M.ConstructString(&item->m_strName, Stub.Wide(texts[i]));
            slots[i] = (uint)item;
        }
        return (SelectionItem**)slots;
    }

    /// <summary>Stores the memory areas and selection items of AREAS, loads them back, then loads the file cut short.</summary>
    public static List<string> StoreAndLoad(string areasFile)
    {
        var starts = new List<uint>();
        var ends = new List<uint>();
        var names = new List<string>();
        foreach (string line in File.ReadAllLines(areasFile))
        {
            string[] words = line.Split(new[] { ' ' }, 3);
            if (words[0] == "area")
            {
                starts.Add(Convert.ToUInt32(words[1], 16));
                ends.Add(Convert.ToUInt32(words[2], 16));
            }
            else if (words[0] == "item") names.Add(line.Substring(5));
        }
        var areas = (MemArea*)Stub.New((uint)(8 * starts.Count));
        for (int i = 0; i < starts.Count; i++)
        {
            areas[i].dwStartAddress = starts[i];
            areas[i].dwEndAddress = ends[i];
        }
        var items = NewItems(names);
        Program.StoreLoadAndCut(starts.Count + " memory areas, " + names.Count + " selection items", ar =>
        {
            M.WriteCount(ar, (uint)starts.Count);
            M.SerializeElements(ar, areas, starts.Count);
            M.WriteCount(ar, (uint)names.Count);
            M.SerializeElements(ar, items, names.Count);
        }, LoadAreasAndItems, Add);
        return Take();
    }

    private static void LoadAreasAndItems(CArchive* ar)
    {
        int count = (int)M.ReadCount(ar);
        var areas = (MemArea*)Stub.New((uint)(8 * count));
        M.SerializeElements(ar, areas, count);
        for (int i = 0; i < count; i++) Add("loaded area: " + areas[i].dwStartAddress.ToString("X8") + "-" + areas[i].dwEndAddress.ToString("X8"));
        count = (int)M.ReadCount(ar);
        var slots = (uint*)Stub.New((uint)(4 * count));
        M.SerializeElements(ar, (SelectionItem**)slots, count);
        for (int i = 0; i < count; i++) Add("loaded item: " + Stub.Text((ATL.CString*)&((SelectionItem*)slots[i])->m_strName));
    }
}

/*
 * Run picks a job by name, each job gathers its report in the shared line list through Add, and
 * Take hands those lines back and empties the list for the next job. Load clears the kept
 * callbacks and the frame's device context, then gives the component an addin whose Notify keeps
 * every callback the component names and whose GetDeviceContext returns whatever s_frameDevice
 * holds when it is asked, so a job must call Load before Call can reach any callback. Call runs
 * every kept callback that has the given name, passing no arguments. Operations runs the same
 * fourteen names twice, first with s_frameDevice null and then with a TargetDevice's context, and
 * counts the operations that reached the device after the first round. A TargetDevice registers
 * itself in a static table keyed by its context's address, and its static operations, which
 * receive that address as an int, look their device up there before they log. Unload detaches the
 * module and then runs the exit callback by hand.
 */
extern alias Part3;
// The host's side of the 003_part jobs (the setup component), as the main frame, the dialog
// framework and the user would do them:
//   s1                      attach the component (availability, options, AttachMainFrame), detach, exit
//   s2 DEVICE DATA [UPLOAD] the fourteen operation callbacks, first with no device context, then with
//                           the frame's device context for the target device DEVICE describes, DATA
//                           the data to program (UPLOAD: where the upload goes, a temporary file if none)
//   s12 PROPERTIES          property grid values: "property NAME|VALUE|DESCRIPTION[|readonly]" lines
//                           make properties, "variant TEXT" lines take a variant through its changes;
//                           then the basic-info page's refresh
//   s13 OPERATIONS          store "operation KIND OPTION" and "range START END" (hex) lines through a
//                           CArchive on a file, load them back, then load the file cut short by one byte
//   s3-s7, s8-s11           the wizard and dialogs (SetupWizardJobs), the device area tree and sheet,
//                           device information and the ID code file (SetupTreeJobs)
// The frame's device context is the host's: its operations work on the target device stand-in below.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using M = Part3::Module1;
using Component = Part3::CSetup_Component;
using ComponentVtbl = Part3::CSetup_ComponentVtbl;
using DeviceContext = Part3::IF_DeviceContext;
using CString = ATL.CString;

public static unsafe class SetupJobs
{
    [DllImport("winstub")] private static extern void Archive_WriteCount(CArchive* ar, uint count);
    [DllImport("winstub")] private static extern uint Archive_ReadCount(CArchive* ar);
    [DllImport("winstub")] private static extern CMFCPropertyGridProperty* MFCPropertyGridProperty_Construct(CMFCPropertyGridProperty* p, CString* name, COleVariant* value, char* descr);

    private static readonly List<string> s_lines = new List<string>();
    private static readonly List<KeyValuePair<string, IntPtr>> s_callbacks = new List<KeyValuePair<string, IntPtr>>();
    private static DeviceContext* s_frameDevice;

    public static int Run(string job, string[] inputs)
    {
        List<string> lines;
        switch (job)
        {
            case "s1": lines = Attach(); break;
            case "s2": lines = Operations(inputs[0], inputs[1], inputs.Length > 2 ? inputs[2] : null); break;
            case "s3": lines = SetupWizardJobs.Wizard(inputs[0]); break;
            case "s4": lines = SetupWizardJobs.PinSettings(inputs[0]); break;
            case "s5": lines = SetupWizardJobs.Power(inputs[0]); break;
            case "s6": lines = SetupWizardJobs.EndianMode(inputs[0]); break;
            case "s7": lines = SetupWizardJobs.HexKeys(inputs[0]); break;
            case "s8": lines = SetupTreeJobs.Tree(inputs[0]); break;
            case "s9": lines = SetupTreeJobs.Sheet(); break;
            case "s10": lines = SetupTreeJobs.DeviceInformation(inputs); break;
            case "s11": lines = SetupTreeJobs.IDCode(inputs[0]); break;
            case "s12": lines = PropertyGrid(inputs[0]); break;
            case "s13": lines = StoreAndLoad(inputs[0]); break;
            default: Console.WriteLine("unknown job " + job); return 2;
        }
        foreach (string line in lines) Console.WriteLine(line);
        return 0;
    }

    private static void Add(string line) => s_lines.Add(line);

    /// <summary>An input file's lines split into words, blank lines and "#" comments left out (none without a file).</summary>
    internal static IEnumerable<string[]> Lines(string file)
    {
        if (file == null) yield break;
        foreach (string line in File.ReadAllLines(file))
        {
            if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) yield return line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    private static List<string> Take()
    {
        var lines = new List<string>(s_lines);
        s_lines.Clear();
        return lines;
    }

    // the frame's interfaces: Notify keeps the callbacks the component hands over, GetDeviceContext
    // hands out the frame's device context while it has one
    private static void Notify(IF_MainFrameAddin* self, char* what, void* data) =>
        s_callbacks.Add(new KeyValuePair<string, IntPtr>(new string(what), (IntPtr)data));
    private static void* GetDeviceContext(IF_MainFrameAddin* self) => s_frameDevice;
    private static void OutputText(IF_MainFrameOutput* self, char* text) => Add("output: " + new string(text));

    private static string Hr(int hr) => hr == M.S_OK ? "S_OK" : hr == M.E_NOINTERFACE ? "E_NOINTERFACE" : hr.ToString("X8");
    private static int ExitListLength => M.s_exitCount;

    /// <summary>Loads the component as the main frame does: the module attaches, the frame takes the component and attaches to it.</summary>
    private static Component* Load(out int attached)
    {
        s_callbacks.Clear();
        s_frameDevice = null;
        M.DllMain(null, 1U, null);
        Guid iid = M.IID_IF_SetupComponent;
        void* pv;
        M.GetComponentInterface((_GUID*)&iid, &pv);
        var component = (Component*)pv;
        var addin = (IF_MainFrameAddin*)Stub.New((uint)sizeof(IF_MainFrameAddin));
        addin->pfnNotify = (delegate*<IF_MainFrameAddin*, char*, void*, void>)&Notify;
        addin->pfnGetDeviceContext = (delegate*<IF_MainFrameAddin*, void*>)&GetDeviceContext;
        var output = (IF_MainFrameOutput*)Stub.New((uint)sizeof(IF_MainFrameOutput));
        output->pfnOutputText = (delegate*<IF_MainFrameOutput*, char*, void>)&OutputText;
        attached = ((delegate*<Component*, IF_MainFrameAddin*, IF_MainFrameOutput*, int>)Vtbl(component)->AttachMainFrame)(component, addin, output);
        return component;
    }

    /// <summary>The module detaches, and the runtime runs the exit list as the application domain ends.</summary>
    private static void Unload()
    {
        M.DllMain(null, 0U, null);
        M._app_exit_callback();
    }

    private static ComponentVtbl* Vtbl(Component* component) => (ComponentVtbl*)*(uint*)component;

    private static void Call(string name)
    {
        foreach (var callback in s_callbacks)
        {
            if (callback.Key == name) ((delegate*<void>)callback.Value)();
        }
    }

    public static List<string> Attach()
    {
        var component = Load(out int attached);
        Add("attach: context " + (M.g_pContext != null ? "constructed" : "missing") + ", exit list " + ExitListLength + " entry");
        Guid iid = M.IID_IF_SetupComponent;
        void* pv;
        Add("component interface: " + Hr(M.GetComponentInterface((_GUID*)&iid, &pv)) + (pv == component ? ", the component" : ""));
        iid = Guid.Empty;
        Add("other interface: " + Hr(M.GetComponentInterface((_GUID*)&iid, &pv)) + (pv == null ? ", nothing handed out" : ""));
        Add("available: " + ((delegate*<Component*, uint>)Vtbl(component)->IsComponentAvailable)(component)
            + ", options: " + ((delegate*<Component*, uint>)Vtbl(component)->GetComponentOptions)(component));
        var context = (byte*)M.g_pContext;
        bool kept = *(uint*)(context + 4) != 0 && *(uint*)(context + 8) != 0;
        Add("AttachMainFrame: " + attached + ", the context keeps the frame's interfaces: " + (kept ? "yes" : "no"));
        var names = new List<string>();
        foreach (var callback in s_callbacks) names.Add(callback.Key);
        Add("callbacks handed to the frame: " + names.Count + " (" + string.Join(", ", names) + ")");
        int held = Stub.Stub_ArenaBlocks();
        Unload();
        Add("detach and exit: context " + (M.g_pContext == null ? "destroyed" : "kept") + ", exit list " + ExitListLength + " entries, "
            + (held - Stub.Stub_ArenaBlocks()) + " arena blocks freed");
        return Take();
    }

    public static List<string> Operations(string deviceFile, string dataFile, string uploadFile)
    {
        Load(out _);
        var device = new TargetDevice(deviceFile, dataFile, uploadFile ?? Path.GetTempFileName());
        string[] order = { "Connect", "BasicSetInfo", "GetFlashOption", "AllErase", "BlankCheck", "Program", "CompareFile", "CheckSum",
                           "Upload", "Erase", "SetOptionBytes", "SetSecurity", "SetOFS", "Disconnect" };
        foreach (string name in order) Call(name);
        Add("no device context: " + order.Length + " callbacks, " + device.Log.Count + " operations reached the device");
        s_frameDevice = device.Context;
        M.BasicInfoPropertyPageRefresh((Part3::CBasicInfoPropertyPage*)Stub.New(168));
        Add("device context loaded: " + device.Name);
        foreach (string name in order) Call(name);
        foreach (string line in device.Log) Add(line);
        Unload();
        return Take();
    }

    private static string Describe(tagVARIANT* v)
    {
        switch (v->vt)
        {
            case 0: return "empty";
            case 3: return "I4 " + v->lVal;
            case 11: return "BOOL " + ((short)v->lVal != 0 ? "True" : "False");
            case 8: return "BSTR \"" + Stub.Text((char*)(uint)v->lVal) + "\"";
            default: return "type " + v->vt;
        }
    }

    public static List<string> PropertyGrid(string propertiesFile)
    {
        Load(out _);
        foreach (string line in File.ReadAllLines(propertiesFile))
        {
            if (line.StartsWith("property "))
            {
                string[] f = line.Substring(9).Split('|');
                var value = (COleVariant*)Stub.New(16);
                fixed (char* text = f[1]) M.ConstructVariant(value, text);
                var name = M.ConstructString((CString*)Stub.New(4));
                fixed (char* n = f[0]) M.CopyString(name, n);
                var property = (CMFCPropertyGridProperty*)Stub.New((uint)sizeof(CMFCPropertyGridProperty));
                fixed (char* d = f[2]) MFCPropertyGridProperty_Construct(property, name, value, d);
                if (f.Length > 3 && f[3] == "readonly") M.AllowPropertyEdit(property, 0);
                Add("property " + Stub.Text(M.GetPropertyName(property)) + ": " + Describe((tagVARIANT*)((byte*)property + 144))
                    + ", description \"" + Stub.Text((CString*)M.GetPropertyDescription(property)) + "\", editable: "
                    + (*(int*)((byte*)property + 100) != 0 ? "yes" : "no"));
            }
            else if (line.StartsWith("variant "))
            {
                var v = (_variant_t*)Stub.New(16);
                var copy = (_variant_t*)Stub.New(16);
                M.ConstructVariant(copy);
                fixed (char* text = line.Substring(8)) M.ConstructVariant(v, text);
                var steps = new List<string> { Describe((tagVARIANT*)v) };
                try
                {
                    M.ChangeVariantType(v, 3, null);
                    steps.Add("to a number: " + Describe((tagVARIANT*)v));
                    M.ChangeVariantType(v, 11, null);
                    steps.Add("to a bool: " + Describe((tagVARIANT*)v));
                    M.AssignVariant(copy, v);
                    steps.Add("copied: " + Describe((tagVARIANT*)copy));
                    M.AssignVariant(copy, 0);
                    steps.Add("assigned 0: " + Describe((tagVARIANT*)copy));
                    M.ClearVariant(v);
                    steps.Add("cleared: " + Describe((tagVARIANT*)v));
                }
                catch (_com_error e)
                {
                    steps.Add("_com_error " + e.m_hresult.ToString("X8") + ", left " + Describe((tagVARIANT*)v));
                }
                Add("variant: " + string.Join("; ", steps));
            }
        }
        s_frameDevice = new TargetDevice(null, null, null).Context;
        M.BasicInfoPropertyPageRefresh((Part3::CBasicInfoPropertyPage*)Stub.New(168));
        Add("basic-info page refreshed: the context holds the frame's device context: "
            + (*(uint*)((byte*)M.g_pContext + 28) == (uint)s_frameDevice ? "yes" : "no"));
        Unload();
        return Take();
    }

    private static void LoadOperationsAndRanges(CArchive* ar)
    {
        uint n = Archive_ReadCount(ar);
        var ops = (Part3::MyOperation*)Stub.New(8 * n);
        M.SerializeOperations(ar, ops, (int)n);
        for (int i = 0; i < n; i++) Add("loaded operation " + ops[i].nOperation + " option " + ops[i].nOption);
        n = Archive_ReadCount(ar);
        var ranges = (Part3::Range*)Stub.New(8 * n);
        M.SerializeRanges(ar, ranges, (int)n);
        for (int i = 0; i < n; i++) Add("loaded range " + ranges[i].dwStart.ToString("X5") + "-" + ranges[i].dwEnd.ToString("X5"));
    }

    public static List<string> StoreAndLoad(string operationsFile)
    {
        var ops = new List<int[]>();
        var ranges = new List<uint[]>();
        foreach (string line in File.ReadAllLines(operationsFile))
        {
            string[] w = line.Split(' ');
            if (w[0] == "operation") ops.Add(new[] { int.Parse(w[1]), int.Parse(w[2]) });
            else if (w[0] == "range") ranges.Add(new[] { Convert.ToUInt32(w[1], 16), Convert.ToUInt32(w[2], 16) });
        }
        var opArray = (Part3::MyOperation*)Stub.New((uint)(8 * ops.Count));
        for (int i = 0; i < ops.Count; i++) { opArray[i].nOperation = ops[i][0]; opArray[i].nOption = ops[i][1]; }
        var rangeArray = (Part3::Range*)Stub.New((uint)(8 * ranges.Count));
        for (int i = 0; i < ranges.Count; i++) { rangeArray[i].dwStart = ranges[i][0]; rangeArray[i].dwEnd = ranges[i][1]; }
        Program.StoreLoadAndCut(ops.Count + " operations, " + ranges.Count + " ranges", ar =>
        {
            Archive_WriteCount(ar, (uint)ops.Count);
            M.SerializeOperations(ar, opArray, ops.Count);
            Archive_WriteCount(ar, (uint)ranges.Count);
            M.SerializeRanges(ar, rangeArray, ranges.Count);
        }, LoadOperationsAndRanges, Add);
        return Take();
    }

    /// <summary>
    /// The target device behind the frame's device context: its flash areas (erased to FF), option
    /// bytes, security and OFS from its description file, the data to program from the data file.
    /// Each operation logs what it did.
    /// </summary>
    private sealed class TargetDevice
    {
        private static readonly Dictionary<int, TargetDevice> s_devices = new Dictionary<int, TargetDevice>();
        public readonly List<string> Log = new List<string>();
        public readonly string Name = "";
        public readonly DeviceContext* Context;
        private readonly List<uint> _starts = new List<uint>();
        private readonly List<byte[]> _areas = new List<byte[]>();
        private readonly List<KeyValuePair<uint, byte[]>> _data = new List<KeyValuePair<uint, byte[]>>();
        private readonly Dictionary<string, byte[]> _settings = new Dictionary<string, byte[]>(), _toSet = new Dictionary<string, byte[]>();
        private readonly string _upload;

        public TargetDevice(string deviceFile, string dataFile, string uploadFile)
        {
            _upload = uploadFile;
            foreach (string[] w in Lines(deviceFile))
            {
                if (w[0] == "name") Name = w[1];
                else if (w[0] == "area") { _starts.Add(Hex(w[1])); _areas.Add(Filled(Hex(w[2]))); }
                else _settings[w[0]] = Bytes(w, 1);
            }
            foreach (string[] w in Lines(dataFile))
            {
                if (w[0] == "option" || w[0] == "security" || w[0] == "ofs") _toSet[w[0]] = Bytes(w, 1);
                else _data.Add(new KeyValuePair<uint, byte[]>(Hex(w[0]), Bytes(w, 1)));
            }
            Context = (DeviceContext*)Stub.New((uint)sizeof(DeviceContext));
            s_devices[(int)Context] = this;
            Context->Program = (void*)(delegate*<int, void>)&Program;
            Context->AllErase = (void*)(delegate*<int, void>)&AllErase;
            Context->CompareFile = (void*)(delegate*<int, void>)&CompareFile;
            Context->Disconnect = (void*)(delegate*<int, void>)&Disconnect;
            Context->Connect = (void*)(delegate*<int, void>)&Connect;
            Context->BlankCheck = (void*)(delegate*<int, int, void>)&BlankCheck;
            Context->Erase = (void*)(delegate*<int, int, void>)&Erase;
            Context->CheckSum = (void*)(delegate*<int, void>)&CheckSum;
            Context->Upload = (void*)(delegate*<int, void>)&Upload;
            Context->SetSecurity = (void*)(delegate*<int, void>)&SetSecurity;
            Context->GetFlashOption = (void*)(delegate*<int, void>)&GetFlashOption;
            Context->SetOptionBytes = (void*)(delegate*<int, void>)&SetOptionBytes;
            Context->SetOFS = (void*)(delegate*<int, void>)&SetOFS;
            Context->BasicSetInfo = (void*)(delegate*<int, void>)&BasicSetInfo;
        }

        private static uint Hex(string s) => uint.Parse(s, NumberStyles.HexNumber);
        private static byte[] Filled(uint size) { var b = new byte[size]; for (int i = 0; i < b.Length; i++) b[i] = 0xFF; return b; }
        private static byte[] Bytes(string[] w, int from) { var b = new byte[w.Length - from]; for (int i = 0; i < b.Length; i++) b[i] = (byte)Hex(w[from + i]); return b; }
        private static string Show(byte[] b) => BitConverter.ToString(b).Replace('-', ' ');

        /// <summary>The area holding an address, and the address's offset in it (-1 for none).</summary>
        private int Find(uint address, out int offset)
        {
            for (int i = 0; i < _starts.Count; i++)
            {
                if (address >= _starts[i] && address - _starts[i] < _areas[i].Length) { offset = (int)(address - _starts[i]); return i; }
            }
            offset = 0;
            return -1;
        }

        private static TargetDevice Of(int context) => s_devices[context];

        private static void Connect(int c) { var d = Of(c); d.Log.Add("Connect: " + d.Name + " connected"); }
        private static void Disconnect(int c) { var d = Of(c); d.Log.Add("Disconnect: " + d.Name + " disconnected"); }

        private static void BasicSetInfo(int c)
        {
            var d = Of(c);
            var areas = new List<string>();
            for (int i = 0; i < d._starts.Count; i++) areas.Add(d._starts[i].ToString("X5") + "-" + (d._starts[i] + d._areas[i].Length - 1).ToString("X5"));
            d.Log.Add("BasicSetInfo: " + d.Name + ", areas " + string.Join(", ", areas));
        }

        private static void GetFlashOption(int c)
        {
            var d = Of(c);
            d.Log.Add("GetFlashOption: option bytes " + (d._settings.TryGetValue("option", out byte[] b) ? Show(b) : "none"));
        }

        private static void Set(int c, string what, string op)
        {
            var d = Of(c);
            if (d._toSet.TryGetValue(what, out byte[] b)) { d._settings[what] = b; d.Log.Add(op + ": " + what + " " + Show(b)); }
            else d.Log.Add(op + ": no " + what + " in the data");
        }

        private static void SetOptionBytes(int c) => Set(c, "option", "SetOptionBytes");
        private static void SetSecurity(int c) => Set(c, "security", "SetSecurity");
        private static void SetOFS(int c) => Set(c, "ofs", "SetOFS");

        private static void AllErase(int c)
        {
            var d = Of(c);
            int n = 0;
            foreach (byte[] area in d._areas) { for (int i = 0; i < area.Length; i++) area[i] = 0xFF; n += area.Length; }
            d.Log.Add("AllErase: " + n + " bytes erased");
        }

        private static void Erase(int c, int nArea)
        {
            var d = Of(c);
            byte[] area = d._areas[nArea];
            for (int i = 0; i < area.Length; i++) area[i] = 0xFF;
            d.Log.Add("Erase: area " + nArea + ", " + area.Length + " bytes erased");
        }

        private static void BlankCheck(int c, int nArea)
        {
            var d = Of(c);
            byte[] area = d._areas[nArea];
            int i = Array.FindIndex(area, b => b != 0xFF);
            d.Log.Add("BlankCheck: area " + nArea + (i < 0 ? " blank" : " not blank at " + (d._starts[nArea] + (uint)i).ToString("X5")));
        }

        private static void Program(int c)
        {
            var d = Of(c);
            int n = 0;
            foreach (var block in d._data)
            {
                for (int i = 0; i < block.Value.Length; i++)
                {
                    int area = d.Find(block.Key + (uint)i, out int offset);
                    if (area < 0) { d.Log.Add("Program: " + (block.Key + (uint)i).ToString("X5") + " lies outside the flash"); return; }
                    d._areas[area][offset] = block.Value[i];
                    n++;
                }
            }
            d.Log.Add("Program: " + n + " bytes written");
        }

        private static void CompareFile(int c)
        {
            var d = Of(c);
            int n = 0;
            foreach (var block in d._data)
            {
                for (int i = 0; i < block.Value.Length; i++, n++)
                {
                    int area = d.Find(block.Key + (uint)i, out int offset);
                    if (area < 0 || d._areas[area][offset] != block.Value[i])
                    {
                        d.Log.Add("CompareFile: differs at " + (block.Key + (uint)i).ToString("X5"));
                        return;
                    }
                }
            }
            d.Log.Add("CompareFile: " + n + " bytes match");
        }

        private static void CheckSum(int c)
        {
            var d = Of(c);
            uint sum = 0;
            foreach (byte[] area in d._areas) foreach (byte b in area) sum += b;
            d.Log.Add("CheckSum: " + sum.ToString("X8"));
        }

        private static void Upload(int c)
        {
            var d = Of(c);
            using (var f = File.Create(d._upload)) foreach (byte[] area in d._areas) f.Write(area, 0, area.Length);
            d.Log.Add("Upload: " + new FileInfo(d._upload).Length + " bytes written to the upload file");
        }
    }
}

extern alias Part3;
// The host's side of the 003_part jobs s8-s11 (the setup component's device area tree and sheet, device
// information, ID code file), as the main frame, the dialog framework and the user would do them:
//   s8 DEVICE          the device area tree the tree page shows for DEVICE: a device item, its memory
//                      areas, each with the erase blocks it holds whole; the user ticks and unticks,
//                      the lists of what is ticked, tick all, reset, the visible order, the page's
//                      check 3117, then the data freed (part of the tree, then the whole tree)
//   s9                 the device area sheet with its address and tree pages, switched once from each
//   s10 DEVICE...      device information of each DEVICE: its erase blocks' types, the block at an
//                      index, the functions it supports and has enabled
//   s11 IDCODE         the ID code file: the save dialog (the user's answers are IDCODE's), its name
//                      and the ID code
// A DEVICE file: "kind K", "func TYPE WORD" (bit 0 supported, bit 1 enabled), "area TYPE START SIZE
// NAME", "block START SIZE LOCKABLE" (hex numbers), loaded as the device information is: each block
// classified as it comes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using M = Part3::Module1;
using DeviceInfo = Part3::CManage_DeviceInfo;
using MemArea = Part3::CMemArea;
using EraseBlock = Part3::CEraseBlock;
using AreaItem = Part3::CDeviceAreaItem;
using TreeCtrl = Part3::CDeviceAreaTreeListCtrl;
using TreePage = Part3::CDeviceAreaTreePage;
using AreaSheet = Part3::CDeviceAreaSheet;
using IDCodeFile = Part3::CIDCodeFile;

public static unsafe class SetupTreeJobs
{
    [DllImport("winstub")] private static extern void* ObList_AddTail(void* list, void* obj);
    [DllImport("winstub")] private static extern void* StringList_AddTail(void* list, ATL.CString* str);
    [DllImport("winstub")] private static extern void StringList_Destruct(void* list);
    [DllImport("winstub")] private static extern int Dialog_Create(void* dialog, void* template, void* parent);
    [DllImport("winstub")] private static extern void DDX_Control(CDataExchange* dx, int id, void* ctrl);
    [DllImport("winstub")] private static extern int Stub_PageChanged(void* hwnd);
    [DllImport("winstub")] private static extern void Stub_FileDialogAnswer(char* file);
    [DllImport("winstub")] private static extern uint Stub_FileDialogSeen(char* folder, int n, int* refused);
    [DllImport("winstub")] private static extern void* CString_Assign_Psz(void* str, char* s);

    private const uint TVM_EXPAND = 0x1102, TVM_GETNEXTITEM = 0x110A, TVM_INSERTITEMW = 0x1132, TVM_GETITEMW = 0x113E;
    private const uint TVGN_NEXT = 1, TVGN_PARENT = 3, TVGN_CHILD = 4, TVE_EXPAND = 2, PSM_SETCURSEL = 0x0465;
    private const int TVI_ROOT = -0x10000, TVI_LAST = -0xFFFE, TVIF_TEXT = 1, TVIF_PARAM = 4, TVIF_STATE = 8;
    // The tree control's id on the tree page. The first commit does not carry it; this is this build's.
    private const int IDC_DEVICE_AREA_TREE = 1000;

    private static ref int At(void* p, int offset) => ref *(int*)((byte*)p + offset);
    private static ATL.CString* s_text;

    private static int Hex(string s) => int.Parse(s, NumberStyles.HexNumber);

    /// <summary>The objects a CObList holds (head at 4; a node: next at 0, data at 8).</summary>
    private static List<IntPtr> Objects(void* list)
    {
        var objects = new List<IntPtr>();
        for (int node = At(list, 4); node != 0; node = *(int*)node) objects.Add((IntPtr)(*(int*)(node + 8)));
        return objects;
    }

    /// <summary>The strings a CStringList holds (the CString 8 bytes into a node).</summary>
    private static List<string> Strings(void* list)
    {
        var strings = new List<string>();
        for (int node = At(list, 4); node != 0; node = *(int*)node) strings.Add(Stub.Text((ATL.CString*)(node + 8)));
        return strings;
    }

    /// <summary>Device information as loaded from a device file: kind at 16, function words from 100,
    /// memory areas (CObList) at 192, erase blocks at 220; each block is classified as it is added.</summary>
    internal static DeviceInfo* LoadDevice(string path, List<string> areaNames)
    {
        var info = (DeviceInfo*)Stub.New((uint)sizeof(DeviceInfo));
        M.InitDeviceFuncInfo((Part3::DeviceFuncInfo*)((byte*)info + 100));
        foreach (string raw in File.ReadAllLines(path))
        {
            string[] f = raw.Trim().Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0 || f[0].StartsWith("#")) continue;
            switch (f[0])
            {
                case "kind": At(info, 16) = Hex(f[1]); break;
                case "func": At(info, 100 + 4 * Hex(f[1])) = Hex(f[2]); break;
                case "area":
                    var area = (MemArea*)Stub.New((uint)sizeof(MemArea));
                    At(area, 40) = Hex(f[1]); At(area, 12) = Hex(f[2]); At(area, 16) = Hex(f[3]);
                    ObList_AddTail((byte*)info + 192, area);
                    areaNames.Add(f[4]);
                    break;
                case "block":
                    var block = (EraseBlock*)Stub.New((uint)sizeof(EraseBlock));
                    At(block, 8) = Hex(f[1]); At(block, 12) = Hex(f[2]);
                    M.SetEraseBlockLockable(block, Hex(f[3]));
                    ObList_AddTail((byte*)info + 220, block);
                    M.ClassifyEraseBlock(info, block);
                    break;
            }
        }
        return info;
    }

    /// <summary>A tree item's data: its strings, type at 36 (0 a memory area), memory area at 44, index
    /// at 48, address at 52, check box at 56.</summary>
    private static AreaItem* NewItem(int type, void* area, int index, uint address, bool checkBox, string text)
    {
        var item = (AreaItem*)Stub.New((uint)sizeof(AreaItem));
        if (text != null)
        {
            fixed (char* c = text) CString_Assign_Psz(s_text, c);
            StringList_AddTail(item, s_text);
        }
        At(item, 36) = type; At(item, 44) = (int)area; At(item, 48) = index; At(item, 52) = (int)address; At(item, 56) = checkBox ? 1 : 0;
        return item;
    }

    private sealed class TreeView
    {
        public void* hwnd;
        public TreeCtrl* ctrl;
        public byte* buffer = (byte*)Stub.New(64);
        public char* text = (char*)Stub.New(256);

        public int Send(uint msg, uint wParam, int lParam) => Stub.SendMessageW(hwnd, msg, wParam, lParam);

        /// <summary>TVM_INSERTITEMW: text, data and a state image (1 unticked, 0 no check box).</summary>
        public int Insert(int parent, string label, AreaItem* data)
        {
            At(buffer, 0) = parent; At(buffer, 4) = TVI_LAST; At(buffer, 8) = TVIF_TEXT | TVIF_STATE | TVIF_PARAM;
            At(buffer, 16) = At(data, 56) != 0 ? 1 << 12 : 0; At(buffer, 20) = 0xF000; At(buffer, 24) = (int)text; At(buffer, 44) = (int)data;
            for (int i = 0; i <= label.Length; i++) text[i] = i < label.Length ? label[i] : '\0';
            return Send(TVM_INSERTITEMW, 0, (int)buffer);
        }

        public string Label(int item)
        {
            At(buffer, 0) = TVIF_TEXT; At(buffer, 4) = item; At(buffer, 16) = (int)text; At(buffer, 20) = 128;
            Send(TVM_GETITEMW, 0, (int)buffer);
            return new string(text);
        }

        public int State(int item) => (int)(M.GetTreeItemState((CTreeCtrl*)ctrl, (_TREEITEM*)item, 0xF000) >> 12);

        /// <summary>Every item, parents before their children.</summary>
        public List<int> Items(int parent = TVI_ROOT)
        {
            var items = new List<int>();
            for (int item = Send(TVM_GETNEXTITEM, TVGN_CHILD, parent); item != 0; item = Send(TVM_GETNEXTITEM, TVGN_NEXT, item))
            {
                items.Add(item);
                items.AddRange(Items(item));
            }
            return items;
        }

        public string States() => string.Join(" ", Items().Select(State));
        public int Find(string label) => Items().First(i => Label(i) == label);
    }

    private delegate void Fill(CStringList* list);

    private static List<string> Checked(Fill fill)
    {
        var list = (CStringList*)Stub.New((uint)sizeof(CStringList));
        fill(list);
        var strings = Strings(list);
        StringList_Destruct(list);
        Stub.Delete(list);
        return strings;
    }

    /// <summary>S8: the device area tree.</summary>
    public static List<string> Tree(string devicePath)
    {
        var lines = new List<string>();
        var names = new List<string>();
        DeviceInfo* info = LoadDevice(devicePath, names);
        List<IntPtr> areas = Objects((byte*)info + 192), blocks = Objects((byte*)info + 220);

        // the tree page's window, its tree control bound to it
        var page = (TreePage*)M.CreateDeviceAreaTreePage();
        Dialog_Create(page, (void*)M.IDD_DEVICE_AREA_TREE, null);
        var dx = (CDataExchange*)Stub.New((uint)sizeof(CDataExchange));
        dx->m_pDlgWnd = (CWnd*)page;
        var tree = new TreeView { ctrl = (TreeCtrl*)Stub.New((uint)sizeof(TreeCtrl)) };
        DDX_Control(dx, IDC_DEVICE_AREA_TREE, tree.ctrl);
        tree.hwnd = ((CWnd*)tree.ctrl)->m_hWnd;

        // the device item, its memory areas, under each the erase blocks it holds whole
        // (the string each item's text is copied through is made before the arena blocks are counted)
        if (s_text == null) s_text = (ATL.CString*)Stub.New(4);
        CString_Assign_Psz(s_text, null);
        int blocksBefore = Stub.Stub_ArenaBlocks();
        int device = tree.Insert(TVI_ROOT, "device", NewItem(0, null, 0, 0, true, null));
        for (int a = 0; a < areas.Count; a++)
        {
            var area = (MemArea*)areas[a];
            uint start = M.GetMemAreaStart(area), end = M.GetMemAreaEnd(area);
            int item = tree.Insert(device, names[a], NewItem(0, area, a, start, true, $"{names[a]} {start:X8}-{end:X8}"));
            for (int b = 0; b < blocks.Count; b++)
            {
                var block = (EraseBlock*)blocks[b];
                uint bs = M.GetEraseBlockStart(block), be = M.GetEraseBlockEnd(block);
                if (areas.FirstOrDefault(x => M.GetMemAreaStart((MemArea*)x) <= bs && be <= M.GetMemAreaEnd((MemArea*)x)) != areas[a]) continue;
                string range = $"{bs:X8}-{be:X8}";
                tree.Insert(item, range, NewItem(At(block, 40), area, b, bs, At(block, 24) != 0, range));
            }
        }
        int dataBlocks = Stub.Stub_ArenaBlocks() - blocksBefore;
        foreach (int item in tree.Items())
        {
            int depth = 0;
            for (int p = tree.Send(TVM_GETNEXTITEM, TVGN_PARENT, item); p != 0; p = tree.Send(TVM_GETNEXTITEM, TVGN_PARENT, p)) depth++;
            lines.Add("tree: " + new string(' ', 2 * depth) + tree.Label(item));
        }
        lines.Add("states: " + tree.States());

        // the user ticks an item: its subtree is ticked and its parents recomputed
        void Tick(string label, int ticked)
        {
            int item = tree.Find(label);
            M.SetItemTicked(tree.ctrl, (_TREEITEM*)item, ticked);
            M.UpdateParentState(tree.ctrl, (_TREEITEM*)tree.Send(TVM_GETNEXTITEM, TVGN_PARENT, item));
            lines.Add((ticked != 0 ? "tick " : "untick ") + label + ": " + tree.States());
        }
        foreach (string name in names) Tick(name, 1);
        Tick(tree.Label(tree.Items().Last(i => tree.State(i) != 0)), 0);
        lines.Add("checked with memory areas: " + string.Join(", ", Checked(l => M.GetCheckedList(tree.ctrl, l, 1))));
        lines.Add("checked without memory areas: " + string.Join(", ", Checked(l => M.GetCheckedList(tree.ctrl, l, 0))));
        lines.Add("locking list: " + string.Join(", ", Checked(l => M.GetLockingList((Part3::CDeviceAreaTreeListCtrlLocking*)tree.ctrl, l))));
        lines.Add("OTP list: " + string.Join(", ", Checked(l => M.GetOtpList((Part3::CDeviceAreaTreeListCtrlOTP*)tree.ctrl, l))));
        M.TickAll(tree.ctrl);
        lines.Add("tick all: " + tree.States());
        M.ResetTree(tree.ctrl);
        lines.Add("reset: " + tree.States());

        // the items shown, top to bottom, once the device and the first area are expanded
        tree.Send(TVM_EXPAND, TVE_EXPAND, device);
        tree.Send(TVM_EXPAND, TVE_EXPAND, tree.Find(names[0]));
        var shown = new List<string>();
        for (var item = M.GetFirstVisibleItem((CTreeCtrl*)tree.ctrl); item != null; item = M.GetNextVisibleItem((CTreeCtrl*)tree.ctrl, item)) shown.Add(tree.Label((int)item));
        lines.Add("visible: " + string.Join(", ", shown));

        // the page's data exchange: the field at 168 shows in check 3117, the user's choice comes back
        At(page, 168) = 1;
        dx->m_bSaveAndValidate = 0;
        M.DeviceAreaTreePageDoDataExchange(page, dx);
        void* check = Stub.GetDlgItem(((CWnd*)page)->m_hWnd, 3117);
        int shownCheck = Stub.SendMessageW(check, 0x00F0, 0, 0);
        Stub.SendMessageW(check, 0x00F1, 0, 0);
        dx->m_bSaveAndValidate = 1;
        M.DeviceAreaTreePageDoDataExchange(page, dx);
        lines.Add($"check 3117: shows {shownCheck}, cleared by the user gives {At(page, 168)}");

        // the item data freed: the first area's subtree, then the whole tree, each item's once
        int before = Stub.Stub_ArenaBlocks();
        M.DeleteItemData(tree.ctrl, (_TREEITEM*)tree.Find(names[0]));
        int partFreed = before - Stub.Stub_ArenaBlocks();
        before = Stub.Stub_ArenaBlocks();
        int destroyed = M.DestroyTree(tree.ctrl);
        lines.Add($"item data: {dataBlocks} blocks; the first area's subtree freed {partFreed}, DestroyTree freed {before - Stub.Stub_ArenaBlocks()} (returned {destroyed}); all freed once: {(Stub.Stub_ArenaBlocks() == blocksBefore ? "yes" : "no")}");
        lines.Add($"tree window: {(((CWnd*)tree.ctrl)->m_hWnd == null ? "destroyed" : "still there")}");
        return lines;
    }

    private static string Label(List<IntPtr> blocks, int b)
    {
        var block = (EraseBlock*)blocks[b];
        return $"{M.GetEraseBlockStart(block):X8}-{M.GetEraseBlockEnd(block):X8}";
    }

    /// <summary>S9: the device area sheet, its address page at 204 and tree page at 208 made by the
    /// part's factories; the user switches once from each page.</summary>
    public static List<string> Sheet()
    {
        var lines = new List<string>();
        AreaSheet* sheet = null;
        foreach (bool addressActive in new[] { true, false })
        {
            sheet = (AreaSheet*)Stub.New((uint)sizeof(AreaSheet));
            var address = M.CreateDeviceAreaAddressPage();
            var treePage = M.CreateDeviceAreaTreePage();
            At(sheet, 204) = (int)address;
            At(sheet, 208) = (int)treePage;
            Dialog_Create(sheet, null, null);
            Dialog_Create(address, (void*)At(address, 64), sheet);
            Dialog_Create(treePage, (void*)At(treePage, 64), sheet);
            void* hSheet = ((CWnd*)sheet)->m_hWnd, hAddress = ((CWnd*)address)->m_hWnd, hTree = ((CWnd*)treePage)->m_hWnd;
            if (addressActive) lines.Add($"pages: address (template {At(address, 64)}), tree (template {At(treePage, 64)})");
            Stub.SendMessageW(hSheet, PSM_SETCURSEL, 0, (int)(addressActive ? hAddress : hTree));
            M.DeviceAreaSheetSwitchPage(sheet);
            lines.Add($"switch from the {(addressActive ? "address" : "tree")} page: flag 328 = {At(sheet, 328)}, " +
                $"changed: address {Stub_PageChanged(hAddress)} tree {Stub_PageChanged(hTree)}, Apply enabled {Stub.IsWindowEnabled(Stub.GetDlgItem(hSheet, 0x3021))}, " +
                $"sheet ended with {Stub.Stub_DialogResult(hSheet)}");
        }
        lines.Add("kick idle: " + M.DeviceAreaSheetOnKickIdle(sheet, 0, 0));
        return lines;
    }

    /// <summary>S10: device information of each device file.</summary>
    public static List<string> DeviceInformation(string[] devicePaths)
    {
        var lines = new List<string>();
        foreach (string path in devicePaths)
        {
            DeviceInfo* info = LoadDevice(path, new List<string>());
            string name = Path.GetFileName(path) + " (kind " + At(info, 16) + ")";
            List<IntPtr> blocks = Objects((byte*)info + 220);
            for (int b = 0; b < blocks.Count; b++) lines.Add($"{name}: block {b} {Label(blocks, b)} type {At((void*)blocks[b], 40)}");
            foreach (int index in blocks.Count == 0 ? new int[0] : new[] { 1, -1, blocks.Count })
            {
                EraseBlock* block = M.GetEraseBlockAt(info, index);
                lines.Add($"{name}: block at {index}: " + (block == null ? "none" : $"{M.GetEraseBlockStart(block):X8}"));
            }
            for (int type = 1; type <= 3; type++) lines.Add($"{name}: function {type} supported {M.IsFunctionSupported(info, type)} enabled {M.IsFunctionEnabled(info, type)}");
        }
        return lines;
    }

    /// <summary>S11: the ID code file, the component loaded for the job. The context's folder is the
    /// input's "folder" (relative to the input file); the user answers the save dialog as its
    /// "answer"/"cancel" lines say.</summary>
    public static List<string> IDCode(string inputPath)
    {
        var lines = new List<string>();
        M.DllMain(null, 1U, null);
        string name = null;
        var code = new List<byte>();
        foreach (string raw in File.ReadAllLines(inputPath))
        {
            string[] f = raw.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0 || f[0].StartsWith("#")) continue;
            switch (f[0])
            {
                case "folder":
                    fixed (char* c = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(inputPath)), f[1])))
                        CString_Assign_Psz((byte*)M.g_pContext + 80, c);
                    break;
                case "answer": fixed (char* c = f[1]) Stub_FileDialogAnswer(c); break;
                case "cancel": Stub_FileDialogAnswer(null); break;
                case "name": name = f[1]; break;
                case "idcode": code.AddRange(f[1].Split(' ').Select(b => (byte)Hex(b))); break;
            }
        }
        var file = (IDCodeFile*)Stub.New((uint)sizeof(IDCodeFile));
        M.ConstructIDCodeFile(file);
        // the ID code a loaded file gave (at 1648)
        for (int i = 0; i < code.Count; i++) ((byte*)file)[1648 + i] = code[i];

        string folder = Stub.Text((ATL.CString*)((byte*)M.g_pContext + 80));
        char* seen = stackalloc char[512];
        for (int i = 0; i < 2; i++)
        {
            int chosen = M.ShowSaveDialog(file);
            int refused;
            uint flags = Stub_FileDialogSeen(seen, 512, &refused);
            string path = new string((char*)((byte*)file + 1128));
            lines.Add($"save dialog: in the context's folder {(new string(seen) == folder ? "yes" : "no")}, flags 0x{flags:X4}, answers refused {refused}: " +
                (chosen != 0 ? "chose " + (Path.GetDirectoryName(path) == folder ? Path.GetFileName(path) + " in that folder" : path) : "cancelled"));
        }
        fixed (char* c = name) M.SetFileName(file, c);
        M.SetFileName(file, null);
        lines.Add("file name: " + new string((char*)((byte*)file + 608)));
        byte* id = stackalloc byte[code.Count];
        M.GetIDCode(file, id, code.Count);
        lines.Add("ID code: " + string.Join(" ", Enumerable.Range(0, code.Count).Select(i => id[i].ToString("X2"))));
        M.DllMain(null, 0U, null);
        M._app_exit_callback();
        return lines;
    }
}

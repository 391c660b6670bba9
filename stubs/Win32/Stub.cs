// Stand-in: the managed side of the native stand-in library. The host and the tests call Init() once;
// it lets the native MFC exception throwers raise these exceptions in managed code. The other members
// read back what the stand-in's window and GDI records hold, as the host prints it.
using System;
using System.Runtime.InteropServices;

public class CException : Exception { public CException(string message) : base(message) { } }
public class CArchiveException : CException
{
    public readonly int m_cause;
    public CArchiveException(int cause) : base("CArchiveException cause " + cause) { m_cause = cause; }
}
public class CInvalidArgException : CException { public CInvalidArgException() : base("CInvalidArgException") { } }
public class CMemoryException : CException { public CMemoryException() : base("CMemoryException") { } }
/// <summary>The C++ _com_error the comsupp helpers throw, carrying its HRESULT.</summary>
public class _com_error : Exception
{
    public readonly int m_hresult;
    public _com_error(int hr) : base("_com_error " + hr.ToString("X8")) { m_hresult = hr; }
}

public static unsafe class Stub
{
    public const int EndOfFile = 3;
    private static bool s_init;
    private delegate void Thrower(int kind, int cause);
    private static readonly Thrower s_thrower = Throw;

    private static void Throw(int kind, int cause)
    {
        switch (kind)
        {
            case 1: throw new CArchiveException(cause);
            case 2: throw new CInvalidArgException();
            case 4: throw new _com_error(cause);
            default: throw new CMemoryException();
        }
    }

    public static void Init()
    {
        if (s_init) return;
        s_init = true;
        Stub_SetThrower(s_thrower);
        Stub_SetWindowProc(s_windowProc);
    }

    private delegate int WindowProc(uint cwnd, uint map, uint msg, uint wParam, int lParam);
    private static readonly WindowProc s_windowProc = Dispatch;
    [DllImport("winstub")] private static extern void Stub_SetWindowProc(WindowProc proc);
    /// <summary>Sends the window's messages through its object's message map (what MFC's GetMessageMap gives).</summary>
    [DllImport("winstub")] public static extern void Stub_SetMessageMap(void* hwnd, void* map);
    [DllImport("winstub")] private static extern int Wnd_Default(void* cwnd);

    /// <summary>
    /// MFC's dispatch of a message sent to a window whose object has a message map: the map's entries
    /// (message, code, first and last id, signature, then the handler at 24; 32 bytes each, an empty one
    /// ends them) are searched for the message, and the handler is called with the signature of its
    /// message; with none, the window's default processing runs.
    /// </summary>
    private static int Dispatch(uint cwnd, uint map, uint msg, uint wParam, int lParam)
    {
        var that = (void*)cwnd;
        for (byte* entry = (byte*)*(uint*)((byte*)map + 4); *(void**)(entry + 24) != null; entry += 32)
        {
            if (*(uint*)entry != msg) continue;
            void* pfn = *(void**)(entry + 24);
            switch (msg)
            {
                case 0x0111: // WM_COMMAND: a control's notification code and id
                    uint id = wParam & 0xFFFF;
                    if (wParam >> 16 != *(uint*)(entry + 4) || id < *(uint*)(entry + 8) || id > *(uint*)(entry + 12)) continue;
                    ((delegate*<void*, void>)pfn)(that);
                    return 0;
                case 0x0102: // WM_CHAR: character, repeat count, flags
                    ((delegate*<void*, uint, uint, uint, void>)pfn)(that, wParam, (uint)lParam & 0xFFFF, (uint)lParam >> 16);
                    return 0;
                case 0x0113: // WM_TIMER: the timer id
                    ((delegate*<void*, uint, void>)pfn)(that, wParam);
                    return 0;
                case 0x036A: // WM_KICKIDLE: idle message kind, idle count
                    return ((delegate*<void*, uint, int, int>)pfn)(that, wParam, lParam);
            }
        }
        return Wnd_Default(that);
    }

    [DllImport("winstub")] private static extern void Stub_SetThrower(Thrower t);
    [DllImport("winstub", EntryPoint = "operator_new")] public static extern void* New(uint size);
    [DllImport("winstub", EntryPoint = "operator_delete")] public static extern void Delete(void* p);
    [DllImport("winstub")] public static extern uint Stub_BitmapResource(void* hbmp);
    [DllImport("winstub")] public static extern uint Stub_TimerElapse(void* hwnd, uint id);
    [DllImport("winstub")] public static extern int Stub_DialogResult(void* hwnd);
    [DllImport("winstub")] public static extern int Stub_WaitCursor();
    [DllImport("winstub")] public static extern int Stub_ArenaBlocks();
    [DllImport("winstub")] public static extern void* GetDlgItem(void* hwnd, int id);
    [DllImport("winstub")] public static extern void* GetFocus();
    [DllImport("winstub")] public static extern int IsWindowEnabled(void* hwnd);
    [DllImport("winstub")] public static extern int IsWindowVisible(void* hwnd);
    [DllImport("winstub")] public static extern int SendMessageW(void* hwnd, uint msg, uint wParam, int lParam);
    [DllImport("winstub")] public static extern int GetObjectW(void* h, int size, void* buffer);
    [DllImport("winstub", EntryPoint = "CString_Construct_Psz")] private static extern ATL.CString* CString_Construct_Psz(ATL.CString* p, char* s);
    [DllImport("winstub", EntryPoint = "CString_GetString")] private static extern char* CString_GetString(ATL.CString* p);

    /// <summary>A copy of s in the low arena, for handing to a part as a wide string.</summary>
    public static char* Wide(string s)
    {
        var str = (ATL.CString*)New(4);
        fixed (char* c = s) CString_Construct_Psz(str, c);
        return CString_GetString(str);
    }

    public static string Text(char* s) => s == null ? null : new string(s);
    public static string Text(ATL.CString* s) => new string(CString_GetString(s));

    public static string WindowText(void* hwnd)
    {
        char* buf = (char*)New(1024);
        SendMessageW(hwnd, 0x000D, 512, (int)buf);
        return new string(buf);
    }

    /// <summary>The weight of the font a control was given with WM_SETFONT (0 for none).</summary>
    public static int FontWeight(void* hwnd)
    {
        var font = (void*)(uint)SendMessageW(hwnd, 0x0031, 0, 0);
        if (font == null) return 0;
        tagLOGFONTW lf;
        GetObjectW(font, sizeof(tagLOGFONTW), &lf);
        return lf.lfWeight;
    }

    /// <summary>The resource id of the bitmap a picture control holds (0 for none).</summary>
    public static uint ImageResource(void* hwnd) => Stub_BitmapResource((void*)(uint)SendMessageW(hwnd, 0x0173, 0, 0));
}

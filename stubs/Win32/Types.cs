// Stand-in: C# declarations of the outside types (Win32, MFC, ATL) the parts use, laid out as the
// parts read them under the 32-bit model: a pointer or handle held inside an object is a 4-byte slot,
// exposed here as a property of the pointer type. Objects live in the native stand-in's low arena.
using System.Runtime.InteropServices;

public struct HWND__ { public int unused; }
public struct HINSTANCE__ { public int unused; }
public struct HFONT__ { public int unused; }
public struct HBITMAP__ { public int unused; }

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _GUID
{
    public uint Data1;
    public ushort Data2;
    public ushort Data3;
    public fixed byte Data4[8];
}

public struct tagRECT { public int left, top, right, bottom; }

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public unsafe struct tagLOGFONTW
{
    public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    public fixed char lfFaceName[32];
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct _RTL_CRITICAL_SECTION { public int DebugInfo; }

public struct _LARGE_INTEGER { public long QuadPart; }

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public unsafe struct _OSVERSIONINFOW
{
    public uint dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    public fixed char szCSDVersion[128];
}

public struct _SP_DEVINFO_DATA { public uint cbSize; public _GUID ClassGuid; public uint DevInst; public uint Reserved; }
public struct _SP_DEVICE_INTERFACE_DATA { public uint cbSize; public _GUID InterfaceClassGuid; public uint Flags; public uint Reserved; }
[StructLayout(LayoutKind.Sequential, Pack = 2)]
public unsafe struct _SP_DEVICE_INTERFACE_DETAIL_DATA_W { public uint cbSize; public fixed char DevicePath[1]; }

// MFC. Sizes and the offsets the parts read follow 32-bit MFC.
[StructLayout(LayoutKind.Explicit, Size = 4)] public struct CObject { [FieldOffset(0)] public uint vptr; }
[StructLayout(LayoutKind.Explicit, Size = 4)] public struct CDumpContext { [FieldOffset(0)] public uint vptr; }
[StructLayout(LayoutKind.Explicit, Size = 24)] public struct CRuntimeClass { [FieldOffset(0)] public uint m_lpszClassName; }
[StructLayout(LayoutKind.Explicit, Size = 4)] public struct CPlex { [FieldOffset(0)] public uint pNext; }
[StructLayout(LayoutKind.Explicit, Size = 8)] public struct AFX_MSGMAP { [FieldOffset(0)] public uint pfnGetBaseMap; [FieldOffset(4)] public uint lpEntries; }
[StructLayout(LayoutKind.Explicit, Size = 16)] public struct AFX_MAINTAIN_STATE2 { [FieldOffset(0)] public uint m_pPrevModuleState; }

[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe struct AFX_MODULE_STATE
{
    [FieldOffset(12)] private uint _hCurrentResourceHandle;
    public HINSTANCE__* m_hCurrentResourceHandle { get => (HINSTANCE__*)_hCurrentResourceHandle; set => _hCurrentResourceHandle = (uint)value; }
}

[StructLayout(LayoutKind.Explicit, Size = 32)] public struct CCmdTarget { [FieldOffset(0)] public uint vptr; }

[StructLayout(LayoutKind.Explicit, Size = 124)]
public unsafe struct CWnd
{
    [FieldOffset(32)] private uint _hWnd;
    public HWND__* m_hWnd { get => (HWND__*)_hWnd; set => _hWnd = (uint)value; }
}
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CComboBox { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CListBox { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 148)] public struct CDialog { [FieldOffset(0)] public CWnd wnd; }

[StructLayout(LayoutKind.Explicit, Size = 8)]
public unsafe struct CGdiObject
{
    [FieldOffset(4)] private uint _hObject;
    public void* m_hObject { get => (void*)_hObject; set => _hObject = (uint)value; }
}
[StructLayout(LayoutKind.Explicit, Size = 8)] public struct CFont { [FieldOffset(0)] public CGdiObject gdi; }

[StructLayout(LayoutKind.Explicit, Size = 200)]
public struct CWinApp { [FieldOffset(172)] public uint m_dwRestartManagerSupportFlags; }
[StructLayout(LayoutKind.Explicit, Size = 64)] public struct CWinThread { [FieldOffset(0)] public uint vptr; }

[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe struct CDataExchange
{
    [FieldOffset(0)] public int m_bSaveAndValidate;
    [FieldOffset(4)] private uint _pDlgWnd;
    public CWnd* m_pDlgWnd { get => (CWnd*)_pDlgWnd; set => _pDlgWnd = (uint)value; }
}

[StructLayout(LayoutKind.Explicit, Size = 64)]
public struct CArchive { [FieldOffset(24)] public uint m_nMode; }

[StructLayout(LayoutKind.Explicit, Size = 20)] public struct CFile { [FieldOffset(4)] public uint m_hFile; }
[StructLayout(LayoutKind.Explicit, Size = 32)] public struct CFileException { [FieldOffset(8)] public int m_cause; }

[StructLayout(LayoutKind.Explicit, Size = 560)]
public unsafe struct CFileStatus
{
    [FieldOffset(0)] public long m_ctime;
    [FieldOffset(8)] public long m_mtime;
    [FieldOffset(16)] public long m_atime;
    [FieldOffset(24)] public ulong m_size;
    [FieldOffset(32)] public byte m_attribute;
    [FieldOffset(34)] public fixed char m_szFullName[260];
}

namespace ATL
{
    // A string object is one 4-byte slot pointing at its characters in the low arena.
    [StructLayout(LayoutKind.Explicit, Size = 4)] public struct CSimpleStringT { [FieldOffset(0)] public uint m_pszData; }
    [StructLayout(LayoutKind.Explicit, Size = 4)] public struct CStringT { [FieldOffset(0)] public uint m_pszData; }
    [StructLayout(LayoutKind.Explicit, Size = 4)] public struct CSimpleString { [FieldOffset(0)] public uint m_pszData; }
    [StructLayout(LayoutKind.Explicit, Size = 4)] public struct CString { [FieldOffset(0)] public uint m_pszData; }
    [StructLayout(LayoutKind.Explicit, Size = 4)] public struct IAtlStringMgr { [FieldOffset(0)] public uint vptr; }
    [StructLayout(LayoutKind.Explicit, Size = 16)] public struct CAtlTransactionManager { [FieldOffset(0)] public uint vptr; }
}

// The main frame's interfaces, handed to a component by the host stand-in, which fills the entries
// (a C++ interface's table of methods, called with the interface as first argument).
public unsafe struct IF_MainFrameOutput
{
    public delegate*<IF_MainFrameOutput*, char*, void> OutputText;
}
public unsafe struct IF_MainFrameAddin
{
    public delegate*<IF_MainFrameAddin*, char*, void*, void> Notify;
}

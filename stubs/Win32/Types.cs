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
// a message map entry: message, notification code, id range, signature, handler (a function pointer)
public unsafe struct AFX_MSGMAP_ENTRY { public uint nMessage, nCode, nID, nLastID, nSig; public void* pfn; }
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
// (a C++ interface's table of methods, called with the interface as first argument). An entry is a
// void* holding the function pointer: Mono 6.8 overflows its stack laying out a struct that has a
// function pointer field, so the entries are called through these helpers.
public unsafe struct IF_MainFrameOutput
{
    public void* pfnOutputText; // delegate*<IF_MainFrameOutput*, char*, void>
    public static void OutputText(IF_MainFrameOutput* self, char* text) => ((delegate*<IF_MainFrameOutput*, char*, void>)self->pfnOutputText)(self, text);
}
public unsafe struct IF_MainFrameAddin
{
    public void* pfnNotify; // delegate*<IF_MainFrameAddin*, char*, void*, void>
    public static void Notify(IF_MainFrameAddin* self, char* what, void* data) => ((delegate*<IF_MainFrameAddin*, char*, void*, void>)self->pfnNotify)(self, what, data);
    public void* pfnGetDeviceContext; // delegate*<IF_MainFrameAddin*, void*>: the frame's device context (setup component)
    public static void* GetDeviceContext(IF_MainFrameAddin* self) => ((delegate*<IF_MainFrameAddin*, void*>)self->pfnGetDeviceContext)(self);
}

// Used by the setup component (003_part): 32-bit MFC layouts where it reads them.
public struct HDC__ { public int unused; }
public struct HBRUSH__ { public int unused; }
public struct HRGN__ { public int unused; }
public struct HKEY__ { public int unused; }
public struct _TREEITEM { public int unused; }
public struct _IMAGELIST { public int unused; }
public struct __POSITION { public int unused; }
public struct tagPOINT { public int x, y; }
public struct tagSIZE { public int cx, cy; }
public struct _FILETIME { public uint dwLowDateTime, dwHighDateTime; }
public struct _EXCEPTION_POINTERS { public uint ExceptionRecord, ContextRecord; }
public struct _s__ThrowInfo { public uint attributes; }
public struct CPoint { public int x, y; }
public struct CRect { public int left, top, right, bottom; }
// OPENFILENAMEW as 32-bit code lays it out: lpstrFile at 28, nMaxFile at 32, lpstrInitialDir at 44, Flags at 52
[StructLayout(LayoutKind.Explicit, Size = 88)] public struct tagOFNW { [FieldOffset(0)] public uint lStructSize; }
// VARIANT: type at 0, value at 8
[StructLayout(LayoutKind.Explicit, Size = 16)] public struct tagVARIANT { [FieldOffset(0)] public ushort vt; [FieldOffset(8)] public int lVal; }
[StructLayout(LayoutKind.Explicit, Size = 16)] public struct _variant_t { [FieldOffset(0)] public tagVARIANT v; }
[StructLayout(LayoutKind.Explicit, Size = 16)] public struct COleVariant { [FieldOffset(0)] public tagVARIANT v; }
// CObList / CStringList: head, tail, count at 4, 8, 12; a node holds next, prev, data at 0, 4, 8
[StructLayout(LayoutKind.Explicit, Size = 28)]
public struct CObList
{
    [FieldOffset(4)] public uint m_pNodeHead;
    [FieldOffset(8)] public uint m_pNodeTail;
    [FieldOffset(12)] public int m_nCount;
    [StructLayout(LayoutKind.Explicit, Size = 12)] public struct CNode { [FieldOffset(0)] public uint pNext; [FieldOffset(4)] public uint pPrev; [FieldOffset(8)] public uint data; }
}
[StructLayout(LayoutKind.Explicit, Size = 28)] public struct CStringList { [FieldOffset(0)] public CObList list; }
[StructLayout(LayoutKind.Explicit, Size = 20)] public struct CStringArray { [FieldOffset(4)] public uint m_pData; [FieldOffset(8)] public int m_nSize; }
[StructLayout(LayoutKind.Explicit, Size = 28)] public struct CMapStringToOb { [FieldOffset(4)] public uint m_pHashTable; [FieldOffset(12)] public int m_nCount; }
[StructLayout(LayoutKind.Explicit, Size = 8)] public struct CSyncObject { [FieldOffset(4)] public uint m_hObject; }
[StructLayout(LayoutKind.Explicit, Size = 32)] public struct CCriticalSection { [FieldOffset(8)] public _RTL_CRITICAL_SECTION m_sect; }
[StructLayout(LayoutKind.Explicit, Size = 16)] public struct CSingleLock { [FieldOffset(0)] public uint m_pObject; [FieldOffset(8)] public int m_bAcquired; }
[StructLayout(LayoutKind.Explicit, Size = 8)] public struct CBrush { [FieldOffset(0)] public CGdiObject gdi; }
[StructLayout(LayoutKind.Explicit, Size = 8)] public struct CRgn { [FieldOffset(0)] public CGdiObject gdi; }
[StructLayout(LayoutKind.Explicit, Size = 8)] public struct CImageList { [FieldOffset(4)] public uint m_hImageList; }
[StructLayout(LayoutKind.Explicit, Size = 12)] public struct CDC { [FieldOffset(4)] public uint m_hDC; }
[StructLayout(LayoutKind.Explicit, Size = 84)] public struct CPaintDC { [FieldOffset(0)] public CDC dc; }
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CButton { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CEdit { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CStatic { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CTreeCtrl { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CHeaderCtrl { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] public struct CMFCHeaderCtrl { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 168)] public struct CPropertyPage { [FieldOffset(0)] public CDialog dlg; }
[StructLayout(LayoutKind.Explicit, Size = 204)] public struct CPropertySheet { [FieldOffset(0)] public CWnd wnd; }
// property grid: a property's edit flag at 100, name at 132, description at 136, value at 144
[StructLayout(LayoutKind.Explicit, Size = 260)] public struct CMFCPropertyGridCtrl { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 176)] public struct CMFCPropertyGridProperty { [FieldOffset(0)] public uint vptr; }
namespace ATL
{
    [StructLayout(LayoutKind.Explicit, Size = 4)] public struct CPath { [FieldOffset(0)] public CString m_strPath; }
}
namespace std
{
    [StructLayout(LayoutKind.Explicit, Size = 12)] public struct exception { [FieldOffset(0)] public uint vptr; }
}

/*
 * Declares the native entry points the managed methods below call through raw pointers: multimedia
 * timers, performance counters, the C runtime, MFC wrappers, window messages, SetupAPI and file
 * calls. The methods themselves work on native objects passed as a pointer t, reading and writing
 * fields at fixed byte offsets such as +16 or +32, so each offset must match the native layout.
 * Several lifecycles run through here. A communication link is closed, unloaded and reset. A
 * context allocates and frees an interface object. A firmware interface releases its library and
 * its static function pointers together. An emulator-selection dialog settles its timer and result
 * string on OK or Cancel.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class ModuleFunctions
{
    /// <summary>
    /// timeBeginPeriod and timeEndPeriod raise and restore the system timer resolution. Each
    /// timeBeginPeriod call must be matched by a timeEndPeriod with the same value, or the raised
    /// resolution stays in force for the process.
    /// </summary>
    [DllImport("WINMM.dll", EntryPoint = "timeEndPeriod", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint timeEndPeriod(uint p0);

    /// <summary>
    /// timeGetTime returns milliseconds as a 32-bit unsigned value, so it wraps after 2^32 ms,
    /// about 49.7 days. Differences taken by unsigned subtraction still give the right interval
    /// across one wrap: 5 - 4294967291 gives 10 ms.
    /// </summary>
    [DllImport("WINMM.dll", EntryPoint = "timeGetTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint timeGetTime();

    [DllImport("WINMM.dll", EntryPoint = "timeBeginPeriod", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint timeBeginPeriod(uint p0);

    /// <summary>
    /// QueryPerformanceCounter returns a tick count and QueryPerformanceFrequency returns ticks per
    /// second. Elapsed seconds are the tick difference divided by the frequency, so 3,000,000 ticks
    /// at a frequency of 10,000,000 is 0.3 seconds. Both write through the pointer and return
    /// nonzero on success.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "QueryPerformanceCounter", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QueryPerformanceCounter(_LARGE_INTEGER* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "QueryPerformanceFrequency", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QueryPerformanceFrequency(_LARGE_INTEGER* p0);

    /// <summary>
    /// wcstombs_s converts a wide string to multibyte. p0 receives the number of bytes written
    /// including the terminator, p1 and p2 are the destination and its size, p3 is the source and
    /// p4 is the most characters to convert.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcstombs_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

    /// <summary>
    /// Three CString_Construct overloads share the entry point name CString_Construct, and the C#
    /// parameter list selects which one is bound. With ThisCall the first pointer is passed as the
    /// object being constructed.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Construct(ATL.CString* p0, ATL.CString* p1);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Assign_Psz", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Assign(ATL.CString* p0, char* p1);

    /// <summary>
    /// FreeLibrary returns nonzero on success. A module stays mapped until every LoadLibraryW on it
    /// has been matched by a FreeLibrary.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    /// <summary>
    /// CString_GetString returns a pointer into the string's own buffer, so it is usable only until
    /// that string is changed or destroyed. The callers below pass it straight into another call.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_GetString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* CString_GetString(ATL.CSimpleString* p0);

    /// <summary>
    /// LoadLibraryW returns null when the module cannot be loaded. A handle it returns is released
    /// with FreeLibrary.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    [DllImport("MSVCR100.dll", EntryPoint = "operator_delete_array", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0);

    [DllImport("MSVCR100.dll", EntryPoint = "operator_delete", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// CString_Empty leaves a zero-length string. The dialog handlers and MyIF_OnNotify use it to
    /// report no selection or no config info.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_Empty", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CString_Empty(ATL.CSimpleString* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Destruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CString_Destruct(ATL.CString* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Construct(ATL.CString* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Append", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Append(ATL.CString* p0, char* p1);

    /// <summary>
    /// CString_Find returns the zero-based index of the first match at or after position p2, or -1
    /// when there is none. SelectEmulatorDialog_OnOK tests the string overload against -1.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_Find", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CString_Find(ATL.CString* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Find_Psz", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CString_Find(ATL.CString* p0, char* p1, int p2);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Left", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Left(ATL.CString* p0, ATL.CString* p1, int p2);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Right", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Right(ATL.CString* p0, ATL.CString* p1, int p2);

    [DllImport("USER32.dll", EntryPoint = "MessageBoxW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Assign", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Assign(ATL.CString* p0, ATL.CString* p1);

    [DllImport("mfc100u.dll", EntryPoint = "AfxGetThread", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinThread* AfxGetThread();

    [DllImport("mfc100u.dll", EntryPoint = "CString_GetLength", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CString_GetLength(ATL.CSimpleString* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Construct_Psz", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Construct(ATL.CString* p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "CString_LoadString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CString_LoadString(ATL.CString* p0, uint p1);

    [DllImport("mfc100u.dll", EntryPoint = "MaintainState_Destruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MaintainState_Destruct(AFX_MAINTAIN_STATE2* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// MaintainState_Construct, given the pointer from AfxGetStaticModuleState, switches the active
    /// MFC module state. MaintainState_Destruct restores the previous state, so each construct must
    /// be paired with a destruct on the same object.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "MaintainState_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MAINTAIN_STATE2* MaintainState_Construct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [DllImport("MSVCR100.dll", EntryPoint = "operator_new", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// CString_IsEmpty returns a one-byte value and CString_GetAt a two-byte value, so the
    /// MarshalAs attributes fix the marshalled return size to match.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_IsEmpty", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CString_IsEmpty(ATL.CSimpleString* p0);

    /// <summary>
    /// CString_Compare returns zero when the strings match and a negative or positive value for
    /// ordering. CString_Equals relies only on the zero case.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_Compare", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CString_Compare(ATL.CString* p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "CString_MakeUpper", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_MakeUpper(ATL.CString* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CString_MakeLower", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_MakeLower(ATL.CString* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CString_TrimRight", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_TrimRight(ATL.CString* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Mid", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Mid(ATL.CString* p0, ATL.CString* p1, int p2, int p3);

    [DllImport("mfc100u.dll", EntryPoint = "CString_SpanExcluding", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_SpanExcluding(ATL.CString* p0, ATL.CString* p1, char* p2);

    /// <summary>
    /// GetPrivateProfileStringW reads a key from an INI-format file. Its arguments are, in order,
    /// section, key, default, output buffer, buffer size in characters and file name. It returns
    /// the number of characters copied, not counting the terminator, and truncates when the buffer
    /// is too small.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

    /// <summary>
    /// wcstoul reports through p1 the position where parsing stopped, and p2 is the number base.
    /// With base 16 it reads "1A" as 26, and the stop pointer shows whether any digits were
    /// consumed.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcstoul", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint wcstoul(char* p0, char** p1, int p2);

    [DllImport("mfc100u.dll", EntryPoint = "CString_GetAt", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U2)]
    internal static extern unsafe char CString_GetAt(ATL.CSimpleString* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Append", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Append(ATL.CString* p0, ATL.CSimpleString* p1);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Replace", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CString_Replace(ATL.CString* p0, [MarshalAs(UnmanagedType.U2)] char p1, [MarshalAs(UnmanagedType.U2)] char p2);

    [DllImport("mfc100u.dll", EntryPoint = "CString_TrimLeft", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_TrimLeft(ATL.CString* p0);

    /// <summary>
    /// This Dialog_Create takes the template as a character pointer. The uint overload further down
    /// converts a resource ID into that form.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Dialog_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Dialog_Create(CDialog* p0, char* p1, CWnd* p2);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_OnCancel", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Dialog_OnCancel(CDialog* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_OnOK", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Dialog_OnOK(CDialog* p0);

    [DllImport("USER32.dll", EntryPoint = "KillTimer", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int KillTimer(HWND__* p0, uint p1);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_ShowWindow", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Wnd_ShowWindow(CWnd* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "ListBox_GetText", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ListBox_GetText(CListBox* p0, int p1, ATL.CString* p2);

    /// <summary>
    /// SendMessageW returns the window procedure's result as an int. The list-box helpers below use
    /// it as an index or a count.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "SendMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("MSVCR100.dll", EntryPoint = "operator_new_array", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* NewArray(uint p0);

    /// <summary>
    /// GetLastError reads the calling thread's last error code directly. Because every declaration
    /// here sets SetLastError, the runtime also saves that code after each call.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// SetupDiGetDeviceInterfaceDetailW is commonly called twice. The first call passes a null
    /// buffer and size 0, so it fails with an insufficient-buffer error and p4 receives the
    /// required size. The second call passes a buffer of that size with its cbSize field set.
    /// </summary>
    [DllImport("SETUPAPI.dll", EntryPoint = "SetupDiGetDeviceInterfaceDetailW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetupDiGetDeviceInterfaceDetailW(void* p0, _SP_DEVICE_INTERFACE_DATA* p1, _SP_DEVICE_INTERFACE_DETAIL_DATA_W* p2, uint p3, uint* p4, _SP_DEVINFO_DATA* p5);

    /// <summary>
    /// Every handle returned by SetupDiGetClassDevsW must be released with
    /// SetupDiDestroyDeviceInfoList.
    /// </summary>
    [DllImport("SETUPAPI.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetupDiDestroyDeviceInfoList(void* p0);

    /// <summary>
    /// SetupDiEnumDeviceInterfaces is called with the index p3 counting up from 0. It returns zero
    /// once the index passes the last interface.
    /// </summary>
    [DllImport("SETUPAPI.dll", EntryPoint = "SetupDiEnumDeviceInterfaces", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetupDiEnumDeviceInterfaces(void* p0, _SP_DEVINFO_DATA* p1, _GUID* p2, uint p3, _SP_DEVICE_INTERFACE_DATA* p4);

    [DllImport("SETUPAPI.dll", EntryPoint = "SetupDiGetClassDevsW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SetupDiGetClassDevsW(_GUID* p0, char* p1, HWND__* p2, uint p3);

    /// <summary>
    /// UuidFromStringW takes a ushort pointer where the other declarations take char pointers. Both
    /// are 16-bit code units, so the same buffer can be passed with a cast.
    /// </summary>
    [DllImport("RPCRT4.dll", EntryPoint = "UuidFromStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UuidFromStringW(ushort* p0, _GUID* p1);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_Default", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Wnd_Default(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_SetFocus", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* Wnd_SetFocus(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_GetDlgItem", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* Wnd_GetDlgItem(CWnd* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_EnableWindow", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Wnd_EnableWindow(CWnd* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_SetDlgItemText", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Wnd_SetDlgItemText(CWnd* p0, int p1, char* p2);

    /// <summary>
    /// GetVersionExW requires the structure's size field to be set before the call, or the call
    /// fails.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GetVersionExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetVersionExW(_OSVERSIONINFOW* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_OnInitDialog", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Dialog_OnInitDialog(CDialog* p0);

    /// <summary>
    /// DDX_Control and DDX_Text are free functions, so they use StdCall rather than ThisCall and
    /// take the data-exchange object as an ordinary first argument.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "DDX_Control", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

    [DllImport("mfc100u.dll", EntryPoint = "DDX_Text", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.CString* p2);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* Wnd_Construct(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_Destruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Wnd_Destruct(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "ListBox_Destruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ListBox_Destruct(CListBox* p0);

    [DllImport("USER32.dll", EntryPoint = "EnableWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_Destruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Dialog_Destruct(CDialog* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDialog* Dialog_Construct(CDialog* p0, uint p1, CWnd* p2);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_GetThisClass", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* Dialog_GetThisClass();

    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("mfc100u.dll", EntryPoint = "AfxGetModuleState", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("mfc100u.dll", EntryPoint = "File_GetStatus", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int File_GetStatus(char* p0, CFileStatus* p1, ATL.CAtlTransactionManager* p2);

    [DllImport("KERNEL32.dll", EntryPoint = "GetSystemDefaultUILanguage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort GetSystemDefaultUILanguage();

    [DllImport("mfc100u.dll", EntryPoint = "WinApp_InitInstance", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WinApp_InitInstance(CWinApp* p0);

    [DllImport("mfc100u.dll", EntryPoint = "WinApp_Destruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WinApp_Destruct(CWinApp* p0);

    [DllImport("mfc100u.dll", EntryPoint = "WinApp_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinApp* WinApp_Construct(CWinApp* p0, char* p1);

    /// <summary>
    /// CString_Concatenate uses Cdecl and takes a destination followed by two pointer-and-length
    /// pairs.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_Concatenate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CString_Concatenate(ATL.CSimpleString* p0, char* p1, int p2, char* p3, int p4);

    [DllImport("mfc100u.dll", EntryPoint = "CString_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CString* CString_Construct(ATL.CString* p0, ATL.IAtlStringMgr* p1);

    [DllImport("mfc100u.dll", EntryPoint = "CString_GetManager", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* CString_GetManager(ATL.CString* p0);

    /// <summary>
    /// File_Read returns the number of bytes actually read, which can be fewer than p2 at the end
    /// of the file. File_GetLength returns a 64-bit length, so a length above uint.MaxValue cannot
    /// be read in a single call.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "File_Read", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint File_Read(CFile* p0, void* p1, uint p2);

    [DllImport("mfc100u.dll", EntryPoint = "File_GetLength", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong File_GetLength(CFile* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_DoModal", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Dialog_DoModal(CDialog* p0);

    /// <summary>
    /// _wtoi and _wtol return 0 when the text does not start with a number. A result of 0 therefore
    /// does not by itself distinguish a parsed zero from bad input.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wtoi(char* p0);

    [DllImport("MSVCR100.dll", EntryPoint = "_wtol", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wtol(char* p0);

    [DllImport("mfc100u.dll", EntryPoint = "File_Close", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void File_Close(CFile* p0);

    [DllImport("mfc100u.dll", EntryPoint = "File_Open", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int File_Open(CFile* p0, char* p1, uint p2, CFileException* p3);

    [DllImport("mfc100u.dll", EntryPoint = "File_Destruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void File_Destruct(CFile* p0);

    [DllImport("mfc100u.dll", EntryPoint = "File_Construct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CFile* File_Construct(CFile* p0);

    /// <summary>
    /// wcscpy_s takes the destination size in characters, including room for the terminator.
    /// MyIF_GetConfigInfo checks the length first so that the copy fits.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    [DllImport("KERNEL32.dll", EntryPoint = "DeleteCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Unloads the communication link library and clears the state that depends on it. The handle
    /// at offset 16 is reset here, which marks the link as unloaded.
    /// </summary>
    internal static unsafe void CommuniLink_Unload(CCommuniLink* t)
    {
        // Offset 16 holds the loaded module handle. When it is null there is nothing to unload, so
        // a second call returns without doing anything.
        if (*(HINSTANCE__**)((byte*)t + 16) != null)
        {
            // CommuniLink_Close runs on the link before FreeLibrary, while the loaded module is still mapped.
            // Moving it after the free would make it work against unloaded code.
            CommuniLink_Close(t);
            FreeLibrary(*(HINSTANCE__**)((byte*)t + 16));
            *(HINSTANCE__**)((byte*)t + 16) = null;
            // The loop clears twelve 4-byte fields at offsets 24, 28 and so on up to 68, since (68
            // - 24) / 4 + 1 = 12. Offset 20, which CommuniLink_GetLinkHandle reads, lies outside
            // this range and keeps its value.
            for (int offset = 24; offset <= 68; offset += 4)
            {
                *(int*)((byte*)t + offset) = 0;
            }
        }
    }

    /// <summary>
    /// Returns the int at offset 20 without checking whether a library is loaded at offset 16.
    /// </summary>
    internal static unsafe int CommuniLink_GetLinkHandle(CCommuniLink* t)
    {
        return *(int*)((byte*)t + 20);
    }

    /// <summary>
    /// Builds the context in place at t. It zeroes the four ints at offsets 0 to 12 and stores a
    /// newly built interface object at offset 16, then returns t so the caller can use the result
    /// of construction directly.
    /// </summary>
    internal static unsafe CDLLContext* DLLContext_Construct(CDLLContext* t)
    {
        *(int*)t = 0;
        *(int*)((byte*)t + 4) = 0;
        *(int*)((byte*)t + 8) = 0;
        *(int*)((byte*)t + 12) = 0;
        // The 620-byte allocation must match the size MyIF_Construct expects to initialise. If the object
        // layout grows, this constant must grow with it.
        CRFP_E1E20_MyIF* memory = (CRFP_E1E20_MyIF*)@new(620u);
        // constructed tells the finally block whether construction completed, so the raw block is
        // freed only on the failure path.
        bool constructed = false;
        CRFP_E1E20_MyIF* myIf;
        try
        {
            // A null allocation leaves a null interface pointer in the context instead of calling
            // MyIF_Construct on it. DLLContext_Destruct checks for that null.
            myIf = memory != null ? MyIF_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            // If MyIF_Construct throws, constructed stays false and the raw block is released here so it does
            // not leak. On success the block is owned by the context and freed in
            // DLLContext_Destruct.
            if (!constructed)
            {
                delete(memory);
            }
        }
        *(CRFP_E1E20_MyIF**)((byte*)t + 16) = myIf;
        return t;
    }

    /// <summary>
    /// Releases only the interface object at offset 16, since the ints at offsets 0 to 12 hold
    /// nothing to free. A null pointer there, as left by a failed allocation, is skipped.
    /// </summary>
    internal static unsafe void DLLContext_Destruct(CDLLContext* t)
    {
        CRFP_E1E20_MyIF* myIf = *(CRFP_E1E20_MyIF**)((byte*)t + 16);
        if (myIf != null)
        {
            // MyIF_Destruct tears the interface object down before delete releases its memory. Reversing the
            // two calls would make MyIF_Destruct run on freed memory.
            MyIF_Destruct(myIf);
            delete(myIf);
        }
    }

    internal static unsafe CRuntimeClass* SelectEmulatorDialog_GetRuntimeClass()
    {
        return Dialog_GetThisClass();
    }

    /// <summary>
    /// Binds control 1004 to the string at offset 148 and control 1006 to the window object at
    /// offset 152. SelectEmulatorDialog_OnOK reads the list text through that same object at offset
    /// 152.
    /// </summary>
    internal static unsafe void SelectEmulatorDialog_DoDataExchange(CE1E20_Dialog_SelectEmulator* t, CDataExchange* pDX)
    {
        DDX_Text(pDX, 1004, (ATL.CString*)((byte*)t + 148));
        DDX_Control(pDX, 1006, (CWnd*)((byte*)t + 152));
    }

    internal static unsafe void SelectEmulatorDialog_OnTimer(CE1E20_Dialog_SelectEmulator* t, uint nIDEvent)
    {
        // The OK button (ID 1) is enabled and focused only while SelectEmulatorDialog_ListEmulators reports a nonzero result.
        // Otherwise it stays disabled, so OK cannot be pressed without one.
        if (SelectEmulatorDialog_ListEmulators(t) != 0)
        {
            Wnd_SetFocus(Wnd_GetDlgItem((CWnd*)t, 1));
            Wnd_EnableWindow(Wnd_GetDlgItem((CWnd*)t, 1), 1);
        }
        else
        {
            Wnd_EnableWindow(Wnd_GetDlgItem((CWnd*)t, 1), 0);
        }
        // Wnd_Default passes the timer message on to default processing after the button state has
        // been updated, whichever branch ran.
        Wnd_Default((CWnd*)t);
    }

    internal static unsafe void SelectEmulatorDialog_OnOK(CE1E20_Dialog_SelectEmulator* t)
    {
        // Offset 184 is the window handle of the list-box object at offset 152: 152 + 32, the same
        // +32 handle offset the other helpers read. The message result is used as the list index
        // for ListBox_GetText.
        int selection = SendMessageW(*(HWND__**)((byte*)t + 184), 392u, 0u, 0);
        ATL.CString* selectedText = (ATL.CString*)((byte*)t + 276);
        ListBox_GetText((CListBox*)((byte*)t + 152), selection, selectedText);
        // If the selected line contains the string held at offset 564, the result is emptied, so
        // such a line reaches the caller as no selection. For example, with a selected line "ABC"
        // and that string "BC", Find returns 1 rather than -1, and the result becomes empty.
        if (CString_Find(selectedText, CString_GetString((ATL.CSimpleString*)((byte*)t + 564)), 0) != -1)
        {
            CString_Empty((ATL.CSimpleString*)selectedText);
        }
        // Offset 560 holds the active timer ID, with 0 meaning none. The timer is killed on the
        // dialog's own window handle at offset 32, and the ID is reset so that a later handler
        // does not kill it again.
        uint timerEventID = *(uint*)((byte*)t + 560);
        if (timerEventID != 0u)
        {
            KillTimer(*(HWND__**)((byte*)t + 32), timerEventID);
            *(uint*)((byte*)t + 560) = 0;
        }
        // Dialog_OnOK runs last, after the result string and the timer are settled, so anything
        // reading offset 276 after the dialog ends sees the final value.
        Dialog_OnOK((CDialog*)t);
    }

    internal static unsafe void SelectEmulatorDialog_OnCancel(CE1E20_Dialog_SelectEmulator* t)
    {
        // Cancel empties the result string at offset 276 first, so a cancelled dialog always
        // reports an empty selection.
        CString_Empty((ATL.CSimpleString*)((byte*)t + 276));
        // The timer teardown mirrors SelectEmulatorDialog_OnOK: the timer is killed only when the
        // ID at offset 560 is nonzero, and the ID is then reset to 0.
        uint timerEventID = *(uint*)((byte*)t + 560);
        if (timerEventID != 0u)
        {
            KillTimer(*(HWND__**)((byte*)t + 32), timerEventID);
            *(uint*)((byte*)t + 560) = 0;
        }
        Dialog_OnCancel((CDialog*)t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CString_Equals(ATL.CString* str1, ATL.CString* str2)
    {
        // Compares str1 against str2's character buffer, and only a compare result of zero counts
        // as equal.
        return CString_Compare(str1, CString_GetString((ATL.CSimpleString*)str2)) == 0;
    }

    internal static unsafe int Dialog_Create(CDialog* t, uint nIDTemplate, CWnd* pParentWnd)
    {
        // Truncates the resource ID to 16 bits and turns it into a pointer value, the
        // integer-resource form the char* overload accepts. An ID of 0x10001 would become 1.
        return Dialog_Create(t, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// Both list-box helpers send to the window handle at offset 32 of the list-box object.
    /// AddString passes the item's address as the last argument, casting a pointer to int, which
    /// assumes 32-bit pointers just as the 4-byte field offsets in this class do.
    /// </summary>
    internal static unsafe int ListBox_AddString(CListBox* t, char* lpszItem)
    {
        return SendMessageW(*(HWND__**)((byte*)t + 32), 384u, 0u, (int)lpszItem);
    }

    internal static unsafe int ListBox_GetCount(CListBox* t)
    {
        return SendMessageW(*(HWND__**)((byte*)t + 32), 395u, 0u, 0);
    }

    /// <summary>
    /// Object_Serialize, Object_AssertValid, Object_Dump and Wnd_DoDataExchange have empty bodies,
    /// so calling them has no effect.
    /// </summary>
    internal static unsafe void Object_Serialize(CObject* t, CArchive* ar)
    {
    }

    internal static unsafe void Object_AssertValid(CObject* t)
    {
    }

    internal static unsafe void Object_Dump(CObject* t, CDumpContext* dc)
    {
    }

    internal static unsafe void Wnd_DoDataExchange(CWnd* t, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Calls USER32 EnableWindow directly on the handle at offset 32 rather than going through
    /// Wnd_EnableWindow, so it has an effect only once the window has a handle.
    /// </summary>
    internal static unsafe void Wnd_Disable(CWnd* t)
    {
        EnableWindow(*(HWND__**)((byte*)t + 32), 0);
    }

    internal static unsafe void Wnd_Enable(CWnd* t)
    {
        EnableWindow(*(HWND__**)((byte*)t + 32), 1);
    }

    /// <summary>
    /// The int at offset 0 is the loaded flag. When it is nonzero, the out pointer is set to the
    /// settings block at offset 8 and the flag value itself is returned. When it is zero,
    /// *_ppFpgaSettings is left untouched, so a caller must check the return value before using it.
    /// </summary>
    internal static unsafe int EnvFile_GetFpgaSettings(CE1E20_EnvFile* t, _emu_fpga_info** _ppFpgaSettings)
    {
        int isLoaded = *(int*)t;
        if (isLoaded != 0)
        {
            *_ppFpgaSettings = (_emu_fpga_info*)((byte*)t + 8);
        }
        else
        {
            isLoaded = 0;
        }
        return isLoaded;
    }

    /// <summary>
    /// Uses the same loaded flag at offset 0. Mode entries are 8 bytes apart starting at offset 56,
    /// so mode 0 maps to t + 56 and mode 1 to t + 64. A mode of 2 or more returns 0 and leaves
    /// *_ppModeEntry untouched.
    /// </summary>
    internal static unsafe int EnvFile_GetModeEntry(CE1E20_EnvFile* t, MODE_ENTRY_TYPE _eMode, _mode_entry** _ppModeEntry)
    {
        int entryFound = *(int*)t;
        if (entryFound != 0)
        {
            if ((int)_eMode < 2)
            {
                *_ppModeEntry = (_mode_entry*)((byte*)t + 56 + (int)_eMode * 8);
            }
            else
            {
                entryFound = 0;
            }
        }
        return entryFound;
    }

    /// <summary>
    /// Releases nothing, so the firmware library stays loaded unless FwIf_UnloadLibrary is called.
    /// </summary>
    internal static unsafe void FwIf_Destruct(CE1E20_FwIf* t)
    {
    }

    /// <summary>
    /// The library handle sits at offset 0. With no library loaded, the method goes straight to
    /// clearing offset 20 and still reports FWIF_OK.
    /// </summary>
    internal static unsafe E_E1E20_FWIF FwIf_UnloadLibrary(CE1E20_FwIf* t)
    {
        HINSTANCE__* library = *(HINSTANCE__**)t;
        if (library != null)
        {
            // Only a return of exactly 1 counts as success. On failure the method returns at once
            // and leaves the handle, the function pointers and offset 20 unchanged, so a later
            // call can try again.
            if (FreeLibrary(library) != 1)
            {
                return E_E1E20_FWIF.FWIF_ERR_FREELIBRARY;
            }
            *(HINSTANCE__**)t = null;
            // Each static function pointer taken from the library is nulled once the library is
            // freed, since it would otherwise point into unmapped code. These pointers are static,
            // so they are shared by every firmware-interface object.
            FFWE20Cmd_INIT = null;
            FFWE20Cmd_TRANS_FDT = null;
            FFWE20Cmd_TRANS_LV0 = null;
            FFWCmd_GetUSBTS = null;
            FFWCmd_SetUSBTS = null;
            FFWE20Cmd_GetEINF = null;
            FFWE20Cmd_MONP_OPEN = null;
            FFWE20Cmd_MONP_SEND = null;
            FFWE20Cmd_MONP_CLOSE = null;
            FFWE20Cmd_DCNF_OPEN = null;
            FFWE20Cmd_DCNF_SEND = null;
            FFWE20Cmd_DCNF_CLOSE = null;
            FFWE20Cmd_EXTPWR = null;
            FFWFDTCmd_SetSCICTRL = null;
            FFWFDTCmd_GetSCICTRL = null;
            FFWFDTCmd_TGTMCUINF = null;
            FFWE20Cmd_TGTMCUON = null;
            FFWE20Cmd_SetEXPORTDIR = null;
            FFWE20Cmd_SetEXPORTLVL = null;
            FFWE20Cmd_GetEXPORTLVL = null;
            FFWE20Cmd_SetEXDATAOUT = null;
            FFWE20Cmd_GetEXDATAIN = null;
            FFWFDTCmd_EXDATAOUTIN = null;
            FFWCmd_SetTMOUT = null;
            FFWCmd_GetTMOUT = null;
            FFWFDTCmd_SetMTMOUT = null;
            FFWFDTCmd_GetMTMOUT = null;
            FFWE20Cmd_SetSCIBR = null;
            FFWE20Cmd_GetSCIBR = null;
            FFWMCUCmd_SREST = null;
            FFWMCUCmd_REST = null;
            FFWE20Cmd_CPUW = null;
            FFWE20Cmd_CPUR = null;
            FFWE20Cmd_SetSELID = null;
            FFWE20Cmd_GetSELID = null;
            FFWE20Cmd_MONPALL_OPEN = null;
            FFWE20Cmd_MONPALL_SEND = null;
            FFWE20Cmd_MONPALL_CLOSE = null;
            FFWE20Cmd_MONPFDT_OPEN = null;
            FFWE20Cmd_MONPFDT_SEND = null;
            FFWE20Cmd_MONPFDT_CLOSE = null;
            FFWE20Cmd_SUMCHECK = null;
            FFWE20Cmd_SetEXCONFIG = null;
            FFWE20Cmd_SetFRMINTERVAL = null;
            FFWE20Cmd_SetPKTINTERVAL = null;
        }
        *(int*)((byte*)t + 20) = 0;
        return E_E1E20_FWIF.FWIF_OK;
    }

    /// <summary>
    /// GetInfo1 and GetInfo2 return offsets 8 and 12 as stored, without the refresh that
    /// FwIf_RefreshAndGetStatus performs first.
    /// </summary>
    internal static unsafe uint FwIf_GetInfo1(CE1E20_FwIf* t)
    {
        return *(uint*)((byte*)t + 8);
    }

    internal static unsafe uint FwIf_GetInfo2(CE1E20_FwIf* t)
    {
        return *(uint*)((byte*)t + 12);
    }

    internal static unsafe int FwIf_RefreshAndGetStatus(CE1E20_FwIf* t)
    {
        // FwIf_Refresh refreshes the status before the field at offset 16 is read. Without the call, this
        // method returns whatever value was last stored.
        FwIf_Refresh(t);
        return *(int*)((byte*)t + 16);
    }

    internal static unsafe void App_Destruct(CRFP_E1E20App* t)
    {
        WinApp_Destruct((CWinApp*)t);
    }

    /// <summary>
    /// The recovery settings are constants: a ping interval of 5000, a null recovery parameter and
    /// no restart flags, whatever t holds.
    /// </summary>
    internal static unsafe uint WinApp_GetApplicationRecoveryPingInterval(CWinApp* t)
    {
        return 5000u;
    }

    internal static unsafe void* WinApp_GetApplicationRecoveryParameter(CWinApp* t)
    {
        return null;
    }

    internal static unsafe uint WinApp_GetApplicationRestartFlags(CWinApp* t)
    {
        return 0u;
    }

    /// <summary>
    /// Each Supports, Restore and Reopen method masks one bit of the flag word at offset 172 and
    /// returns the bit itself, not 1. With flags 0x24, RestoreAutosavedFilesAtRestart returns 0x20,
    /// SupportsAutosaveAtRestart returns 4 and the other four return 0.
    /// </summary>
    internal static unsafe int WinApp_RestoreAutosavedFilesAtRestart(CWinApp* t)
    {
        return *(int*)((byte*)t + 172) & 0x20;
    }

    internal static unsafe int WinApp_ReopenPreviousFilesAtRestart(CWinApp* t)
    {
        return *(int*)((byte*)t + 172) & 0x10;
    }

    internal static unsafe int WinApp_SupportsAutosaveAtRestart(CWinApp* t)
    {
        return *(int*)((byte*)t + 172) & 4;
    }

    internal static unsafe int WinApp_SupportsAutosaveAtInterval(CWinApp* t)
    {
        return *(int*)((byte*)t + 172) & 8;
    }

    internal static unsafe int WinApp_SupportsApplicationRecovery(CWinApp* t)
    {
        return *(int*)((byte*)t + 172) & 2;
    }

    internal static unsafe int WinApp_SupportsRestartManager(CWinApp* t)
    {
        return *(int*)((byte*)t + 172) & 1;
    }

    /// <summary>
    /// The component reports version 1.0 from constants, and MyIF_GetMajorVersion and
    /// MyIF_GetMinorVersion report the same.
    /// </summary>
    internal static unsafe uint Component_GetMajorVersion(CRFP_E1E20_Component* t)
    {
        return 1u;
    }

    internal static unsafe uint Component_GetMinorVersion(CRFP_E1E20_Component* t)
    {
        return 0u;
    }

    /// <summary>
    /// Ignores t and initialises the shared g_pContext with both main-frame interfaces. It returns
    /// 0 without checking anything.
    /// </summary>
    internal static unsafe int Component_Initialize(CRFP_E1E20_Component* t, IF_MainFrameAddin* _pMainFrameAddin, IF_MainFrameOutput* _pMainFrameOutput)
    {
        DLLContext_Initialize(g_pContext, _pMainFrameAddin, _pMainFrameOutput);
        return 0;
    }

    /// <summary>
    /// Returns 0 and writes nothing into _lpstrMessage, so the caller's buffer keeps whatever it
    /// already held.
    /// </summary>
    internal static unsafe int Component_GetErrorMessage(CRFP_E1E20_Component* t, int _hErrID, sbyte* _lpstrMessage, uint _dwStrSize)
    {
        return 0;
    }

    /// <summary>
    /// Compares the two 16-byte GUIDs byte by byte and stops at the first difference, returning 1
    /// only when all 16 bytes match. Two GUIDs that differ only in their last byte are found
    /// unequal at index 15.
    /// </summary>
    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        byte* left = (byte*)rguid1;
        byte* right = (byte*)rguid2;
        for (int index = 0; index < 16; index++)
        {
            if (left[index] != right[index])
            {
                return 0;
            }
        }
        return 1;
    }

    /// <summary>
    /// The firmware-write status passed to this callback is ignored.
    /// </summary>
    internal static void Callback_FromFfw(FFWENM_CALLBACKFUNC_FWRITE_STATUS eFwriteMessage)
    {
    }

    internal static unsafe uint MyIF_GetMajorVersion(CRFP_E1E20_MyIF* t)
    {
        return 1u;
    }

    internal static unsafe uint MyIF_GetMinorVersion(CRFP_E1E20_MyIF* t)
    {
        return 0u;
    }

    /// <summary>
    /// The config string lives at offset 28. A length equal to or greater than dwStrSize fails
    /// because the copy also needs room for the terminator: 10 characters fit in a buffer of 11 but
    /// not in a buffer of 10.
    /// </summary>
    internal static unsafe int MyIF_GetConfigInfo(CRFP_E1E20_MyIF* t, char* _lpstrConfigInfo, uint dwStrSize)
    {
        int hresult = 0;
        ATL.CSimpleString* configInfo = (ATL.CSimpleString*)((byte*)t + 28);
        if ((uint)CString_GetLength(configInfo) >= dwStrSize)
        {
            // On failure the caller's buffer is not written, and the fixed code -2147467259 is
            // returned instead of 0.
            hresult = -2147467259;
        }
        else
        {
            // The result of wcscpy_s is not checked. The length test above is what keeps the copy
            // within the buffer.
            wcscpy_s(_lpstrConfigInfo, dwStrSize, CString_GetString(configInfo));
        }
        return hresult;
    }

    /// <summary>
    /// Event IDs 0, 1 and 2 clear the config string, so a following MyIF_GetConfigInfo copies an
    /// empty string. Any other ID changes nothing, and the method always returns 0.
    /// </summary>
    internal static unsafe int MyIF_OnNotify(CRFP_E1E20_MyIF* t, uint nIDEvent)
    {
        switch (nIDEvent)
        {
            case 0u:
            case 1u:
            case 2u:
                CString_Empty((ATL.CSimpleString*)((byte*)t + 28));
                break;
        }

        return 0;
    }

    internal static unsafe void MyIF_Close(CRFP_E1E20_MyIF* t)
    {
        // Offset 4 holds the firmware interface, which may be null, and offset 16 holds the
        // communication link.
        CE1E20_FwIf* fwIf = *(CE1E20_FwIf**)((byte*)t + 4);
        // CommuniLink_Close runs on the link only when there is no firmware interface, or when FwIf_CheckFirmware reports OK or
        // WARNING. FwIf_CheckFirmware can be called twice here. The link's unload after it runs in every case.
        if (fwIf == null || FwIf_CheckFirmware(fwIf) == E_E1E20_FWIF.FWIF_OK || FwIf_CheckFirmware(*(CE1E20_FwIf**)((byte*)t + 4)) == E_E1E20_FWIF.FWIF_WARNING)
        {
            // CommuniLink_Unload below also calls CommuniLink_Close when the link's library is
            // still loaded. The link is therefore closed even when this condition is false, and
            // may be closed twice when it is true.
            CommuniLink_Close(*(CCommuniLink**)((byte*)t + 16));
        }
        // The link is unloaded before the firmware library, if there is one, is freed. The field
        // at offset 572 is then cleared to mark the interface as closed.
        CommuniLink_Unload(*(CCommuniLink**)((byte*)t + 16));
        if (fwIf != null)
        {
            // The result of FwIf_UnloadLibrary is ignored, so a failed FreeLibrary still ends with
            // offset 572 cleared.
            FwIf_UnloadLibrary(fwIf);
        }
        *(int*)((byte*)t + 572) = 0;
    }
}

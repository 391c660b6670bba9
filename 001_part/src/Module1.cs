/*
 * Declares native imports from Win32, winmm, the C runtime and MFC, and holds the static method
 * bodies behind a device-query dialog, an option dialog and the application and component objects.
 * A worker thread entry receives the query dialog pointer and raises m_bThreadBusy while RunQuery
 * runs. The cancel handler starts a 250 ms timer, and the timer handler polls that flag and closes
 * the dialog only after the flag is cleared. Each Query step calls one inquiry routine on the
 * dialog's m_BootCmd, passes the caller's output buffer and size pointers straight through, and
 * reports the outcome by changing a label font or a picture bitmap and then repainting at once.
 * Wait gives short delays by spinning on a 1 ms multimedia clock and longer ones by sleeping, and
 * the two SerializeElements overloads copy raw element arrays to or from an archive in bounded
 * chunks.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;

internal unsafe partial class Module1
{
    /// <summary>
    /// Blocks the calling thread without using the CPU. Wait uses it for delays of 50 ms or more,
    /// and QueryClockMode calls it directly.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Must receive the same period that was passed to the matching timeBeginPeriod. Wait pairs the
    /// two calls with 1 around its spin, so the raised timer resolution is dropped again once the
    /// loop ends.
    /// </summary>
    [DllImport("WINMM.dll", EntryPoint = "timeEndPeriod", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint timeEndPeriod(uint p0);

    /// <summary>
    /// Returns system milliseconds as a 32-bit value that wraps roughly every 49.7 days. Wait
    /// subtracts the readings in unsigned arithmetic, so a wrap during the spin still gives the
    /// right elapsed count.
    /// </summary>
    [DllImport("WINMM.dll", EntryPoint = "timeGetTime", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint timeGetTime();

    /// <summary>
    /// Asks for a 1 ms system timer period so that timeGetTime advances in single milliseconds.
    /// Wait's short spin depends on this for its accuracy.
    /// </summary>
    [DllImport("WINMM.dll", EntryPoint = "timeBeginPeriod", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint timeBeginPeriod(uint p0);

    /// <summary>
    /// Thiscall imports pass p0 as the object pointer. Here p1 is a zero-based character index, and
    /// the result comes back marshalled as one 16-bit UTF-16 unit.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "GetAt", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U2)]
    internal static extern unsafe char GetAt(CSimpleStringT* p0, int p1);

    /// <summary>
    /// The U1 return marshalling reads a single byte, which matches a one-byte C++ bool rather than
    /// a four-byte BOOL.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "IsEmpty", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsEmpty(CSimpleStringT* p0);

    /// <summary>
    /// Two Assign overloads bind the same export: this one takes another string object as the
    /// source, and the next takes a raw null-terminated wide buffer. C# chooses between them by
    /// argument type alone.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Assign", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Assign(CStringT* p0, CSimpleStringT* p1);

    [DllImport("mfc100u.dll", EntryPoint = "Assign", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Assign(CStringT* p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "Compare", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int Compare(CStringT* p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "DeleteChars", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteChars(CStringT* p0, int p1, int p2);

    [DllImport("mfc100u.dll", EntryPoint = "Replace", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int Replace(CStringT* p0, [MarshalAs(UnmanagedType.U2)] char p1, [MarshalAs(UnmanagedType.U2)] char p2);

    /// <summary>
    /// This Find takes a single character. The later overload with the same entry point takes a
    /// wide string, and in both p2 is the index where the search starts.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Find", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int Find(CStringT* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

    [DllImport("mfc100u.dll", EntryPoint = "MakeUpper", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* MakeUpper(CStringT* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Trim", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Trim(CStringT* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Left", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Left(CStringT* p0, CStringT* p1, int p2);

    /// <summary>
    /// Unlike the thiscall string imports around it, Concatenate is Cdecl, so the destination
    /// object is an ordinary first argument. It is followed by two buffer-and-length pairs.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Concatenate", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void Concatenate(CSimpleStringT* p0, char* p1, int p2, char* p3, int p4);

    /// <summary>
    /// This is one of several ConstructString overloads that differ only in their second argument.
    /// This one receives a string manager, and the overload C# calls is fixed by the pointer type
    /// handed in.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "ConstructString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* ConstructString(CStringT* p0, IAtlStringMgr* p1);

    [DllImport("mfc100u.dll", EntryPoint = "GetManager", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe IAtlStringMgr* GetManager(CStringT* p0);

    /// <summary>
    /// CRT conversion of a null-terminated wide string to int. It returns 0 when no digits can be
    /// read, so a result of 0 does not tell "0" apart from unparsable text.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "_wtoi", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int _wtoi(char* p0);

    /// <summary>
    /// Takes the section, key, value and file path in that order, and returns nonzero on success.
    /// CharSet has no effect here because the parameters are already raw char pointers that the
    /// marshaller passes through unchanged.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

    [DllImport("mfc100u.dll", EntryPoint = "CloseFile", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void CloseFile(CFile* p0);

    /// <summary>
    /// p1 is the path, p2 the open flags and p3 an optional exception record. The declared Unicode
    /// CharSet changes nothing for the char* argument, because pointer parameters are not
    /// converted.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "OpenFile", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int OpenFile(CFile* p0, char* p1, uint p2, CFileException* p3);

    [DllImport("mfc100u.dll", EntryPoint = "DestructFile", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestructFile(CFile* p0);

    [DllImport("mfc100u.dll", EntryPoint = "ConstructFile", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CFile* ConstructFile(CFile* p0);

    /// <summary>
    /// p0 is the buffer size in characters and p1 receives the temporary path. The result is the
    /// length copied, or the required size when the buffer is too small.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GetTempPathW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint GetTempPathW(uint p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "ConstructString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* ConstructString(CStringT* p0, CStringT* p1);

    /// <summary>
    /// Unlike the other ConstructString imports, this overload binds a distinct entry point,
    /// CString_Construct_Psz, for construction from a wide pointer.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "CString_Construct_Psz", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* ConstructString(CStringT* p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "Append", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Append(CStringT* p0, CStringT* p1);

    [DllImport("mfc100u.dll", EntryPoint = "CString_GetString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* GetString(CSimpleStringT* p0);

    [DllImport("mfc100u.dll", EntryPoint = "GetFileStatus", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetFileStatus(char* p0, CFileStatus* p1, CAtlTransactionManager* p2);

    [DllImport("MSVCR100.dll", EntryPoint = "free", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void free(void* p0);

    [DllImport("MSVCR100.dll", EntryPoint = "operator_delete", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void delete(void* p0);

    [DllImport("mfc100u.dll", EntryPoint = "GetLength", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetLength(CSimpleStringT* p0);

    /// <summary>
    /// Counts UTF-16 units up to the terminating null, not including it. The pointer must refer to
    /// a terminated buffer.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "wcslen", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int wcslen(char* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Append", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Append(CStringT* p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "DestructString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestructString(CStringT* p0);

    [DllImport("mfc100u.dll", EntryPoint = "ConstructString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* ConstructString(CStringT* p0);

    [DllImport("mfc100u.dll", EntryPoint = "LoadString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int LoadString(CStringT* p0, uint p1);

    [DllImport("mfc100u.dll", EntryPoint = "DestructMaintainState", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestructMaintainState(AFX_MAINTAIN_STATE2* p0);

    /// <summary>
    /// This declaration has no DllImport, so it is not looked up by name in a DLL. Its body has to
    /// be supplied as native code within this image, and it yields the module state tied to this
    /// module.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    [DllImport("mfc100u.dll", EntryPoint = "ConstructMaintainState", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AFX_MAINTAIN_STATE2* ConstructMaintainState(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    /// <summary>
    /// The @ escapes the C# keyword. The argument is a byte count, and ConstructDLLContext requests
    /// 4 bytes for its interface object.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "operator_new", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* @new(uint p0);

    [DllImport("mfc100u.dll", EntryPoint = "ConstructString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* ConstructString(CStringT* p0, byte* p1);

    [DllImport("mfc100u.dll", EntryPoint = "Find", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int Find(CStringT* p0, char* p1, int p2);

    [DllImport("MSVCR100.dll", EntryPoint = "malloc", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* malloc(uint p0);

    /// <summary>
    /// The Query and bitmap methods read m_hCurrentResourceHandle from the returned state. That
    /// handle decides which module the bitmap resources are loaded from.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "AfxGetModuleState", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    /// <summary>
    /// Returns null when the library cannot be loaded.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    /// <summary>
    /// Returns the UI language identifier as a 16-bit value.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GetSystemDefaultUILanguage", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern ushort GetSystemDefaultUILanguage();

    [DllImport("mfc100u.dll", EntryPoint = "AppInitInstance", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int AppInitInstance(CWinApp* p0);

    [DllImport("mfc100u.dll", EntryPoint = "WinApp_Destruct", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestructWinApp(CWinApp* p0);

    [DllImport("mfc100u.dll", EntryPoint = "WinApp_Construct", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CWinApp* ConstructWinApp(CWinApp* p0, char* p1);

    /// <summary>
    /// Runs the dialog modally and returns the code given to EndDialog. When a cancel completes
    /// through QueryDialogOnTimer, that code is 2.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "DoModal", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DoModal(CDialog* p0);

    [DllImport("mfc100u.dll", EntryPoint = "ConstructString", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* ConstructString(CStringT* p0, sbyte p1, int p2);

    [DllImport("mfc100u.dll", EntryPoint = "Append", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Append(CStringT* p0, byte* p1);

    [DllImport("mfc100u.dll", EntryPoint = "Trim", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* Trim(CStringT* p0, char* p1);

    [DllImport("mfc100u.dll", EntryPoint = "SpanExcluding", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CStringT* SpanExcluding(CStringT* p0, CStringT* p1, char* p2);

    /// <summary>
    /// The template argument may be an integer resource ID cast to a pointer. Create builds it that
    /// way from nIDTemplate.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Dialog_Create", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DialogCreate(CDialog* p0, char* p1, CWnd* p2);

    /// <summary>
    /// A nonzero p1 enables the window and zero disables it. EnableControl and DisableControl pass
    /// 1 and 0.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "EnableWindow", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

    /// <summary>
    /// Returns the number of bytes actually read. The loading branch of each SerializeElements
    /// compares this with the chunk size to detect a short read.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Archive_Read", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// Raises a native archive exception. p0 is the cause code and p1 an optional file name, which
    /// SerializeElements leaves null.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "AfxThrowArchiveException", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void AfxThrowArchiveException(int p0, char* p1);

    /// <summary>
    /// Writes p2 bytes from p1 into the archive. It returns nothing, so the storing branch of
    /// SerializeElements has no count to check.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Archive_Write", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);

    [DllImport("mfc100u.dll", EntryPoint = "CreatePlex", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CPlex* CreatePlex(CPlex** p0, uint p1, uint p2);

    [DllImport("mfc100u.dll", EntryPoint = "Archive_ReadCount", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe uint ReadCount(CArchive* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Archive_WriteCount", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void WriteCount(CArchive* p0, uint p1);

    [DllImport("mfc100u.dll", EntryPoint = "FreeDataChain", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void FreeDataChain(CPlex* p0);

    [DllImport("mfc100u.dll", EntryPoint = "SetWindowText", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void SetWindowText(CWnd* p0, char* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "DeleteFileW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteFileW(char* p0);

    /// <summary>
    /// SerializeElements calls this when it is given a null element array together with a nonzero
    /// count.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "AfxThrowInvalidArgException", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// p1 accepts either a name or an integer resource ID cast to a pointer. p2 is the image type,
    /// p3 and p4 are the wanted width and height, and p5 holds the load flags.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "LoadImageW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

    /// <summary>
    /// A null rectangle invalidates the whole client area, and a nonzero p2 also erases the
    /// background. UpdateStep and the Query methods use this after changing a font without
    /// redrawing.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "InvalidateRect", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

    /// <summary>
    /// Paints the window straight away if its update region is not empty, instead of waiting for
    /// the message loop. This is why each step's result shows up before the next inquiry starts.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "UpdateWindow", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int UpdateWindow(HWND__* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CenterWindow", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void CenterWindow(CWnd* p0, CWnd* p1);

    [DllImport("mfc100u.dll", EntryPoint = "EnableWnd", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int EnableWnd(CWnd* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "GdiObject_Attach", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int AttachGdiObject(CGdiObject* p0, void* p1);

    [DllImport("GDI32.dll", EntryPoint = "CreateFontIndirectW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

    [DllImport("mfc100u.dll", EntryPoint = "GdiObject_FromHandle", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CGdiObject* GdiObjectFromHandle(void* p0);

    /// <summary>
    /// wParam and lParam are declared as 32-bit values, and callers cast font and bitmap handles to
    /// uint or int to fit them.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "SendMessageW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("GDI32.dll", EntryPoint = "GetObjectW", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

    /// <summary>
    /// Returns the MFC wrapper for child control p1. Every caller reads m_hWnd or passes the result
    /// on at once.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_GetDlgItem", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CWnd* GetDlgItem(CWnd* p0, int p1);

    /// <summary>
    /// p1 is the show command. This file always passes 5, which is SW_SHOW.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_ShowWindow", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ShowWindow(CWnd* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_OnInitDialog", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DialogOnInitDialog(CDialog* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CmdTarget_BeginWaitCursor", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void BeginWaitCursor(CCmdTarget* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Wnd_Default", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int Default(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "CmdTarget_RestoreWaitCursor", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void RestoreWaitCursor(CCmdTarget* p0);

    /// <summary>
    /// p1 becomes the return value of DoModal.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "Dialog_EndDialog", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void EndDialog(CDialog* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "CmdTarget_EndWaitCursor", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void EndWaitCursor(CCmdTarget* p0);

    /// <summary>
    /// The timer ID has to match the one passed to SetTimer. QueryDialogOnTimer kills ID 1, which
    /// is the ID QueryDialogOnCancel starts.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "KillTimer", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int KillTimer(HWND__* p0, uint p1);

    /// <summary>
    /// Deletes the GDI handle held by the wrapper. SetResultBitmap and the Query methods use it to
    /// free a bitmap that a picture control has just given up.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "GdiObject_DeleteObject", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteGdiObject(CGdiObject* p0);

    [DllImport("mfc100u.dll", EntryPoint = "AfxMessageBox", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int AfxMessageBox(char* p0, uint p1, uint p2);

    [DllImport("mfc100u.dll", EntryPoint = "WndOnDestroy", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void WndOnDestroy(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "DestructDialog", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestructDialog(CDialog* p0);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_Construct", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_GetThisClass", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CRuntimeClass* DialogGetThisClass();

    /// <summary>
    /// Pairs with GetBuffer. It ends direct editing of the buffer and lets the string recompute its
    /// length from the terminating null.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "ReleaseBuffer", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void ReleaseBuffer(CSimpleStringT* p0);

    [DllImport("mfc100u.dll", EntryPoint = "GetBuffer", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe char* GetBuffer(CSimpleStringT* p0, int p1);

    [DllImport("mfc100u.dll", EntryPoint = "Dialog_OnOK", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DialogOnOK(CDialog* p0);

    [DllImport("mfc100u.dll", EntryPoint = "GetLBText", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void GetLBText(CComboBox* p0, int p1, CStringT* p2);

    [DllImport("mfc100u.dll", EntryPoint = "SetDlgItemText", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void SetDlgItemText(CWnd* p0, int p1, char* p2);

    /// <summary>
    /// Binds the dialog control with ID p1 to the CWnd object p2 during data exchange.
    /// </summary>
    [DllImport("mfc100u.dll", EntryPoint = "DDX_Control", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

    [DllImport("mfc100u.dll", EntryPoint = "GetParentWnd", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe CWnd* GetParentWnd(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "DestructWnd", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestructWnd(CWnd* p0);

    [DllImport("mfc100u.dll", EntryPoint = "DestructComboBox", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.ThisCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DestructComboBox(CComboBox* p0);

    /// <summary>
    /// Releases the resources of a critical section that is no longer in use. It must not be called
    /// while any thread still owns or waits on it.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DeleteCriticalSection", ExactSpelling = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, BestFitMapping = true, ThrowOnUnmappableChar = false, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    #region Function

    /// <summary>
    /// Suspends the calling thread for about dwMillisecs milliseconds. Below 50 ms it busy-waits on
    /// the 1 ms multimedia clock, which keeps a CPU busy but avoids Sleep's coarser steps; from 50
    /// ms up it sleeps. For example, Wait(100) becomes Sleep(100), and Wait(20) spins for 20 clock
    /// ticks.
    /// </summary>
    internal static void Wait(uint dwMillisecs)
    {
        // Zero also takes this branch. The spin condition 0 < 0 fails on the first check, so
        // Wait(0) only raises and lowers the timer period.
        if (dwMillisecs < 50U)
        {
            Module1.timeBeginPeriod(1U);
            // The start reading is taken after the period is raised, so it already has 1 ms
            // granularity. The spin compares elapsed time in unsigned arithmetic: a start of
            // 4294967290 and a later reading of 4 give 10, so a 20 ms wait keeps spinning
            // correctly across the wrap.
            uint tickCount = Module1.timeGetTime();
            while (Module1.timeGetTime() - tickCount < dwMillisecs);
            // Lowers the resolution again with the same value as the raise. Skipping this would
            // leave the 1 ms period in force for the whole process.
            Module1.timeEndPeriod(1U);
        }
        else
        {
            // Longer delays give the CPU back to other threads instead of spinning.
            Module1.Sleep(dwMillisecs);
        }
    }

    /// <summary>
    /// Diagnostic override that writes nothing to the dump context.
    /// </summary>
    internal static unsafe void Dump(CObject* p, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Validity check that checks nothing and never fails.
    /// </summary>
    internal static unsafe void AssertValid(CObject* p)
    {
    }

    /// <summary>
    /// Serialization override that neither reads nor writes, so objects routed here keep no
    /// persisted state in the archive.
    /// </summary>
    internal static unsafe void Serialize(CObject* p, CArchive* ar)
    {
    }

    internal static unsafe CDLLContext* ConstructDLLContext(CDLLContext* p)
    {
        p->m_nField0 = 0;
        p->m_nField1 = 0;
        p->m_nField2 = 0;
        p->m_nField3 = 0;
        // The block is exactly 4 bytes, so the constructor run on it must write no more than that.
        var myIF = (CGenericQuery_MyIF*)Module1.@new(4);
        // isConstructed records whether construction finished. If ConstructMyIF throws, the finally block
        // frees the raw memory so it does not leak. Once isConstructed is set, ownership passes to the
        // context.
        bool isConstructed = false;
        CGenericQuery_MyIF* constructedMyIF;
        try
        {
            // A null allocation skips construction but still counts as done, so the finally block
            // does not call delete. m_pMyIF then ends up null.
            if (myIF != null)
            {
                constructedMyIF = ConstructMyIF(myIF);
                isConstructed = true;
            }
            else
            {
                constructedMyIF = null;
                isConstructed = true;
            }
        }
        finally
        {
            if (!isConstructed)
            {
                Module1.delete((void*)myIF);
            }
        }
        // This runs only after the try block completes. An exception from ConstructMyIF propagates
        // before this point, so m_pMyIF is not assigned on that path.
        p->m_pMyIF = constructedMyIF;
        return p;
    }

    internal static unsafe void DestructDLLContext(CDLLContext* p)
    {
        CGenericQuery_MyIF* myIF = p->m_pMyIF;
        if (myIF != null)
        {
            DestructMyIF(myIF);
            Module1.delete((void*)myIF);
        }
    }

    /// <summary>
    /// Does nothing and reports 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Returns p unchanged without setting any field. The object keeps whatever bytes the caller's
    /// memory already held.
    /// </summary>
    internal static unsafe CGenericBootCmd* ConstructBootCmd(CGenericBootCmd* p)
    {
        return p;
    }

    /// <summary>
    /// Releases nothing.
    /// </summary>
    internal static unsafe void DestructBootCmd(CGenericBootCmd* p)
    {
    }

    /// <summary>
    /// Returns 0 whatever the object holds.
    /// </summary>
    internal static unsafe int GetBootCmdResult(CGenericBootCmd* p)
    {
        return 0;
    }

    /// <summary>
    /// Forwards straight to the base application destructor. The cast relies on the application
    /// object starting with its CWinApp part, and no extra cleanup runs.
    /// </summary>
    internal static unsafe void DestructApp(CGenericQueryApp* p)
    {
        Module1.DestructWinApp((CWinApp*)p);
    }

    /// <summary>
    /// Fixed recovery ping interval of 5000 ms, independent of p.
    /// </summary>
    internal static unsafe uint GetRecoveryPingInterval(CWinApp* p)
    {
        return 5000U;
    }

    /// <summary>
    /// There is no recovery parameter; callers always get null.
    /// </summary>
    internal static unsafe void* GetRecoveryParameter(CWinApp* p)
    {
        return null;
    }

    /// <summary>
    /// Always reports zero restart flags.
    /// </summary>
    internal static unsafe uint GetRestartFlags(CWinApp* p)
    {
        return 0U;
    }

    /// <summary>
    /// Each restart-manager accessor masks one bit of m_dwRestartManagerSupportFlags and returns
    /// the masked value itself, not 1, so callers must test for nonzero. For flags 0x2C, this one
    /// returns 32, SupportsAutosaveAtInterval returns 8, SupportsAutosaveAtRestart returns 4, and
    /// the accessors for bits 16, 2 and 1 return 0.
    /// </summary>
    internal static unsafe int SupportsRestoreAutosavedFiles(CWinApp* p)
    {
        return (int)(p->m_dwRestartManagerSupportFlags & 32);
    }

    /// <summary>
    /// Tests bit 16 and returns 16 or 0.
    /// </summary>
    internal static unsafe int ReopenPreviousFilesAtRestart(CWinApp* p)
    {
        return (int)(p->m_dwRestartManagerSupportFlags & 16);
    }

    /// <summary>
    /// Tests bit 8 and returns 8 or 0.
    /// </summary>
    internal static unsafe int SupportsAutosaveAtInterval(CWinApp* p)
    {
        return (int)(p->m_dwRestartManagerSupportFlags & 8);
    }

    /// <summary>
    /// Tests bit 4 and returns 4 or 0.
    /// </summary>
    internal static unsafe int SupportsAutosaveAtRestart(CWinApp* p)
    {
        return (int)(p->m_dwRestartManagerSupportFlags & 4);
    }

    /// <summary>
    /// Tests bit 2 and returns 2 or 0.
    /// </summary>
    internal static unsafe int SupportsApplicationRecovery(CWinApp* p)
    {
        return (int)(p->m_dwRestartManagerSupportFlags & 2);
    }

    /// <summary>
    /// Tests bit 1, the only accessor here whose true result is exactly 1.
    /// </summary>
    internal static unsafe int SupportsRestartManager(CWinApp* p)
    {
        return (int)(p->m_dwRestartManagerSupportFlags & 1);
    }

    /// <summary>
    /// Returns a fixed count. No counter is kept, so neither reference call ever ends the object's
    /// life.
    /// </summary>
    internal static unsafe uint ComponentAddRef(CGenericQuery_Component* p)
    {
        return 1U;
    }

    /// <summary>
    /// Always returns 0 and frees nothing, however many times it is called.
    /// </summary>
    internal static unsafe uint ComponentRelease(CGenericQuery_Component* p)
    {
        return 0U;
    }

    /// <summary>
    /// Ignores p and hands both interface pointers to InitializeContext on the shared global
    /// g_pContext. Every component instance therefore initialises the same context. It reports 0
    /// whatever that call does.
    /// </summary>
    internal static unsafe int ComponentInitialize(CGenericQuery_Component* p, IF_MainFrameAddin* _pMainFrameAddin, IF_MainFrameOutput* _pMainFrameOutput)
    {
        InitializeContext(Module1.g_pContext, _pMainFrameAddin, _pMainFrameOutput);
        return 0;
    }

    /// <summary>
    /// Discards the error ID, message pointer and size, and reports 0.
    /// </summary>
    internal static unsafe int ComponentReportError(CGenericQuery_Component* p, int _hErrID, sbyte* _lpstrMessage, uint _dwStrSize)
    {
        return 0;
    }
    
    /// <summary>
    /// Compares the two 16-byte GUIDs one byte at a time. It returns 0 at the first mismatch and 1
    /// only when all 16 bytes match. If the GUIDs differ only in the last byte, the loop reaches
    /// index 15 before returning 0, and both pointers must be readable for the full 16 bytes.
    /// </summary>
    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        byte* first = (byte*)rguid1;
        byte* second = (byte*)rguid2;
        for (int i = 0; i < 16; i++)
        {
            if (first[i] != second[i])
            {
                return 0;
            }
        }
        return 1;
    }

    /// <summary>
    /// Fixed reference count with no bookkeeping, like ComponentAddRef.
    /// </summary>
    internal static unsafe uint MyIFAddRef(CGenericQuery_MyIF* p)
    {
        return 1U;
    }

    /// <summary>
    /// Fixed value. Releasing never frees the interface object, which DestructDLLContext frees
    /// instead.
    /// </summary>
    internal static unsafe uint MyIFRelease(CGenericQuery_MyIF* p)
    {
        return 0U;
    }

    /// <summary>
    /// Thread entry that runs the query for the dialog passed in pParam. A null pParam returns 1 at
    /// once and touches nothing. Otherwise it returns 0 when RunQuery reports nonzero and 1 when
    /// RunQuery reports 0.
    /// </summary>
    internal static unsafe uint GenericQueryWorkerThread(void* pParam)
    {
        uint result = 1U;
        if (pParam == null)
        {
            return 1U;
        }
        var dialog = (CQueryGenericDeviceDialog*)pParam;
        // The flag is raised before RunQuery starts and stays up for the whole query.
        // QueryDialogOnTimer reads it to decide whether the dialog may close yet.
        dialog->m_bThreadBusy = 1;
        if (RunQuery(dialog) != 0)
        {
            result = 0U;
        }
        // Clearing the flag is what lets a pending cancel timer end the dialog on its next tick.
        dialog->m_bThreadBusy = 0;
        return result;
    }

    /// <summary>
    /// Returns the plain CDialog runtime class, so runtime type checks see this dialog only as a
    /// CDialog.
    /// </summary>
    internal static unsafe CRuntimeClass* QueryDialogGetRuntimeClass()
    {
        return Module1.DialogGetThisClass();
    }

    /// <summary>
    /// No controls are bound, so data exchange moves nothing for this dialog.
    /// </summary>
    internal static unsafe void QueryDialogDoDataExchange(CQueryGenericDeviceDialog* p, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Routes message lookup to this dialog's own message map.
    /// </summary>
    internal static unsafe AFX_MSGMAP* QueryDialogGetMessageMap(CQueryGenericDeviceDialog* p)
    {
        return QueryDialogGetThisMessageMap();
    }

    /// <summary>
    /// Handles only timer ID 1, the one QueryDialogOnCancel starts. While the worker still has
    /// m_bThreadBusy set, each 250 ms tick just restores the wait cursor. Once the flag is clear,
    /// it kills the timer, ends the wait cursor begun at cancel, and closes the dialog with code 2,
    /// which DoModal returns.
    /// </summary>
    internal static unsafe void QueryDialogOnTimer(CQueryGenericDeviceDialog* p, uint nIDEvent)
    {
        if (nIDEvent == 1U)
        {
            if (p->m_bThreadBusy == 0)
            {
                // The timer is killed before EndDialog so that no later tick reaches this handler
                // after the dialog has begun closing.
                Module1.KillTimer(((CWnd*)p)->m_hWnd, 1U);
                Module1.EndWaitCursor((CCmdTarget*)p);
                Module1.EndDialog((CDialog*)p, 2);
            }
            else
            {
                Module1.RestoreWaitCursor((CCmdTarget*)p);
            }
        }
        // Every timer event, including ID 1, is also passed on to default window processing.
        Module1.Default((CWnd*)p);
    }

    /// <summary>
    /// Cancelling does not close the dialog at once. It records the request, starts timer 1 firing
    /// every 250 ms with no callback, so ticks arrive as window messages, and shows the wait
    /// cursor. QueryDialogOnTimer finishes the close once the worker is idle. A second cancel
    /// reuses timer ID 1, because SetTimer with the same window and ID replaces the existing timer.
    /// </summary>
    internal static unsafe void QueryDialogOnCancel(CQueryGenericDeviceDialog* p)
    {
        p->m_bCancelRequested = 1;
        SetTimer(((CWnd*)p)->m_hWnd, 1U, 250U, null);
        Module1.BeginWaitCursor((CCmdTarget*)p);
    }

    /// <summary>
    /// Marks one step on screen. A nonzero nIDText sets that label to the bold font, and a nonzero
    /// nIDBmp shows the success or failure bitmap in that picture control. Either ID can be 0 to
    /// skip its part, and the window is repainted in every case.
    /// </summary>
    internal static unsafe void UpdateStep(CQueryGenericDeviceDialog* p, uint nIDText, uint nIDBmp, int bSuccess)
    {
        if (nIDText != 0U)
        {
            void* hFont;
            // Without a bold font the handle stays null. WM_SETFONT with a null handle makes the
            // control fall back to the system font.
            CFont* boldFont = p->m_pBoldFont;
            if (boldFont == null)
            {
                hFont = null;
            }
            else
            {
                hFont = ((CGdiObject*)boldFont)->m_hObject;
            }
            // 48 is WM_SETFONT. Its lParam of 0 asks for no redraw, which is why the label is
            // invalidated on the next call.
            Module1.SendMessageW(Module1.GetDlgItem((CWnd*)p, (int)nIDText)->m_hWnd, 48U, (uint)hFont, 0);
            Module1.InvalidateRect(Module1.GetDlgItem((CWnd*)p, (int)nIDText)->m_hWnd, null, 1);
        }
        if (nIDBmp != 0U)
        {
            // The bitmap is set before the picture is shown, so the control appears already
            // carrying the new image.
            SetResultBitmap(p, nIDBmp, bSuccess);
            Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, (int)nIDBmp), 5);
        }
        // Forces the paint immediately instead of waiting for the message loop to process the
        // invalidation.
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
    }

    /// <summary>
    /// Loads the success bitmap 3001 when bSuccess is nonzero and the failure bitmap 3002 when it
    /// is zero, then puts it into picture control nCtrlID. For example, bSuccess = 5 selects 3001.
    /// </summary>
    internal static unsafe void SetResultBitmap(CQueryGenericDeviceDialog* p, uint nCtrlID, int bSuccess)
    {
        CWnd* pictureWnd = Module1.GetDlgItem((CWnd*)p, (int)nCtrlID);
        uint nResourceID = (uint)((bSuccess == 0) ? 3002 : 3001);
        // The resource ID is cast to a pointer in integer-resource form. Type 0 is IMAGE_BITMAP,
        // sizes of 0 keep the resource's own size, and 4128 (0x1020) is LR_LOADMAP3DCOLORS |
        // LR_LOADTRANSPARENT. The module searched is whichever the MFC state names as the current
        // resource handle.
        HBITMAP__* hBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)nResourceID, 0U, 0, 0, 4128U);
        // 370 is STM_SETIMAGE with wParam 0 (IMAGE_BITMAP). It returns the bitmap the control held
        // before, which the control no longer uses.
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hBitmap);
        // Deleting the previous bitmap keeps repeated updates from piling up GDI handles. The
        // first call on a control gets null back, and the new bitmap stays with the control until
        // it is replaced in turn.
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
    }

    /// <summary>
    /// First sets label 3107 to the bold font, then calls DeviceCodeInquiry on m_BootCmd. Only a
    /// result of exactly 1 counts as success, which loads bitmap 3001 into picture 3101, shows it,
    /// repaints and pauses 100 ms before returning 1. Any other result loads 3002 into the same
    /// picture and returns 0 without pausing. The output pointers are passed straight to the
    /// inquiry, and this method neither allocates nor reads them.
    /// </summary>
    internal static unsafe int QueryDeviceCode(CQueryGenericDeviceDialog* p, byte** pszDeviceCodeData, uint* pdwRxDataSize)
    {
        CFont* boldFont = p->m_pBoldFont;
        void* hFont;
        if (boldFont == null)
        {
            hFont = null;
        }
        else
        {
            hFont = ((CGdiObject*)boldFont)->m_hObject;
        }
        // The font handle is narrowed to 32 bits to fit the wParam type SendMessageW is declared
        // with.
        var wParam = (uint)hFont;
        Module1.SendMessageW(Module1.GetDlgItem((CWnd*)p, 3107)->m_hWnd, 48U, wParam, 0);
        Module1.InvalidateRect(Module1.GetDlgItem((CWnd*)p, 3107)->m_hWnd, null, 1);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        HBITMAP__* hOldBitmap;
        // The caller's buffer and size pointers travel through unchanged, so whatever the inquiry
        // stores there is what the caller sees.
        if (DeviceCodeInquiry(&p->m_BootCmd, 0, 0U, pszDeviceCodeData, pdwRxDataSize) == 1)
        {
            var successPictureWnd = Module1.GetDlgItem((CWnd*)p, 3101);
            HBITMAP__* hSuccessBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3001, 0U, 0, 0, 4128U);
            hOldBitmap = (HBITMAP__*)Module1.SendMessageW(successPictureWnd->m_hWnd, 370U, 0U, (int)hSuccessBitmap);
            if (hOldBitmap != null)
            {
                Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
            }
            Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3101), 5);
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            // 100 is at or above Wait's threshold of 50, so this pause is a plain Sleep.
            Module1.Wait(100U);
            return 1;
        }
        // This is the failure path, reached for a result of 0 and for any other value that is not
        // 1.
        var failurePictureWnd = Module1.GetDlgItem((CWnd*)p, 3101);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        hOldBitmap = (HBITMAP__*)Module1.SendMessageW(failurePictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3101), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Follows the same pattern as QueryDeviceCode, but bolds label 3109, calls ClockModeInquiry
    /// and puts the result bitmap in picture 3103. It returns 1 only for an inquiry result of
    /// exactly 1.
    /// </summary>
    internal static unsafe int QueryClockMode(CQueryGenericDeviceDialog* p, byte** pszClockModeData, uint* pdwRxDataSize)
    {
        CFont* boldFont = p->m_pBoldFont;
        void* hFont;
        if (boldFont == null)
        {
            hFont = null;
        }
        else
        {
            hFont = ((CGdiObject*)boldFont)->m_hObject;
        }
        var wParam = (uint)hFont;
        Module1.SendMessageW(Module1.GetDlgItem((CWnd*)p, 3109)->m_hWnd, 48U, wParam, 0);
        Module1.InvalidateRect(Module1.GetDlgItem((CWnd*)p, 3109)->m_hWnd, null, 1);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        HBITMAP__* hOldBitmap;
        if (ClockModeInquiry(&p->m_BootCmd, 0, 0U, pszClockModeData, pdwRxDataSize) == 1)
        {
            var successPictureWnd = Module1.GetDlgItem((CWnd*)p, 3103);
            HBITMAP__* hSuccessBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3001, 0U, 0, 0, 4128U);
            hOldBitmap = (HBITMAP__*)Module1.SendMessageW(successPictureWnd->m_hWnd, 370U, 0U, (int)hSuccessBitmap);
            if (hOldBitmap != null)
            {
                Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
            }
            Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3103), 5);
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            // Calls Sleep directly rather than Wait. Because Wait(100) also ends up in Sleep(100),
            // the delay is the same as in the other steps.
            Module1.Sleep(100U);
            return 1;
        }
        // Failure marks picture 3103 with bitmap 3002 and returns 0.
        var failurePictureWnd = Module1.GetDlgItem((CWnd*)p, 3103);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        hOldBitmap = (HBITMAP__*)Module1.SendMessageW(failurePictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3103), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Bolds label 3111 and calls MultiplicationRatioInquiry. Success sets no bitmap and only
    /// repaints and pauses. Failure puts bitmap 3002 into picture 3105 and returns 0.
    /// </summary>
    internal static unsafe int QueryMultiplicationRatio(CQueryGenericDeviceDialog* p, byte** pszMultRatioData, uint* pdwRxDataSize)
    {
        CFont* boldFont = p->m_pBoldFont;
        void* hFont;
        if (boldFont == null)
        {
            hFont = null;
        }
        else
        {
            hFont = ((CGdiObject*)boldFont)->m_hObject;
        }
        var wParam = (uint)hFont;
        Module1.SendMessageW(Module1.GetDlgItem((CWnd*)p, 3111)->m_hWnd, 48U, wParam, 0);
        Module1.InvalidateRect(Module1.GetDlgItem((CWnd*)p, 3111)->m_hWnd, null, 1);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        // On success, picture 3105 keeps whatever image it already had.
        if (MultiplicationRatioInquiry(&p->m_BootCmd, 0, 0U, pszMultRatioData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        // Picture 3105 is shared by this step and all the steps after it, so a failure in any of
        // them marks the same control.
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }
    
    /// <summary>
    /// Does not change any label font. It calls ClockFrequencyInquiry, repaints and pauses 100 ms
    /// on a result of exactly 1, and otherwise marks picture 3105 with the failure bitmap and
    /// returns 0.
    /// </summary>
    internal static unsafe int QueryClockFrequency(CQueryGenericDeviceDialog* p, byte** pszClockFreqData, uint* pdwRxDataSize)
    {
        if (ClockFrequencyInquiry(&p->m_BootCmd, 0, 0U, pszClockFreqData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        // Failure path, shared in shape with the steps that follow.
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape as QueryClockFrequency but calls ClockTypeInquiry. Any result other than 1 counts
    /// as failure and marks picture 3105.
    /// </summary>
    internal static unsafe int QueryClockType(CQueryGenericDeviceDialog* p, byte** pszClockTypeData, uint* pdwRxDataSize)
    {
        if (ClockTypeInquiry(&p->m_BootCmd, 0, 0U, pszClockTypeData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape, calling UserBootAreaInquiry and passing the caller's buffer pointer through
    /// untouched.
    /// </summary>
    internal static unsafe int QueryUserBootArea(CQueryGenericDeviceDialog* p, byte** pszUserBootROMData, uint* pdwRxDataSize)
    {
        if (UserBootAreaInquiry(&p->m_BootCmd, 0, 0U, pszUserBootROMData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape, calling UserAreaInquiry. Success pauses 100 ms before the next step can run.
    /// </summary>
    internal static unsafe int QueryUserArea(CQueryGenericDeviceDialog* p, byte** pszUserROMData, uint* pdwRxDataSize)
    {
        if (UserAreaInquiry(&p->m_BootCmd, 0, 0U, pszUserROMData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape, calling DataAreaExistenceInquiry. Failure marks the shared picture 3105.
    /// </summary>
    internal static unsafe int QueryDataAreaExistence(CQueryGenericDeviceDialog* p, byte** pszDataAreaROMExistenceData, uint* pdwRxDataSize)
    {
        if (DataAreaExistenceInquiry(&p->m_BootCmd, 0, 0U, pszDataAreaROMExistenceData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape, calling DataAreaInquiry.
    /// </summary>
    internal static unsafe int QueryDataArea(CQueryGenericDeviceDialog* p, byte** pszDataAreaROMData, uint* pdwRxDataSize)
    {
        if (DataAreaInquiry(&p->m_BootCmd, 0, 0U, pszDataAreaROMData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape, calling EraseBlockInquiry. Only a result of exactly 1 counts as success.
    /// </summary>
    internal static unsafe int QueryEraseBlock(CQueryGenericDeviceDialog* p, byte** pszEraseBlockData, uint* pdwRxDataSize)
    {
        if (EraseBlockInquiry(&p->m_BootCmd, 0, 0U, pszEraseBlockData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape, calling LineSizeInquiry.
    /// </summary>
    internal static unsafe int QueryLineSize(CQueryGenericDeviceDialog* p, byte** pszLineSizeData, uint* pdwRxDataSize)
    {
        if (LineSizeInquiry(&p->m_BootCmd, 0, 0U, pszLineSizeData, pdwRxDataSize) == 1)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Same shape, calling ProgrammingSizeInquiry, but success here is any nonzero result. A result
    /// of 2 or -1 returns 1 from this step, while the other steps would treat it as failure.
    /// </summary>
    internal static unsafe int QueryProgrammingSize(CQueryGenericDeviceDialog* p, byte** pszProgSize, uint* pdwRxDataSize)
    {
        if (ProgrammingSizeInquiry(&p->m_BootCmd, 0, 0U, pszProgSize, pdwRxDataSize) != 0)
        {
            Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
            Module1.Wait(100U);
            return 1;
        }
        var pictureWnd = Module1.GetDlgItem((CWnd*)p, 3105);
        HBITMAP__* hFailureBitmap = (HBITMAP__*)Module1.LoadImageW(AfxGetModuleState()->m_hCurrentResourceHandle, (char*)3002, 0U, 0, 0, 4128U);
        HBITMAP__* hOldBitmap = (HBITMAP__*)Module1.SendMessageW(pictureWnd->m_hWnd, 370U, 0U, (int)hFailureBitmap);
        if (hOldBitmap != null)
        {
            Module1.DeleteGdiObject(Module1.GdiObjectFromHandle((void*)hOldBitmap));
        }
        Module1.ShowWindow(Module1.GetDlgItem((CWnd*)p, 3105), 5);
        Module1.UpdateWindow(((CWnd*)p)->m_hWnd);
        return 0;
    }

    /// <summary>
    /// Copies nCount 8-byte MEM_AREA elements to or from the archive as raw bytes, without
    /// per-field conversion. A null array with a nonzero count throws; a null array with a count of
    /// 0 is accepted and neither loop runs. Bit 1 of m_nMode is MFC's load flag, so a clear bit
    /// means storing.
    /// </summary>
    internal static unsafe void SerializeElements(CArchive* ar, MEM_AREA* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        // Capping a chunk at 268435455 elements keeps its byte count at most 2147483640, below
        // 2^31, so chunkCount * 8 cannot overflow uint. For example, nCount = 3 makes one chunk of
        // 3 elements and 24 bytes, after which the loop ends.
        const uint maxMem = 268435455U;
        if ((ar->m_nMode & 1) == 0)
        {
            uint remainingCount = (uint)nCount;
            while (remainingCount > 0U)
            {
                uint chunkCount;
                if (remainingCount < maxMem)
                {
                    chunkCount = remainingCount;
                }
                else
                {
                    chunkCount = maxMem;
                }
                // Writes one chunk and advances the element pointer by the same byte count, so the
                // next chunk continues right after it.
                Module1.ArchiveWrite(ar, pElements, chunkCount * 8U);
                remainingCount -= chunkCount;
                pElements = (MEM_AREA*)((byte*)pElements + chunkCount * 8U);
            }
        }
        else
        {
            uint remainingCount = (uint)nCount;
            while (remainingCount > 0U)
            {
                uint chunkCount;
                if (remainingCount < maxMem)
                {
                    chunkCount = remainingCount;
                }
                else
                {
                    chunkCount = maxMem;
                }
                uint chunkBytes = chunkCount * 8U;
                // A read shorter than requested means the archive ran out of data. The exception
                // cause 3 is endOfFile in MFC's CArchiveException enumeration, and the loop stops
                // there.
                if (Module1.ArchiveRead(ar, pElements, chunkBytes) != chunkBytes)
                {
                    Module1.AfxThrowArchiveException(3, null);
                    break;
                }
                remainingCount -= chunkCount;
                // Advances by the bytes just read so the next chunk fills the following elements.
                pElements = (MEM_AREA*)((byte*)pElements + chunkBytes);
            }
        }
    }

    /// <summary>
    /// Creates a modeless dialog from a template ID. The ID is cut to 16 bits and passed as an
    /// integer-resource pointer, so 0x00010064 becomes template 100.
    /// </summary>
    internal static unsafe int Create(CDialog* p, uint nIDTemplate, CWnd* pParentWnd)
    {
        return Module1.DialogCreate(p, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// Enables the control's window so it accepts input again.
    /// </summary>
    internal static unsafe void EnableControl(CWnd* p)
    {
        Module1.EnableWindow(p->m_hWnd, 1);
    }

    /// <summary>
    /// Disables the control's window so it ignores input.
    /// </summary>
    internal static unsafe void DisableControl(CWnd* p)
    {
        Module1.EnableWindow(p->m_hWnd, 0);
    }

    /// <summary>
    /// Exchanges no data for plain windows.
    /// </summary>
    internal static unsafe void WndDoDataExchange(CWnd* p, CDataExchange* pDX)
    {
    }

    internal static unsafe void FreeObject(void* p)
    {
        Module1.delete(p);
    }

    /// <summary>
    /// Like the query dialog, this dialog reports the plain CDialog runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* SelectDialogGetRuntimeClass()
    {
        return Module1.DialogGetThisClass();
    }

    /// <summary>
    /// Binds control 3115 to m_cbOption so that member wraps the combo box while the dialog is
    /// open.
    /// </summary>
    internal static unsafe void SelectDialogDoDataExchange(CSelectGenericOptionDialog* p, CDataExchange* pDX)
    {
        Module1.DDX_Control(pDX, 3115, (CWnd*)&p->m_cbOption);
    }

    /// <summary>
    /// Copies the pointer values themselves, 4 bytes each, and not the items they point to. Loading
    /// overwrites each slot with the raw value read from the archive. As in the MEM_AREA overload,
    /// a null array with a nonzero count throws and a count of 0 does nothing.
    /// </summary>
    internal static unsafe void SerializeElements(CArchive* ar, CSelectionItem** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        // A cap of 536870911 elements keeps a chunk at most 2147483644 bytes, below 2^31, so
        // chunkCount * 4 stays within uint.
        const uint maxMem = 536870911U;
        if ((ar->m_nMode & 1) == 0)
        {
            uint remainingCount = (uint)nCount;
            while (remainingCount > 0U)
            {
                uint chunkCount;
                if (remainingCount < maxMem)
                {
                    chunkCount = remainingCount;
                }
                else
                {
                    chunkCount = maxMem;
                }
                // Stores one chunk of pointer values and moves on by the same number of bytes.
                Module1.ArchiveWrite(ar, pElements, chunkCount * 4U);
                remainingCount -= chunkCount;
                pElements = (CSelectionItem**)((byte*)pElements + chunkCount * 4U);
            }
        }
        else
        {
            uint remainingCount = (uint)nCount;
            while (remainingCount > 0U)
            {
                uint chunkCount;
                if (remainingCount < maxMem)
                {
                    chunkCount = remainingCount;
                }
                else
                {
                    chunkCount = maxMem;
                }
                uint chunkBytes = chunkCount * 4U;
                // A short read raises the same endOfFile archive exception as the MEM_AREA
                // overload, and the loop stops.
                if (Module1.ArchiveRead(ar, pElements, chunkBytes) != chunkBytes)
                {
                    Module1.AfxThrowArchiveException(3, null);
                    break;
                }
                remainingCount -= chunkCount;
                // Advances past the pointer slots just filled.
                pElements = (CSelectionItem**)((byte*)pElements + chunkBytes);
            }
        }
    }
    #endregion
}

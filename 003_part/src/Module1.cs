/*
 * Declares the static storage and the native entry points that the rest of Module1 uses to call
 * the Win32 API, the C runtime, OLE Automation and an MFC library. Every method here is extern, so
 * each one only describes a native signature, and callers pass raw pointers to MFC objects, window
 * handles and wide strings straight to native code. Most MFC members use ThisCall, where p0 is the
 * object the native member runs on, and many overloads share one managed name or one entry point
 * and differ only in parameter types. The static fields carry FixedAddressValueType, so native
 * code can keep their addresses for the whole application domain.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using CrtImplementationDetails.Progress;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this int at one address for the life of the application domain,
	/// so a pointer that native code holds to it stays valid. Like any static int it is zero until
	/// assigned.
	/// </summary>
	[FixedAddressValueType]
	internal static int ayy;

	/// <summary>
	/// A State value from CrtImplementationDetails.Progress, pinned so that an address taken by
	/// native code does not move. Until assigned it holds the State value whose underlying number
	/// is zero.
	/// </summary>
	[FixedAddressValueType]
	internal static State azb;

	/// <summary>
	/// Pinned bool. As a static it is false until code in Module1 sets it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool azd;

	/// <summary>
	/// Another pinned State field. It is separate from azb, azl and azo, so each of the four can be
	/// read and written on its own.
	/// </summary>
	[FixedAddressValueType]
	internal static State azg;

	/// <summary>
	/// Pinned int, zero until assigned. Native code may keep its address because the attribute
	/// stops the field from being moved.
	/// </summary>
	[FixedAddressValueType]
	internal static int azi;

	/// <summary>
	/// Pinned State field that starts at the State value whose underlying number is zero.
	/// </summary>
	[FixedAddressValueType]
	internal static State azl;

	/// <summary>
	/// Pinned State field, independent of the other three State fields above.
	/// </summary>
	[FixedAddressValueType]
	internal static State azo;

	/// <summary>
	/// Unsigned 32-bit count with a fixed address. As a uint it cannot go negative: unchecked
	/// arithmetic that goes below zero wraps to 4,294,967,295.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Pointer into a block of parameterless function pointers. Each element, once dereferenced, is
	/// called with no arguments and returns nothing. The field is null until assigned, and it must
	/// not be dereferenced while null.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Has the same pointer type as __onexitbegin_app_domain, so subtracting the two gives a count
	/// of slots, not bytes. For example, a value three slots past the begin pointer gives 3.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Untyped native pointer, pinned like the other fields and null until assigned. A reader must
	/// cast it to the right pointee type before dereferencing it.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* bad;

	/// <summary>
	/// Pinned int, zero by default.
	/// </summary>
	[FixedAddressValueType]
	internal static int bae;

	/// <summary>
	/// Reverses EncodePointer within the same process, so DecodePointer(EncodePointer(p)) returns
	/// p. The reliability contract promises that the call succeeds and does not corrupt state,
	/// which lets it run inside constrained execution regions.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "DecodePointer", ExactSpelling = false)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// Returns the encoded form of a null pointer. An encoded null is generally not zero, so a
	/// stored encoded value is tested for emptiness by comparing it with this result, not with
	/// null.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null", ExactSpelling = false)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Scrambles a pointer with a per-process secret, so the stored value is not a usable address
	/// until it goes through DecodePointer. A value encoded in one process does not decode
	/// correctly in another.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "EncodePointer", ExactSpelling = false)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// Win32 EnableWindow on a raw handle: p1 nonzero enables the window and zero disables it. The
	/// return value is nonzero if the window was disabled before the call, so it reports the old
	/// state, not success.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "EnableWindow", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

	/// <summary>
	/// Adds p1 to the window's update region, or the whole client area when p1 is null. p2 nonzero
	/// marks the background for erasing. Nothing is drawn until the window handles its next paint
	/// message.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "InvalidateRect", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

	/// <summary>
	/// Bound to the MFCPropertyGridCtrl_OnSetFocus export. Under ThisCall, p0 is the grid control
	/// instance and p1 is a second window pointer passed through as is.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "MFCPropertyGridCtrl_OnSetFocus", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PropertyGridCtrlOnSetFocus(CMFCPropertyGridCtrl* p0, CWnd* p1);

	/// <summary>
	/// Frees memory that came from the array form of operator new. By the C++ rule, freeing the
	/// same block with the scalar delete below instead is undefined.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "operator_delete_array", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* p0);

	/// <summary>
	/// Scalar counterpart of DeleteArray for memory from operator new. By the C++ rule, passing
	/// null does nothing.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "operator_delete", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// ThisCall on a property grid control instance, with no further arguments and no result.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cje", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cje(CMFCPropertyGridCtrl* p0);

	/// <summary>
	/// Takes a property grid control as its ThisCall instance and returns a pointer of the same
	/// type.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjf", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CMFCPropertyGridCtrl* cjf(CMFCPropertyGridCtrl* p0);

	/// <summary>
	/// StdCall with no instance pointer. It returns the CRuntimeClass from the
	/// MFCPropertyGridCtrl_GetThisClass export, which can be compared with an object's runtime
	/// class.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MFCPropertyGridCtrl_GetThisClass", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CRuntimeClass* GetPropertyGridCtrlClass();

	/// <summary>
	/// Bound to the Dialog_Create export. p0 is the dialog object, p1 a null-terminated wide string
	/// and p2 a parent window pointer, which may be null. The int result is returned as the native
	/// code gives it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Dialog_Create", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int CreateDialog(CDialog* p0, char* p1, CWnd* p2);

	/// <summary>
	/// MFC overload of the USER32 EnableWindow above. It takes the CWnd wrapper instead of a raw
	/// HWND, and the compiler chooses between the two by the type of the first argument.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_EnableWindow", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int EnableWindow(CWnd* p0, int p1);

	/// <summary>
	/// Looks up a child window by the control id p1 through MFC and returns a CWnd pointer. The
	/// result is null when the parent has no child with that id.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_GetDlgItem", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWnd* GetDlgItem(CWnd* p0, int p1);

	/// <summary>
	/// Fills p1 in client coordinates, so left and top are always 0 and right and bottom are the
	/// width and height. For example, a 300 by 200 client area gives {0, 0, 300, 200}.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetClientRect", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as the method name. p0 is the byte count as a
	/// 32-bit unsigned value, so no more than 4,294,967,295 bytes can be requested.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "operator_new", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint p0);

	/// <summary>
	/// ThisCall on an AFX_MAINTAIN_STATE2 object, with no other argument and no result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjj", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cjj(AFX_MAINTAIN_STATE2* p0);

	/// <summary>
	/// Carries no DllImport, so no library or entry point is named here. PreserveSig returns the
	/// native pointer result directly, without any conversion.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

	/// <summary>
	/// Takes an AFX_MAINTAIN_STATE2 object and a module state, such as the pointer
	/// AfxGetStaticModuleState returns. The result is typed like the first parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjk", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe AFX_MAINTAIN_STATE2* cjk(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	/// <summary>
	/// Bound to the Dialog_OnInitDialog export, with the dialog instance as p0. The int result is
	/// returned as is.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Dialog_OnInitDialog", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DialogOnInitDialog(CDialog* p0);

	/// <summary>
	/// ThisCall on a CPropertyPage, with no other argument and no result.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjm", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cjm(CPropertyPage* p0);

	/// <summary>
	/// Bound to the PropertyPage_Construct export. p0 is the page object, three uint values follow,
	/// and the result is typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPage_Construct", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CPropertyPage* ConstructPropertyPage(CPropertyPage* p0, uint p1, uint p2, uint p3);

	/// <summary>
	/// StdCall with no instance. It returns the CRuntimeClass from the PropertyPage_GetThisClass
	/// export.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PropertyPage_GetThisClass", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CRuntimeClass* GetPropertyPageClass();

	/// <summary>
	/// First of four cjp overloads that share one entry point and differ only in the type of the
	/// second argument: CString, IAtlStringMgr, wide string or VARIANT. The marshaller passes
	/// whatever pointer it is given, so only the native side decides how to read it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjp", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CString* cjp(CString* p0, CString* p1);

	/// <summary>
	/// Bound to the CString_Destruct export, with the string instance as p0 and no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Destruct", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyString(CString* p0);

	/// <summary>
	/// cjp overload whose second argument is an IAtlStringMgr pointer. It calls the same export as
	/// the CString overload above.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjp", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CString* cjp(CString* p0, IAtlStringMgr* p1);

	/// <summary>
	/// Takes a CString instance and returns an IAtlStringMgr pointer. The result can be passed as
	/// the second argument of the cjp overload above.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjr", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IAtlStringMgr* cjr(CString* p0);

	/// <summary>
	/// Uses Cdecl, unlike most MFC members here, so the caller pops the arguments. p0 is a CPath,
	/// followed by two wide-string and int pairs.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cjs", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cjs(CPath* p0, char* p1, int p2, char* p3, int p4);

	/// <summary>
	/// ThisCall on a property grid property with two int arguments and no result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cju", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cju(CMFCPropertyGridProperty* p0, int p1, int p2);

	/// <summary>
	/// Bound to the CString_Compare export. It compares the CString at p0 with the null-terminated
	/// wide string p1 and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Compare", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int CompareString(CString* p0, char* p1);

	/// <summary>
	/// Bound to the OleVariant_Assign_Str export. It assigns from a CString and returns a pointer
	/// typed like p0, so assignments can be chained.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "OleVariant_Assign_Str", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe COleVariant* SetVariantString(COleVariant* p0, CString* p1);

	/// <summary>
	/// Takes a CString instance and a wide string and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjx", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cjx(CString* p0, char* p1);

	/// <summary>
	/// Takes a grid control, a pointer to a property pointer slot and two ints. The double pointer
	/// lets the native side write a property pointer back into the caller's variable.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjy", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cjy(CMFCPropertyGridCtrl* p0, CMFCPropertyGridProperty** p1, int p2, int p3);

	/// <summary>
	/// Takes a grid control, a property pointer and two ints, and returns an int. Unlike cjy, it
	/// passes the property itself, not a slot for it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjz", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cjz(CMFCPropertyGridCtrl* p0, CMFCPropertyGridProperty* p1, int p2, int p3);

	/// <summary>
	/// Takes two property pointers, the first as the ThisCall instance, and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cka", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cka(CMFCPropertyGridProperty* p0, CMFCPropertyGridProperty* p1);

	/// <summary>
	/// OLE Automation VariantClear. It frees what the VARIANT owns, such as a BSTR or an interface
	/// reference, and sets its type to VT_EMPTY. It returns an HRESULT, where 0 means S_OK.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "VariantClear", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int VariantClear(tagVARIANT* p0);

	/// <summary>
	/// Bound to the OleVariant_Assign_Psz export. This SetVariantString overload assigns from a
	/// null-terminated wide string instead of a CString.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "OleVariant_Assign_Psz", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe COleVariant* SetVariantString(COleVariant* p0, char* p1);

	/// <summary>
	/// Eight-argument overload of ckb: a property instance, a CString, a COleVariant, a wide
	/// string, a uint and three more wide strings. It returns a property pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckb", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CMFCPropertyGridProperty* ckb(CMFCPropertyGridProperty* p0, CString* p1, COleVariant* p2, char* p3, uint p4, char* p5, char* p6, char* p7);

	/// <summary>
	/// ThisCall on a property grid property with a single int argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckc", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ckc(CMFCPropertyGridProperty* p0, int p1);

	/// <summary>
	/// Four-argument overload of ckb that calls the same export as the one above, passing a
	/// CString, a uint and an int instead.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckb", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CMFCPropertyGridProperty* ckb(CMFCPropertyGridProperty* p0, CString* p1, uint p2, int p3);

	/// <summary>
	/// ThisCall on a grid control with seven uint arguments and no result.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckd", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ckd(CMFCPropertyGridCtrl* p0, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7);

	/// <summary>
	/// Returns the current color of the system element whose index is p0, as a COLORREF laid out
	/// 0x00BBGGRR. For example, pure red is 0x000000FF.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetSysColor", ExactSpelling = false, SetLastError = true)]
	internal static extern uint GetSysColor(int p0);

	/// <summary>
	/// ThisCall on a grid control with an int and two wide strings.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cke", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cke(CMFCPropertyGridCtrl* p0, int p1, char* p2, char* p3);

	/// <summary>
	/// ThisCall on a grid control with one int argument.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckf", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ckf(CMFCPropertyGridCtrl* p0, int p1);

	/// <summary>
	/// Same shape as ckf, a grid control and one int, but bound to a different export.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckg", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ckg(CMFCPropertyGridCtrl* p0, int p1);

	/// <summary>
	/// ThisCall on a CWnd with one wide string argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckh", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ckh(CWnd* p0, char* p1);

	/// <summary>
	/// Bound to the Wnd_Default export. It takes only the window instance and returns the native
	/// int result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_Default", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int DefaultHandler(CWnd* p0);

	/// <summary>
	/// Bound to the Wnd_DestroyWindow export. It takes the window instance and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_DestroyWindow", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int DestroyWindowBase(CWnd* p0);

	/// <summary>
	/// ThisCall on a CWnd with no arguments and no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckk", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ckk(CWnd* p0);

	/// <summary>
	/// Takes a CWnd and returns a CWnd pointer, which may point to a different window.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckl", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CWnd* ckl(CWnd* p0);

	/// <summary>
	/// StdCall with no instance. It returns the CRuntimeClass from the Wnd_GetThisClass export.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Wnd_GetThisClass", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CRuntimeClass* GetWndClass();

	/// <summary>
	/// Takes a CString instance and a uint and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckn", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int ckn(CString* p0, uint p1);

	/// <summary>
	/// Bound to the CString_GetString export but typed to take a CPath. It returns a pointer to the
	/// wide characters, which is only as durable as the object it came from.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_GetString", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* GetString(CPath* p0);

	/// <summary>
	/// Bound to the CString_Assign_Str export. It copies one CString into another and returns p0's
	/// type, like the other CopyString overloads.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Assign_Str", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CString* CopyString(CString* p0, CString* p1);

	/// <summary>
	/// Bound to the CString_Construct export. It runs on caller-provided memory at p0 and returns a
	/// pointer of the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Construct", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CString* ConstructString(CString* p0);

	/// <summary>
	/// Takes a CPath instance and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckq", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int ckq(CPath* p0);

	/// <summary>
	/// Cdecl export from the C runtime DLL that takes a wide string and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ckr", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int ckr(char* p0);

	/// <summary>
	/// Bound to the CString_Assign_Psz export. This CopyString overload reads a null-terminated
	/// wide string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Assign_Psz", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CString* CopyString(CString* p0, char* p1);

	/// <summary>
	/// Suspends the calling thread for at least p0 milliseconds. Sleep(0) gives up the rest of the
	/// time slice, so Sleep(250) on the window thread stops message handling for about a quarter
	/// second.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", ExactSpelling = false, SetLastError = true)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Takes a CString instance and two ints and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cks", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cks(CString* p0, int p1, int p2);

	/// <summary>
	/// ckt overload that passes p1 as a single wide character. MarshalAs U2 sends it as an unsigned
	/// 16-bit value, matching a native wchar_t.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckt", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int ckt(CString* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

	/// <summary>
	/// Takes a CString instance and returns a CString pointer.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cku", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CString* cku(CString* p0);

	/// <summary>
	/// One-argument overload of ckv. The two-argument form further down adds a wide string.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckv", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* ckv(CString* p0);

	/// <summary>
	/// Three-argument overload of ckw: two CString pointers and an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckw", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* ckw(CString* p0, CString* p1, int p2);

	/// <summary>
	/// Parses an unsigned number from p0 in base p2 and stores the stop position in *p1 when p1 is
	/// not null. Base 0 detects the base from the prefix, so "0x1F" gives 31 and "017" gives 15.
	/// Text with no digits gives 0 and sets *p1 to p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcstoul", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe uint wcstoul(char* p0, char** p1, int p2);

	/// <summary>
	/// Converts the leading floating-point text of p0. For example, "3.5kg" gives 3.5, and text
	/// with no number gives 0.0, which cannot be told apart from a real zero.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wtof", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe double _wtof(char* p0);

	/// <summary>
	/// Converts the leading decimal integer of p0. For example, "42abc" gives 42, and text that
	/// starts with no digits gives 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wtoi", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int _wtoi(char* p0);

	/// <summary>
	/// ckx overload that takes a CString and a CPath and returns a CString pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckx", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* ckx(CString* p0, CPath* p1);

	/// <summary>
	/// Writes the value p2 under key p1 in section p0 of the file named p3. A null p1 removes the
	/// whole section and a null p2 removes the key. The call returns zero on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "WritePrivateProfileStringW", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

	/// <summary>
	/// Four-argument overload of ckw that adds a second int to the three-argument form.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckw", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* ckw(CString* p0, CString* p1, int p2, int p3);

	/// <summary>
	/// Reads key p1 of section p0 from the file p5 into buffer p3, which holds p4 characters, and
	/// falls back to p2 when the key is missing. It returns the count copied without the
	/// terminator. When the text is cut short, the count is p4 - 1, so a result of 255 with p4 =
	/// 256 means possibly truncated.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetPrivateProfileStringW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

	/// <summary>
	/// ckx overload that takes a wide string instead of a CPath.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckx", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CString* ckx(CString* p0, char* p1);

	/// <summary>
	/// Writes the temp directory path, ending in a backslash, into p1, which holds p0 characters.
	/// On success it returns the length without the terminator. If the buffer is too small, it
	/// returns the size needed including the terminator, and zero means failure.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetTempPathW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe uint GetTempPathW(uint p0, char* p1);

	/// <summary>
	/// cjp overload whose second argument is a null-terminated wide string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjp", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CString* cjp(CString* p0, char* p1);

	/// <summary>
	/// StdCall export that takes a wide path, a CFileStatus to fill and a transaction manager
	/// pointer, and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "cky", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cky(char* p0, CFileStatus* p1, CAtlTransactionManager* p2);

	/// <summary>
	/// Takes a CPath instance. The return is marshaled as one unsigned byte, so any nonzero byte
	/// becomes true.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckz", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe bool ckz(CPath* p0);

	/// <summary>
	/// Takes a CString instance and two wide strings and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cla", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cla(CString* p0, char* p1, char* p2);

	/// <summary>
	/// Bound to the Dialog_OnOK export, with the dialog instance and no result.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Dialog_OnOK", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DialogOnOK(CDialog* p0);

	/// <summary>
	/// Takes a CWnd, two ints and two rectangle pointers, and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clc", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void clc(CWnd* p0, int p1, int p2, tagRECT* p3, tagRECT* p4);

	/// <summary>
	/// Sends message p1 with wParam p2 and lParam p3 and waits until the target window procedure
	/// returns. Because wParam and lParam are declared as 32-bit values, this matches only a 32-bit
	/// process.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SendMessageW", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

	/// <summary>
	/// StdCall export bound to DDX_Control. It ties the control with id p1 to the CWnd object p2
	/// during a data exchange p0.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Control", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

	/// <summary>
	/// ThisCall on a CEdit with no further arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cld", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cld(CEdit* p0);

	/// <summary>
	/// Bound to the Dialog_Destruct export, with the dialog instance and no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Dialog_Destruct", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void DestroyDialogBase(CDialog* p0);

	/// <summary>
	/// Takes a dialog object, a uint and a parent window pointer, and returns a dialog pointer
	/// typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clf", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CDialog* clf(CDialog* p0, uint p1, CWnd* p2);

	/// <summary>
	/// Takes a list box, an int and a CString, and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clg", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void clg(CListBox* p0, int p1, CString* p2);

	/// <summary>
	/// Takes a CWnd and an int and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clh", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int clh(CWnd* p0, int p1);

	/// <summary>
	/// Bound to the ObList_FindIndex export. It returns a POSITION for the element at the
	/// zero-based index p1; MFC returns null when p1 is negative or past the end.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ObList_FindIndex", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe __POSITION* FindIndex(CObList* p0, int p1);

	/// <summary>
	/// StdCall export bound to DDX_Check. It moves a check state between the control with id p1 and
	/// the int at p2, in the direction the data exchange p0 is running.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Check", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DDX_Check(CDataExchange* p0, int p1, int* p2);

	/// <summary>
	/// Takes a CPropertyPage and returns a pointer of the same type.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjn", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CPropertyPage* cjn(CPropertyPage* p0);

	/// <summary>
	/// Raises an MFC invalid-argument exception, so control does not come back to the caller
	/// normally.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxThrowInvalidArgException", ExactSpelling = false, SetLastError = true)]
	internal static extern void AfxThrowInvalidArgException();

	/// <summary>
	/// ThisCall on a CWnd with no further arguments.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clj", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void clj(CWnd* p0);

	/// <summary>
	/// Takes a CWnd, a uint, an int and a pointer to an int that the native side may write to.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clk", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int clk(CWnd* p0, uint p1, int p2, int* p3);

	/// <summary>
	/// StdCall export that takes a raw image list handle and returns a CImageList pointer.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "cll", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CImageList* cll(_IMAGELIST* p0);

	/// <summary>
	/// Takes a CImageList, a uint, two ints and another uint, and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clm", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int clm(CImageList* p0, uint p1, int p2, int p3, uint p4);

	/// <summary>
	/// Takes a tree control, a uint, a rectangle, a parent CWnd and another uint, and returns an
	/// int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cln", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cln(CTreeCtrl* p0, uint p1, tagRECT* p2, CWnd* p3, uint p4);

	/// <summary>
	/// Takes a window instance, a second window, four ints and a uint, and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clo", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int clo(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);

	/// <summary>
	/// Measures the first p2 characters of p1 in the font selected into p0 and writes the width and
	/// height into p3. p1 need not be null-terminated, because only p2 characters are read.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetTextExtentPoint32W", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

	/// <summary>
	/// StdCall export that takes a raw device context handle and returns a CDC pointer.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "clp", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CDC* clp(HDC__* p0);

	/// <summary>
	/// Returns a device context for the client area of p0, or for the whole screen when p0 is null.
	/// It returns null on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetDC", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HDC__* GetDC(HWND__* p0);

	/// <summary>
	/// Bound to the GdiObject_Attach export. It gives the raw GDI handle p1 to the CGdiObject p0.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "GdiObject_Attach", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int AttachGdiObject(CGdiObject* p0, void* p1);

	/// <summary>
	/// Creates a font from the LOGFONTW that p0 describes and returns its handle, or null on
	/// failure. A negative height in the structure asks for a character height, not a cell height.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateFontIndirectW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

	/// <summary>
	/// Copies up to p1 bytes describing the GDI object p0 into p2. With p2 null it returns the
	/// number of bytes needed, and zero means failure.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetObjectW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

	/// <summary>
	/// Bound to the Wnd_FromHandle export. It returns a CWnd pointer for a raw handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Wnd_FromHandle", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CWnd* WndFromHandle(HWND__* p0);

	/// <summary>
	/// Returns the parent or owner of p0, or null for a top-level window without an owner.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetParent", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HWND__* GetParent(HWND__* p0);

	/// <summary>
	/// Bound to the GdiObject_FromHandle export and named FontFromHandle here. It returns the
	/// general CGdiObject type for a raw handle.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GdiObject_FromHandle", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CGdiObject* FontFromHandle(void* p0);

	/// <summary>
	/// Fills p1 with the window's outer bounds in screen coordinates. Unlike GetClientRect, left
	/// and top are usually not zero.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetWindowRect", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

	/// <summary>
	/// Takes a CWnd, a uint and another CWnd, and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clt", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int clt(CWnd* p0, uint p1, CWnd* p2);

	/// <summary>
	/// ThisCall on a CImageList with no further arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clu", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void clu(CImageList* p0);

	/// <summary>
	/// Takes a CImageList and returns a pointer of the same type.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clv", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CImageList* clv(CImageList* p0);

	/// <summary>
	/// Takes a CGdiObject and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clw", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int clw(CGdiObject* p0);

	/// <summary>
	/// C runtime helper from the C++ exception machinery. It takes an untyped pointer and an int
	/// and returns nothing.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// C runtime helper with no arguments that returns an int size.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// C runtime helper that takes one untyped pointer and returns an int.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// C runtime helper that takes two untyped pointers and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// C runtime helper that takes two untyped pointers, an int and a third pointer, and returns an
	/// int filter result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Shows an MFC message box with text p0, style flags p1 and help context id p2. It returns the
	/// id of the button the user pressed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxMessageBox", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int AfxMessageBox(char* p0, uint p1, uint p2);

	/// <summary>
	/// Takes a CWnd and an int and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "clx", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int clx(CWnd* p0, int p1);

	/// <summary>
	/// Bound to the PropertySheet_EndDialog export and named SendSheetCommand here. It takes the
	/// sheet instance and an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertySheet_EndDialog", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void SendSheetCommand(CPropertySheet* p0, int p1);

	/// <summary>
	/// Bound to the PropertySheet_GetActivePage export. It returns the page pointer for the given
	/// sheet.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertySheet_GetActivePage", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CPropertyPage* GetActivePage(CPropertySheet* p0);

	/// <summary>
	/// Bound to the Wnd_UpdateDialogControls export. It takes a window, a command target and an int
	/// flag.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_UpdateDialogControls", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void UpdateDialogControls(CWnd* p0, CCmdTarget* p1, int p2);

	/// <summary>
	/// Takes a property sheet and a property page and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmb", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cmb(CPropertySheet* p0, CPropertyPage* p1);

	/// <summary>
	/// Takes a CWnd, an int and a wide string, and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmc", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cmc(CWnd* p0, int p1, char* p2);

	/// <summary>
	/// Takes a CWnd and a rectangle pointer and returns nothing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmd", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cmd(CWnd* p0, tagRECT* p1);

	/// <summary>
	/// Bound to the PropertySheet_OnInitDialog export. It takes the sheet instance and returns an
	/// int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertySheet_OnInitDialog", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int PropertySheetOnInitDialog(CPropertySheet* p0);

	/// <summary>
	/// Takes a property sheet and a property page and returns nothing, unlike cmb, which returns an
	/// int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmf", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cmf(CPropertySheet* p0, CPropertyPage* p1);

	/// <summary>
	/// ThisCall on a CButton with no further arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmg", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cmg(CButton* p0);

	/// <summary>
	/// ThisCall on a property sheet with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmh", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cmh(CPropertySheet* p0);

	/// <summary>
	/// Takes a sheet object, a wide string, a parent window and a uint, and returns a pointer typed
	/// like p0.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmi", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CPropertySheet* cmi(CPropertySheet* p0, char* p1, CWnd* p2, uint p3);

	/// <summary>
	/// StdCall with no instance. It returns the CRuntimeClass from the PropertySheet_GetThisClass
	/// export.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PropertySheet_GetThisClass", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CRuntimeClass* GetPropertySheetClass();

	/// <summary>
	/// Bound to the StringList_Destruct export, with the list instance and no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringList_Destruct", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void DestroyStringList(CStringList* p0);

	/// <summary>
	/// ckt overload that passes a wide string instead of the single U2 character of the form above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckt", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ckt(CString* p0, char* p1, int p2);

	/// <summary>
	/// Takes two CString pointers and an int and returns a CString pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cml", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* cml(CString* p0, CString* p1, int p2);

	/// <summary>
	/// Same parameter shape as cml, two CString pointers and an int, but bound to a different
	/// export.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmm", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CString* cmm(CString* p0, CString* p1, int p2);

	/// <summary>
	/// Takes a string list, a wide string and a starting POSITION, and returns a POSITION.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmn", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe __POSITION* cmn(CStringList* p0, char* p1, __POSITION* p2);

	/// <summary>
	/// Bound to the TreeCtrl_SetItem export. It takes the tree control, the item handle p1, a uint
	/// mask, a wide text pointer, two ints, two uints and an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "TreeCtrl_SetItem", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int SetTreeItem(CTreeCtrl* p0, _TREEITEM* p1, uint p2, char* p3, int p4, int p5, uint p6, uint p7, int p8);

	/// <summary>
	/// Takes a tree control and ten arguments, ending in two tree item handles, and returns the
	/// handle of a tree item.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmp", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe _TREEITEM* cmp(CTreeCtrl* p0, uint p1, char* p2, int p3, int p4, uint p5, uint p6, int p7, _TREEITEM* p8, _TREEITEM* p9);

	/// <summary>
	/// Takes a CWnd and returns a CWnd pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmq", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CWnd* cmq(CWnd* p0);

	/// <summary>
	/// Takes a tree control, a CPoint passed by value and a pointer to a uint that the native side
	/// may write to. It returns a tree item handle.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmr", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe _TREEITEM* cmr(CTreeCtrl* p0, CPoint p1, uint* p2);

	/// <summary>
	/// Draws a focus rectangle on p0 with XOR. Calling it a second time with the same rectangle
	/// erases it again, so calls must come in pairs to leave no trace.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DrawFocusRect", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int DrawFocusRect(HDC__* p0, tagRECT* p1);

	/// <summary>
	/// Fills p1 on p0 with the brush p2. By the Win32 rule the right and bottom edges are not
	/// filled, so {0, 0, 10, 10} colors a 10 by 10 block of pixels 0 through 9.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "FillRect", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

	/// <summary>
	/// Takes a CBrush and a uint and returns a CBrush pointer typed like p0.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cms", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CBrush* cms(CBrush* p0, uint p1);

	/// <summary>
	/// Takes a CDC and a uint and returns a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmt", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe uint cmt(CDC* p0, uint p1);

	/// <summary>
	/// Bound to the TreeCtrl_GetItemData export but named cmu here. It returns a 32-bit uint for
	/// the item p1.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "TreeCtrl_GetItemData", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint cmu(CTreeCtrl* p0, _TREEITEM* p1);

	/// <summary>
	/// Takes a CDC and an int and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmv", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cmv(CDC* p0, int p1);

	/// <summary>
	/// Bound to the TreeCtrl_GetItemState export. It returns the state bits of item p1 that are
	/// selected by the mask p2.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "TreeCtrl_GetItemState", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetTreeItemState(CTreeCtrl* p0, _TREEITEM* p1, uint p2);

	/// <summary>
	/// Takes a CDC and a CFont and returns a CFont pointer.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmx", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CFont* cmx(CDC* p0, CFont* p1);

	/// <summary>
	/// Takes a tree control, an item handle, a rectangle pointer and an int, and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmy", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cmy(CTreeCtrl* p0, _TREEITEM* p1, tagRECT* p2, int p3);

	/// <summary>
	/// Takes a CDC, four ints and a uint, and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cmz", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cmz(CDC* p0, int p1, int p2, int p3, int p4, uint p5);

	/// <summary>
	/// Same shape as cmt, a CDC and a uint returning a uint, but bound to a different export.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cna", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint cna(CDC* p0, uint p1);

	/// <summary>
	/// Takes a CDC and a CRgn and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnb", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cnb(CDC* p0, CRgn* p1);

	/// <summary>
	/// Creates a rectangular region from p0 and returns its handle, or null on failure. As with
	/// FillRect, the right and bottom edges lie outside the region.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateRectRgnIndirect", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HRGN__* CreateRectRgnIndirect(tagRECT* p0);

	/// <summary>
	/// Takes a CDC and a rectangle pointer and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnc", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cnc(CDC* p0, tagRECT* p1);

	/// <summary>
	/// ThisCall on a CPaintDC with no further arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnd", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cnd(CPaintDC* p0);

	/// <summary>
	/// Takes a CPaintDC object and a window, and returns a pointer typed like p0.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cne", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CPaintDC* cne(CPaintDC* p0, CWnd* p1);

	/// <summary>
	/// ThisCall on a CHeaderCtrl with no further arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnf", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cnf(CHeaderCtrl* p0);

	/// <summary>
	/// ThisCall on a CTreeCtrl with no further arguments.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cng", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cng(CTreeCtrl* p0);

	/// <summary>
	/// Takes a CWnd, two uints and an int, and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnh", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cnh(CWnd* p0, uint p1, uint p2, int p3);

	/// <summary>
	/// Bound to the StringList_AddTail export. It appends the CString p1 and returns the POSITION
	/// of the new element.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringList_AddTail", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe __POSITION* AddTail(CStringList* p0, CString* p1);

	/// <summary>
	/// Takes a string list and an int and returns a POSITION.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnj", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe __POSITION* cnj(CStringList* p0, int p1);

	/// <summary>
	/// ThisCall on a string list with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnk", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cnk(CStringList* p0);

	/// <summary>
	/// Takes a string list and an int and returns a pointer typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnl", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CStringList* cnl(CStringList* p0, int p1);

	/// <summary>
	/// Bound to the CString_Empty export but typed to take a CPath.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Empty", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void EmptyString(CPath* p0);

	/// <summary>
	/// Takes a string list and a POSITION and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnn", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cnn(CStringList* p0, __POSITION* p1);

	/// <summary>
	/// Takes a tree control and an item handle and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cno", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cno(CTreeCtrl* p0, _TREEITEM* p1);

	/// <summary>
	/// Returns the system's default UI language as a LANGID. The low 10 bits are the primary
	/// language and the high 6 bits the sublanguage, so 0x0409 splits into primary 0x09 and
	/// sublanguage 0x01.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetSystemDefaultUILanguage", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern ushort GetSystemDefaultUILanguage();

	/// <summary>
	/// Shows a modal Win32 message box owned by p0, with text p1, caption p2 and style flags p3. It
	/// returns the id of the pressed button, or zero on failure.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MessageBoxW", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

	/// <summary>
	/// StdCall with no arguments. It returns MFC's CWinThread pointer for the calling thread.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetThread", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CWinThread* AfxGetThread();

	/// <summary>
	/// Writes the current directory into p1, which holds p0 characters. It returns the length
	/// without the terminator, or the size needed including the terminator when p0 is too small.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetCurrentDirectoryW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetCurrentDirectoryW(uint p0, char* p1);

	/// <summary>
	/// Bound to the Wnd_IsDlgButtonChecked export. It returns the check state of the button with id
	/// p1 as a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_IsDlgButtonChecked", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint IsDlgButtonChecked(CWnd* p0, int p1);

	/// <summary>
	/// Bound to the Wnd_CheckDlgButton export. It sets the check state of the button with id p1 to
	/// p2.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_CheckDlgButton", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void CheckDlgButton(CWnd* p0, int p1, uint p2);

	/// <summary>
	/// Bound to the Wnd_OnSetFocus export. It passes the window instance and a second window
	/// pointer.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_OnSetFocus", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void WndOnSetFocus(CWnd* p0, CWnd* p1);

	/// <summary>
	/// Returns the state of virtual key p0 as a short. The high bit, which makes the value
	/// negative, is set while the key is down, so GetKeyState(k) &lt; 0 tests for a pressed key.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetKeyState", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern short GetKeyState(int p0);

	/// <summary>
	/// Creates a font from fourteen parts, from height, width, escapement, orientation and weight
	/// through the flags, charset, precision, quality and pitch values to the face name p13. It
	/// returns null on failure.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateFontW", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HFONT__* CreateFontW(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, char* p13);

	/// <summary>
	/// Takes a CWnd and a CString and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cns", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cns(CWnd* p0, CString* p1);

	/// <summary>
	/// C isprint. Its argument must be EOF or a value that fits in an unsigned char; for example,
	/// 65 for 'A' gives nonzero.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isprint", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int isprint(int p0);

	/// <summary>
	/// C isxdigit, with the same argument range rule as isprint. It gives nonzero for '0' to '9',
	/// 'a' to 'f' and 'A' to 'F'.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isxdigit", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int isxdigit(int p0);

	/// <summary>
	/// ThisCall on a CWnd with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnt", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cnt(CWnd* p0);

	/// <summary>
	/// Takes two CString pointers and a wide string, and returns a CString pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnu", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CString* cnu(CString* p0, CString* p1, char* p2);

	/// <summary>
	/// Copies p2 into p0, which holds p1 characters including the terminator. It returns zero on
	/// success and an error code when p2 does not fit, so copying "abc" needs p1 of at least 4.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcscpy_s", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

	/// <summary>
	/// Shows the common Save dialog described by p0 and returns nonzero when the user picks a file.
	/// Zero covers both cancel and error.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("COMDLG32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetSaveFileNameW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetSaveFileNameW(tagOFNW* p0);

	/// <summary>
	/// Shows the common Open dialog described by p0, with the same result rule as GetSaveFileNameW.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("COMDLG32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetOpenFileNameW", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetOpenFileNameW(tagOFNW* p0);

	/// <summary>
	/// Copies p3 bytes from p2 into p0, whose size is p1. It returns zero on success and an error
	/// code when p3 exceeds p1 or a pointer is null.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memcpy_s", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// StdCall export that takes a pointer to a CPlex slot and two uints, and returns a CPlex
	/// pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "cnv", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CPlex* cnv(CPlex** p0, uint p1, uint p2);

	/// <summary>
	/// Takes a string list, a POSITION and a CString, and returns a POSITION.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnw", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe __POSITION* cnw(CStringList* p0, __POSITION* p1, CString* p2);

	/// <summary>
	/// cnx overload that takes a CString. The other overload, further down, takes a wide string.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnx", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe __POSITION* cnx(CStringList* p0, CString* p1);

	/// <summary>
	/// Takes a string-to-object map, a wide key and a slot that the native side may fill with an
	/// object pointer. It returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cny", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cny(CMapStringToOb* p0, char* p1, CObject** p2);

	/// <summary>
	/// Takes a string-to-object map and a wide key, and returns a pointer to an object pointer
	/// slot.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnz", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CObject** cnz(CMapStringToOb* p0, char* p1);

	/// <summary>
	/// ThisCall on a string-to-object map with no further arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coa", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void coa(CMapStringToOb* p0);

	/// <summary>
	/// Takes a map and an int and returns a pointer typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cob", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CMapStringToOb* cob(CMapStringToOb* p0, int p1);

	/// <summary>
	/// Takes an object list and an object pointer and returns a POSITION.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coc", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe __POSITION* coc(CObList* p0, CObject* p1);

	/// <summary>
	/// Takes a string list and a wide string and returns a POSITION.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cni", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe __POSITION* cni(CStringList* p0, char* p1);

	/// <summary>
	/// ThisCall on an object list with no further arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cod", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cod(CObList* p0);

	/// <summary>
	/// Same shape as cod, an object list with no other argument, but bound to a different export.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coe", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void coe(CObList* p0);

	/// <summary>
	/// Takes an object list and an int and returns a pointer typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cof", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CObList* cof(CObList* p0, int p1);

	/// <summary>
	/// Bound to the Archive_Read export. It reads up to p2 bytes into p1 and returns the number
	/// actually read, which can be less than p2 near the end of the data.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Archive_Read", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// Raises an MFC archive exception with cause p0 and file name p1, so control does not come
	/// back to the caller normally.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxThrowArchiveException", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AfxThrowArchiveException(int p0, char* p1);

	/// <summary>
	/// Bound to the Archive_Write export. It writes p2 bytes from p1 and returns nothing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Archive_Write", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// Splits path p0 into drive, directory, file name and extension buffers, each followed by its
	/// size in characters. For example, C:\dir\a.txt gives "C:", "\dir\", "a" and ".txt". It
	/// returns zero on success.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wsplitpath_s", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int _wsplitpath_s(char* p0, char* p1, uint p2, char* p3, uint p4, char* p5, uint p6, char* p7, uint p8);

	/// <summary>
	/// Takes an archive and returns a uint.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coi", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe uint coi(CArchive* p0);

	/// <summary>
	/// Takes an archive and a uint and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coj", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void coj(CArchive* p0, uint p1);

	/// <summary>
	/// Bound to the Plex_FreeDataChain export. It takes the first block of a CPlex chain.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Plex_FreeDataChain", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void FreePlexChain(CPlex* p0);

	/// <summary>
	/// Cdecl export from the C runtime DLL that takes a uint and returns an untyped pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "col", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void* col(uint p0);

	/// <summary>
	/// Returns the milliseconds since system start as a uint. It wraps to zero after 2^32 ms, about
	/// 49.7 days, so elapsed time is taken as now - start in unsigned arithmetic, which stays
	/// correct across one wrap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetTickCount", ExactSpelling = false, SetLastError = true)]
	internal static extern uint GetTickCount();

	/// <summary>
	/// Takes a string array, an int and a wide string, and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "com", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void com(CStringArray* p0, int p1, char* p2);

	/// <summary>
	/// ThisCall on a string array with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "con", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void con(CStringArray* p0);

	/// <summary>
	/// Takes a string array and returns a pointer of the same type.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coo", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CStringArray* coo(CStringArray* p0);

	/// <summary>
	/// Queues message p1 for the thread of p0 and returns at once, without waiting for it to be
	/// handled. The same 32-bit parameter layout as SendMessageW applies.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PostMessageW", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

	/// <summary>
	/// Takes a CSingleLock and a uint and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cop", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cop(CSingleLock* p0, uint p1);

	/// <summary>
	/// Bound to the SingleLock_Unlock export. It takes the lock instance and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "SingleLock_Unlock", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int UnlockSingleLock(CSingleLock* p0);

	/// <summary>
	/// Takes a lock object, a sync object and an int, and returns a pointer typed like p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cor", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CSingleLock* cor(CSingleLock* p0, CSyncObject* p1, int p2);

	/// <summary>
	/// Parses a signed 64-bit number from p0 in base p2 and stores the stop position in *p1 when p1
	/// is not null. For example, "-12" in base 10 gives -12.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wcstoi64", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe long _wcstoi64(char* p0, char** p1, int p2);

	/// <summary>
	/// Takes a dialog instance and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cos", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cos(CDialog* p0);

	/// <summary>
	/// Takes a sync object and a wide string and returns a pointer typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cot", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CSyncObject* cot(CSyncObject* p0, char* p1);

	/// <summary>
	/// ThisCall on a sync object with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cou", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cou(CSyncObject* p0);

	/// <summary>
	/// Frees what a critical section holds. No thread may own it or be waiting on it when this
	/// runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DeleteCriticalSection", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Blocks until the calling thread owns the section. A thread that already owns it may enter
	/// again, and each enter needs a matching LeaveCriticalSection.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "EnterCriticalSection", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Releases one level of ownership. It must run on the thread that entered, and as many times
	/// as that thread entered.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LeaveCriticalSection", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Prepares a critical section that spins up to p1 times before waiting. It returns nonzero on
	/// success.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "InitializeCriticalSectionAndSpinCount", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* p0, uint p1);

	/// <summary>
	/// Returns the calling thread's last Win32 error code.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetLastError", ExactSpelling = false, SetLastError = true)]
	internal static extern uint GetLastError();

	/// <summary>
	/// Returns a message id for the string p0. The same string gives the same id in every process,
	/// and the ids fall in the range 0xC000 to 0xFFFF. Zero means failure.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegisterWindowMessageW", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe uint RegisterWindowMessageW(char* p0);

	/// <summary>
	/// Raises an MFC out-of-memory exception, so control does not come back to the caller normally.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxThrowMemoryException", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();

	/// <summary>
	/// Raises an MFC OLE exception that carries the HRESULT p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxThrowOleException", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int p0);

	/// <summary>
	/// Cdecl export from the C++ runtime DLL that takes a narrow string.
	/// </summary>
	[DllImport("MSVCP100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cov", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cov(sbyte* p0);

	/// <summary>
	/// Writes the full path of module p0 into p1, which holds p2 characters. A null p0 means the
	/// running executable. A result equal to p2 means the path was cut short.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetModuleFileNameW", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	/// <summary>
	/// Converts wide text to code page p0. A p3 of -1 reads up to and including the terminator, and
	/// a p5 of 0 returns the size needed without writing, so "ab" with -1 needs 3 bytes.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "WideCharToMultiByte", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Cdecl export from the C++ runtime DLL that takes a narrow string, like cov but bound to a
	/// different export.
	/// </summary>
	[DllImport("MSVCP100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cow", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cow(sbyte* p0);

	/// <summary>
	/// ThisCall on std::exception objects: this overload takes a second exception pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cox", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.exception* cox(std.exception* p0, std.exception* p1);

	/// <summary>
	/// Throws a C++ exception object p0 described by the throw info p1. It does not return to the
	/// caller normally.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CxxThrowException", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0. Unlike a plain copy, it gives the right result
	/// when the two ranges overlap.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// ThisCall on a std::exception with no further arguments.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coy", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void coy(std.exception* p0);

	/// <summary>
	/// cox overload whose second argument is a pointer to a narrow string pointer, not an
	/// exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cox", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.exception* cox(std.exception* p0, sbyte** p1);

	/// <summary>
	/// Takes a property sheet and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "coz", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int coz(CPropertySheet* p0);

	/// <summary>
	/// Bound to the CString_Assign_Var export. This CopyString overload reads from a VARIANT.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Assign_Var", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* CopyString(CString* p0, tagVARIANT* p1);

	/// <summary>
	/// ThisCall on a property grid control with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpa", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cpa(CMFCPropertyGridCtrl* p0);

	/// <summary>
	/// cpb overload that passes p2 as a single wide character, marshaled as unsigned 16 bits.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpb", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cpb(CString* p0, int p1, [MarshalAs(UnmanagedType.U2)] char p2);

	/// <summary>
	/// Takes a property grid property and an int and returns nothing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpc", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cpc(CMFCPropertyGridProperty* p0, int p1);

	/// <summary>
	/// Takes an object list and a POSITION and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpd", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cpd(CObList* p0, __POSITION* p1);

	/// <summary>
	/// Takes a property grid property and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpe", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cpe(CMFCPropertyGridProperty* p0);

	/// <summary>
	/// cjp overload that reads its second argument as a VARIANT.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cjp", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CString* cjp(CString* p0, tagVARIANT* p1);

	/// <summary>
	/// Copies p1 into p0 after first clearing p0. A BSTR is duplicated and an interface gets an
	/// extra reference. It returns an HRESULT.
	/// </summary>
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "VariantCopy", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// Sets the VARIANT at p0 to VT_EMPTY without freeing anything. It must run before the first
	/// VariantClear or VariantCopy on new memory, because those free whatever the old contents seem
	/// to hold.
	/// </summary>
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "VariantInit", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// Converts p1 into p0 as type p3, with flags p2. p0 and p1 may be the same VARIANT, and it
	/// returns an HRESULT.
	/// </summary>
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "VariantChangeType", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantChangeType(tagVARIANT* p0, tagVARIANT* p1, ushort p2, ushort p3);

	/// <summary>
	/// Wide-character digit test; for example, '7' gives nonzero and 'a' gives zero.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iswdigit", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int iswdigit(ushort p0);

	/// <summary>
	/// Takes a property grid property and an int and returns a wide string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpf", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe char* cpf(CMFCPropertyGridProperty* p0, int p1);

	/// <summary>
	/// Allocates a BSTR copy of p0 and returns null when memory runs out. The result is freed by
	/// its owner or by VariantClear once it is stored in a VARIANT.
	/// </summary>
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SysAllocString", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* SysAllocString(char* p0);

	/// <summary>
	/// Raises a _com_error that carries the HRESULT p0. It has no CallingConvention setting, so it
	/// uses the platform default.
	/// </summary>
	[DllImport("comsuppw.dll", EntryPoint = "_com_issue_error")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _com_issue_error(int p0);

	/// <summary>
	/// Takes a property grid property, a wide string and an int, and returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpg", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cpg(CMFCPropertyGridProperty* p0, char* p1, int p2);

	/// <summary>
	/// Takes a COleVariant and a VARIANT and returns a pointer typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "bcc", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe COleVariant* bcc(COleVariant* p0, tagVARIANT* p1);

	/// <summary>
	/// Takes a CWnd and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cph", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cph(CWnd* p0);

	/// <summary>
	/// Takes a window, a CDC, a second window and a uint, and returns a brush handle.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpi", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HBRUSH__* cpi(CWnd* p0, CDC* p1, CWnd* p2, uint p3);

	/// <summary>
	/// cpb overload that passes a wide string instead of a single character.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpb", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cpb(CString* p0, int p1, char* p2);

	/// <summary>
	/// Takes a CString and returns a CString pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpj", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CString* cpj(CString* p0);

	/// <summary>
	/// Same shape as cpj, a CString in and a CString pointer out, but bound to a different export.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpk", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* cpk(CString* p0);

	/// <summary>
	/// Two-argument overload of ckv that adds a wide string.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "ckv", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* ckv(CString* p0, char* p1);

	/// <summary>
	/// Takes two CString pointers and a wide string, like cnu, but bound to a different export.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpl", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* cpl(CString* p0, CString* p1, char* p2);

	/// <summary>
	/// Moves and resizes p0 to position (p1, p2) with width p3 and height p4. The coordinates are
	/// relative to the parent's client area for child windows, and p5 nonzero repaints.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MoveWindow", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

	/// <summary>
	/// Converts the point at p1 in place from screen coordinates to p0's client coordinates. For
	/// example, with the client origin at screen (100, 50), the point (130, 70) becomes (30, 20).
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "ScreenToClient", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);

	/// <summary>
	/// Raw Win32 GetDlgItem, an overload of the MFC form above that works on HWNDs. It returns null
	/// when no child has id p1.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetDlgItem", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

	/// <summary>
	/// Bound to the CString_Assign_PszA export. This CopyString overload reads a narrow string,
	/// which the CString stores as wide text.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "CString_Assign_PszA", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe CString* CopyString(CString* p0, sbyte* p1);

	/// <summary>
	/// Wide-character printable test; control characters such as tab give zero.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iswprint", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int iswprint(ushort p0);

	/// <summary>
	/// StdCall with no arguments that returns a CRuntimeClass pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "cpm", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CRuntimeClass* cpm();

	/// <summary>
	/// Takes an object and a runtime class pointer and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpn", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cpn(CObject* p0, CRuntimeClass* p1);

	/// <summary>
	/// Returns the next control in tab order after p1 within dialog p0, or the previous one when p2
	/// is nonzero.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetNextDlgTabItem", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* GetNextDlgTabItem(HWND__* p0, HWND__* p1, int p2);

	/// <summary>
	/// Wide-character hex digit test that accepts the same characters as isxdigit above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iswxdigit", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int iswxdigit(ushort p0);

	/// <summary>
	/// StdCall with no arguments. It returns MFC's current module state pointer.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetModuleState", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

	/// <summary>
	/// Loads module p0, or adds a reference to it if it is already loaded, and returns its handle.
	/// It returns null on failure.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadLibraryW", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

	/// <summary>
	/// Takes a CWinApp and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpo", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cpo(CWinApp* p0);

	/// <summary>
	/// Bound to the WinApp_Destruct export, with the application instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WinApp_Destruct", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWinApp(CWinApp* p0);

	/// <summary>
	/// Takes an application object and a wide string and returns a pointer typed like p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpq", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe CWinApp* cpq(CWinApp* p0, char* p1);

	/// <summary>
	/// Takes a CString and a single wide character, marshaled as unsigned 16 bits, and returns an
	/// int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpr", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cpr(CString* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// Renames or moves file p0 to p1. It fails, returning zero, when p1 already exists.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MoveFileW", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int MoveFileW(char* p0, char* p1);

	/// <summary>
	/// Deletes file p0 and returns zero on failure, for example when the file is missing or open
	/// without delete sharing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DeleteFileW", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DeleteFileW(char* p0);

	/// <summary>
	/// Takes a CWnd and five ints, and returns nothing.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cps", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cps(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

	/// <summary>
	/// Frees memory from the local heap. It returns null on success and the same handle on failure.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LocalFree", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* LocalFree(void* p0);

	/// <summary>
	/// Parses a signed 32-bit number from p0 in base p2. Values beyond the range clamp to
	/// int.MinValue or int.MaxValue; for example, "99999999999" gives 2,147,483,647.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcstol", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int wcstol(char* p0, char** p1, int p2);

	/// <summary>
	/// Rounds up to a whole number; 2.1 gives 3.0 and -2.1 gives -2.0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ceil", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double ceil(double p0);

	/// <summary>
	/// Takes a string list, a POSITION and a CString, and returns a POSITION, like cnw but bound to
	/// a different export.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpt", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe __POSITION* cpt(CStringList* p0, __POSITION* p1, CString* p2);

	/// <summary>
	/// Bound to the PropertyPage_OnSetActive export. It takes the page instance and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "PropertyPage_OnSetActive", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int PropertyPageOnSetActive(CPropertyPage* p0);

	/// <summary>
	/// Takes a CPropertyPage and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpv", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cpv(CPropertyPage* p0);

	/// <summary>
	/// Converts the leading decimal integer of p0 to a long; for example, "15px" gives 15.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wtol", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int _wtol(char* p0);

	/// <summary>
	/// Takes a CWnd, an int and a CString, and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpw", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int cpw(CWnd* p0, int p1, CString* p2);

	/// <summary>
	/// Takes a combo box, an int and a CString, and returns nothing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpx", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe void cpx(CComboBox* p0, int p1, CString* p2);

	/// <summary>
	/// Takes a CPropertyPage and returns an int, like cpv but bound to a different export.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpy", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int cpy(CPropertyPage* p0);

	/// <summary>
	/// Creates a solid brush in COLORREF p0, laid out 0x00BBGGRR, and returns null on failure.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateSolidBrush", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HBRUSH__* CreateSolidBrush(uint p0);

	/// <summary>
	/// ThisCall on a combo box with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cpz", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cpz(CComboBox* p0);

	/// <summary>
	/// Takes a CWnd and returns an int.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cqa", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int cqa(CWnd* p0);

	/// <summary>
	/// Loads an icon, cursor or bitmap named p1 from module p0 at size p3 by p4 with flags p5. It
	/// returns an untyped handle, or null on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadImageW", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

	/// <summary>
	/// Closes a registry key handle and returns zero on success.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegCloseKey", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int RegCloseKey(HKEY__* p0);

	/// <summary>
	/// cnx overload that takes a wide string in place of a CString.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cnx", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe __POSITION* cnx(CStringList* p0, char* p1);

	/// <summary>
	/// Reads the value at index p1 of key p0. On input p3 holds the name buffer size in characters,
	/// and on output it holds the name length. Once p1 passes the last value, the call returns 259,
	/// ERROR_NO_MORE_ITEMS, so enumeration loops stop there.
	/// </summary>
	[DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegEnumValueW", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int RegEnumValueW(HKEY__* p0, uint p1, char* p2, uint* p3, uint* p4, uint* p5, byte* p6, uint* p7);

	/// <summary>
	/// Fills the counts and maximum lengths for key p0, such as the number of subkeys and values
	/// and the longest value name, plus the last write time in p11. Each pointer may be null to
	/// skip that field.
	/// </summary>
	[DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegQueryInfoKeyW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegQueryInfoKeyW(
		HKEY__* p0,
		char* p1,
		uint* p2,
		uint* p3,
		uint* p4,
		uint* p5,
		uint* p6,
		uint* p7,
		uint* p8,
		uint* p9,
		uint* p10,
		_FILETIME* p11);

	/// <summary>
	/// Opens subkey p1 of p0 with options p2 and access mask p3, and writes the handle to *p4. It
	/// returns zero on success, and the handle is then closed with RegCloseKey.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegOpenKeyExW", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	/// <summary>
	/// Bound to the Wnd_ModifyStyle export. It removes the style bits p1, adds p2, and passes flags
	/// p3.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "Wnd_ModifyStyle", ExactSpelling = false, SetLastError = true)]
	internal static extern unsafe int ModifyStyle(CWnd* p0, uint p1, uint p2, uint p3);

	/// <summary>
	/// ThisCall on a CStatic with no further arguments.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cqd", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void cqd(CStatic* p0);

	/// <summary>
	/// Takes a page, a CDC, a window and a uint, and returns a brush handle, the same shape as cpi
	/// but on a property page.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "cqe", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HBRUSH__* cqe(CPropertyPage* p0, CDC* p1, CWnd* p2, uint p3);

	/// <summary>
	/// Carries no DllImport. The parameters follow the DllMain shape of module handle, reason code
	/// and reserved pointer, and PreserveSig returns the int directly.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	/// <summary>
	/// StdCall with no arguments that returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxIsModuleDll", ExactSpelling = false, SetLastError = true)]
	internal static extern int AfxIsModuleDll();

	/// <summary>
	/// StdCall with no arguments that returns a module instance handle.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetInstanceHandleHelper", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

	/// <summary>
	/// Same three-parameter shape as InternalDllMain, also without a DllImport.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	/// <summary>
	/// Has no arguments and returns an untyped pointer. It carries no DllImport.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// Cdecl C runtime export that takes an int code.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _amsg_exit(int p0);

	/// <summary>
	/// Has no arguments and no result. It carries no DllImport.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Runs the C runtime's exit-time cleanup without ending the process, so control comes back to
	/// the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Cdecl C runtime filter that takes exception pointers and returns an int filter verdict.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Calls the current terminate handler, which by default aborts the process. Control does not
	/// come back to the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();
}

// The setup component's own types, sized as the 32-bit code reads them (fields are read by raw offsets).
global using ATL;
using System.Runtime.InteropServices;

// the global context: the frame's interfaces at 4 and 8, the frame's device context at 28, the
// objects it holds at 32 to 52, the project folder string at 80
[StructLayout(LayoutKind.Explicit, Size = 88)] internal struct CDLLContext { [FieldOffset(0)] public uint vptr; }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct CSetup_Component { [FieldOffset(0)] public uint vptr; }
// The component's table of methods; each entry a void* holding the function pointer (Mono cannot lay
// out a struct with function pointer fields).
internal unsafe struct CSetup_ComponentVtbl { public void* IsComponentAvailable, GetComponentOptions, AttachMainFrame, GetComponentErrorMessage; }
// The main frame's device context, which the frame hands in (IF_MainFrameAddin's GetDeviceContext) and
// the component keeps at context offset 28: its operations on the target device, in the order bzd … bzq
// call them, each called with the device context as a 32-bit slot (BlankCheck and Erase with one more int).
internal unsafe struct IF_DeviceContext
{
    public void* Program, AllErase, CompareFile, Disconnect, Connect, BlankCheck, Erase, CheckSum, Upload, SetSecurity, GetFlashOption, SetOptionBytes, SetOFS, BasicSetInfo;
}
// a message map entry: message, notification code, id range, signature, handler (a function pointer)
internal unsafe struct AFX_MSGMAP_ENTRY { public uint nMessage, nCode, nID, nLastID, nSig; public void* pfn; }
[StructLayout(LayoutKind.Explicit, Size = 200)] internal struct CSetupApp { [FieldOffset(0)] public CWinApp app; }

// device information: kind at 16, function info at 100 (a word per function type: bit 0 supported,
// bit 1 enabled), memory areas (CObList) at 192, erase blocks at 220
[StructLayout(LayoutKind.Explicit, Size = 248)] internal struct CManage_DeviceInfo { [FieldOffset(0)] public uint vptr; }
[StructLayout(LayoutKind.Explicit, Size = 44)] internal struct CMemArea { [FieldOffset(0)] public uint vptr; }
[StructLayout(LayoutKind.Explicit, Size = 44)] internal struct CEraseBlock { [FieldOffset(0)] public uint vptr; }
[StructLayout(LayoutKind.Explicit, Size = 64)] internal struct CDeviceAreaItem { [FieldOffset(0)] public CStringList strings; }
[StructLayout(LayoutKind.Explicit, Size = 88)] internal struct DeviceFuncInfo { [FieldOffset(0)] public int nFirst; }
internal enum eMemAreaLockOTP { }

// settings: wizard info at 0, detail info at 112
[StructLayout(LayoutKind.Explicit, Size = 552)] internal struct CManage_SetupInfo { [FieldOffset(0)] public WizardInfo wizard; }
// the wizard's pages: clock at 0, baud rate at 48, power at 56
[StructLayout(LayoutKind.Explicit, Size = 112)]
internal struct WizardInfo
{
    [FieldOffset(0)] public ClockInfo clock;
    [FieldOffset(48)] public BaudrateInfo baudrate;
    [FieldOffset(56)] public PowerInfo power;
    [StructLayout(LayoutKind.Explicit, Size = 48)] internal struct ClockInfo { [FieldOffset(0)] public CString str; }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct BaudrateInfo { [FieldOffset(0)] public CString str; }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct PowerInfo { [FieldOffset(4)] public CString str; }
}
// program options at 0, offset options at 52
[StructLayout(LayoutKind.Explicit, Size = 436)]
internal struct DetailInfo
{
    [FieldOffset(0)] public ProgramOptionInfo program;
    [FieldOffset(52)] public OffsetOptionInfo offset;
    [StructLayout(LayoutKind.Explicit, Size = 52)] internal struct ProgramOptionInfo { [FieldOffset(4)] public CString str; }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct OffsetOptionInfo { [FieldOffset(4)] public CString str; }
}

// operations: a list of 8-byte operations, ranges of 8 bytes
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct MyOperation { [FieldOffset(0)] public int nOperation; [FieldOffset(4)] public int nOption; }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct Range { [FieldOffset(0)] public uint dwStart; [FieldOffset(4)] public uint dwEnd; }
[StructLayout(LayoutKind.Explicit, Size = 28)] internal struct OperationList { [FieldOffset(0)] public CObList list; }
[StructLayout(LayoutKind.Explicit, Size = 28)]
internal struct ItemList
{
    [FieldOffset(0)] public CObList list;
    [StructLayout(LayoutKind.Explicit, Size = 12)] internal struct CNode { [FieldOffset(0)] public uint pNext; }
}
[StructLayout(LayoutKind.Explicit, Size = 200)] internal struct CManage_Operation { [FieldOffset(0)] public CPropertyPage page; }

// the command object: two paths, at 4 and 8
[StructLayout(LayoutKind.Explicit, Size = 12)] internal struct CRFPCommand { [FieldOffset(4)] public CPath device; [FieldOffset(8)] public CPath data; }
[StructLayout(LayoutKind.Explicit, Size = 1680)] internal struct CIDCodeFile { [FieldOffset(0)] public tagOFNW ofn; }
[StructLayout(LayoutKind.Explicit, Size = 6)] internal struct DriveBuffer { [FieldOffset(0)] public char c; }
[StructLayout(LayoutKind.Explicit, Size = 512)] internal struct PathBuffer { [FieldOffset(0)] public char c; }

// dialogs and pages: fields from 148 (dialog) and 168 (property page)
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct CEndianModeDialog { [FieldOffset(0)] public CDialog dlg; }
[StructLayout(LayoutKind.Explicit, Size = 160)] internal struct CPinSettingsDialog { [FieldOffset(0)] public CDialog dlg; }
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct CPowerDialog { [FieldOffset(0)] public CDialog dlg; }
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct CLockingDialog { [FieldOffset(0)] public CDialog dlg; }
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct COTPDialog { [FieldOffset(0)] public CDialog dlg; }
[StructLayout(LayoutKind.Explicit, Size = 272)] internal struct CFlashOptionDialog { [FieldOffset(0)] public CDialog dlg; }
[StructLayout(LayoutKind.Explicit, Size = 336)] internal struct CWizPageBaudrate { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 872)] internal struct CWizPageClock { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 648)] internal struct CWizPageCommunication { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 176)] internal struct CWizPagePinSettings { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 176)] internal struct CWizPagePower { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 204)] internal struct CWizSheet { [FieldOffset(0)] public CPropertySheet sheet; }
[StructLayout(LayoutKind.Explicit, Size = 332)] internal struct CDeviceAreaSheet { [FieldOffset(0)] public CPropertySheet sheet; }
[StructLayout(LayoutKind.Explicit, Size = 604)] internal struct CDeviceAreaAddressPage { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 180)] internal struct CDeviceAreaTreePage { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 168)] internal struct CBasicInfoPropertyPage { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 168)] internal struct COtherInfoPropertyPage { [FieldOffset(0)] public CPropertyPage page; }
[StructLayout(LayoutKind.Explicit, Size = 260)] internal struct CBasicInfoPropertyCtrl { [FieldOffset(0)] public CMFCPropertyGridCtrl grid; }
[StructLayout(LayoutKind.Explicit, Size = 260)] internal struct COtherInfoPropertyCtrl { [FieldOffset(0)] public CMFCPropertyGridCtrl grid; }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct COtherInfoPropertyWnd { [FieldOffset(0)] public CWnd wnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CDeviceAreaTreeListCtrl { [FieldOffset(0)] public CTreeCtrl tree; }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CDeviceAreaTreeListCtrlLocking { [FieldOffset(0)] public CTreeCtrl tree; }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CDeviceAreaTreeListCtrlOTP { [FieldOffset(0)] public CTreeCtrl tree; }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CHexEdit { [FieldOffset(0)] public CEdit edit; }

// GC handle roots, one slot each
internal struct gg { public int handle; }
internal struct gh { public int handle; }
internal struct gi { public int handle; }

namespace ATL
{
    // the part's other names of CString and CPath
    [StructLayout(LayoutKind.Explicit, Size = 4)] internal struct be { [FieldOffset(0)] public uint m_pszData; }
    [StructLayout(LayoutKind.Explicit, Size = 4)] internal struct bf { [FieldOffset(0)] public CString m_strPath; }
}
namespace std
{
    // a wide string: text (or its block) at 0, length at 16, capacity at 20
    [StructLayout(LayoutKind.Explicit, Size = 24)] internal struct dz { [FieldOffset(16)] public uint size; [FieldOffset(20)] public uint capacity; }
}
namespace msclr.interop.details
{
    internal struct ea { public int ptr; }
}
namespace c.Progress
{
    internal enum State { Uninitialized, Started, Initialized }
}

// The setup component's own types, sized as the 32-bit code reads them (fields are read by raw offsets).
global using ATL;
using System.Runtime.InteropServices;

// the global context: the frame's interfaces at 4 and 8, the frame's device context at 28, the
// objects it holds at 32 to 52, the project folder string at 80
[StructLayout(LayoutKind.Explicit, Size = 88)] internal struct CDLLContext { }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct CSetup_Component { }
// The component's table of methods; each entry a void* holding the function pointer (Mono cannot lay
// out a struct with function pointer fields).
internal unsafe struct CSetup_ComponentVtbl { public void* IsComponentAvailable, GetComponentOptions, AttachMainFrame, GetComponentErrorMessage; }
// The main frame's device context, which the frame hands in (IF_MainFrameAddin's GetDeviceContext) and
// the component keeps at context offset 28: its operations on the target device, in the order
// DeviceContextProgram … DeviceContextBasicSetInfo call them, each called with the device context as a
// 32-bit slot (BlankCheck and Erase with one more int).
internal unsafe struct IF_DeviceContext
{
    public void* Program, AllErase, CompareFile, Disconnect, Connect, BlankCheck, Erase, CheckSum, Upload, SetSecurity, GetFlashOption, SetOptionBytes, SetOFS, BasicSetInfo;
}
[StructLayout(LayoutKind.Explicit, Size = 200)] internal struct CSetupApp { }

// device information: kind at 16, function info at 100 (a word per function type: bit 0 supported,
// bit 1 enabled), memory areas (CObList) at 192, erase blocks at 220
[StructLayout(LayoutKind.Explicit, Size = 248)] internal struct CManage_DeviceInfo { }
[StructLayout(LayoutKind.Explicit, Size = 44)] internal struct CMemArea { }
[StructLayout(LayoutKind.Explicit, Size = 44)] internal struct CEraseBlock { }
[StructLayout(LayoutKind.Explicit, Size = 64)] internal struct CDeviceAreaItem { }
[StructLayout(LayoutKind.Explicit, Size = 88)] internal struct DeviceFuncInfo { }
internal enum eMemAreaLockOTP { }

// settings: wizard info at 0, detail info at 112
[StructLayout(LayoutKind.Explicit, Size = 552)] internal struct CManage_SetupInfo { }
// the wizard's pages: clock at 0, baud rate at 48, power at 56
[StructLayout(LayoutKind.Explicit, Size = 112)]
internal struct WizardInfo
{
    [StructLayout(LayoutKind.Explicit, Size = 48)] internal struct ClockInfo { }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct BaudrateInfo { }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct PowerInfo { }
}
// program options at 0, offset options at 52
[StructLayout(LayoutKind.Explicit, Size = 436)]
internal struct DetailInfo
{
    [StructLayout(LayoutKind.Explicit, Size = 52)] internal struct ProgramOptionInfo { }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct OffsetOptionInfo { }
}

// operations: a list of 8-byte operations, ranges of 8 bytes
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct MyOperation { [FieldOffset(0)] public int nOperation; [FieldOffset(4)] public int nOption; }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct Range { [FieldOffset(0)] public uint dwStart; [FieldOffset(4)] public uint dwEnd; }
[StructLayout(LayoutKind.Explicit, Size = 28)] internal struct OperationList { }
[StructLayout(LayoutKind.Explicit, Size = 28)]
internal struct ItemList
{
    [StructLayout(LayoutKind.Explicit, Size = 12)] internal struct CNode { }
}
[StructLayout(LayoutKind.Explicit, Size = 200)] internal struct CManage_Operation { }

// the command object: two paths, at 4 and 8
[StructLayout(LayoutKind.Explicit, Size = 12)] internal struct CRFPCommand { [FieldOffset(4)] public CPath device; [FieldOffset(8)] public CPath data; }
[StructLayout(LayoutKind.Explicit, Size = 1680)] internal struct CIDCodeFile { }
[StructLayout(LayoutKind.Explicit, Size = 6)] internal struct DriveBuffer { }
[StructLayout(LayoutKind.Explicit, Size = 512)] internal struct PathBuffer { }

// dialogs and pages: fields from 148 (dialog) and 168 (property page)
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct CEndianModeDialog { }
[StructLayout(LayoutKind.Explicit, Size = 160)] internal struct CPinSettingsDialog { }
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct CPowerDialog { }
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct CLockingDialog { }
[StructLayout(LayoutKind.Explicit, Size = 152)] internal struct COTPDialog { }
[StructLayout(LayoutKind.Explicit, Size = 272)] internal struct CFlashOptionDialog { }
[StructLayout(LayoutKind.Explicit, Size = 336)] internal struct CWizPageBaudrate { }
[StructLayout(LayoutKind.Explicit, Size = 872)] internal struct CWizPageClock { }
[StructLayout(LayoutKind.Explicit, Size = 648)] internal struct CWizPageCommunication { }
[StructLayout(LayoutKind.Explicit, Size = 176)] internal struct CWizPagePinSettings { }
[StructLayout(LayoutKind.Explicit, Size = 176)] internal struct CWizPagePower { }
[StructLayout(LayoutKind.Explicit, Size = 204)] internal struct CWizSheet { }
[StructLayout(LayoutKind.Explicit, Size = 332)] internal struct CDeviceAreaSheet { }
[StructLayout(LayoutKind.Explicit, Size = 604)] internal struct CDeviceAreaAddressPage { }
[StructLayout(LayoutKind.Explicit, Size = 180)] internal struct CDeviceAreaTreePage { }
[StructLayout(LayoutKind.Explicit, Size = 168)] internal struct CBasicInfoPropertyPage { }
[StructLayout(LayoutKind.Explicit, Size = 168)] internal struct COtherInfoPropertyPage { }
[StructLayout(LayoutKind.Explicit, Size = 260)] internal struct CBasicInfoPropertyCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 260)] internal struct COtherInfoPropertyCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct COtherInfoPropertyWnd { }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CDeviceAreaTreeListCtrl { }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CDeviceAreaTreeListCtrlLocking { }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CDeviceAreaTreeListCtrlOTP { }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct CHexEdit { }

// GC handle roots, one slot each
internal struct gg { public int handle; }
internal struct gh { public int handle; }
internal struct gi { public int handle; }

namespace std
{
    // std::wstring: text (or its block) at 0, length at 16, capacity at 20
    [StructLayout(LayoutKind.Explicit, Size = 24)] internal struct wstring { }
}
namespace msclr.interop.details
{
    // marshal.h's char_buffer: its array at 0, freed with delete[]
    internal struct char_buffer { public int ptr; }
}
// the C++/CLI startup's <CrtImplementationDetails>::Progress
namespace CrtImplementationDetails.Progress
{
    internal enum State { Uninitialized, Started, Initialized }
}

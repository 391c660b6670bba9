using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class ModuleFunctions
{
    [DllImport("USER32.dll", EntryPoint = "SetTimer", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SetTimer(HWND__* p0, uint p1, uint p2, void* p3);

    /// <summary>The selection dialog's template.</summary>
    internal const uint IDD_SELECT_EMULATOR = 130u;

    /// <summary>
    /// Constructs the selection dialog: text 1004, list 1006, the result, no timer yet, and the
    /// entry listed while no emulator is connected (the text OnOK refuses).
    /// </summary>
    internal static unsafe CE1E20_Dialog_SelectEmulator* SelectEmulatorDialog_Construct(CE1E20_Dialog_SelectEmulator* t, CWnd* pParentWnd)
    {
        Dialog_Construct((CDialog*)t, IDD_SELECT_EMULATOR, pParentWnd);
        CString_Construct((ATL.CString*)((byte*)t + 148));
        Wnd_Construct((CWnd*)((byte*)t + 152));
        CString_Construct((ATL.CString*)((byte*)t + 276));
        *(uint*)((byte*)t + 560) = 0u;
        fixed (char* noEmulator = "No emulator is connected")
        {
            CString_Construct((ATL.CString*)((byte*)t + 564), noEmulator);
        }
        return t;
    }

    /// <summary>Starts timer 1, whose OnTimer keeps the list of connected emulators and the OK button up to date.</summary>
    internal static unsafe int SelectEmulatorDialog_OnInitDialog(CE1E20_Dialog_SelectEmulator* t)
    {
        Dialog_OnInitDialog((CDialog*)t);
        *(uint*)((byte*)t + 560) = SetTimer(*(HWND__**)((byte*)t + 32), 1u, 500u, null);
        return 1;
    }

    /// <summary>
    /// Lists the connected emulators (the device paths of their USB interface) in list 1006,
    /// keeping the selected index, or the text at 564 when there is none. Returns how many are connected.
    /// </summary>
    internal static unsafe int SelectEmulatorDialog_ListEmulators(CE1E20_Dialog_SelectEmulator* t)
    {
        CListBox* list = (CListBox*)((byte*)t + 152);
        HWND__* listWindow = *(HWND__**)((byte*)t + 184);
        // 392 is LB_GETCURSEL, 388 LB_RESETCONTENT and 390 LB_SETCURSEL.
        int selection = SendMessageW(listWindow, 392u, 0u, 0);
        SendMessageW(listWindow, 388u, 0u, 0);
        _GUID* interfaceGuid = (_GUID*)@new(16u);
        fixed (char* text = "2e421c26-a35f-47be-8341-5a32345baa5b")
        {
            UuidFromStringW((ushort*)text, interfaceGuid);
        }
        // 0x12 is DIGCF_PRESENT | DIGCF_DEVICEINTERFACE.
        void* devices = SetupDiGetClassDevsW(interfaceGuid, null, null, 0x12u);
        _SP_DEVICE_INTERFACE_DATA* interfaceData = (_SP_DEVICE_INTERFACE_DATA*)@new(28u);
        interfaceData->cbSize = 28u;
        uint* size = (uint*)@new(4u);
        int count = 0;
        while (SetupDiEnumDeviceInterfaces(devices, null, interfaceGuid, (uint)count, interfaceData) != 0)
        {
            SetupDiGetDeviceInterfaceDetailW(devices, interfaceData, null, 0u, size, null);
            _SP_DEVICE_INTERFACE_DETAIL_DATA_W* detail = (_SP_DEVICE_INTERFACE_DETAIL_DATA_W*)NewArray(*size);
            detail->cbSize = 6u;
            SetupDiGetDeviceInterfaceDetailW(devices, interfaceData, detail, *size, null, null);
            ListBox_AddString(list, detail->DevicePath);
            DeleteArray(detail);
            count++;
        }
        SetupDiDestroyDeviceInfoList(devices);
        if (count == 0)
        {
            ListBox_AddString(list, CString_GetString((ATL.CSimpleString*)((byte*)t + 564)));
        }
        SendMessageW(listWindow, 390u, (uint)selection, 0);
        delete(size);
        delete(interfaceData);
        delete(interfaceGuid);
        return count;
    }
}

using System.Runtime.InteropServices;

// Imports in the forms in which Module1.DeviceArea.cs and Module1.Wizard.cs call them besides those
// Module1.cs declares (another pointer or return type, a 32-bit slot passed as int): the same entry
// points, declared once more.
internal partial class Module1
{
    // other parameter or return types
    [DllImport("mfc100u.dll", EntryPoint = "GdiObject_FromHandle")] internal static extern unsafe CGdiObject* FontFromHandle(int p0);
    [DllImport("mfc100u.dll", EntryPoint = "CString_GetString")] internal static extern unsafe char* GetString(CSimpleString* p0);
    [DllImport("mfc100u.dll", EntryPoint = "Plex_FreeDataChain")] internal static extern void FreePlexChain(int p0);
    [DllImport("mfc100u.dll", EntryPoint = "TreeCtrl_GetItemData")] internal static extern unsafe CDeviceAreaItem* GetTreeItemData(CTreeCtrl* p0, _TREEITEM* p1);
    [DllImport("mfc100u.dll", EntryPoint = "TreeCtrl_SetItem")] internal static extern unsafe int SetTreeItem(CTreeCtrl* p0, _TREEITEM* p1, uint p2, int p3, int p4, int p5, uint p6, uint p7, int p8);

    // a 32-bit slot passed as int where the declaration takes a pointer
    [DllImport("USER32.dll", EntryPoint = "InvalidateRect")] internal static extern unsafe int InvalidateRect(int p0, tagRECT* p1, int p2);
    [DllImport("USER32.dll", EntryPoint = "InvalidateRect")] internal static extern int InvalidateRect(int p0, int p1, int p2);
    [DllImport("USER32.dll", EntryPoint = "SendMessageW")] internal static extern int SendMessageW(int p0, uint p1, uint p2, int p3);
    [DllImport("USER32.dll", EntryPoint = "PostMessageW")] internal static extern int PostMessageW(int p0, uint p1, uint p2, int p3);
    [DllImport("USER32.dll", EntryPoint = "EnableWindow")] internal static extern int EnableWindow(int p0, int p1);
    [DllImport("USER32.dll", EntryPoint = "GetParent")] internal static extern int GetParent(int p0);
    [DllImport("USER32.dll", EntryPoint = "GetNextDlgTabItem")] internal static extern unsafe HWND__* GetNextDlgTabItem(int p0, HWND__* p1, int p2);
    [DllImport("GDI32.dll", EntryPoint = "GetObjectW")] internal static extern unsafe int GetObjectW(int p0, int p1, void* p2);
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_FromHandle")] internal static extern int WndFromHandle(int p0);
    [DllImport("MSVCR100.dll", EntryPoint = "operator_delete")] internal static extern void delete(int p0);
    [DllImport("MSVCR100.dll", EntryPoint = "operator_delete_array")] internal static extern void DeleteArray(int p0);
    [DllImport("mfc100u.dll", EntryPoint = "AfxThrowArchiveException")] internal static extern void AfxThrowArchiveException(int p0, int p1);
}

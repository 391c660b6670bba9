using System.Runtime.InteropServices;

// The imports of Module1.cs that Module1.2.cs and Module1.3.cs call under other names, and the forms in
// which they are called (a 32-bit slot passed as int, ATL.be/ATL.bf for CString/CPath): the same entry
// points, declared once more.
internal partial class Module1
{
    // joins: the long names of the short imports
    [DllImport("mfc100u.dll", EntryPoint = "MFCPropertyGridCtrl_OnSetFocus")] internal static extern unsafe void PropertyGridCtrlOnSetFocus(CMFCPropertyGridCtrl* p0, CWnd* p1);
    [DllImport("mfc100u.dll", EntryPoint = "MFCPropertyGridCtrl_GetThisClass")] internal static extern unsafe CRuntimeClass* GetPropertyGridCtrlClass();
    [DllImport("mfc100u.dll", EntryPoint = "PropertyPage_GetThisClass")] internal static extern unsafe CRuntimeClass* GetPropertyPageClass();
    [DllImport("mfc100u.dll", EntryPoint = "PropertySheet_GetThisClass")] internal static extern unsafe CRuntimeClass* GetPropertySheetClass();
    [DllImport("mfc100u.dll", EntryPoint = "Dialog_Create")] internal static extern unsafe int CreateDialog(CDialog* p0, char* p1, CWnd* p2);
    [DllImport("mfc100u.dll", EntryPoint = "Dialog_OnInitDialog")] internal static extern unsafe int DialogOnInitDialog(CDialog* p0);
    [DllImport("mfc100u.dll", EntryPoint = "Dialog_OnOK")] internal static extern unsafe void DialogOnOK(CDialog* p0);
    [DllImport("mfc100u.dll", EntryPoint = "Dialog_Destruct")] internal static extern unsafe void DestroyDialogBase(CDialog* p0);
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_CheckDlgButton")] internal static extern unsafe void CheckDlgButton(CWnd* p0, int p1, uint p2);
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_IsDlgButtonChecked")] internal static extern unsafe uint IsDlgButtonChecked(CWnd* p0, int p1);
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_Default")] internal static extern unsafe int DefaultHandler(CWnd* p0);
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_DestroyWindow")] internal static extern unsafe int DestroyWindowBase(CWnd* p0);
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_OnSetFocus")] internal static extern unsafe void WndOnSetFocus(CWnd* p0, CWnd* p1);
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_UpdateDialogControls")] internal static extern unsafe void UpdateDialogControls(CWnd* p0, CCmdTarget* p1, int p2);
    [DllImport("mfc100u.dll", EntryPoint = "GdiObject_Attach")] internal static extern unsafe int AttachGdiObject(CGdiObject* p0, void* p1);
    [DllImport("mfc100u.dll", EntryPoint = "GdiObject_FromHandle")] internal static extern unsafe CGdiObject* FontFromHandle(int p0);
    [DllImport("mfc100u.dll", EntryPoint = "CString_Compare")] internal static extern unsafe int CompareString(CString* p0, char* p1);
    [DllImport("mfc100u.dll", EntryPoint = "CString_GetString")] internal static extern unsafe char* GetString(CSimpleString* p0);
    [DllImport("mfc100u.dll", EntryPoint = "CString_Assign_Str")] internal static extern unsafe CString* CopyString(CString* p0, CString* p1);
    [DllImport("mfc100u.dll", EntryPoint = "CString_Destruct")] internal static extern unsafe void DestroyString(CString* p0);
    [DllImport("mfc100u.dll", EntryPoint = "OleVariant_Assign_Str")] internal static extern unsafe COleVariant* SetVariantString(COleVariant* p0, CString* p1);
    [DllImport("mfc100u.dll", EntryPoint = "OleVariant_Assign_Psz")] internal static extern unsafe COleVariant* SetVariantString(COleVariant* p0, char* p1);
    [DllImport("mfc100u.dll", EntryPoint = "StringList_Destruct")] internal static extern unsafe void DestroyStringList(CStringList* p0);
    [DllImport("mfc100u.dll", EntryPoint = "ObList_FindIndex")] internal static extern unsafe __POSITION* FindIndex(CObList* p0, int p1);
    [DllImport("mfc100u.dll", EntryPoint = "Plex_FreeDataChain")] internal static extern void FreePlexChain(int p0);
    [DllImport("mfc100u.dll", EntryPoint = "PropertySheet_GetActivePage")] internal static extern unsafe CPropertyPage* GetActivePage(CPropertySheet* p0);
    [DllImport("mfc100u.dll", EntryPoint = "PropertySheet_EndDialog")] internal static extern unsafe void SendSheetCommand(CPropertySheet* p0, int p1);
    [DllImport("mfc100u.dll", EntryPoint = "TreeCtrl_GetItemData")] internal static extern unsafe CDeviceAreaItem* GetTreeItemData(CTreeCtrl* p0, _TREEITEM* p1);
    [DllImport("mfc100u.dll", EntryPoint = "TreeCtrl_GetItemState")] internal static extern unsafe uint GetTreeItemState(CTreeCtrl* p0, _TREEITEM* p1, uint p2);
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
    [DllImport("mfc100u.dll", EntryPoint = "Wnd_FromHandle")] internal static extern int clr(int p0);
    [DllImport("MSVCR100.dll", EntryPoint = "operator_delete")] internal static extern void delete(int p0);
    [DllImport("MSVCR100.dll", EntryPoint = "operator_delete_array")] internal static extern void cjd(int p0);
    [DllImport("mfc100u.dll", EntryPoint = "AfxThrowArchiveException")] internal static extern void AfxThrowArchiveException(int p0, int p1);
    [DllImport("mfc100u.dll", EntryPoint = "CString_Destruct")] internal static extern unsafe void cjq(be* p0);
    [DllImport("mfc100u.dll", EntryPoint = "CString_Assign_Str")] internal static extern unsafe be* ckp(be* p0, be* p1);
    [DllImport("mfc100u.dll", EntryPoint = "CString_GetString")] internal static extern unsafe char* cko(bf* p0);
    [DllImport("mfc100u.dll", EntryPoint = "CString_Empty")] internal static extern unsafe void cnm(bf* p0);
}
